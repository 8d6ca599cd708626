// Replacement of the in-house Utility framework (not available), written from this game's callers: logic settings, effectors and
// property tables (data), and the categories read from the entity classes' definitions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Utility.DataStruct;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.GameSystem.LogicFramework.Effector;
using Utility.GameSystem.StatusSystem;
using Utility.GameSystem.StatusSystem.LogicFramework;
using Utility.SettingSystem;

namespace Utility.GameSystem.LogicFramework
{
    internal interface ILogicSetting
    {
        IReadOnlyList<Component> Components { get; }
    }

    // A setting of an entity: besides its data it gives the entity effectors and property tables (OnCollectComponents).
    public class LogicSetting<TObject> : Setting<TObject>, ILogicSetting where TObject : class
    {
        private List<Component> m_components;

        IReadOnlyList<Component> ILogicSetting.Components
        {
            get
            {
                if (m_components == null)
                {
                    Init();
                    var context = new OnCollectComponentContext();
                    OnCollectComponents(context);
                    m_components = context.Components;
                }
                return m_components;
            }
        }

        protected virtual void OnCollectComponents(OnCollectComponentContext context)
        {
        }
    }

    public class OnCollectComponentContext
    {
        internal List<Component> Components { get; } = new List<Component>();

        public void Add(LogicEffectorSetting effector, string name = null) => AddSetting(effector, name);

        public void Add(LogicPropertyDataTableSetting table, string name = null) => AddSetting(table, name);

        private void AddSetting(Setting setting, string name)
        {
            if (setting != null)
                Components.Add(new Component(name, setting));
        }
    }

    // The component holding an entity's setting; setting it gives the entity the setting's effectors and property tables.
    public class C_LogicSettingLogic<TSetting> : GeneralObject.C_SettingLogic where TSetting : Setting
    {
        public TSetting Setting { get; private set; }

        public override string Key => Setting?.Key;

        public void SetSetting(TSetting setting)
        {
            Setting = setting;
            ((LogicGeneralObject)Obj).m_settingComponents = (setting as ILogicSetting)?.Components ?? new Component[0];
        }

        public void SetSetting(string key) => SetSetting(SettingCenter.GetSetting<TSetting>(key));

        // The only setting of the type.
        public void SetSetting() => SetSetting(SettingCenter.GetSetting<TSetting>());

        protected override void OnDespawn(PoolSystem.PoolEventContext context)
        {
            base.OnDespawn(context);
            SetSetting((TSetting)null);
        }
    }
}

namespace Utility.GameSystem.LogicFramework.Effector
{
    // Effects: when an event is raised (event "Category.Key", or "Key" of the owner's category), do an action
    // (action "Category.Key" or "Key") on the owner or the nearest entity of that category above it or above the event's entity,
    // or on the entity whose Id `target` holds. Parameters and target: values, "$n" (event parameter n) or "$Name" / "$Name(arg)"
    // (owner's property, with its parameter).
    // An effect with a condition (a bool property "Category.Key" or "Key", of the entity found as for the action) runs only when it holds.
    [Serializable]
    public class LogicEffectorSettingObject : SettingObject<LogicEffectorSetting>
    {
        [Serializable]
        public class Effect
        {
            public string @event;
            public string action;
            public string target;
            public string condition;
            public List<Data> @params = new List<Data>();
        }

        public List<Effect> effects = new List<Effect>();
    }

    public class LogicEffectorSetting : Setting<LogicEffectorSettingObject>
    {
        public IReadOnlyList<LogicEffectorSettingObject.Effect> Effects => SettingObject.effects;
    }

    // Property modifiers: a value (or "$Name", the owner's property), raised to the power of "power" when one is given, added to
    // a component ("Base" when omitted) of a property ("Category.Key" or "Key" of the owner's category) of the entities the owner
    // acts for.
    [Serializable]
    public class LogicPropertyDataTableSettingObject : SettingObject<LogicPropertyDataTableSetting>
    {
        [Serializable]
        public class Entry
        {
            public string property;
            public string component;
            public Data value;
            public Data power;
        }

        public List<Entry> properties = new List<Entry>();
    }

    public class LogicPropertyDataTableSetting : Setting<LogicPropertyDataTableSettingObject>
    {
        public IReadOnlyList<LogicPropertyDataTableSettingObject.Entry> Entries => SettingObject.properties;
    }
}

namespace Utility.GameSystem.LogicFramework.Internal
{
    // A category of entities: what its definition classes declare (properties, events, actions, relations).
    public class LogicCategorySettingObject
    {
        public class ParamsDef
        {
            public IReadOnlyList<ParamAttribute> Params { get; internal set; } = new ParamAttribute[0];

            // The given parameters followed by the declared defaults of the missing ones.
            internal Data[] PadParams(Data[] given)
            {
                if (given.Length >= Params.Count)
                    return given;
                return given.Concat(Params.Skip(given.Length).Select(p => Data.FromObject(p.DefaultValue))).ToArray();
            }
        }

