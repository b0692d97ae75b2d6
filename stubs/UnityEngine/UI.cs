// Stand-in for UnityEngine.UI: texts, images, buttons and toggles, with no drawing.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public Sprite overrideSprite;
    }

    public struct ColorBlock
    {
        public Color normalColor;
        public Color highlightedColor;
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public bool interactable = true;
        public ColorBlock colors = new ColorBlock { normalColor = Color.white, highlightedColor = Color.white };
    }

    public class Toggle : Behaviour
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        public ToggleGroup group;
        bool on;

        /// <summary>A change fires onValueChanged; turning one on in a group turns the others off,
        /// and the group's only toggle that is on can't be turned off.</summary>
        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value) return;
                if (!value && group != null && !group.toggles.Exists(t => t != this && t.group == group && t.on)) return;
                on = value;
                if (on && group != null)
                    foreach (Toggle other in group.toggles.ToArray())
                        if (other != this && other.group == group) other.isOn = false;
                onValueChanged.Invoke(on);
            }
        }
    }

    public class ToggleGroup : Behaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();
        public void RegisterToggle(Toggle toggle)
        {
            if (!toggles.Contains(toggle)) toggles.Add(toggle);
        }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Only named by a using line; input reaches the UI through the host.</summary>
    public class EventSystem : Behaviour { }
}
