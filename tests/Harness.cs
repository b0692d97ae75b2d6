using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Fails a test on any error that the engine recorded while its scenes ran.</summary>
    public abstract class SceneTest : IDisposable
    {
        public void Dispose() => Assert.Empty(HostHooks.Errors);
    }

    /// <summary>Runs a scene on the engine stand-in, with its own save folder.</summary>
    public static class World
    {
        public static string NewSaveFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
            Environment.SetEnvironmentVariable("ADS_OFFLINE", null);
            return folder;
        }

        public static void Load(Action build)
        {
            HostHooks.Scenes["Test"] = build;
            HostHooks.Launch("Test");
        }

        public static GameObject Named(string name) => HostHooks.SceneObjects.First(o => o.name == name);
        public static string TextOf(string name) => Named(name).GetComponent<UnityEngine.UI.Text>().text;

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 60); i++) HostHooks.Step();
        }
    }
}
