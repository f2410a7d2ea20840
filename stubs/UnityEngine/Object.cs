// Stand-in for Unity (not Unity): objects, components and the scene that the scripts look up,
// Instantiate and Destroy, and the messages (Awake, Start, Update, triggers, animation events) sent by name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

        /// <summary>
        /// Only a GameObject can be copied here; Unity also takes a component, copying its object
        /// and returning the copy's matching component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => GameObject.Clone(original as GameObject) as T;

        /// <summary>
        /// Removal is immediate here; Unity destroys after the current Update loop, so its Find
        /// still sees the object this frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject g) g.Remove();
            else if (obj is Component c && c.gameObject)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public Transform transform { get; }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active { get => activeInHierarchy; set => SetActive(value); }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            scene.Add(this);
        }

        public void SetActive(bool value) { activeSelf = value; }

        public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found != null) break;
                if (child.gameObject.activeSelf) found = child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = Attach(new T());
            // Outside a frame the script waits for the next Frame to wake, while Unity runs Awake
            // inside AddComponent.
            if (Engine.inFrame && activeInHierarchy && c is MonoBehaviour script) Engine.Wake(script);
            return c;
        }

        T Attach<T>(T c) where T : Component
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>
        /// A message that no script takes is silently dropped here, while Unity by default logs an
        /// error.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
            {
                MethodInfo m = Engine.Method(script.GetType(), methodName);
                if (m == null || script.destroyed) continue;
                ParameterInfo[] p = m.GetParameters();
                object arg = value is AnimationEvent e && p.Length == 1 ? e.Parameter(p[0].ParameterType) : value;
                Engine.Invoke(script, m, p.Length == 0 ? null : new[] { arg });
            }
        }

        internal void Remove()
        {
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Remove();
            destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            transform.parent?.children.Remove(transform);
            scene.Remove(this);
        }

        // A copy of the object with its children and components: field values copied, references into the tree pointing at the copies.
        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<GameObject, GameObject>();
            GameObject copy = CloneTree(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (var pair in map)
            {
                for (int i = 1; i < pair.Key.components.Count; i++)
                {
                    Component from = pair.Key.components[i], to = pair.Value.components[i];
                    for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                    {
                        // Every field is copied, private ones too, and lists stay shared; Unity
                        // copies only serialized fields and duplicates lists.
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            f.SetValue(to, Remap(f.GetValue(from), map));
                    }
                    to.Cloned();
                }
            }
            if (Engine.inFrame)
            {
                foreach (GameObject g in map.Values.Where(g => g.activeInHierarchy))
                    foreach (MonoBehaviour script in g.components.OfType<MonoBehaviour>()) Engine.Wake(script);
            }
            return copy;
        }

        static GameObject CloneTree(GameObject original, Transform parent, Dictionary<GameObject, GameObject> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            map[original] = copy;
            copy.transform.CopyLocal(original.transform, parent);
            foreach (Component c in original.components.Skip(1))
                copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            foreach (Transform child in original.transform.children) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static object Remap(object value, Dictionary<GameObject, GameObject> map)
        {
            if (value is GameObject g && map.TryGetValue(g, out GameObject gc)) return gc;
            if (value is Component c && c.gameObject != null && map.TryGetValue(c.gameObject, out GameObject cc))
                return cc.components[c.gameObject.components.IndexOf(c)];
            if (value is Object[] array)
            {
                var result = (Object[])Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) result[i] = (Object)Remap(array[i], map);
                return result;
            }
            return value;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }

        internal virtual void Cloned() { }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
    }

    public class Collider2D : Behaviour { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}
