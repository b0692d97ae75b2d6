// Helpers that the scene builders share: what the editor does when it places objects and components.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Host
{
    static class Build
    {
        /// <summary>
        /// Creates the object with the given components, attaches it with SetParent(parent, false)
        /// so x and y become its local position under the parent, and always sets z to 0.
        /// </summary>
        public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, params Type[] components)
        {
            var go = new GameObject(name, components);
            if (parent != null) go.transform.SetParent(parent, false);
            go.transform.localPosition = new Vector3(x, y, 0);
            return go;
        }

        /// <summary>
        /// Every UI element built here gets a RectTransform when its object is created, before the
        /// component T is added to that same object.
        /// </summary>
        public static T Add<T>(string name, Transform parent = null, float x = 0, float y = 0) where T : Component =>
            Obj(name, parent, x, y, typeof(RectTransform)).AddComponent<T>();

        public static GameObject Panel(string name, Transform parent, bool active = true)
        {
            GameObject panel = Obj(name, parent, 0, 0, typeof(RectTransform));
            panel.SetActive(active);
            return panel;
        }

        public static Text Label(string name, Transform parent, string text, float x = 0, float y = 0)
        {
            Text label = Add<Text>(name, parent, x, y);
            label.text = text;
            return label;
        }

        /// <summary>
        /// A new Sprite is built from the given name on each call, so no two images share a Sprite
        /// object.
        /// </summary>
        public static Image Picture(string name, Transform parent, string sprite, float x = 0, float y = 0)
        {
            Image image = Add<Image>(name, parent, x, y);
            image.sprite = new Sprite(sprite);
            return image;
        }

        /// <summary>
        /// The image takes its sprite name from the lowercased object name, so "PauseButton" shows
        /// "pausebutton". A null onClick adds no listener, which lets callers attach a loader or
        /// other handler once the button exists.
        /// </summary>
        public static Button Button(string name, Transform parent, UnityAction onClick, float x = 0, float y = 0)
        {
            Button button = Picture(name, parent, name.ToLowerInvariant(), x, y).gameObject.AddComponent<Button>();
            if (onClick != null) button.onClick.AddListener(onClick);
            return button;
        }

        public static Camera MainCamera()
        {
            GameObject go = Obj("Main Camera", null, 0, 0);
            // The camera has no parent, sits at z -10 and is tagged "MainCamera".
            go.transform.position = new Vector3(0, 0, -10);
            go.tag = "MainCamera";
            return go.AddComponent<Camera>();
        }

        public static AudioSource Source(string name, string clip = null, bool playOnAwake = false)
        {
            AudioSource source = Obj(name).AddComponent<AudioSource>();
            source.playOnAwake = playOnAwake;
            // A clip is created only when a name is given; otherwise the source is left without a
            // clip.
            if (clip != null) source.clip = new AudioClip(clip);
            return source;
        }
    }
}
