// Stands in for Unity's objects: GameObject, its components, the transform hierarchy, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed, dying;

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object b && this == b; }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = Clone(source, null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            Engine.Wake(copy);
            return (T)map[original];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original);
            Transform t = (copy as GameObject ?? (copy as Component).gameObject).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, active = source.active };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.local = source.transform.local;
            go.transform.angle = source.transform.angle;
            if (parent != null) go.transform.Attach(parent);
            foreach (Component c in source.components)
                if (!(c is Transform)) map[c] = go.Add((Component)Activator.CreateInstance(c.GetType(), true));
            foreach (Transform child in source.transform.children.ToList())
                Clone(child.gameObject, go.transform, map);
            return go;
        }

        // Scripts get copies of their public fields, the engine's parts all their state;
        // references into the original's hierarchy point at the copy's own parts.
        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            bool engine = from.GetType().Assembly == typeof(Object).Assembly;
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour) && t != typeof(Behaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (engine || f.IsPublic)
                        f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value is Object && map.TryGetValue(value, out object mine)) return mine;
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            if (value is Array array)
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            return value;
        }

        // Takes effect at the end of the frame, or once the delay (in seconds) has passed.
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj is null) return;
            if (t <= 0f) obj.MarkDying();
            Engine.doomed.Add((obj, t));
        }

        internal void MarkDying()
        {
            dying = true;
            if (this is GameObject go)
                foreach (Transform child in go.transform.children) child.gameObject.MarkDying();
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal List<Component> components = new List<Component>();
        public Transform transform { get; private set; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = Add(new Transform());
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            if (value) Engine.Wake(this);
        }

        internal T Add<T>(T c) where T : Component
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = Add(new T());
            Engine.Wake(this);
            return c;
        }

        public Component AddComponent(Type type)
        {
            Component c = Add((Component)Activator.CreateInstance(type));
            Engine.Wake(this);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        // By name, or by a path of names such as "UI/Game_UI/Control/Left"; active objects only.
        public static GameObject Find(string path)
        {
            // Leading slashes are trimmed, so /Name also matches an object that has a parent,
            // whereas Unity's Find with a leading slash looks only at root objects.
            string[] names = path.Trim('/').Split('/');
            return Engine.objects.FirstOrDefault(go => go.activeInHierarchy && Matches(go.transform, names, names.Length - 1));
        }

        static bool Matches(Transform t, string[] names, int i)
        {
            if (t.name != names[i]) return false;
            return i == 0 || (t.parent != null && Matches(t.parent, names, i - 1));
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return Engine.objects.FirstOrDefault(go => go.activeInHierarchy && go.tag == tag);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject { get { return owner; } internal set { owner = value; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

        // Active objects only, this one first, then its children in order.
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            Collect(transform, found);
            return found.ToArray();
        }

        static void Collect<T>(Transform t, List<T> found)
        {
            if (!t.gameObject.activeInHierarchy) return;
            found.AddRange(t.gameObject.components.OfType<T>());
            foreach (Transform child in t.children) Collect(child, found);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public static void print(object message) { Debug.Log(message); }
    }

    // Local position and a z angle under a parent; position, rotation and up are in world space.
    public class Transform : Component, IEnumerable
    {
        internal Vector3 local;
        internal float angle;
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();

        float ParentAngle { get { return parentT == null ? 0 : parentT.worldAngle; } }
        float worldAngle { get { return ParentAngle + angle; } }

        public Vector3 localPosition { get { return local; } set { local = value; } }

        public Vector3 position
        {
            get { return parentT == null ? local : parentT.position + local.Turned(parentT.worldAngle); }
            set { local = parentT == null ? value : (value - parentT.position).Turned(-parentT.worldAngle); }
        }

        public Quaternion rotation
        {
            get { return new Quaternion(worldAngle); }
            set { angle = value.z - ParentAngle; }
        }

        public Vector3 eulerAngles
        {
            get { return new Vector3(0, 0, ((worldAngle % 360) + 360) % 360); }
            set { angle = value.z - ParentAngle; }
        }

        public Vector3 up { get { return Vector3.up.Turned(worldAngle); } }

        public Transform parent { get { return parentT; } set { SetParent(value); } }

        // Keeps the world position and rotation.
        public void SetParent(Transform p)
        {
            Vector3 pos = position;
            float a = worldAngle;
            if (parentT != null) parentT.children.Remove(this);
            parentT = null;
            if (p != null) Attach(p);
            position = pos;
            angle = a - ParentAngle;
        }

        internal void Attach(Transform p)
        {
            parentT = p;
            p.children.Add(this);
        }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string n in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.gameObject.name == n);
                if (t == null) return null;
            }
            return t;
        }

        /// <summary>
        /// Only the z part turns the transform; Unity also turns about x and y.
        /// </summary>
        public void Rotate(Vector3 euler) { angle += euler.z; }

        public void RotateAround(Vector3 point, Vector3 axis, float degrees)
        {
            // Only the sign of the axis's z is used, so any axis without a negative z acts as
            // forward; Unity turns about the axis given.
            float a = axis.z < 0 ? -degrees : degrees;
            position = point + (position - point).Turned(a);
            angle += a;
        }

        public void Translate(Vector3 v) { position += v.Turned(worldAngle); }

        /// <summary>
        /// Enumerates a copy of the children list, so reparenting children inside a foreach still
        /// reaches them all, unlike Unity, where that skips some.
        /// </summary>
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }

    /// <summary>
    /// Empty in this stub, with no anchors or size, unlike Unity's RectTransform.
    /// </summary>
    public class RectTransform : Transform { }
}
