// Stand-in for the Unity engine (not Unity itself): objects, components and the transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int count;
        internal int id = ++count;
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>False once the object is destroyed, as in the engine.</summary>
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        /// <summary>
        /// This stub gives only the name, while Unity's Object.ToString adds the type in
        /// parentheses after the name.
        /// </summary>
        public override string ToString() { return name; }

        public static void Destroy(Object o)
        {
            // The object goes at once in this stub; Unity only marks it and destroys it after the
            // current Update loop, so in Unity it still answers for the rest of that frame.
            if (o) o.Remove();
        }

        internal virtual void Remove() { destroyed = true; }

        public static void DontDestroyOnLoad(Object o)
        {
            GameObject g = o as GameObject ?? ((Component)o).gameObject;
            // Any object in a hierarchy marks its root here, while Unity acts only on root objects
            // and warns for a child.
            g.transform.root.gameObject.kept = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            return Engine.Live().Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null);
        }

        /// <summary>Copies a prefab or object with its children and components into the scene; fields
        /// that point inside the copied hierarchy point at the copies.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            // Only GameObjects can be copied here, and a component throws InvalidCastException;
            // Unity also accepts a component and returns the copy of that component.
            GameObject copy = Copy((GameObject)original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (Object o in map.Values)
                if (o is Component && !(o is Transform)) Remap(o, map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        static GameObject Copy(GameObject g, Transform parent, Dictionary<Object, Object> map)
        {
            var c = new GameObject(g.name) { tag = g.tag, active = g.active };
            map[g] = c;
            map[g.transform] = c.transform;
            c.transform.Attach(parent);
            c.transform.localPosition = g.transform.localPosition;
            c.transform.localRotation = g.transform.localRotation;
            foreach (Component k in g.components.Skip(1))
            {
                var n = (Component)k.MemberwiseClone();
                n.id = ++count;
                if (n is MonoBehaviour m) m.awoken = m.started = false;
                n.gameObject = c;
                c.components.Add(n);
                map[k] = n;
            }
            foreach (Transform t in g.transform.children) Copy(t.gameObject, c.transform, map);
            return c;
        }

        static void Remap(Object c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out Object n))
                        f.SetValue(c, n);
                    else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                    {
                        var b = (Array)a.Clone();
                        for (int i = 0; i < b.Length; i++)
                            if (b.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) b.SetValue(m, i);
                        f.SetValue(c, b);
                    }
                }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool kept;
        public string tag = "Untagged";
        /// <summary>Stand-in only: a prefab the host builds, kept outside the scene.</summary>
        public bool prefab;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        internal bool inScene { get { return !destroyed && !transform.root.gameObject.prefab; } }

        /// <summary>
        /// Only the flag changes in this stub; Unity also sends OnEnable or OnDisable to the
        /// behaviours whose state changes.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity runs Awake at once for a behaviour added to an active object; this stub only
            // constructs the component and adds it.
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name) { return Engine.Live().FirstOrDefault(g => g.name == name); }
        /// <summary>
        /// A tag that no object carries gives null in this stub, as in Unity, but a tag that is not
        /// defined also gives null here, unlike Unity, which throws a UnityException.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Engine.Live().FirstOrDefault(g => g.tag == tag); }

        internal override void Remove()
        {
            foreach (Transform t in transform.children.ToArray()) t.gameObject.Remove();
            // As in the engine, OnDestroy goes to the behaviours that were awoken.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().Where(b => b.awoken).ToArray()) Engine.Send(b, "OnDestroy");
            base.Remove();
            foreach (Component c in components) c.destroyed = true;
            transform.Attach(null);
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        internal override void Remove()
        {
            base.Remove();
            gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>
        /// Unity's StartCoroutine returns a Coroutine that can be stopped later; this one returns
        /// nothing.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { Engine.Run(this, routine); }
        public static void print(object message) { Debug.Log(message); }
    }

    /// <summary>Position and rotation, kept relative to the parent; scale is not needed.</summary>
    public sealed class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();
        Transform up;

        public Transform parent
        {
            get { return up; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                Attach(value);
                position = p;
                rotation = r;
            }
        }

        internal void Attach(Transform value)
        {
            if (up != null) up.children.Remove(this);
            up = value;
            if (up != null) up.children.Add(this);
        }

        internal Transform root { get { return up == null ? this : up.root; } }

        public Vector3 position
        {
            get { return up == null ? localPosition : up.position + up.rotation * localPosition; }
            set { localPosition = up == null ? value : Quaternion.Inverse(up.rotation) * (value - up.position); }
        }

        public Quaternion rotation
        {
            get { return up == null ? localRotation : up.rotation * localRotation; }
            set { localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class HideInInspector : Attribute { }
    public sealed class SerializeField : Attribute { }
}
