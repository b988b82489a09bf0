// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform, with Unity's rules for destroyed objects, the life cycle and Instantiate's copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => o is Object other ? this == other : o == null && this == null;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Marks and detaches at once and sends no OnDisable or OnDestroy. Unity instead delays
        /// destruction until after the current frame's update and sends those messages.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject g) g.Remove();
            else if (o is Component c && c) { c.destroyed = true; c.gameObject.components.Remove(c); }
        }

        /// <summary>
        /// Only a GameObject is accepted here, so passing a Component throws an invalid cast. Unity
        /// also takes a component and keeps its GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = original.Copy(map);
            foreach (Object c in map.Values) Remap(c, map);
            copy.transform.parentT = null;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // The clone is made active whatever the original's state, whereas Unity's clone keeps
            // the original's activeSelf.
            copy.activeSelf = true;
            copy.Refresh();
            return copy;
        }

        // Points the copy's fields that lead into the copied hierarchy at the copy; List fields are copied.
        static void Remap(Object o, Dictionary<Object, Object> map)
        {
            for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(o);
                    if (v is Object k && map.TryGetValue(k, out Object n)) f.SetValue(o, n);
                    else if (v is IList l && f.FieldType.IsGenericType)
                    {
                        var copy = (IList)Activator.CreateInstance(f.FieldType);
                        foreach (object e in l) copy.Add(e is Object ek && map.TryGetValue(ek, out Object en) ? en : e);
                        f.SetValue(o, copy);
                    }
                }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool inScene, kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            inScene = true;
            Engine.scene.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            Refresh();
        }

        internal void Refresh()
        {
            foreach (Behaviour b in components.OfType<Behaviour>().ToArray()) b.Refresh();
            foreach (Transform c in transform.children.ToArray()) c.gameObject.Refresh();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.gameObject = this;
            foreach (FieldInfo f in typeof(T).GetFields())
                if (f.GetValue(c) == null && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                    f.SetValue(c, Activator.CreateInstance(f.FieldType));
            components.Add(c);
            (c as Behaviour)?.Refresh();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>()
        {
            var r = new List<T>();
            Collect(r);
            return r.ToArray();
        }
        void Collect<T>(List<T> r)
        {
            if (!activeInHierarchy) return;
            r.AddRange(components.OfType<T>());
            foreach (Transform c in transform.children) c.gameObject.Collect(r);
        }

        public void SendMessage(string method, object arg = null)
        {
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray())
                Engine.Call(m, method, arg);
        }

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        /// <summary>
        /// An unknown tag simply matches nothing here, while Unity throws for a tag that is not
        /// defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

        internal void Remove()
        {
            if (destroyed) return;
            destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            transform.parent?.children.Remove(transform);
            foreach (Transform c in transform.children.ToArray()) c.gameObject.Remove();
        }

        internal GameObject Copy(Dictionary<Object, Object> map)
        {
            var g = new GameObject(name + "(Clone)") { tag = tag, activeSelf = activeSelf };
            map[this] = g;
            g.components.Clear();
            foreach (Component c in components)
            {
                Component k = c.Clone();
                k.gameObject = g;
                if (k is Behaviour b) b.awoken = b.on = b.started = false;
                map[c] = k;
                g.components.Add(k);
            }
            g.transform = (Transform)map[transform];
            foreach (Transform c in transform.children) c.gameObject.Copy(map);
            return g;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        internal Component Clone() => (Component)MemberwiseClone();

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        internal bool awoken, on, started;

        public bool enabled
        {
            get => _enabled;
            set { _enabled = value; Refresh(); }
        }

        // Awake on first activation; OnEnable / OnDisable when enabled && activeInHierarchy changes.
        internal void Refresh()
        {
            if (Engine.loading || destroyed || !gameObject.inScene) return;
            bool active = gameObject.activeInHierarchy;
            if (active && !awoken)
            {
                awoken = true;
                Engine.Call(this, "Awake");
                if (destroyed || gameObject.destroyed) return;
            }
            if (on == (active && _enabled)) return;
            on = !on;
            Engine.Call(this, on ? "OnEnable" : "OnDisable");
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Console.WriteLine(message);

        public void StartCoroutine(string method) =>
            Engine.Step(this, (IEnumerator)GetType().GetMethod(method, Engine.Flags).Invoke(this, null));

        public void Invoke(string method, float seconds) =>
            Engine.timers.Add(new Engine.Timer { owner = this, invoke = method, at = Engine.time + seconds, frame = -1 });

        public void CancelInvoke() => Engine.timers.RemoveAll(t => t.owner == this && t.invoke != null);
    }

    // Translation-only hierarchy: world position = parent's position + localPosition.
    public class Transform : Component
    {
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();
        Quaternion _rotation = Quaternion.identity;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => parentT;
            set
            {
                Vector3 p = position;
                parentT?.children.Remove(this);
                parentT = value;
                value?.children.Add(this);
                position = p;
            }
        }
        public Vector3 position
        {
            get => parentT == null ? localPosition : parentT.position + localPosition;
            set => localPosition = parentT == null ? value : value - parentT.position;
        }
        public Quaternion rotation
        {
            get => _rotation;
            set => _rotation = value.normalized;
        }
        public int childCount => children.Count;
        public Transform GetChild(int i) => children[i];
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }
}
