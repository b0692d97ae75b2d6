// Stand-in for Unity's player loop: messages by reflection, Invoke, coroutines, the frame and its time,
// scenes, prefabs and Instantiate. HostHooks holds the few members that Unity has no public API for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        internal static float scale = 1;
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale { get { return scale; } set { scale = value; } }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitingOn;
        internal float resumeAt;
        internal int lastRunFrame;
        internal bool done;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// The host's hooks: what Unity's editor and player do without a public API (registering and
    /// building scenes, making prefabs, stepping a frame, feeding input, layers, listing what is on
    /// screen and heard).
    /// </summary>
    public static class HostHooks
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        /// <summary>Clips started by Play or PlayOneShot on an unmuted source.</summary>
        public static readonly List<string> PlayedClips = new List<string>();
        /// <summary>Exceptions thrown by the game's messages; Unity logs them and goes on.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        public static bool QuitRequested;
        public static string ActiveScene => Engine.activeScene;
        public static IEnumerable<GameObject> SceneObjects => Engine.objects.Where(o => o.inScene && !o.destroyed);

        /// <summary>Clears everything and loads a scene at once, as the player does at launch.</summary>
        public static void Launch(string sceneName)
        {
            Time.time = Time.unscaledTime = 0;
            Time.scale = 1;
            QuitRequested = false;
            PlayedClips.Clear();
            Errors.Clear();
            Engine.LoadNow(sceneName);
        }

        /// <summary>Keeps a built object outside the scene as a prefab, to be cloned by Instantiate.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            foreach (GameObject o in Engine.Subtree(go)) o.inScene = false;
            return go;
        }

        public static void AddLayer(string layerName, int index) => LayerMask.names[index] = layerName;

        public static void SetInput(List<Touch> touches, IEnumerable<KeyCode> keysDown, bool mouseDown, bool mouseHeld, bool mouseUp, Vector2 mousePosition)
        {
            Input.touches = touches;
            Input.keysDown = new HashSet<KeyCode>(keysDown);
            Input.mouseDown = mouseDown;
            Input.mouseHeld = mouseHeld;
            Input.mouseUp = mouseUp;
            Input.mousePos = mousePosition;
        }

        public static void Step() => Engine.Step();

        /// <summary>Sends OnApplicationQuit to every object, as the player does before it exits.</summary>
        public static void Quit()
        {
            foreach (Component c in Engine.AllComponents()) Engine.Send(c, "OnApplicationQuit");
        }
    }

    internal static class Engine
    {
        internal sealed class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float due;
        }

        /// <summary>
        /// Each Step is one frame of exactly 1/60 s of unscaled time, however much real time
        /// passed, while Unity measures each frame's real length; FixedTime equals Unity's default
        /// fixed timestep.
        /// </summary>
        internal const float FrameTime = 1f / 60f, FixedTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static string pendingScene;
        internal static string activeScene;
        internal static bool building;
        internal static long nextOrder;
        internal static int frame;
        static float fixedClock;
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        // ---- messages ----

        internal static MethodInfo Find(Type type, string name, int parameters)
        {
            if (methods.TryGetValue((type, name, parameters), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            methods[(type, name, parameters)] = found;
            return found;
        }

        internal static void Send(Component c, string name, object arg = null)
        {
            MethodInfo m = Find(c.GetType(), name, arg == null ? 0 : 1);
            if (m == null || c.destroyed) return;
            try { m.Invoke(c, arg == null ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        internal static void Report(Exception e)
        {
            HostHooks.Errors.Add(e);
            Console.Error.WriteLine(e);
        }

        internal static bool Live(Component c) => !c.destroyed && c.gameObject.inScene && c.gameObject.activeInHierarchy;
        static bool Enabled(Component c) => !(c is Behaviour b) || b.enabled;

        static void Activate(Component c)
        {
            if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
            if (Enabled(c) && !c.enableSent && Live(c)) { c.enableSent = true; Send(c, "OnEnable"); }
        }

        static void Deactivate(Component c)
        {
            if (c.enableSent) { c.enableSent = false; Send(c, "OnDisable"); }
        }

        internal static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
                foreach (GameObject o in Subtree(child.gameObject)) yield return o;
        }

        /// <summary>
        /// Components are sorted by their order field, the order they were created in, so every
        /// message reaches scripts in one fixed sequence, while Unity promises no order between
        /// scripts unless an execution order is set for them.
        /// </summary>
        static List<Component> ComponentsOf(IEnumerable<GameObject> gos) => gos.SelectMany(g => g.components).OrderBy(c => c.order).ToList();

        internal static List<Component> AllComponents() => ComponentsOf(objects.Where(o => o.inScene && !o.destroyed));

        internal static void ComponentAdded(Component c)
        {
            if (!building && Live(c)) Activate(c);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (building || !Live(b) || !b.awoken) return;
            if (b.enabled) Activate(b);
            else Deactivate(b);
        }

        internal static void SetActive(GameObject go, bool value)
        {
            if (go.active == value) return;
            if (building || !go.inScene) { go.active = value; return; }
            if (value)
            {
                go.active = true;
                foreach (Component c in ComponentsOf(Subtree(go)))
                    if (Live(c)) Activate(c);
            }
            else
            {
                List<Component> wereLive = ComponentsOf(Subtree(go)).Where(Live).ToList();
                go.active = false;
                foreach (Component c in wereLive)
                {
                    Deactivate(c);
                    StopCoroutines(r => r.owner == c);
                }
            }
        }

        /// <summary>
        /// As the editor's serializer leaves them: no public event, array, list or string field of a
        /// new component is null.
        /// </summary>
        internal static void Serialize(Component c)
        {
            // Unity's serializer also creates objects for public fields whose type is a
            // serializable class, and it fills private fields marked for serialization, while this
            // method fills only public strings, arrays, lists and events.
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                Type t = f.FieldType;
                if (f.GetValue(c) != null || f.IsInitOnly) continue;
                if (t == typeof(string)) f.SetValue(c, "");
                else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (typeof(UnityEventBase).IsAssignableFrom(t) || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
                    f.SetValue(c, Activator.CreateInstance(t));
            }
        }

        // ---- instantiate ----

        internal static T Instantiate<T>(T original, Transform parent, bool placed, Vector3 position) where T : Object
        {
            GameObject source = original is Component oc ? oc.gameObject : original as GameObject;
            var map = new Dictionary<object, object>();
            List<GameObject> sources = Subtree(source).ToList();
            foreach (GameObject s in sources)
            {
                var g = new GameObject(s.name) { tag = s.tag, layer = s.layer, active = s.active };
                g.components.Clear();
                map[s] = g;
                foreach (Component c in s.components)
                {
                    var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                    g.Attach(copy);
                    map[c] = copy;
                }
            }
            foreach (GameObject s in sources)
                foreach (Component c in s.components) CopyFields(c, (Component)map[c], map);
            foreach (GameObject s in sources)
            {
                Transform t = ((GameObject)map[s]).transform;
                t.parentTransform = null;
                t.children.Clear();
                if (s != source) t.SetParent((Transform)map[s.transform.parent], false);
            }
            var clone = (GameObject)map[source];
            clone.name = source.name + "(Clone)";
            if (parent != null) clone.transform.SetParent(parent, false);
            if (placed) clone.transform.position = position;
            if (!building)
                foreach (Component c in ComponentsOf(Subtree(clone)))
                    if (Live(c)) Activate(c);
            return (T)map[original];
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            // Every instance field is copied here, private and unserialized ones included, while
            // Unity's Instantiate copies only serialized fields.
            for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (t == typeof(Component) || f.Name == "parentTransform" || f.Name == "children") continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
        }

        /// <summary>References into the prefab point at the clone's own objects.</summary>
        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (map.TryGetValue(value, out object mapped)) return mapped;
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                if (array.GetType().GetElementType().IsClass)
                    for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is UnityEventBase ev)
            {
                var copy = (UnityEventBase)Activator.CreateInstance(ev.GetType(), true);
                foreach (Delegate d in ev.listeners)
                    copy.listeners.Add(d.Target != null && map.TryGetValue(d.Target, out object target)
                        ? Delegate.CreateDelegate(d.GetType(), target, d.Method) : d);
                return copy;
            }
            return value;
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var co = new Coroutine { owner = owner, methodName = name, lastRunFrame = frame };
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(Func<Coroutine, bool> which)
        {
            foreach (Coroutine co in coroutines.Where(which).ToList()) { co.done = true; coroutines.Remove(co); }
        }

        static void Advance(Coroutine co)
        {
            try
            {
                while (!co.done && co.stack.Count > 0)
                {
                    IEnumerator top = co.stack.Peek();
                    if (!top.MoveNext()) { co.stack.Pop(); continue; }
                    object current = top.Current;
                    if (current is IEnumerator nested) { co.stack.Push(nested); continue; }
                    co.waitingOn = current;
                    if (current is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
                    else if (current is WaitForSecondsRealtime r) co.resumeAt = Time.unscaledTime + r.seconds;
                    return;
                }
            }
            catch (Exception e) { Report(e); }
            co.done = true;
            coroutines.Remove(co);
        }

        static bool Ready(Coroutine co)
        {
            switch (co.waitingOn)
            {
                case WaitForSeconds _: return Time.time >= co.resumeAt - 1e-5f;
                case WaitForSecondsRealtime _: return Time.unscaledTime >= co.resumeAt - 1e-5f;
                case Coroutine other: return other.done;
                default: return true;
            }
        }

        // ---- the frame ----

        static void RunStarts()
        {
            foreach (Component c in AllComponents())
                if (c is MonoBehaviour m && !m.started && m.awoken && m.enabled && Live(m))
                {
                    m.started = true;
                    Send(m, "Start");
                }
        }

        static void Call(string message)
        {
            foreach (Component c in AllComponents())
                if (c is MonoBehaviour m && m.started && m.enabled && Live(m)) Send(m, message);
        }

        internal static void Step()
        {
            frame++;
            Time.unscaledDeltaTime = FrameTime;
            Time.unscaledTime += FrameTime;
            float delta = FrameTime * Time.scale;
            RunStarts();
            fixedClock += delta;
            while (fixedClock >= FixedTime - 1e-6f)
            {
                fixedClock -= FixedTime;
                Time.deltaTime = FixedTime;
                Call("FixedUpdate");
                Physics2D.Step(FixedTime);
            }
            Time.deltaTime = delta;
            Time.time += delta;
            RunStarts();
            Call("Update");

            foreach (Invocation inv in invokes.Where(i => i.due <= Time.time + 1e-6f).ToList())
            {
                invokes.Remove(inv);
                Send(inv.owner, inv.method);
            }

            foreach (Coroutine co in coroutines.ToList())
                if (!co.done && co.lastRunFrame != frame && Ready(co)) { co.lastRunFrame = frame; Advance(co); }

            foreach (Object o in pendingDestroy.ToList()) DestroyNow(o);
            pendingDestroy.Clear();

            if (pendingScene != null) LoadNow(pendingScene);
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                List<GameObject> gos = Subtree(go).ToList();
                foreach (Component c in ComponentsOf(gos)) Forget(c);
                go.transform.parentTransform?.children.Remove(go.transform);
                foreach (GameObject g in gos) { g.destroyed = true; objects.Remove(g); }
            }
            else if (o is Component c)
            {
                Forget(c);
                c.gameObject.components.Remove(c);
            }
        }

        /// <summary>
        /// No OnDestroy is sent here or in UnloadScene, while Unity sends OnDestroy to a destroyed
        /// component whose object was ever active, both on Destroy and when a scene unloads.
        /// </summary>
        static void Forget(Component c)
        {
            if (Live(c)) Deactivate(c);
            c.destroyed = true;
            StopCoroutines(r => r.owner == c);
            invokes.RemoveAll(i => i.owner == c);
        }

        internal static void UnloadScene()
        {
            foreach (Component c in AllComponents()) Deactivate(c);
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
            }
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            pendingDestroy.Clear();
            pendingScene = null;
            Physics2D.contacts.Clear();
        }

        internal static void LoadNow(string sceneName)
        {
            pendingScene = null;
            if (!HostHooks.Scenes.TryGetValue(sceneName, out Action build))
            {
                Console.WriteLine("Scene '" + sceneName + "' isn't built.");
                return;
            }
            UnloadScene();
            activeScene = sceneName;
            building = true;
            try { build(); }
            finally { building = false; }
            List<Component> all = AllComponents().Where(Live).ToList();
            foreach (Component c in all) if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
            foreach (Component c in all) Activate(c);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}
