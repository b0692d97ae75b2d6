// Stand-ins for Unity's plain parts: audio (plays nothing), animator, particles, sprites, GUI
// textures, coroutine waits and the inspector attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) { objectName = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { objectName = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;
        public bool mute;
        public bool playOnAwake = true;
        /// <summary>
        /// This stays true after Play until Pause is called, because nothing ends a clip here,
        /// while in Unity it turns false when the clip finishes.
        /// </summary>
        public bool isPlaying { get; private set; }

        void Awake()
        {
            if (playOnAwake && clip != null) Play();
        }

        public void Play()
        {
            isPlaying = true;
            Heard(clip);
        }

        public void Pause() => isPlaying = false;
        public void PlayOneShot(AudioClip oneShot, float volumeScale) => Heard(oneShot);

        void Heard(AudioClip c)
        {
            if (!mute && c != null) HostHooks.PlayedClips.Add(c.name);
        }
    }

    public struct AnimatorStateInfo
    {
    }

    public abstract class StateMachineBehaviour
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
        /// <summary>
        /// Any name is stored here, while Unity warns when the parameter does not exist in the
        /// controller.
        /// </summary>
        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public class ParticleSystem : Component
    {
        public float time;
        public void Simulate(float t, bool withChildren, bool restart) => time = restart ? t : time + t;
    }

    public class SpriteRenderer : Behaviour
    {
        public Color color = Color.white;
        public bool flipY;
    }

    public class GUITexture : Behaviour
    {
        public Color color = Color.white;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public sealed class HideInInspector : Attribute { }

    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public sealed class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }
}
