// Replacement of the in-house Utility framework (not available), written from this game's callers: statuses (buffs), logic entities
// held by a status group component and contained by the group's entity, so that their settings' effectors and tables act for it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.GameSystem.LogicFramework.Effector;
using Utility.GameSystem.LogicFramework.Internal;
using Utility.PoolSystem;
using Utility.SettingSystem;

namespace Utility.GameSystem.StatusSystem
{
    // A number property made of all the value components (see OnQueryContext).
    public class NumberComplexAttribute : NumberAttribute
    {
        public NumberComplexAttribute(string name = null) : base(name)
        {
        }
    }

    // The property may be replaced outright by an "Override" contribution.
    [AttributeUsage(AttributeTargets.Field)]
    public class CanOverrideAttribute : Attribute
    {
    }

    // Told when the definitions of the category it is declared on ([CustomDefiner]) are read.
    public class BaseCustomDefiner
    {
        public virtual void OnEnumsLoaded(LogicCategorySettingObject category)
        {
        }
    }

    [Serializable]
    public class Status_Data
    {
        public Guid? SourceId { get; set; }
        public double LifeTime { get; set; }
        public double Layer { get; set; } = 1;
        public double Value_0 { get; set; }
        public double Value_1 { get; set; }
        public double Value_2 { get; set; }
        public double Value_3 { get; set; }

        public bool IsValid() => SourceId.HasValue && 0 <= LifeTime;
    }

    // A status: its data (source, remaining life time, layer, four values) is readable by its tables and effectors as "$Layer",
    // "$LifeTime", "$Value_0".."$Value_3".
    public abstract class BaseStatus : LogicGeneralObject
    {
        public Status_Data Data { get; set; } = new Status_Data();

        public C_BaseStatusGroup StatusGroup { get; internal set; }

        public Guid? SourceId => Data.SourceId;
        public double LifeTime => Data.LifeTime;
        public double Layer => Data.Layer;
        public double Value_0 => Data.Value_0;
        public double Value_1 => Data.Value_1;
        public double Value_2 => Data.Value_2;
        public double Value_3 => Data.Value_3;

        internal abstract string SettingKey { get; }

        [PropertyEnum]
        public static class StatusProperties
        {
            [Number("层数"), IsLocal]
            public const string Layer = nameof(Layer);

            [Number("剩余时间"), IsLocal]
            public const string LifeTime = nameof(LifeTime);

            [Number("数值0"), IsLocal]
            public const string Value_0 = nameof(Value_0);

            [Number("数值1"), IsLocal]
            public const string Value_1 = nameof(Value_1);

            [Number("数值2"), IsLocal]
            public const string Value_2 = nameof(Value_2);

            [Number("数值3"), IsLocal]
            public const string Value_3 = nameof(Value_3);
        }

        protected override bool OnQuery(OnQueryContext context)
        {
            switch (context.LocalKey)
            {
                case StatusProperties.Layer: return context.TryAdd_Base(Layer);
                case StatusProperties.LifeTime: return context.TryAdd_Base(LifeTime);
                case StatusProperties.Value_0: return context.TryAdd_Base(Value_0);
                case StatusProperties.Value_1: return context.TryAdd_Base(Value_1);
                case StatusProperties.Value_2: return context.TryAdd_Base(Value_2);
                case StatusProperties.Value_3: return context.TryAdd_Base(Value_3);
            }
            return base.OnQuery(context);
        }
    }

    public abstract class BaseStatus<TSetting> : BaseStatus where TSetting : Setting
    {
        [Component]
        public C_LogicSettingLogic<TSetting> SettingLogic { get; } = new C_LogicSettingLogic<TSetting>();

        public TSetting Setting => SettingLogic.Setting;

        internal override string SettingKey => SettingLogic.Key;
    }

    internal interface IStatusSettingObject
    {
        LogicPropertyDataTableSettingObject Stats { get; }
        LogicEffectorSettingObject Effector { get; }
    }

