// Stand-in for Unity's camera, screen, input, application, PlayerPrefs and Debug.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Orthographic only.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public Rect rect = new Rect(0, 0, 1, 1);
        float? fixedAspect;

        public static Camera main =>
            Engine.AllComponents().OfType<Camera>().FirstOrDefault(c => c.enabled && Engine.Live(c) && c.CompareTag("MainCamera"));

        public int pixelWidth => (int)(Screen.width * rect.width);
        public int pixelHeight => (int)(Screen.height * rect.height);
        public float aspect { get { return fixedAspect ?? (float)pixelWidth / pixelHeight; } set { fixedAspect = value; } }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float halfH = orthographicSize, halfW = halfH * aspect;
            return new Vector3(rect.x * Screen.width + ((p.x - c.x) / halfW * 0.5f + 0.5f) * pixelWidth,
                rect.y * Screen.height + ((p.y - c.y) / halfH * 0.5f + 0.5f) * pixelHeight, p.z - c.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float halfH = orthographicSize, halfW = halfH * aspect;
            return new Vector3(c.x + ((p.x - rect.x * Screen.width) / pixelWidth - 0.5f) * 2 * halfW,
                c.y + ((p.y - rect.y * Screen.height) / pixelHeight - 0.5f) * 2 * halfH, c.z + p.z);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed values, while Unity reports the real window or display size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum KeyCode { None, Space, Escape, A, L }

    /// <summary>What the host set for this frame.</summary>
    public static class Input
    {
        internal static List<Touch> touches = new List<Touch>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static bool mouseDown, mouseHeld, mouseUp;
        internal static Vector2 mousePos;

        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        // While no mouse button is used, the first finger reads as mouse button 0, as on a phone.
        static bool Finger => !mouseHeld && !mouseUp && touches.Count > 0;
        static bool Lifted => touches[0].phase == TouchPhase.Ended || touches[0].phase == TouchPhase.Canceled;
        /// <summary>
        /// Only button 0 ever answers here, while Unity also reads buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && (mouseHeld || Finger && !Lifted);
        public static bool GetMouseButtonDown(int button) => button == 0 && (mouseDown || Finger && touches[0].phase == TouchPhase.Began);
        public static bool GetMouseButtonUp(int button) => button == 0 && (mouseUp || Finger && Lifted);
        public static Vector3 mousePosition => Finger ? (Vector3)touches[0].position : (Vector3)mousePos;
    }

    public enum SystemLanguage { English, French, German, Italian, Spanish, Unknown }

    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                // The folder can be redirected by an environment variable here, while Unity's path
                // is set by the platform.
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        public static SystemLanguage systemLanguage
        {
            get
            {
                // Five languages are mapped and every other one gives Unknown, while Unity's enum
                // covers many more.
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "en": return SystemLanguage.English;
                    case "fr": return SystemLanguage.French;
                    case "de": return SystemLanguage.German;
                    case "it": return SystemLanguage.Italian;
                    case "es": return SystemLanguage.Spanish;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        /// <summary>
        /// Only raises a flag for the host, while Unity's Quit closes the player itself.
        /// </summary>
        public static void Quit() => HostHooks.QuitRequested = true;
    }

    /// <summary>Kept in a file under persistentDataPath, written on each Set.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "prefs.txt";
        static string loadedFrom;
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        static string FilePath => Path.Combine(Application.persistentDataPath, FileName);

        static Dictionary<string, object> Values()
        {
            if (loadedFrom == FilePath) return values;
            loadedFrom = FilePath;
            values.Clear();
            if (File.Exists(FilePath))
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    string[] parts = line.Split('\t');
                    if (parts.Length == 3) values[parts[0]] = parts[1] == "int" ? (object)int.Parse(parts[2]) : parts[2];
                }
            return values;
        }

        static void Set(string key, object value)
        {
            Values()[key] = value;
            File.WriteAllLines(FilePath, values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "int" : "string") + "\t" + kv.Value));
        }

        public static bool HasKey(string key) => Values().ContainsKey(key);
        public static int GetInt(string key) => Values().TryGetValue(key, out object v) && v is int i ? i : 0;
        public static string GetString(string key) => Values().TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
    }

    public class Logger
    {
        public bool logEnabled = true;
    }

    public static class Debug
    {
        public static readonly Logger logger = new Logger();
        public static void Log(object message)
        {
            if (logger.logEnabled) Console.WriteLine(message);
        }
    }
}
