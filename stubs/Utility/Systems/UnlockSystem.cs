// Replacement of the in-house Utility framework (not available), written from this game's callers: unlockables (achievements).
using System.Collections;
using System.Collections.Generic;
using Utility.DataStruct;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.SaveSystem;
using Utility.SettingSystem;
using D = Utility.GameSystem.LogicFramework.Definition;

namespace Utility.GameSystem.UnlockSystem
{
    public static class UnlockableSetting
    {
        public enum UnlockTypes
        {
            // Unlocked when asked.
            Unlock,
            // Unlocked when the data given reaches the setting's goal.
            Data,
            // Unlocked when asked, once paid for by the caller.
            Gold,
        }
    }
}

namespace Utility.GameSystem.UnlockSystem.Logic
{
    // The logic definition attributes, reachable as Definition.X where only this namespace is imported.
    public static class Definition
    {
        public class LogicDefinitionAttribute : D.LogicDefinitionAttribute
        {
            public LogicDefinitionAttribute(string key, string name = null) : base(key, name)
            {
            }
        }

        public class PropertyEnumAttribute : D.PropertyEnumAttribute
        {
        }

        public class ActionEnumAttribute : D.ActionEnumAttribute
        {
        }

        public class EventEnumAttribute : D.EventEnumAttribute
        {
        }

        public class IsLocalAttribute : D.IsLocalAttribute
        {
            public IsLocalAttribute(bool isLocal = true) : base(isLocal)
            {
            }
        }

        public class BoolAttribute : D.BoolAttribute
        {
            public BoolAttribute(string name = null, bool defaultVal = false) : base(name, defaultVal)
            {
            }
        }

        public class ActionAttribute : D.ActionAttribute
        {
            public ActionAttribute(string name = null) : base(name)
            {
            }
        }

        public class EventAttribute : D.EventAttribute
        {
            public EventAttribute(string name = null) : base(name)
            {
            }
        }

        public class Param_SettingAttribute : D.Param_SettingAttribute
        {
            public Param_SettingAttribute(System.Type settingType, string alias = null) : base(settingType, alias)
            {
            }
        }

        public class Param_NumberAttribute : D.Param_NumberAttribute
        {
            public Param_NumberAttribute(string name, double defaultValue = 0) : base(name, defaultValue)
            {
            }
        }

        public class Param_BoolAttribute : D.Param_BoolAttribute
        {
            public Param_BoolAttribute(string name, bool defaultValue = false) : base(name, defaultValue)
            {
            }
        }

        public class Param_StringAttribute : D.Param_StringAttribute
        {
            public Param_StringAttribute(string name, string defaultValue = null) : base(name, defaultValue)
            {
            }
        }
    }

    internal interface IUnlockableSettingObject
    {
        UnlockableSetting.UnlockTypes UnlockType { get; }
        Data UnlockDataGoal { get; }
    }

    internal interface IUnlockableSetting
    {
        bool IsGoalReached(Data data);
    }

    // An unlockable's data: how it unlocks, and for UnlockTypes.Data the goal (a number to reach, or a bool/string to match).
    public class LogicUnlockableSettingObject<TSetting> : SettingScriptableObject<TSetting>, IUnlockableSettingObject where TSetting : Setting, new()
    {
        public UnlockableSetting.UnlockTypes unlockType;
        public Data unlockDataGoal;

        public string Key => name;

        UnlockableSetting.UnlockTypes IUnlockableSettingObject.UnlockType => unlockType;
        Data IUnlockableSettingObject.UnlockDataGoal => unlockDataGoal;
    }

    public class LogicUnlockableLogicSetting<TObject> : LogicSetting<TObject>, IUnlockableSetting where TObject : class
    {
        private IUnlockableSettingObject Unlockable => (IUnlockableSettingObject)SettingObject;

        public UnlockableSetting.UnlockTypes UnlockType => Unlockable.UnlockType;

        public Data UnlockDataGoal => Unlockable.UnlockDataGoal;

        public bool UnlockGoalIsNumber => UnlockDataGoal.IsNumber;

        bool IUnlockableSetting.IsGoalReached(Data data)
        {
            if (UnlockType != UnlockableSetting.UnlockTypes.Data) return true;
            var goal = UnlockDataGoal;
            if (data.IsNull) return false;
            if (goal.IsNumber) return data.AsDouble() >= goal.AsDouble();
            return goal.Type == Data.Types.Bool ? data.AsBool() == goal.AsBool() : data.AsString() == goal.AsString();
        }
    }

    // An entity holding whether each TSetting (by key) is unlocked; saved as TSaveData.
    public abstract class LogicUnlockableCollection<TSetting, TSaveData> : LogicGeneralObject, ISavable
        where TSetting : Setting where TSaveData : BaseSaveData
    {
        public class UnlockableData
        {
            public string Key { get; set; }
            public bool Unlocked { get; set; }

            public UnlockableData()
            {
            }

            public UnlockableData(UnlockableData other)
            {
                Key = other.Key;
                Unlocked = other.Unlocked;
            }
        }

        public class DataCollection : IEnumerable<UnlockableData>
        {
            public Dictionary<string, UnlockableData> DictByKey { get; } = new Dictionary<string, UnlockableData>();

            public bool IsUnlocked(string key) => DictByKey.TryGetValue(key, out var data) && data.Unlocked;

            // Unlocks without checking the goal or telling anyone.
            public void ForceUnlock(string key)
            {
                if (DictByKey.TryGetValue(key, out var data)) data.Unlocked = true;
            }

            public IEnumerator<UnlockableData> GetEnumerator() => DictByKey.Values.GetEnumerator();

            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }

        public DataCollection UnlockableDataCollection { get; } = new DataCollection();

        public System.Type SaveDataType => typeof(TSaveData);

        // One locked entry per TSetting.
        public void Init()
        {
            UnlockableDataCollection.DictByKey.Clear();
            foreach (var setting in SettingCenter.GetSettings<TSetting>())
            {
                UnlockableDataCollection.DictByKey[setting.Key] = new UnlockableData { Key = setting.Key };
            }
        }

        // Takes a saved entry's state (entries of unknown settings are dropped).
        public void ProcessUnlockable(UnlockableData data)
        {
            if (data?.Key != null && UnlockableDataCollection.DictByKey.TryGetValue(data.Key, out var own)) own.Unlocked = data.Unlocked;
        }

        // Unlocks a locked entry whose goal the data reaches; true if it was unlocked now.
        public virtual bool Unlock(string key, Data data = default)
        {
            if (!UnlockableDataCollection.DictByKey.TryGetValue(key, out var entry) || entry.Unlocked) return false;
            if (SettingCenter.GetSetting<TSetting>(key, false) is IUnlockableSetting setting && !setting.IsGoalReached(data)) return false;
            entry.Unlocked = true;
            OnUnlock(key);
            return true;
        }

        public virtual bool Lock(string key)
        {
            if (!UnlockableDataCollection.DictByKey.TryGetValue(key, out var entry) || !entry.Unlocked) return false;
            entry.Unlocked = false;
            OnLock(key);
            return true;
        }

        public virtual void OnUnlock(string key)
        {
        }

        public virtual void OnLock(string key)
        {
        }
    }
}
