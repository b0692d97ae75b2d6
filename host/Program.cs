// The start: registers every scene with the method that builds it, loads "Start" and runs frames
// from typed commands, one a line, until the input ends or the game quits. No game rule lives here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Holds input between commands, and on each Frame hands it to HostHooks before stepping the
    /// scene.
    /// </summary>
    public class Player
    {
        readonly TextWriter output;
        /// <summary>
        /// Fingers are keyed by id, so a later command for the same id replaces that finger's
        /// touch.
        /// </summary>
        readonly Dictionary<int, Touch> fingers = new Dictionary<int, Touch>();
        readonly List<KeyCode> keys = new List<KeyCode>();
        /// <summary>
        /// mouseDown and mouseUp last for one frame; mouseHeld stays set until a mouseup command.
        /// </summary>
        bool mouseDown, mouseHeld, mouseUp;
        Vector2 mouse;

        public Player(TextWriter output, string firstScene = "Start")
        {
            this.output = output;
            // Scenes are registered before the launch so that the first scene's builder exists.
            Scenes.Register();
            HostHooks.Launch(firstScene);
        }

        bool ended;
        public bool Quit => ended;

        /// <summary>Sends OnApplicationQuit once, as the player does before it exits.</summary>
        public void End()
        {
            // The flag makes repeated calls, such as a quit command followed by Main's final End,
            // send the quit only once.
            if (ended) return;
            ended = true;
            HostHooks.Quit();
        }

        /// <summary>Runs one frame with the input of this frame, then lets held fingers rest.</summary>
        public void Frame()
        {
            if (ended) return;
            // QuitRequested is checked before the step and after it, so a quit raised during a
            // step ends the player without running another frame.
            if (HostHooks.QuitRequested) { End(); return; }
            HostHooks.SetInput(fingers.Values.ToList(), keys, mouseDown, mouseHeld, mouseUp, mouse);
            HostHooks.Step();
            // Keys are cleared after the step, so each key counts for exactly one frame.
            keys.Clear();
            mouseDown = mouseUp = false;
            // The loop runs over a copy because it edits the dictionary. Ended touches are
            // removed, while Began or Moved touches become Stationary at the same position.
            foreach (Touch t in fingers.Values.ToList())
            {
                if (t.phase == TouchPhase.Ended) fingers.Remove(t.fingerId);
                else fingers[t.fingerId] = new Touch { fingerId = t.fingerId, position = t.position, phase = TouchPhase.Stationary };
            }
            if (HostHooks.QuitRequested) End();
        }

        void Finger(int id, TouchPhase phase, Vector2 position)
        {
            fingers[id] = new Touch { fingerId = id, position = position, phase = phase };
        }

        public void Run(string line)
        {
            // Words are split on any whitespace, and numbers are read in the invariant culture. A
            // command with too few words throws when f or w reaches a missing index.
            string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0 || Quit) return;
            Func<int, float> f = i => float.Parse(w[i], CultureInfo.InvariantCulture);
            switch (w[0])
            {
                case "frames": for (int i = 0; i < (int)f(1); i++) Frame(); break;
                // Seconds are turned into frames at 60 per second, so "wait 0.5" runs 30 frames.
                case "wait": for (int i = 0; i < Math.Round(f(1) * 60); i++) Frame(); break;
                case "down": Finger((int)f(1), TouchPhase.Began, new Vector2(f(2), f(3))); Frame(); break;
                case "move": Finger((int)f(1), TouchPhase.Moved, new Vector2(f(2), f(3))); Frame(); break;
                case "up":
                    // An unknown id is ignored, but a frame still runs.
                    if (fingers.TryGetValue((int)f(1), out Touch held)) Finger(held.fingerId, TouchPhase.Ended, held.position);
                    Frame();
                    break;
                case "tap":
                    // Taps take the lowest free id from 10 upward, so they avoid fingers held by
                    // "down". A tap is Began in one frame and Ended in the next.
                    int id = 10;
                    while (fingers.ContainsKey(id)) id++;
                    Finger(id, TouchPhase.Began, new Vector2(f(1), f(2)));
                    Frame();
                    Finger(id, TouchPhase.Ended, new Vector2(f(1), f(2)));
                    Frame();
                    break;
                // An unknown key name makes Enum.Parse throw.
                case "key": keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); Frame(); break;
                case "mousedown": mouse = new Vector2(f(1), f(2)); mouseDown = mouseHeld = true; Frame(); break;
                case "mouseup": mouseHeld = false; mouseUp = true; Frame(); break;
                case "press": Press(w[1]); break;
                case "toggle": Toggle(w[1]); break;
                case "screen": Screen(); break;
                case "quit": Application.Quit(); End(); break;
                default: output.WriteLine("unknown command: " + w[0]); break;
            }
        }

        /// <summary>
        /// Returns the enabled T on the first active object with that name, or null if there is
        /// none.
        /// </summary>
        static T Active<T>(string name) where T : Behaviour =>
            HostHooks.SceneObjects.Where(o => o.name == name && o.activeInHierarchy)
                .Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>
        /// A press invokes the button only when it exists and is interactable, yet a frame runs in
        /// every case.
        /// </summary>
        void Press(string name)
        {
            Button button = Active<Button>(name);
            if (button == null) output.WriteLine("no active button " + name);
            else if (!button.interactable) output.WriteLine(name + " is not interactable");
            else Safely(() => button.onClick.Invoke());
            Frame();
        }

        void Toggle(string name)
        {
            Toggle toggle = Active<Toggle>(name);
            if (toggle == null) output.WriteLine("no active toggle " + name);
            else Safely(() => toggle.isOn = !toggle.isOn);
            Frame();
        }

        /// <summary>
        /// An exception is added to HostHooks.Errors and printed, and the command goes on.
        /// </summary>
        void Safely(Action action)
        {
            try { action(); }
            catch (Exception e) { HostHooks.Errors.Add(e); output.WriteLine(e); }
        }

        /// <summary>
        /// Prints each active object as at most one button, toggle or image line, plus lines for
        /// its audio, animator, sprite or body. The clip list is then cleared, so each call lists
        /// only the clips played since the previous one.
        /// </summary>
        void Screen()
        {
            output.WriteLine("scene: " + HostHooks.ActiveScene + "  timeScale: " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
            foreach (GameObject o in HostHooks.SceneObjects.Where(o => o.activeInHierarchy))
            {
                Text text = o.GetComponent<Text>();
                if (text != null && text.enabled) output.WriteLine("  text " + o.name + ": \"" + text.text + "\" " + text.color);
                Image image = o.GetComponent<Image>();
                // The override sprite, when set, is shown instead of the base sprite.
                Sprite shown = image == null || !image.enabled ? null : image.overrideSprite != null ? image.overrideSprite : image.sprite;
                string look = shown == null ? "" : " [" + shown.name + (o.transform.eulerAngles.z != 0 ? " turned " + o.transform.eulerAngles.z.ToString("0") : "") + "]";
                Button button = o.GetComponent<Button>();
                Toggle toggle = o.GetComponent<Toggle>();
                if (button != null && button.enabled) output.WriteLine("  button " + o.name + look + (button.interactable ? "" : " (not interactable)"));
                else if (toggle != null && toggle.enabled) output.WriteLine("  toggle " + o.name + look + ": " + (toggle.isOn ? "on" : "off"));
                else if (shown != null) output.WriteLine("  image " + o.name + look);
                AudioSource source = o.GetComponent<AudioSource>();
                if (source != null && source.clip != null) output.WriteLine("  audio " + o.name + ": " + source.clip.name + (source.isPlaying ? " playing" : " paused") + (source.mute ? ", muted" : ""));
                Animator animator = o.GetComponent<Animator>();
                if (animator != null) output.WriteLine("  animator " + o.name + (animator.enabled ? "" : " (stopped)") + ": " + (animator.GetBool("IsOpen") ? "open" : "closed"));
                SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
                Rigidbody2D body = o.GetComponent<Rigidbody2D>();
                // A sprite line is printed only for objects without a body; bodies print their
                // position and velocity instead.
                if (sprite != null && body == null) output.WriteLine("  sprite " + o.name + ": " + sprite.color);
                if (body != null) output.WriteLine("  body " + o.name + " at " + (Vector2)o.transform.position + " moving " + body.velocity);
            }
            output.WriteLine("  clips: " + string.Join(", ", HostHooks.PlayedClips));
            HostHooks.PlayedClips.Clear();
        }

        public static void Main()
        {
            var player = new Player(Console.Out);
            string line;
            while (!player.Quit && (line = Console.ReadLine()) != null) player.Run(line);
            player.End();
        }
    }
}
