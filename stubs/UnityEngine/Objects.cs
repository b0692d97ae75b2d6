// Stand-in for Unity's object model: Object (destroyed objects compare equal to null), GameObject,
// Component, Behaviour, MonoBehaviour, Transform and RectTransform. Messages, timing and scenes are in
// Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o == null);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();
        /// <summary>
        /// Gives the bare name, while Unity's ToString adds the type in brackets after it.
        /// </summary>
        public override string ToString() => name;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.pendingDestroy.Add(obj);

        public static T Instantiate<T>(T original) where T : Object => Engine.Instantiate(original, null, false, Vector3.zero);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Engine.Instantiate(original, parent, false, Vector3.zero);
        /// <summary>
        /// The rotation argument is ignored here, while Unity sets the clone's rotation to it.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Engine.Instantiate(original, null, true, position);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        /// <summary>False for a prefab: it is kept outside the scene and gets no messages.</summary>
        internal bool inScene = true;

        public string tag = "Untagged";
        public int layer;

        /// <summary>
        /// Called with no name, the object is named "GameObject" here, while Unity's parameterless
        /// constructor names it "New Game Object".
        /// </summary>
        public GameObject(string name = "GameObject", params Type[] componentTypes)
        {
            objectName = name;
            bool rect = Array.IndexOf(componentTypes, typeof(RectTransform)) >= 0;
            Attach(rect ? new RectTransform() : new Transform());
            Engine.objects.Add(this);
            foreach (Type t in componentTypes)
                if (t != typeof(RectTransform)) AddComponent(t);
        }

        public Transform transform => (Transform)components[0];
        /// <summary>A destroyed object counts as inactive.</summary>
        public bool activeSelf => active && !destroyed;
        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        public bool CompareTag(string t) => tag == t;

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t && !c.destroyed) return t;
            return default(T);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            // Components that a RequireComponent names come first, as the editor would add them.
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!typeof(Transform).IsAssignableFrom(req.type) && FindComponent(req.type) == null)
                    AddComponent(req.type.IsAbstract ? typeof(BoxCollider2D) : req.type);
            Component c = (Component)Activator.CreateInstance(type, true);
            Engine.Serialize(c);
            Attach(c);
            Engine.ComponentAdded(c);
            return c;
        }

        internal Component FindComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            c.order = Engine.nextOrder++;
            components.Add(c);
        }

        public void SetActive(bool value) => Engine.SetActive(this, value);

        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
                Engine.Send(c, methodName, value);
        }
    }

    public class Component : Object
    {
        internal long order;
        internal bool awoken, started, enableSent;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public bool CompareTag(string t) => gameObject.CompareTag(t);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set { if (isEnabled == value) return; isEnabled = value; Engine.EnabledChanged(this); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Calls the named method after delay seconds of scaled time, even on an inactive object.</summary>
        public void Invoke(string methodName, float delay) => Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Time.time + delay });

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);

        public Coroutine StartCoroutine(string methodName)
        {
            var routine = (IEnumerator)Engine.Find(GetType(), methodName, 0).Invoke(this, null);
            return Engine.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(string methodName) => Engine.StopCoroutines(c => c.owner == this && c.methodName == methodName);
        public void StopCoroutine(Coroutine routine) => Engine.StopCoroutines(c => c == routine);
        public void StopAllCoroutines() => Engine.StopCoroutines(c => c.owner == this);
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent => parentTransform;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        /// <summary>The parent's position plus localPosition: parents neither rotate nor scale their children here.</summary>
        public Vector3 position
        {
            get { return parentTransform is null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform is null ? value : value - parentTransform.position; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }

        /// <summary>
        /// Adds the turn to each Euler angle separately, while Unity multiplies the rotation by the
        /// turn in local space; the two agree in cases such as a turn about z alone.
        /// </summary>
        public void Rotate(float x, float y, float z)
        {
            Vector3 e = rotation.eulerAngles;
            rotation = Quaternion.Euler((e.x + x) % 360, (e.y + y) % 360, (e.z + z) % 360);
        }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays) position = world;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(1, 1);

        /// <summary>Bottom-left, top-left, top-right, bottom-right, in world units.</summary>
        public void GetWorldCorners(Vector3[] corners)
        {
            // Corners are centred on position and sized from sizeDelta and scale alone, ignoring
            // pivot, anchors and rotation, all of which Unity takes into account.
            Vector3 p = position;
            float hx = sizeDelta.x * localScale.x / 2, hy = sizeDelta.y * localScale.y / 2;
            corners[0] = new Vector3(p.x - hx, p.y - hy, p.z);
            corners[1] = new Vector3(p.x - hx, p.y + hy, p.z);
            corners[2] = new Vector3(p.x + hx, p.y + hy, p.z);
            corners[3] = new Vector3(p.x + hx, p.y - hy, p.z);
        }
    }
}
