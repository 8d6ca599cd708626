// Replacement of the in-house Utility framework (not available), written from this game's callers: saving objects to files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using UnityEngine;
using Utility.PoolSystem;

namespace Utility.GameSystem.SaveSystem
{
    // An object whose state is kept in an instance of SaveDataType (a BaseSaveData).
    public interface ISavable
    {
        Type SaveDataType { get; }
    }

    // Serialized state of an object: OnSaveData copies the object into the fields, OnLoadObj copies them back.
    public abstract class BaseSaveData
    {
        internal object m_obj;

        // Type of the object made when loading without a creator.
        internal virtual Type ObjType => null;

        public virtual bool IsValid() => true;

        protected abstract void OnSaveData(SaveContext context);

        protected abstract void OnLoadObj(LoadContext context);

        // Called after every object of the same load has been loaded.
        protected virtual void OnLateLoadObj(LoadContext context)
        {
        }

        internal void Save(object obj, SaveContext context)
        {
            m_obj = obj;
            OnSaveData(context);
        }

        internal void Load(object obj, LoadContext context)
        {
            m_obj = obj;
            OnLoadObj(context);
        }

        internal void LateLoad(LoadContext context) => OnLateLoadObj(context);
    }

    public abstract class BaseSaveData<T> : BaseSaveData
    {
        [JsonIgnore] public T Obj => (T)m_obj;

        internal override Type ObjType => typeof(T);
    }

    // One save: each object is saved once, every later reference to it gets the same save data.
    public class SaveContext
    {
        private readonly Dictionary<ISavable, BaseSaveData> m_saved = new Dictionary<ISavable, BaseSaveData>();

        // The save data of the object: a new one of its SaveDataType filled from it, or the one it already has in this save;
        // null for null.
        public BaseSaveData SaveData(ISavable obj)
        {
            if (obj == null) return null;
            if (m_saved.TryGetValue(obj, out var saved)) return saved;
            var data = (BaseSaveData)Activator.CreateInstance(obj.SaveDataType);
            m_saved.Add(obj, data);
            data.Save(obj, this);
            return data;
        }

        public void SaveData<TData>(ISavable obj, out TData data) where TData : BaseSaveData => data = (TData)SaveData(obj);

        // Adds the save data of each object to datas.
        public void SaveDatas<TData>(IEnumerable<ISavable> objs, ICollection<TData> datas) where TData : BaseSaveData
        {
            foreach (var obj in objs)
            {
                datas.Add((TData)SaveData(obj));
            }
        }
    }

    // One load: each save data is loaded once, every later LoadObj of it gives the object it was loaded into.
    public class LoadContext
    {
        private readonly List<BaseSaveData> m_loaded = new List<BaseSaveData>();
        private readonly Dictionary<BaseSaveData, object> m_objs = new Dictionary<BaseSaveData, object>();

        // Loads data into obj (left as it is when data is null); data already loaded gives its object.
        public T LoadObj<T>(BaseSaveData data, T obj)
        {
            if (data == null) return obj;
            if (m_objs.TryGetValue(data, out var loaded)) return (T)loaded;
            m_objs.Add(data, obj);
            data.Load(obj, this);
            m_loaded.Add(data);
            return obj;
        }

        // Makes the object (by creator, else spawned from SimplePools as the data's object type when that is a T, else as T), then
        // loads data into it;
        // nothing is loaded when there is no data or the creator gives null; data already loaded gives its object.
        public T LoadObj<T>(BaseSaveData data, Func<BaseSaveData, T> creator = null, Action<T> onPostInit = null, Action<T> onLoad = null)
        {
            if (data == null) return default;
            if (m_objs.TryGetValue(data, out var loaded)) return (T)loaded;
            var type = data.ObjType != null && typeof(T).IsAssignableFrom(data.ObjType) ? data.ObjType : typeof(T);
            var obj = creator != null ? creator(data) : (T)SimplePools.Spawn(type);
            if (obj == null) return obj;
            onPostInit?.Invoke(obj);
            LoadObj(data, obj);
            onLoad?.Invoke(obj);
            return obj;
        }

