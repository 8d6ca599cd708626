// Replacement of the in-house Utility framework (not available), written from this game's callers: settings, the game's data
// loaded from JSON files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Utility.SettingSystem
{
    // The read-only view (Setting) of a setting object (the data). Saved by its key (SettingKeyJsonConverter).
    [JsonConverter(typeof(SettingKeyJsonConverter))]
    public abstract class Setting
    {
        private bool m_initialized;

        // The object's name (its key in the settings file); null for a setting object held inside another.
        public string Key { get; internal set; }

        internal abstract object RawObject { get; }

        internal abstract void SetRawObject(object obj);

        public string ShowName => (RawObject as ISettingObject)?.ShowName ?? Key;

        public bool Enabled => (RawObject as ISettingObject)?.Enabled ?? true;

        // Runs OnInit once.
        internal void Init()
        {
            if (m_initialized)
                return;
            m_initialized = true;
            OnInit();
        }

        protected virtual void OnInit()
        {
        }
    }

    public class Setting<TObject> : Setting where TObject : class
    {
        public TObject SettingObject { get; internal set; }

        internal override object RawObject => SettingObject;

        internal override void SetRawObject(object obj) => SettingObject = (TObject)obj;
    }

    public class SingletonSetting<TObject> : Setting<TObject> where TObject : class
    {
    }

    internal interface ISettingObject
    {
        string ShowName { get; }
        bool Enabled { get; }
        Setting GetRawSetting(bool autoInit);
    }

    public interface ISettingObject<out TSetting> where TSetting : Setting
    {
        TSetting GetSetting(bool autoInit = true);
    }

    // A setting object held inside another one (a list item, a table...).
    [Serializable]
    public class SettingObject<TSetting> : ISettingObject<TSetting>, ISettingObject where TSetting : Setting, new()
    {
        [NonSerialized] private TSetting m_setting;

        public string showName;
        public bool enabled = true;

        string ISettingObject.ShowName => string.IsNullOrEmpty(showName) ? null : showName;
        bool ISettingObject.Enabled => enabled;

        // Its setting, made on the first call; autoInit runs the setting's OnInit if it has not run yet.
        public TSetting GetSetting(bool autoInit = true) => SettingObjectUtility.GetSetting(this, ref m_setting, null, autoInit);

        Setting ISettingObject.GetRawSetting(bool autoInit) => GetSetting(autoInit);
    }

    // A setting object of its own: one entry of a settings file, its name being its key.
    public class SettingScriptableObject<TSetting> : ScriptableObject, ISettingObject<TSetting>, ISettingObject where TSetting : Setting, new()
    {
        [NonSerialized] private TSetting m_setting;

        public string showName;
        public bool enabled = true;

        string ISettingObject.ShowName => string.IsNullOrEmpty(showName) ? null : showName;
        bool ISettingObject.Enabled => enabled;

        public TSetting GetSetting(bool autoInit = true) => SettingObjectUtility.GetSetting(this, ref m_setting, name, autoInit);

        Setting ISettingObject.GetRawSetting(bool autoInit) => GetSetting(autoInit);
    }

    public class SingletonSettingObject<TSetting> : SettingScriptableObject<TSetting> where TSetting : Setting, new()
    {
    }

    internal static class SettingObjectUtility
    {
        public static TSetting GetSetting<TSetting>(object obj, ref TSetting setting, string key, bool autoInit) where TSetting : Setting, new()
        {
            if (setting == null)
            {
                setting = new TSetting { Key = key };
                setting.SetRawObject(obj);
            }
            if (autoInit)
                setting.Init();
            return setting;
        }
    }

    [Serializable]
    public struct IntInterval
    {
        public int min;
        public int max;
    }

    public static class SettingUtility
    {
        // The settings of the objects (null objects skipped unless includeNull); autoInit runs their OnInit.
        public static List<TSetting> TakeSettings<TSetting>(this IEnumerable<ISettingObject<TSetting>> objects, bool autoInit = true, bool includeNull = false)
            where TSetting : Setting =>
            objects.Where(o => includeNull || o != null).Select(o => o?.GetSetting(autoInit)).ToList();
    }

    // Every setting, by type and key. LoadSettings reads resources/Settings/<setting object type name>.json, a JSON object whose
    // members are the setting objects by key (the fields of the object class; a reference to another setting object is its key,
    // a Unity asset is its Resources path). The resources folder is searched from the running assembly's folder and the current
    // directory upwards.
    public static class SettingCenter
    {
        private static readonly Dictionary<Type, Dictionary<string, Setting>> s_settings = new Dictionary<Type, Dictionary<string, Setting>>();

        // Registers every loaded setting, then initialises them all: the settings of the files, then those of the setting objects
        // held in place in them (which their holders take with GetSetting(false) / TakeSettings(false), leaving the init to here).
        public static void LoadSettings()
        {
            s_settings.Clear();
            var held = new List<ISettingObject>();
            var objects = SettingFiles.Load(held);
            foreach (var obj in objects)
                Register(obj.GetRawSetting(false), false);
            foreach (var obj in objects.Concat(held))
                obj.GetRawSetting(true);
        }

        // Adds a setting made at run time; one of the same type and key is replaced if overwrite, else kept.
        public static void AddSetting(Setting setting, bool overwrite = false)
        {
            Register(setting, overwrite);
            setting.Init();
        }

        private static void Register(Setting setting, bool overwrite)
        {
            if (!s_settings.TryGetValue(setting.GetType(), out var dict))
                s_settings.Add(setting.GetType(), dict = new Dictionary<string, Setting>());
            if (overwrite || !dict.ContainsKey(setting.Key))
                dict[setting.Key] = setting;
        }

        // The setting of that type and key; null if none, which throws when required.
        public static T GetSetting<T>(string key, bool required = true) where T : Setting
        {
            if (key != null && s_settings.TryGetValue(typeof(T), out var dict) && dict.TryGetValue(key, out var setting))
                return (T)setting;
            if (required)
                throw new KeyNotFoundException($"No {typeof(T).Name} of key {key}");
            return null;
        }

        // The only (first) setting of that type, for singleton settings.
        public static T GetSetting<T>(bool required = true) where T : Setting
        {
            var setting = s_settings.TryGetValue(typeof(T), out var dict) ? (T)dict.Values.FirstOrDefault() : null;
            if (setting == null && required)
                throw new KeyNotFoundException($"No {typeof(T).Name}");
            return setting;
        }

        public static IReadOnlyList<T> GetSettings<T>() where T : Setting =>
            s_settings.TryGetValue(typeof(T), out var dict) ? dict.Values.Cast<T>().ToList() : new List<T>();

        internal static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }
    }

    internal static class SettingFiles
    {
        public static string FindFolder()
        {
            foreach (var start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
            {
                for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                {
                    var path = Path.Combine(dir.FullName, "resources", "Settings");
                    if (Directory.Exists(path))
                        return path;
                }
            }
            return null;
        }

        // Makes every setting object of every file first, then fills them (so references between them resolve); the setting
        // objects held in place in them are added to held.
        public static List<ISettingObject> Load(List<ISettingObject> held)
        {
            var result = new List<ISettingObject>();
            var folder = FindFolder();
            if (folder == null)
            {
                Debug.LogWarning("No resources/Settings folder: no settings loaded");
                return result;
            }
            var types = AppDomain.CurrentDomain.GetAssemblies().SelectMany(SettingCenter.LoadableTypes)
                .Where(t => !t.IsAbstract && !t.ContainsGenericParameters && IsScriptableSetting(t)).ToList();
            var objects = new Dictionary<(Type, string), ScriptableObject>();
            var contents = new List<(ScriptableObject, JObject)>();
            foreach (var type in types)
            {
                var file = Path.Combine(folder, type.Name + ".json");
                if (!File.Exists(file))
                    continue;
                foreach (var member in JObject.Parse(File.ReadAllText(file)).Properties())
                {
                    var obj = ScriptableObject.CreateInstance(type);
                    obj.name = member.Name;
                    objects.Add((type, member.Name), obj);
                    contents.Add((obj, (JObject)member.Value));
                }
            }
            var serializer = JsonSerializer.CreateDefault(new JsonSerializerSettings { Converters = { new ReferenceConverter(objects, held) } });
            foreach (var (obj, content) in contents)
            {
                using (var reader = content.CreateReader())
                    serializer.Populate(reader, obj);
                FillDefaults(obj, held, 0);
                result.Add((ISettingObject)obj);
            }
            return result;
        }

        // Gives the serialized fields that the entry left null what Unity's deserialisation gives them: an empty string, array or
        // List, a new [Serializable] object (filled the same way, down to Unity's depth limit); Unity objects stay null. The
        // setting objects met inside (not Unity objects) are added to held.
        private static void FillDefaults(object obj, List<ISettingObject> held, int depth)
        {
            if (obj is ISettingObject settingObject && !(obj is UnityEngine.Object))
                held.Add(settingObject);
            if (depth >= 10)
                return;
            for (var type = obj.GetType(); type != null && type != typeof(UnityEngine.Object); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsInitOnly || field.IsNotSerialized || !field.IsPublic && !field.IsDefined(typeof(SerializeField)))
                        continue;
                    var itemType = field.FieldType.IsArray && field.FieldType.GetArrayRank() == 1 ? field.FieldType.GetElementType()
                        : field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>) ? field.FieldType.GetGenericArguments()[0]
                        : null;
                    var value = field.GetValue(obj);
                    if (itemType != null && IsSerialized(itemType))
                    {
                        if (value == null)
                            field.SetValue(obj, value = field.FieldType.IsArray ? Array.CreateInstance(itemType, 0) : Activator.CreateInstance(field.FieldType));
                        var list = IsSerializableClass(itemType) ? (System.Collections.IList)value : Array.Empty<object>();
                        for (var i = 0; i < list.Count; i++)
                            FillDefaults(list[i] ?? (list[i] = Activator.CreateInstance(itemType, true)), held, depth + 1);
                    }
                    else if (field.FieldType == typeof(string) && value == null)
                        field.SetValue(obj, "");
                    else if (IsSerializableClass(field.FieldType))
                        FillDefaults(value ?? NewField(obj, field), held, depth + 1);
                }
            }
        }

        // Sets the field to a new object of its type.
        private static object NewField(object obj, FieldInfo field)
        {
            var value = Activator.CreateInstance(field.FieldType, true);
            field.SetValue(obj, value);
            return value;
        }

        // A [Serializable] class of the game's own (not a Unity object, delegate or System type) that can be made new.
        private static bool IsSerializableClass(Type type) =>
            type.IsClass && !type.IsAbstract && type.IsDefined(typeof(SerializableAttribute), false)
            && !typeof(UnityEngine.Object).IsAssignableFrom(type) && !typeof(Delegate).IsAssignableFrom(type)
            && !(type.Namespace ?? "").StartsWith("System") && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;

        // A type Unity serializes as a field or an array/List item.
        private static bool IsSerialized(Type type) =>
            type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(UnityEngine.Object).IsAssignableFrom(type)
            || type.IsValueType && (type.Namespace == "UnityEngine" || type.IsDefined(typeof(SerializableAttribute), false)) || IsSerializableClass(type);

        private static bool IsScriptableSetting(Type type)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(SettingScriptableObject<>))
                    return true;
            }
            return false;
        }

        // Unity objects in setting files: a setting object by key (or written in place), an asset by its Resources path.
        private class ReferenceConverter : JsonConverter
        {
            private readonly Dictionary<(Type, string), ScriptableObject> m_objects;
            private readonly List<ISettingObject> m_held;

            public ReferenceConverter(Dictionary<(Type, string), ScriptableObject> objects, List<ISettingObject> held)
            {
                m_objects = objects;
                m_held = held;
            }

            public override bool CanConvert(Type objectType) => typeof(UnityEngine.Object).IsAssignableFrom(objectType);

            public override bool CanWrite => false;

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                var token = JToken.Load(reader);
                if (token.Type == JTokenType.Null)
                    return null;
                if (token.Type == JTokenType.Object && typeof(ScriptableObject).IsAssignableFrom(objectType))
                {
                    var inPlace = ScriptableObject.CreateInstance(objectType);
                    using (var r = token.CreateReader())
                        serializer.Populate(r, inPlace);
                    FillDefaults(inPlace, m_held, 0);
                    if (inPlace is ISettingObject settingObject)
                        m_held.Add(settingObject);
                    return inPlace;
                }
                var key = (string)token;
                var found = m_objects.Where(p => p.Key.Item2 == key && objectType.IsAssignableFrom(p.Key.Item1)).Select(p => p.Value).FirstOrDefault();
                if (found != null)
                    return found;
                if (IsScriptableSetting(objectType))
                    throw new JsonSerializationException($"No {objectType.Name} of key {key}");
                return typeof(Resources).GetMethod(nameof(Resources.Load)).MakeGenericMethod(objectType).Invoke(null, new object[] { key });
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => throw new NotSupportedException();
        }
    }

    // Settings in save data: written as their key, read back from SettingCenter by the declared type (null if it is gone).
    public class SettingKeyJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => typeof(Setting).IsAssignableFrom(objectType);

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => writer.WriteValue(((Setting)value).Key);

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var key = (string)JToken.Load(reader);
            if (key == null)
                return null;
            return typeof(SettingCenter).GetMethods().First(m => m.Name == nameof(SettingCenter.GetSetting) && m.GetParameters().Length == 2)
                .MakeGenericMethod(objectType).Invoke(null, new object[] { key, false });
        }
    }
}
