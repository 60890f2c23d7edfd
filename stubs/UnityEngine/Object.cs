// Stand-in for Unity's object model (Object, GameObject, Component, MonoBehaviour, Transform):
// an in-memory hierarchy with Unity's lifecycle, run by EngineHost. Not the Unity engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        internal virtual bool Alive => !destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || !a.Alive;
            bool bNull = b is null || !b.Alive;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => o != null;

        public override bool Equals(object other) => base.Equals(other);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Takes effect at the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is object)
                EngineHost.destroyQueue.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            EngineHost.roots.Remove(go);
            if (!EngineHost.kept.Contains(go))
                EngineHost.kept.Add(go);
        }

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);

        /// <summary>
        /// Copies the hierarchy (names, tags, active flags, positions, each component's fields),
        /// points references inside it at the copies, and runs Awake on the copies.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone(source, parent, map);
            foreach (var pair in map.Where(p => p.Key is Component).ToList())
                CopyFields((Component)pair.Key, (Component)pair.Value, map);
            GameObject.Wake(copy);
            return (T)map[original];
        }

        private static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, parent) { tag = source.tag };
            if (parent == null)
                EngineHost.roots.Add(copy);
            copy.activeSelf = source.activeSelf;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var component in source.components.Skip(1))
            {
                var clone = (Component)Activator.CreateInstance(component.GetType(), true);
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (Transform child in source.transform)
                Clone(child.gameObject, copy.transform, map);
            return copy;
        }

        private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type type = from.GetType(); type != typeof(Component) && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                bool engineType = type.Assembly == typeof(Object).Assembly;
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((!engineType && !field.IsPublic) || typeof(Events.UnityEventBase).IsAssignableFrom(field.FieldType)
                        || field.Name == nameof(Transform.children) || field.Name == nameof(Transform.parentTransform))
                        continue;
                    field.SetValue(to, CopyValue(field.GetValue(from), map));
                }
            }
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object obj)
                return map.TryGetValue(obj, out var mapped) ? mapped : obj;
            // Only generic lists get a fresh copy; an array field keeps the same array in the
            // original and the copy, whereas Unity copies serialized arrays.
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list)
                    copy.Add(CopyValue(item, map));
                return copy;
            }
            return value;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; }

        public string tag { get; set; } = "Untagged";

        public bool activeSelf { get; internal set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, null)
        {
            EngineHost.roots.Add(this);
        }

        internal GameObject(string name, Transform parent)
        {
            this.name = name;
            // Every object gets a RectTransform here, whereas Unity gives a plain Transform to
            // objects that are not UI elements.
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            transform.parentTransform = parent;
            parent?.children.Add(transform);
        }

        /// <summary>
        /// The root is kept by the host (a scene or DontDestroyOnLoad); prefabs from Resources are
        /// in no scene.
        /// </summary>
        internal bool InScene
        {
            get
            {
                var root = transform;
                while (root.parent != null)
                    root = root.parent;
                return EngineHost.roots.Contains(root.gameObject) || EngineHost.kept.Contains(root.gameObject);
            }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
                Wake(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            Wake(this);
            return component;
        }

        /// <summary>
        /// An object without a T gets one when T is a concrete component: the component the scene
        /// or prefab would hold.
        /// </summary>
        public T GetComponent<T>()
        {
            foreach (var component in components)
                if (component is T found && component.Alive)
                    return found;
            // Unity returns null for a missing component; this stub adds one through AddComponent
            // instead.
            if (typeof(Component).IsAssignableFrom(typeof(T)) && !typeof(T).IsAbstract)
                return (T)(object)AddComponent(typeof(T));
            return default(T);
        }

        /// <summary>
        /// Inactive objects are searched too, and a miss ends in GetComponent, which adds a T;
        /// Unity skips inactive children by default and returns null when nothing matches.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            var found = Find<T>(this);
            return found != null ? found : GetComponent<T>();
        }

        private static T Find<T>(GameObject go)
        {
            foreach (var component in go.components)
                if (component is T found && component.Alive)
                    return found;
            foreach (Transform child in go.transform)
            {
                var found = Find<T>(child.gameObject);
                if (found != null)
                    return found;
            }
            return default(T);
        }

        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (var component in components.OfType<MonoBehaviour>().ToList())
                received |= EngineHost.Message(component, methodName);
            if (!received)
                Debug.LogError($"SendMessage {methodName} has no receiver!");
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array in this stub, unlike Unity, which
            // throws.
            return EngineHost.SceneObjects().Where(x => x.tag == tag && x.activeInHierarchy).ToArray();
        }

        /// <summary>
        /// Runs Awake on each component of an active object in a scene that has not woken yet.
        /// </summary>
        internal static void Wake(GameObject go)
        {
            if (!go.activeInHierarchy || !go.InScene)
                return;
            foreach (var behaviour in go.components.OfType<MonoBehaviour>().Where(x => !x.awoken).ToList())
            {
                behaviour.awoken = true;
                EngineHost.Message(behaviour, "Awake");
            }
            foreach (var child in go.transform.children.ToList())
                Wake(child.gameObject);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        internal override bool Alive => !destroyed && gameObject.Alive;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineHost.invokes.Add(new EngineHost.Invocation { target = this, method = methodName, due = EngineHost.time + time, repeat = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            EngineHost.invokes.RemoveAll(x => x.target == this && x.method == methodName);
        }

        /// <summary>
        /// Runs the routine to its first yield at once, then steps it each frame.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            EngineHost.Step(coroutine);
            return coroutine;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resume;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal List<Transform> children = new List<Transform>();
        internal Transform parentTransform;
        internal Vector3 local;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                if (parentTransform != null)
                    parentTransform.children.Remove(this);
                else
                    EngineHost.roots.Remove(gameObject);
                // Only the local offset is kept, so the world position shifts with the new parent;
                // Unity's parent setter keeps the world position instead.
                parentTransform = value;
                if (value != null)
                    value.children.Add(this);
                else
                    EngineHost.roots.Add(gameObject);
                GameObject.Wake(gameObject);
            }
        }

        public Vector3 localPosition { get => local; set => local = value; }

        public Vector3 position
        {
            // Position is only the sum of offsets up the chain, with no rotation or scale, unlike
            // Unity.
            get => parent == null ? local : parent.position + local;
            set => local = parent == null ? value : value - parent.position;
        }

        /// <summary>
        /// A direct child of that name; where there is none, the blank child that the scene or
        /// prefab would hold is made.
        /// </summary>
        public Transform Find(string n)
        {
            // Unity returns null here instead of making a child.
            var found = children.FirstOrDefault(x => x.gameObject.name == n && x.Alive);
            return found ?? new GameObject(n, this).transform;
        }

        public IEnumerator GetEnumerator() => children.Where(x => x.Alive).ToList().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
    }
}