        public void LoadObjs<T>(IEnumerable<BaseSaveData> datas, Func<BaseSaveData, T> creator = null, Action<T> onLoad = null)
        {
            foreach (var data in datas)
            {
                LoadObj(data, creator, null, onLoad);
            }
        }

        // Loads obj from the JSON text of its save data (as written by the save files).
        public static void LoadFromData(ISavable obj, string text) =>
            new LoadContext().LoadRoot((BaseSaveData)SaveJson.FromJson(text, obj.SaveDataType), obj);

        internal void LoadRoot(BaseSaveData data, object obj)
        {
            LoadObj(data, obj);
            for (var i = 0; i < m_loaded.Count; i++)
            {
                m_loaded[i].LateLoad(this);
            }
        }
    }

    public class SaveFileInfo
    {
        public string fileName;
        public bool enableEncrypt;
        public string passPhrase;
    }

    // A set of save files kept together in one directory.
    public class MultipleSaveFilesInfo
    {
        public string directoryName;
        public SaveFileInfo[] saveFileInfos;

        public MultipleSaveFilesInfo(string directoryName, SaveFileInfo[] saveFileInfos)
        {
            this.directoryName = directoryName;
            this.saveFileInfos = saveFileInfos;
        }
    }

    // Written next to the save files: the game version that last saved them.
    public class SaveInfoWithVersion
    {
        public string version;
        public DateTime creationDate;
    }

    public class SaveNode_Directory
    {
        public string Name;

        public SaveNode_Directory(string name)
        {
            Name = name;
        }
    }

    // Where the saves live: SaveRootDirectory/Name_SaveDirectory/<directory of each MultipleSaveFilesInfo>/<file>.
    public class BaseSaveManager
    {
        public string SaveRootDirectory { get; protected set; } = Application.persistentDataPath;

        public SaveNode_Directory Root { get; }

        public string Name_SaveDirectory => Root.Name;

        public BaseSaveManager()
        {
            Root = new SaveNode_Directory("Save");
            InitSaveTree(Root);
        }

        protected virtual void InitSaveTree(SaveNode_Directory root)
        {
        }
    }

    // Versions such as "v1.0.10" or "1.2.3b": compared part by part, missing parts count as 0.
    public struct VersionNumber : IComparable<VersionNumber>
    {
        private readonly int[] m_parts;

        public VersionNumber(string text)
        {
            TryParse(text, out this);
        }

        public bool AreValuesRecognized() => m_parts != null;

        public static bool TryParse(string text, out VersionNumber version)
        {
            version = default;
            var pieces = (text ?? "").Trim().TrimStart('v', 'V').Split('.');
            var parts = new int[pieces.Length];
            for (var i = 0; i < pieces.Length; i++)
            {
                var digits = new string(pieces[i].TakeWhile(char.IsDigit).ToArray());
                if (!int.TryParse(digits, out parts[i])) return false;
            }
            version = new VersionNumber(parts);
            return true;
        }

        private VersionNumber(int[] parts)
        {
            m_parts = parts;
        }

        public int CompareTo(VersionNumber other)
        {
            var a = m_parts ?? Array.Empty<int>();
            var b = other.m_parts ?? Array.Empty<int>();
            for (var i = 0; i < Math.Max(a.Length, b.Length); i++)
            {
                var c = (i < a.Length ? a[i] : 0).CompareTo(i < b.Length ? b[i] : 0);
                if (c != 0) return c;
            }
            return 0;
        }

        public static bool operator <(VersionNumber a, VersionNumber b) => a.CompareTo(b) < 0;
        public static bool operator >(VersionNumber a, VersionNumber b) => a.CompareTo(b) > 0;
        public static bool operator <=(VersionNumber a, VersionNumber b) => a.CompareTo(b) <= 0;
        public static bool operator >=(VersionNumber a, VersionNumber b) => a.CompareTo(b) >= 0;
    }