    public class BaseStatusSettingObject<TSetting> : SettingScriptableObject<TSetting>, IStatusSettingObject where TSetting : Setting, new()
    {
        public LogicPropertyDataTableSettingObject stats = new LogicPropertyDataTableSettingObject();
        public LogicEffectorSettingObject effector = new LogicEffectorSettingObject();

        LogicPropertyDataTableSettingObject IStatusSettingObject.Stats => stats;
        LogicEffectorSettingObject IStatusSettingObject.Effector => effector;
    }

    public abstract class BaseStatusSetting<TObject> : LogicSetting<TObject> where TObject : class
    {
        protected enum LocalizationTextCategoryKey
        {
            Misc,
        }

        // The category of the statuses made from this setting.
        protected abstract string CategoryKey { get; }

        protected override void OnCollectComponents(OnCollectComponentContext context)
        {
            base.OnCollectComponents(context);
            var obj = (IStatusSettingObject)SettingObject;
            context.Add(obj.Stats?.GetSetting(), "Stats");
            context.Add(obj.Effector?.GetSetting(), "Effector");
        }
    }

    // Statuses of one setting key (callers read them without LINQ).
    public class StatusList : List<BaseStatus>
    {
        public BaseStatus FirstOrDefault(BaseStatus defaultValue = null) => Count > 0 ? this[0] : defaultValue;

        public bool IsEmpty() => Count == 0;
    }

    public class StatusCollection : IEnumerable<BaseStatus>
    {
        public class KeyGroups
        {
            private readonly StatusCollection m_owner;

            internal KeyGroups(StatusCollection owner) => m_owner = owner;

            // The statuses whose setting has that key (empty if none).
            public StatusList this[string key]
            {
                get
                {
                    var list = new StatusList();
                    list.AddRange(m_owner.m_list.Where(s => s.SettingKey == key));
                    return list;
                }
            }
        }

        internal readonly List<BaseStatus> m_list = new List<BaseStatus>();

        public StatusCollection() => GroupByKey = new KeyGroups(this);

        public KeyGroups GroupByKey { get; }

        public int Count => m_list.Count;

        public IEnumerator<BaseStatus> GetEnumerator() => m_list.ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    // A component holding an entity's statuses. Its entity's category (SetupCategory) gets the property StatusGroup_Number and the
    // actions StatusGroup_Add(setting, lifeTime, layer, value0..3) and StatusGroup_RemoveByKey(setting) that effectors can use.
    public abstract class C_BaseStatusGroup : GeneralObject.GeneralObject.BaseComponent, ILogicComponent
    {
        public const string Property_Number = "StatusGroup_Number";
        public const string Action_Add = "StatusGroup_Add";
        public const string Action_RemoveByKey = "StatusGroup_RemoveByKey";

        public StatusCollection statuses { get; } = new StatusCollection();

        public int Count => statuses.Count;

        public static void SetupCategory(LogicCategorySettingObject category, string statusCategoryKey, Type settingType)
        {
            category.AddRelation(statusCategoryKey, true);
            category.AddProperty(Property_Number, new LogicCategorySettingObject.PropertyDef { IsLocal = true });
            category.AddAction(Action_Add, new Param_SettingAttribute(0, settingType), new Param_NumberAttribute(1, "lifeTime", double.PositiveInfinity),
                new Param_NumberAttribute(2, "layer", 1), new Param_NumberAttribute(3, "value0"), new Param_NumberAttribute(4, "value1"),
                new Param_NumberAttribute(5, "value2"), new Param_NumberAttribute(6, "value3"));
            category.AddAction(Action_RemoveByKey, new Param_SettingAttribute(0, settingType));
        }

        // A new status of the setting key, set up but not yet added.
        protected abstract BaseStatus SpawnStatus(string key);

        private LogicGeneralObject Owner => (LogicGeneralObject)Obj;

