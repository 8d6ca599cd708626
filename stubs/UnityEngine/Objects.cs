// Stand-in for UnityEngine (the Unity engine), written from this game's callers: objects, components, hierarchy, player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public class Object
    {
        private static int s_nextId;
        private int m_id = ++s_nextId;
        internal bool m_destroyed;
        private string m_name;

        public virtual string name { get => m_name; set => m_name = value; }

        public int GetInstanceID() => m_id;

        // A destroyed object compares equal to null and converts to false, as in Unity.
        public static implicit operator bool(Object o) => !(o is null) && !o.m_destroyed;
        public static bool operator ==(Object a, Object b) => !a || !b ? !a && !b : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object u ? this == u : o is null && !this;
        public override int GetHashCode() => m_id;
        public override string ToString() => $"{name} ({GetType().FullName})";

        // Destroys at once (Unity waits for the end of the frame); with a delay, when the game time has passed it.
        public static void Destroy(Object obj, float t = 0f)
        {
            if (t > 0f)
                PlayerLoop.Schedule(t, false, () => Destroy(obj));
            else if (obj)
                obj.DestroyNow();
        }

        internal virtual void DestroyNow() => m_destroyed = true;

        // Copies a GameObject (hierarchy, active state, layer, components with their serialized fields: a reference to an
        // object inside the copied hierarchy points to its counterpart in the copy), a component (by copying its GameObject),
        // or another object (shallow copy).
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            // Copies keep the original's name, whereas Unity names an instantiated object after
            // the original with "(Clone)" appended.
            switch (original)
            {
                case GameObject go:
                    return (T)(Object)go.Clone(parent);
                case Component c:
                    var copy = c.gameObject.Clone(parent);
                    return (T)(Object)copy.m_components[c.gameObject.m_components.IndexOf(c)];
                default:
                    var o = (T)original.MemberwiseClone();
                    o.m_id = ++s_nextId;
                    o.m_destroyed = false;
                    return o;
            }
        }

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> s_all = new List<GameObject>();
        internal readonly List<Component> m_components = new List<Component>();
        private bool m_active = true;
        private bool m_asset;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            s_all.Add(this);
        }

        public GameObject() : this("New Game Object") { }

        public Transform transform { get; }
        /// <summary>
        /// Any int is accepted, whereas Unity only allows layers 0 to 31 and logs an error for
        /// other values.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf => m_active;
        public bool activeInHierarchy => m_active && !m_asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            m_active = value;
            RefreshBehaviours();
        }

        // First active GameObject with that name, or null.
        public static GameObject Find(string name) => s_all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        // Adds the components named by [RequireComponent] first, then calls Awake/OnEnable as Unity does.
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var t in req.m_types)
                    if (t != null && GetComponent(t) == null)
                        AddComponent(t);
            var c = Add(type);
            (c as MonoBehaviour)?.Refresh();
            return c;
        }

        internal Component Add(Type type) => Attach((Component)Activator.CreateInstance(type, true));

        private Component Attach(Component c)
        {
            c.gameObject = this;
            m_components.Add(c);
            return c;
        }

        internal Component GetComponent(Type t) => m_components.FirstOrDefault(t.IsInstanceOfType);
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public T GetComponentInChildren<T>() => transform.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => transform.GetComponentsInChildren<T>(includeInactive);

        internal void RefreshBehaviours()
        {
            foreach (var b in GetComponentsInChildren<MonoBehaviour>(true))
                b.Refresh();
        }

        // All components of the copy exist, their fields copied, before their Awake runs, as in Unity.
        internal GameObject Clone(Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy(parent, map);
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform))
                    Serialized.Copy(c, (Component)pair.Value, map);
            copy.RefreshBehaviours();
            return copy;
        }

        private GameObject Copy(Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { m_active = m_active, layer = layer };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            copy.transform.SetParent(parent, false);
            map[this] = copy;
            map[transform] = copy.transform;
            foreach (var c in m_components.Skip(1))
                map[c] = copy.Add(c.GetType());
            foreach (var child in transform.m_children)
                child.gameObject.Copy(copy.transform, map);
            return copy;
        }

        // A prefab asset: not in the scene, its behaviours never wake; copies of it are.
        internal static GameObject Asset(string name)
        {
            var asset = new GameObject(name) { m_asset = true };
            s_all.Remove(asset);
            return asset;
        }

        internal override void DestroyNow()
        {
            foreach (var c in m_components.Skip(1).ToArray())
                c.DestroyNow();
            foreach (var child in transform.m_children.ToArray())
                child.gameObject.DestroyNow();
            transform.SetParent(null, false);
            s_all.Remove(this);
            base.DestroyNow();
            transform.DestroyNow();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        // Depth-first from this object; inactive objects skipped unless asked.
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            void Collect(Transform t)
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy)
                    return;
                list.AddRange(t.gameObject.m_components.OfType<T>());
                foreach (var child in t.m_children)
                    Collect(child);
            }
            Collect(transform);
            return list.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            // Inactive GameObjects are searched too, whereas Unity's GetComponentInParent by
            // default returns only components of active GameObjects.
            for (var t = transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent(typeof(T)) is T found)
                    return found;
            return default;
        }

        internal override void DestroyNow()
        {
            if (this is Transform && gameObject)
            {
                Debug.LogError("Destroying the Transform of a GameObject is not allowed.");
                return;
            }
            gameObject.m_components.Remove(this);
            base.DestroyNow();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> m_children = new List<Transform>();
        private Transform m_parent;

        internal Transform() { }

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent { get => m_parent; set => SetParent(value); }
        public int childCount => m_children.Count;
        public Transform GetChild(int index) => m_children[index];

        public Vector3 position
        {
            get => m_parent == null ? localPosition : m_parent.TransformPoint(localPosition);
            set => localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => m_parent == null ? localRotation : m_parent.rotation * localRotation;
            set => localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value;
        }

        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value, Vector3.up); }
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public Vector3 TransformPoint(Vector3 p)
        {
            var q = localPosition + localRotation * Vector3.Scale(localScale, p);
            return m_parent == null ? q : m_parent.TransformPoint(q);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var q = Quaternion.Inverse(localRotation) * ((m_parent == null ? p : m_parent.InverseTransformPoint(p)) - localPosition);
            return new Vector3(q.x / localScale.x, q.y / localScale.y, q.z / localScale.z);
        }

        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);

        // Keeps the world position and rotation when worldPositionStays (scale is not adjusted).
        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            m_parent?.m_children.Remove(this);
            m_parent = parent;
            parent?.m_children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
            }
            gameObject.RefreshBehaviours();
        }
    }

    public class Behaviour : Component
    {
        private bool m_enabled = true;

        public bool enabled
        {
            get => m_enabled;
            set
            {
                m_enabled = value;
                (this as MonoBehaviour)?.Refresh();
            }
        }

        public bool isActiveAndEnabled => m_enabled && gameObject.activeInHierarchy;
    }

    // Unity's messages (Awake, OnEnable, OnDisable, Start, FixedUpdate, Update, LateUpdate, OnDestroy) are called by name,
    // whatever their visibility; Time.Advance runs the frame loop.
    public class MonoBehaviour : Behaviour
    {
        private bool m_awoken, m_enabledCalled;
        internal bool m_started;

        internal void Refresh()
        {
            if (m_destroyed)
                return;
            bool live = gameObject.activeInHierarchy;
            if (live && !m_awoken)
            {
                m_awoken = true;
                PlayerLoop.Add(this);
                PlayerLoop.Send(this, "Awake");
            }
            if (m_enabledCalled != (live && enabled) && !m_destroyed)
            {
                m_enabledCalled = !m_enabledCalled;
                PlayerLoop.Send(this, m_enabledCalled ? "OnEnable" : "OnDisable");
            }
        }

        internal override void DestroyNow()
        {
            if (m_enabledCalled)
                PlayerLoop.Send(this, "OnDisable");
            if (m_awoken)
                PlayerLoop.Send(this, "OnDestroy");
            PlayerLoop.Remove(this);
            base.DestroyNow();
        }

        // Calls the method after `time` seconds of game time.
        public void Invoke(string methodName, float time) => PlayerLoop.Schedule(time, false, () =>
        {
            // Send silently skips a name with no matching method, whereas Unity logs an error for
            // an Invoke whose method cannot be called.
            if (this)
                PlayerLoop.Send(this, methodName);
        });

        // Runs the routine up to its first yield now, then one step per frame (after Update) or after the
        // WaitForSecondsRealtime it yields; stops when this behaviour is destroyed or its GameObject inactive.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            void Step()
            {
                if (!this || !gameObject.activeInHierarchy || !routine.MoveNext())
                    return;
                // Any other yielded value, such as another IEnumerator or a Coroutine, waits only
                // one frame, whereas Unity waits for a yielded nested routine to finish.
                PlayerLoop.Schedule(routine.Current is WaitForSecondsRealtime w ? w.waitTime : 0f, true, Step);
            }
            Step();
            return new Coroutine();
        }
    }

    public sealed class Coroutine
    {
        internal Coroutine() { }
    }

    public class WaitForSecondsRealtime
    {
        public float waitTime { get; set; }

        public WaitForSecondsRealtime(float time) { waitTime = time; }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        // Creates the instance and calls its Awake and OnEnable, as Unity does.
        public static ScriptableObject CreateInstance(Type type)
        {
            var o = (ScriptableObject)Activator.CreateInstance(type, true);
            o.name = "";
            PlayerLoop.Send(o, "Awake");
            PlayerLoop.Send(o, "OnEnable");
            return o;
        }
    }

    // The frame loop behind Time.Advance: behaviours' messages, delayed calls and coroutine steps.
    internal static class PlayerLoop
    {
        private static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        private static readonly List<(float at, bool realtime, int frame, Action action)> s_pending = new List<(float, bool, int, Action)>();
        private static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();

        internal static void Add(MonoBehaviour b) => s_behaviours.Add(b);
        internal static void Remove(MonoBehaviour b) => s_behaviours.Remove(b);

        // Runs `action` in a later frame, once `delay` seconds of game (or real) time have passed.
        internal static void Schedule(float delay, bool realtime, Action action) =>
            s_pending.Add(((realtime ? Time.unscaledTime : Time.time) + delay, realtime, Time.frameCount, action));

        // Calls a parameterless instance method by name; an exception it throws is logged, as Unity does.
        internal static void Send(object target, string method)
        {
            var key = (target.GetType(), method);
            if (!s_methods.TryGetValue(key, out var m))
            {
                for (var t = key.Item1; m == null && t != null; t = t.BaseType)
                    m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                s_methods[key] = m;
            }
            try
            {
                m?.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static void RunFrame()
        {
            var live = s_behaviours.ToArray();
            bool Live(MonoBehaviour b) => b && b.isActiveAndEnabled;
            foreach (var b in live)
                if (Live(b) && !b.m_started)
                {
                    b.m_started = true;
                    Send(b, "Start");
                }
            // One fixed step per frame.
            foreach (var b in live)
                if (Live(b) && b.m_started)
                    Send(b, "FixedUpdate");
            foreach (var b in live)
                if (Live(b) && b.m_started)
                    Send(b, "Update");
            foreach (var p in s_pending.ToArray())
                if (p.frame < Time.frameCount && (p.realtime ? Time.unscaledTime : Time.time) >= p.at)
                {
                    s_pending.Remove(p);
                    try
                    {
                        p.action();
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            foreach (var b in live)
                if (Live(b) && b.m_started)
                    Send(b, "LateUpdate");
        }
    }
}

namespace UnityEngine
{
    // The stand-in ships no art: Load gives a blank placeholder asset named after the path (the same one for the same path),
    // LoadAll finds nothing. A prefab (GameObject) described in resources/Prefabs/<path>.json is built from its description:
    // an object {"name", "components": [{"type": class name, field: value...}], "children": [objects]}, the root named
    // after the path. A field referring to a Unity object takes "#" + the path of names from the root ("#" the root,
    // "#A/B") for an object of the prefab (the GameObject, or its component of the field's type), else a Resources path.
    public static class Resources
    {
        private static readonly Dictionary<(string, Type), Object> s_loaded = new Dictionary<(string, Type), Object>();

        public static T Load<T>(string path) where T : Object
        {
            if (!s_loaded.TryGetValue((path, typeof(T)), out var asset))
            {
                asset = typeof(ScriptableObject).IsAssignableFrom(typeof(T)) ? ScriptableObject.CreateInstance(typeof(T))
                    : typeof(T) == typeof(GameObject) ? Prefab.Load(path)
                    : (Object)Activator.CreateInstance(typeof(T), true);
                asset.name = System.IO.Path.GetFileName(path);
                s_loaded[(path, typeof(T))] = asset;
            }
            return (T)asset;
        }

        public static T[] LoadAll<T>(string path) where T : Object => new T[0];
    }

    internal static class Prefab
    {
        private static string s_folder;

        // The prefab described at path, else an empty one.
        public static GameObject Load(string path)
        {
            var file = System.IO.Path.Combine(s_folder ??= FindFolder(), path + ".json");
            if (!System.IO.File.Exists(file))
                return GameObject.Asset(path);
            var description = JObject.Parse(System.IO.File.ReadAllText(file));
            var fields = new List<(Component, JObject)>();
            var root = Build(description, null, fields);
            var serializer = JsonSerializer.CreateDefault(new JsonSerializerSettings { Converters = { new ReferenceConverter(root) } });
            foreach (var (component, values) in fields)
                foreach (var value in values.Properties().Where(p => p.Name != "type"))
                {
                    var field = Serialized.Field(component.GetType(), value.Name);
                    field.SetValue(component, value.Value.ToObject(field.FieldType, serializer));
                }
            return root;
        }

        private static GameObject Build(JObject description, Transform parent, List<(Component, JObject)> fields)
        {
            var obj = GameObject.Asset((string)description["name"] ?? "");
            obj.transform.SetParent(parent, false);
            foreach (JObject component in description["components"] ?? new JArray())
                fields.Add((obj.Add(TypeOf((string)component["type"])), component));
            foreach (JObject child in description["children"] ?? new JArray())
                Build(child, obj.transform, fields);
            return obj;
        }

        private static Type TypeOf(string name) => AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
            .FirstOrDefault(t => (t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t))
            ?? throw new ArgumentException("No component class " + name);

        private static string FindFolder() => new[] { AppContext.BaseDirectory, System.IO.Directory.GetCurrentDirectory() }
            .SelectMany(start => Ancestors(new System.IO.DirectoryInfo(start))).Select(d => System.IO.Path.Combine(d.FullName, "resources", "Prefabs"))
            .FirstOrDefault(System.IO.Directory.Exists) ?? "";

        private static IEnumerable<System.IO.DirectoryInfo> Ancestors(System.IO.DirectoryInfo dir)
        {
            for (; dir != null; dir = dir.Parent)
                yield return dir;
        }

        private class ReferenceConverter : JsonConverter
        {
            private readonly GameObject m_root;

            public ReferenceConverter(GameObject root) => m_root = root;

            public override bool CanConvert(Type objectType) => typeof(Object).IsAssignableFrom(objectType);

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                var path = (string)JToken.Load(reader);
                if (path == null || !path.StartsWith("#"))
                    return path == null ? null : typeof(Resources).GetMethod(nameof(Resources.Load)).MakeGenericMethod(objectType).Invoke(null, new object[] { path });
                var t = m_root.transform;
                foreach (var name in path.Substring(1).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                    t = t.m_children.First(c => c.name == name);
                return objectType == typeof(GameObject) ? t.gameObject : (object)t.gameObject.GetComponent(objectType);
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => throw new NotSupportedException();
        }
    }

    // The fields of a component that Unity serializes: public or [SerializeField] ones, not [NonSerialized], no delegates; all
    // fields of the engine's own components.
    internal static class Serialized
    {
        public static FieldInfo Field(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
                if (t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) is FieldInfo f)
                    return f;
            throw new ArgumentException($"No field {name} in {type.Name}");
        }

        // Copies the serialized fields; references to objects of the map (lists and arrays of them too) are replaced by
        // their counterparts.
        public static void Copy(Component from, Component to, Dictionary<Object, Object> map)
        {
            object Remap(object v) => v is Object o && map.TryGetValue(o, out var c) ? c : v;
            for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Any public or [SerializeField] field is copied whatever its type, whereas
                    // Unity skips types it cannot serialize, such as Dictionary, so that in Unity
                    // those fields of the copy keep the value their initializers gave.
                    if (t == typeof(MonoBehaviour) || !(f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == typeof(Object).Assembly)
                        || f.IsNotSerialized || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType))
                        continue;
                    var value = f.GetValue(from);
                    if (value is Array array)
                    {
                        var copy = Array.CreateInstance(f.FieldType.GetElementType(), array.Length);
                        for (var i = 0; i < array.Length; i++)
                            copy.SetValue(Remap(array.GetValue(i)), i);
                        value = copy;
                    }
                    else if (value is IList list && f.FieldType.IsGenericType)
                    {
                        var copy = (IList)Activator.CreateInstance(f.FieldType);
                        foreach (var item in list)
                            copy.Add(Remap(item));
                        value = copy;
                    }
                    // Other reference values, such as an instance of a [Serializable] class, end
                    // up shared by the original and the copy, whereas Unity's serialization gives
                    // the copy its own instance.
                    f.SetValue(to, Remap(value));
                }
        }
    }
}