    // Saves ISavable objects, one per file, with their save data type recorded.
    public static class PipelineSaveUtility
    {
        private const string InfoFileName = "SaveInfo";
        private static readonly SaveFiles s_files = new SaveFiles();

        public static BaseSaveManager Manager { get; set; } = new BaseSaveManager();

        // Reads the files of info into memory.
        public static void InitContext(MultipleSaveFilesInfo info) => s_files.Init(info);

        // Keeps the object's save data in memory until SaveContexts.
        public static void SaveObject(ISavable obj, string fileName) =>
            s_files.Set(fileName, SaveJson.ToJson(new SaveContext().SaveData(obj)));

        // False when the file holds no valid save data.
        public static bool LoadObject(ISavable obj, string fileName)
        {
            if (!TryGetData(fileName, out var data) || !data.IsValid()) return false;
            new LoadContext().LoadRoot(data, obj);
            return true;
        }

        public static bool ContainsObject(string fileName) => s_files.TryGet(fileName, out _);

        public static bool CheckObject(string fileName) => TryGetData(fileName, out var data) && data.IsValid();

        public static void DeleteContext(string fileName) => s_files.Delete(fileName);

        public static void DeleteContexts() => s_files.DeleteAll();

        // Writes the files, and the game version that wrote them.
        public static void SaveContexts()
        {
            s_files.Save();
            var info = GetSaveInfoWithVersion(s_files.Info) ?? new SaveInfoWithVersion { creationDate = DateTime.Now };
            info.version = Application.version;
            SetSaveInfoWithVersion(info);
        }

        public static SaveInfoWithVersion GetSaveInfoWithVersion(MultipleSaveFilesInfo info)
        {
            var path = Path.Combine(SaveFiles.DirectoryOf(info), InfoFileName);
            return File.Exists(path) ? JsonConvert.DeserializeObject<SaveInfoWithVersion>(File.ReadAllText(path)) : null;
        }