        // Adds a status of the setting key from the source; without a life time it lasts until removed.
        protected BaseStatus AddStatus(string key, Guid sourceId, double lifeTime, double layer, double value0, double value1, double value2, double value3)
        {
            var status = SpawnStatus(key);
            status.Data = new Status_Data
            {
                SourceId = sourceId, LifeTime = lifeTime, Layer = layer, Value_0 = value0, Value_1 = value1, Value_2 = value2, Value_3 = value3,
            };
            status.StatusGroup = this;
            statuses.m_list.Add(status);
            Owner.Category.AddRelation(status.LogicKey, true);
            LogicUtility.Connect(Owner, status, status.LogicKey);
            return status;
        }

        protected void Remove(BaseStatus status)
        {
            if (!statuses.m_list.Remove(status))
                return;
            status.StatusGroup = null;
            SimplePools.Despawn(status);
        }

        public void Clear()
        {
            foreach (var status in statuses.m_list.ToList())
                Remove(status);
        }

        public void RemoveById(Guid id)
        {
            foreach (var status in statuses.m_list.Where(s => s.Id == id).ToList())
                Remove(status);
        }

        public void RemoveBySource(Guid sourceId)
        {
            foreach (var status in statuses.m_list.Where(s => s.SourceId == sourceId).ToList())
                Remove(status);
        }

        // Removes the statuses of the setting key (only those from the source, if given).
        public void RemoveByKey(string key, Guid? sourceId = null)
        {
            foreach (var status in statuses.m_list.Where(s => s.SettingKey == key && (sourceId == null || s.SourceId == sourceId)).ToList())
                Remove(status);
        }

        // Counts the life time of every status down by dt and removes the ended ones.
        public void UpdateLifeTime(double dt)
        {
            foreach (var status in statuses.m_list.ToList())
            {
                status.Data.LifeTime -= dt;
                if (status.Data.LifeTime <= 0)
                    Remove(status);
            }
        }

        protected override void OnDespawn(PoolEventContext context)
        {
            Clear();
            base.OnDespawn(context);
        }

        bool ILogicComponent.OnQuery(OnQueryContext context) => context.LocalKey == Property_Number && context.TryAdd_Base(Count);

        bool ILogicComponent.OnAction(OnActionContext context)
        {
            var p = context.Parameters;
            switch (context.LocalKey)
            {
                case Action_Add:
                    AddStatus(p[0].AsString(), context.InvokerEntity.Id, p[1].AsDouble(), p[2].AsDouble(), p[3].AsDouble(), p[4].AsDouble(),
                        p[5].AsDouble(), p[6].AsDouble());
                    return true;
                case Action_RemoveByKey:
                    RemoveByKey(p[0].AsString());
                    return true;
            }
            return false;
        }

        bool ILogicComponent.OnEvent(OnEventContext context) => false;
    }

    public abstract class C_BaseStatusGroup<TStatus> : C_BaseStatusGroup, IEnumerable<TStatus> where TStatus : BaseStatus
    {
        public TStatus Add(string key, Guid sourceId, double lifeTime = double.PositiveInfinity, double layer = 1, double value0 = 0,
            double value1 = 0, double value2 = 0, double value3 = 0) =>
            (TStatus)AddStatus(key, sourceId, lifeTime, layer, value0, value1, value2, value3);

        public void RemoveFirst(Func<TStatus, bool> predicate)
        {
            var status = this.FirstOrDefault(predicate);
            if (status != null)
                Remove(status);
        }

        public void RemoveIf(Func<TStatus, bool> predicate)
        {
            foreach (var status in this.Where(predicate).ToList())
                Remove(status);
        }

        public IEnumerator<TStatus> GetEnumerator() => statuses.OfType<TStatus>().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Utility.GameSystem.StatusSystem.LogicFramework
{
    // A parameter of a property, event or action (the Param_* attributes).
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public abstract class ParamAttribute : Attribute
    {
        public enum ParamType
        {
            Number,
            Bool,
            String,
            Guid,
            Enum,
            Setting,
        }

        public int Index { get; internal set; }
        public string Name { get; }
        public ParamType Type { get; }
        public object DefaultValue { get; }

        protected ParamAttribute(int index, string name, ParamType type, object defaultValue)
        {
            Index = index;
            Name = name;
            Type = type;
            DefaultValue = defaultValue;
        }
    }
}