        public class PropertyDef : ParamsDef
        {
            public PropertyKinds Kind { get; internal set; }
            public bool IsLocal { get; internal set; }
            public bool CanOverride { get; internal set; }
            public Data DefaultValue { get; internal set; }
            public double Min { get; internal set; } = double.NegativeInfinity;
            public double Max { get; internal set; } = double.PositiveInfinity;
        }

        private readonly Dictionary<string, PropertyDef> m_properties = new Dictionary<string, PropertyDef>();
        private readonly Dictionary<string, ParamsDef> m_events = new Dictionary<string, ParamsDef>();
        private readonly Dictionary<string, ParamsDef> m_actions = new Dictionary<string, ParamsDef>();
        private readonly Dictionary<string, bool> m_relations = new Dictionary<string, bool>();

        public string Key { get; }

        internal LogicCategorySettingObject(string key) => Key = key;

        internal PropertyDef GetProperty(string key) => m_properties.TryGetValue(key, out var def) ? def : null;

        internal ParamsDef GetEvent(string key) => m_events.TryGetValue(key, out var def) ? def : null;

        internal ParamsDef GetAction(string key) => m_actions.TryGetValue(key, out var def) ? def : null;

        internal bool IsContains(string relation) => m_relations.TryGetValue(relation, out var contains) && contains;

        internal void AddProperty(string key, PropertyDef def) => m_properties[key] = def;

        internal void AddAction(string key, params ParamAttribute[] parameters) => m_actions[key] = new ParamsDef { Params = parameters };

        internal void AddRelation(string key, bool contains) => m_relations[key] = contains;

        // Reads the const string fields of the nested [PropertyEnum]/[EventEnum]/[ActionEnum]/[RelationEnum] classes of the type
        // and of its base types.
        internal void Read(Type type)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                foreach (var nested in t.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic))
                {
                    foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.IsLiteral && f.FieldType == typeof(string)))
                    {
                        var key = (string)field.GetRawConstantValue();
                        var parameters = LogicDefinitionParamUtil.GetParams(field);
                        if (nested.IsDefined(typeof(PropertyEnumAttribute)))
                            ReadProperty(key, field, parameters);
                        else if (nested.IsDefined(typeof(EventEnumAttribute)))
                            m_events[key] = new ParamsDef { Params = parameters };
                        else if (nested.IsDefined(typeof(ActionEnumAttribute)))
                            m_actions[key] = new ParamsDef { Params = parameters };
                        else if (nested.IsDefined(typeof(RelationEnumAttribute)))
                            m_relations[key] = field.GetCustomAttribute<RelationAttribute>()?.IsContains ?? false;
                    }
                }
            }
        }

        private void ReadProperty(string key, FieldInfo field, IReadOnlyList<ParamAttribute> parameters)
        {
            var kind = field.GetCustomAttribute<Definition.PropertyAttribute>();
            var def = new PropertyDef
            {
                Params = parameters,
                Kind = kind?.Kind ?? PropertyKinds.Number,
                DefaultValue = Data.FromObject(kind?.DefaultValue),
                IsLocal = field.GetCustomAttribute<IsLocalAttribute>()?.IsLocal ?? false,
                CanOverride = field.IsDefined(typeof(CanOverrideAttribute)),
            };
            var min = field.GetCustomAttribute<MinAttribute>();
            var range = field.GetCustomAttribute<Definition.RangeAttribute>();
            if (min != null)
                def.Min = min.Min;
            if (range != null)
            {
                def.Min = range.Min;
                def.Max = range.Max;
            }
            m_properties[key] = def;
        }
    }

    public static class LogicSettingCenter
    {
        private static readonly Dictionary<Type, LogicCategorySettingObject> s_categories = new Dictionary<Type, LogicCategorySettingObject>();

        // Reads the categories of every [LogicDefinition] class of the loaded assemblies and tells their custom definers.
        public static void LoadSettings()
        {
            s_categories.Clear();
            foreach (var type in AppDomain.CurrentDomain.GetAssemblies().SelectMany(SettingCenter.LoadableTypes))
            {
                if (type.IsDefined(typeof(LogicDefinitionAttribute), false))
                    GetCategory(type);
            }
        }

        // The category of an entity type: that of the nearest type up its bases with a [LogicDefinition] (else its own, named after
        // it), holding the definitions of that type and its bases.
        internal static LogicCategorySettingObject GetCategory(Type type)
        {
            if (s_categories.TryGetValue(type, out var category))
                return category;
            var defining = type;
            while (defining.BaseType != null && !defining.IsDefined(typeof(LogicDefinitionAttribute), false))
                defining = defining.BaseType;
            if (!defining.IsDefined(typeof(LogicDefinitionAttribute), false))
                defining = type;
            if (defining != type)
                return s_categories[type] = GetCategory(defining);
            var definition = type.GetCustomAttributes<LogicDefinitionAttribute>(false).FirstOrDefault();
            category = new LogicCategorySettingObject(definition?.Key ?? type.Name);
            category.Read(type);
            s_categories.Add(type, category);
            foreach (var definer in type.GetCustomAttributes<CustomDefinerAttribute>(false))
                ((BaseCustomDefiner)Activator.CreateInstance(definer.Type, true)).OnEnumsLoaded(category);
            return category;
        }
    }
}