        public static void SetSaveInfoWithVersion(SaveInfoWithVersion info)
        {
            var dir = SaveFiles.DirectoryOf(s_files.Info);
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, InfoFileName), JsonConvert.SerializeObject(info));
        }

        private static bool TryGetData(string fileName, out BaseSaveData data)
        {
            data = null;
            if (!s_files.TryGet(fileName, out var text)) return false;
            try
            {
                data = (BaseSaveData)SaveJson.FromJson(text, typeof(BaseSaveData));
            }
            catch (JsonException e)
            {
                Debug.LogWarning($"Save file {fileName} unreadable: {e.Message}");
            }
            return data != null;
        }
    }

    // Saves any objects by key, several per file.
    public static class GeneralSaveUtility
    {
        private static readonly SaveFiles s_files = new SaveFiles();

        public static void InitContext(MultipleSaveFilesInfo info) => s_files.Init(info);

        public static void SaveObject(string fileName, object obj, string key)
        {
            var root = s_files.TryGet(fileName, out var text) ? JObject.Parse(text) : new JObject();
            root[key] = obj == null ? JValue.CreateNull() : JToken.FromObject(obj, SaveJson.Serializer);
            s_files.Set(fileName, root.ToString());
        }

        public static bool LoadObject<T>(string fileName, string key, out T obj)
        {
            obj = default;
            if (!s_files.TryGet(fileName, out var text) || !(JObject.Parse(text)[key] is JToken token)) return false;
            obj = token.ToObject<T>(SaveJson.Serializer);
            return true;
        }

        public static void SaveContexts() => s_files.Save();

        public static void DeleteContexts() => s_files.DeleteAll();
    }

    // The texts of a set of save files, held in memory between reading and writing; encrypted files use AES (a file that
    // does not decrypt counts as absent).
    internal class SaveFiles
    {
        private readonly Dictionary<string, string> m_texts = new Dictionary<string, string>();

        public MultipleSaveFilesInfo Info { get; private set; }

        public static string DirectoryOf(MultipleSaveFilesInfo info) =>
            Path.Combine(PipelineSaveUtility.Manager.SaveRootDirectory, PipelineSaveUtility.Manager.Name_SaveDirectory, info.directoryName);

        public void Init(MultipleSaveFilesInfo info)
        {
            Info = info;
            m_texts.Clear();
            foreach (var file in info.saveFileInfos)
            {
                var path = PathOf(file);
                if (!File.Exists(path)) continue;
                var bytes = File.ReadAllBytes(path);
                try
                {
                    m_texts[file.fileName] = Encoding.UTF8.GetString(file.enableEncrypt ? Crypt(bytes, file.passPhrase, false) : bytes);
                }
                catch (CryptographicException e)
                {
                    Debug.LogWarning($"Save file {path} unreadable: {e.Message}");
                }
            }
        }

        public bool TryGet(string fileName, out string text) => m_texts.TryGetValue(fileName, out text);

        public void Set(string fileName, string text) => m_texts[FileOf(fileName).fileName] = text;

        public void Save()
        {
            Directory.CreateDirectory(DirectoryOf(Info));
            foreach (var file in Info.saveFileInfos)
            {
                if (!m_texts.TryGetValue(file.fileName, out var text)) continue;
                var bytes = Encoding.UTF8.GetBytes(text);
                File.WriteAllBytes(PathOf(file), file.enableEncrypt ? Crypt(bytes, file.passPhrase, true) : bytes);
            }
        }

        // Forgets the file and removes it from the disk.
        public void Delete(string fileName)
        {
            m_texts.Remove(fileName);
            File.Delete(PathOf(FileOf(fileName)));
        }

        public void DeleteAll()
        {
            foreach (var file in Info.saveFileInfos)
            {
                Delete(file.fileName);
            }
        }

        private SaveFileInfo FileOf(string fileName) =>
            Array.Find(Info.saveFileInfos, f => f.fileName == fileName) ?? throw new ArgumentException("Unknown save file: " + fileName);

        private string PathOf(SaveFileInfo file) => Path.Combine(DirectoryOf(Info), file.fileName + (file.enableEncrypt ? ".sav" : ".json"));

        private static byte[] Crypt(byte[] bytes, string passPhrase, bool encrypt)
        {
            using var aes = Aes.Create();
            using var sha = SHA256.Create();
            using var md5 = MD5.Create();
            aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(passPhrase ?? ""));
            aes.IV = md5.ComputeHash(aes.Key);
            using var transform = encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor();
            return transform.TransformFinalBlock(bytes, 0, bytes.Length);
        }
    }

    // Newtonsoft.Json's default settings (Utility.Json.JsonUtility.Init) with the types of save data recorded ($type)
    // wherever the declared type differs, and each save data written once ($id), later references to it as {"$ref"}.
    internal static class SaveJson
    {
        private static readonly SaveDataResolver s_resolver = new SaveDataResolver();

        public static JsonSerializer Serializer => JsonSerializer.Create(Settings());

        public static string ToJson(BaseSaveData data) => JsonConvert.SerializeObject(data, typeof(BaseSaveData), Settings());

        public static object FromJson(string text, Type type) => JsonConvert.DeserializeObject(text, type, Settings());

        private static JsonSerializerSettings Settings()
        {
            var settings = JsonConvert.DefaultSettings?.Invoke() ?? new JsonSerializerSettings();
            settings.TypeNameHandling = TypeNameHandling.Auto;
            settings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
            settings.ContractResolver = s_resolver;
            return settings;
        }

        private class SaveDataResolver : DefaultContractResolver
        {
            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                var contract = base.CreateObjectContract(objectType);
                if (typeof(BaseSaveData).IsAssignableFrom(objectType))
                    contract.IsReference = true;
                return contract;
            }
        }
    }
}
