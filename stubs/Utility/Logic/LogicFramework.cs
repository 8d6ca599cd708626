// Replacement of the in-house Utility framework (not available), written from this game's callers: logic entities, their relations,
// queries, events and actions.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Utility.DataStruct;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.GameSystem.LogicFramework.Effector;
using Utility.GameSystem.LogicFramework.Internal;
using Utility.PoolSystem;
using Utility.SettingSystem;

namespace Utility.GameSystem.LogicFramework
{
    // Lets an entity whose tables contribute to a query reshape each contribution (return Data.Null to drop it).
    public interface ILogicEntityExtension
    {
        Data ProcessQueryReturnData(OnQueryContext context, string component, Data raw);
    }

    // A component that answers queries, actions or events of its entity (status groups, logic components).
    internal interface ILogicComponent
    {
        bool OnQuery(OnQueryContext context);
        bool OnAction(OnActionContext context);
        bool OnEvent(OnEventContext context);
    }

    // An entity of the rules engine. Entities are linked by named relations (LogicUtility.Connect); a query or an event on an
    // entity looks at the effectors and property tables (settings' components) of:
    //   - the entity and what it contains (Contains relations, transitively),
    //   - every entity above it (any relation, transitively) and what those contain;
    // an event also reaches every entity below it, whose OnEvent is called too.
    public abstract class LogicGeneralObject : GeneralObject.GeneralObject, IGuid
    {
        internal readonly Dictionary<string, List<LogicGeneralObject>> m_children = new Dictionary<string, List<LogicGeneralObject>>();
        internal readonly List<(LogicGeneralObject from, string key)> m_parents = new List<(LogicGeneralObject, string)>();
        internal IReadOnlyList<Component> m_settingComponents = new Component[0];
        internal bool m_alive;

        internal LogicCategorySettingObject Category => LogicSettingCenter.GetCategory(GetType());

        internal string LogicKey => Category.Key;

        public EventContext LocalEvent(string key) => new EventContext(this, key);

        public QueryContext LocalQuery(string key, string component = null) => new QueryContext(this, key, component);

        public ActionContext LocalAction(string key) => new ActionContext(this, key);

        protected override void OnSpawn(PoolEventContext context)
        {
            base.OnSpawn(context);
            m_alive = true;
        }

        protected override void OnDespawn(PoolEventContext context)
        {
            m_alive = false;
            LogicUtility.DisconnectEverything(this);
            base.OnDespawn(context);
        }

        // Base implementations hand the context to the entity's logic components (status groups, LogicBaseComponents).
        protected virtual bool OnQuery(OnQueryContext context) => ForComponents(c => c.OnQuery(context));

        protected virtual bool OnAction(OnActionContext context) => ForComponents(c => c.OnAction(context));

        protected virtual bool OnEvent(OnEventContext context) => ForComponents(c => c.OnEvent(context));

        private bool ForComponents(Func<ILogicComponent, bool> handle)
        {
            foreach (var component in Components)
            {
                if (component.IsActive && component is ILogicComponent logic && handle(logic))
                    return true;
            }
            return false;
        }

        #region Scopes

        private IEnumerable<LogicGeneralObject> Children(bool containsOnly) =>
            m_children.Where(p => !containsOnly || Category.IsContains(p.Key)).SelectMany(p => p.Value);

        private static void Walk(LogicGeneralObject start, Func<LogicGeneralObject, IEnumerable<LogicGeneralObject>> next,
            HashSet<LogicGeneralObject> seen, List<LogicGeneralObject> result)
        {
            var queue = new Queue<LogicGeneralObject>();
            queue.Enqueue(start);
            while (queue.Count > 0)
            {
                var e = queue.Dequeue();
                if (!seen.Add(e))
                    continue;
                result.Add(e);
                foreach (var n in next(e))
                    queue.Enqueue(n);
            }
        }

        // Entities whose property tables and effectors act for this one.
        internal List<LogicGeneralObject> SourceScope(HashSet<LogicGeneralObject> seen = null)
        {
            seen ??= new HashSet<LogicGeneralObject>();
            var result = new List<LogicGeneralObject>();
            var ancestors = new List<LogicGeneralObject>();
            Walk(this, e => e.m_parents.Select(p => p.from), new HashSet<LogicGeneralObject>(), ancestors);
            foreach (var a in ancestors)
                Walk(a, e => e.Children(true), seen, result);
            return result;
        }

        // This entity and every entity below it.
        internal List<LogicGeneralObject> DescendantScope(HashSet<LogicGeneralObject> seen)
        {
            var result = new List<LogicGeneralObject>();
            Walk(this, e => e.Children(false), seen, result);
            return result;
        }

        #endregion

        #region Running

        internal Data RunQuery(string key, string component, bool? isLocal, Data[] parameters)
        {
            var def = Category.GetProperty(key);
            var context = new OnQueryContext(this, key, isLocal ?? def?.IsLocal ?? false, def?.PadParams(parameters) ?? parameters);
            OnQuery(context);
            foreach (var source in context.IsLocal ? new List<LogicGeneralObject> { this } : SourceScope())
            {
                foreach (var entry in source.TableEntries(LogicKey, key))
                {
                    var value = source.Resolve(entry.value, context.Parameters);
                    if (!entry.power.IsNull)
                        value = Math.Pow(value.AsDouble(), source.Resolve(entry.power, context.Parameters).AsDouble());
                    var name = string.IsNullOrEmpty(entry.component) ? LogicProperty.Component_Base : entry.component;
                    if (source is ILogicEntityExtension extension)
                        value = extension.ProcessQueryReturnData(context, name, value);
                    if (!value.IsNull)
                        context.Add(name, value);
                }
            }
            return component != null ? context.GetComponent(component) : context.Combine(def);
        }

        internal bool RunAction(string key, Data[] parameters, LogicGeneralObject invoker, bool isLocal)
        {
            var def = Category.GetAction(key);
            return OnAction(new OnActionContext(this, invoker, key, isLocal, def?.PadParams(parameters) ?? parameters));
        }

        internal void RunEvent(string key, Data[] parameters)
        {
            var def = Category.GetEvent(key);
            var context = new OnEventContext(this, key, def?.PadParams(parameters) ?? parameters);
            var seen = new HashSet<LogicGeneralObject>();
            var listeners = DescendantScope(seen);
            foreach (var e in listeners)
            {
                if (e.m_alive)
                    e.OnEvent(context);
            }
            listeners.AddRange(SourceScope(seen));
            foreach (var e in listeners)
            {
                if (!e.m_alive)
                    continue;
                foreach (var effect in e.EffectorEntries(LogicKey, key))
                    e.RunEffect(effect, context);
            }
        }

        private void RunEffect(LogicEffectorSettingObject.Effect effect, OnEventContext context)
        {
            if (!string.IsNullOrEmpty(effect.condition))
            {
                var (holder, property) = LogicUtility.SplitKey(effect.condition, LogicKey);
                if (!((FindUp(holder) ?? context.InvokerEntity.FindUp(holder))?.LocalQuery(property).ExecuteAsBool() ?? false))
                    return;
            }
            var (category, key) = LogicUtility.SplitKey(effect.action, LogicKey);
            LogicGeneralObject target;
            if (!string.IsNullOrEmpty(effect.target))
                target = LogicCenter.GetEntity<LogicGeneralObject>(Resolve(effect.target, context.Parameters).AsGuid(), false);
            else
                target = FindUp(category) ?? context.InvokerEntity.FindUp(category);
            if (target == null)
            {
                Debug.LogWarning($"No {category} for the effect action {effect.action} of {LogicKey}");
                return;
            }
            var parameters = (effect.@params ?? new List<Data>()).Select(p => Resolve(p, context.Parameters)).ToArray();
            target.RunAction(key, parameters, this, target.LogicKey == category);
        }

        // This entity, or the nearest one above it, of the category.
        private LogicGeneralObject FindUp(string category)
        {
            var found = new List<LogicGeneralObject>();
            Walk(this, e => e.m_parents.Select(p => p.from), new HashSet<LogicGeneralObject>(), found);
            return found.FirstOrDefault(e => e.LogicKey == category);
        }

        // "$n": parameter n of the event or query; "$Name": this entity's property Name, "$Name(arg)" with the property's
        // parameter; anything else as it is.
        internal Data Resolve(Data value, IReadOnlyList<Data> parameters)
        {
            var text = value.Type == Data.Types.String ? value.AsString() : null;
            if (text == null || text.Length < 2 || text[0] != '$')
                return value;
            if (int.TryParse(text.Substring(1), out var index))
                return index < parameters.Count ? parameters[index] : Data.Null;
            var open = text.IndexOf('(');
            if (open > 0 && text.EndsWith(")"))
                return RunQuery(text.Substring(1, open - 1), null, null, new Data[] { text.Substring(open + 1, text.Length - open - 2) });
            return LocalQuery(text.Substring(1)).Execute();
        }

        private IEnumerable<LogicPropertyDataTableSettingObject.Entry> TableEntries(string category, string key)
        {
            foreach (var c in m_settingComponents)
            {
                if (!(c.Setting is LogicPropertyDataTableSetting table))
                    continue;
                foreach (var entry in table.Entries)
                {
                    if (LogicUtility.SplitKey(entry.property, LogicKey) == (category, key))
                        yield return entry;
                }
            }
        }

        private IEnumerable<LogicEffectorSettingObject.Effect> EffectorEntries(string category, string key)
        {
            foreach (var c in m_settingComponents)
            {
                if (!(c.Setting is LogicEffectorSetting effector))
                    continue;
                foreach (var effect in effector.Effects)
                {
                    if (LogicUtility.SplitKey(effect.@event, LogicKey) == (category, key))
                        yield return effect;
                }
            }
        }

        #endregion
    }

    public abstract class LogicGeneralObject<T> : LogicGeneralObject where T : LogicGeneralObject<T>
    {
        // A component of T.
        public abstract new class BaseComponent : GeneralObject.GeneralObject.BaseComponent
        {
            public new T Obj => (T)base.Obj;

            // Raises the event on the component's entity.
            public EventContext LocalEvent(string key) => Obj.LocalEvent(key);
        }

        // A component that hears its entity's events.
        public abstract class LogicBaseComponent : BaseComponent, ILogicComponent
        {
            protected virtual bool OnEvent(OnEventContext context) => false;

            bool ILogicComponent.OnQuery(OnQueryContext context) => false;

            bool ILogicComponent.OnAction(OnActionContext context) => false;

            bool ILogicComponent.OnEvent(OnEventContext context) => OnEvent(context);
        }
    }

    // A query being built: LocalQuery(key[, component])[.SetIsLocal(..)].Execute...(); a component's query gives that component alone.
    public class QueryContext
    {
        private readonly LogicGeneralObject m_entity;
        private readonly string m_key;
        private readonly string m_component;
        private bool? m_isLocal;

        internal QueryContext(LogicGeneralObject entity, string key, string component)
        {
            m_entity = entity;
            m_key = key;
            m_component = component;
        }

        public QueryContext SetIsLocal(bool isLocal)
        {
            m_isLocal = isLocal;
            return this;
        }

        public Data Execute() => m_entity.RunQuery(m_key, m_component, m_isLocal, new Data[0]);

        public double ExecuteAsDouble() => Execute().AsDouble();

        public float ExecuteAsFloat() => Execute().AsFloat();

        public int ExecuteAsInt() => Execute().AsInt();

        public bool ExecuteAsBool() => Execute().AsBool();

        public T ExecuteAsEnum<T>(T defaultValue = default) where T : struct, Enum => Execute().AsEnum(defaultValue);
    }

    // An event or an action asked with parameters: LocalEvent/LocalAction(key).SetParams(...).Execute().
    public abstract class ParamsContext<TSelf> where TSelf : ParamsContext<TSelf>
    {
        protected readonly LogicGeneralObject m_entity;
        protected readonly string m_key;
        protected Data[] m_params = new Data[0];

        internal ParamsContext(LogicGeneralObject entity, string key)
        {
            m_entity = entity;
            m_key = key;
        }

        public TSelf SetParams(params object[] parameters)
        {
            m_params = parameters.Select(Data.FromObject).ToArray();
            return (TSelf)this;
        }
    }

    // An event being raised.
    public class EventContext : ParamsContext<EventContext>
    {
        internal EventContext(LogicGeneralObject entity, string key) : base(entity, key) { }

        public void Execute() => m_entity.RunEvent(m_key, m_params);
    }

    // An action being asked of an entity by code.
    public class ActionContext : ParamsContext<ActionContext>
    {
        internal ActionContext(LogicGeneralObject entity, string key) : base(entity, key) { }

        public bool Execute() => m_entity.RunAction(m_key, m_params, m_entity, true);
    }

    // What OnQuery sees: the asked property (LocalKey, Parameters) and the contributions gathered per component.
    public class OnQueryContext
    {
        private readonly Dictionary<string, List<Data>> m_components = new Dictionary<string, List<Data>>();

        // The entity the query is asked of.
        public LogicGeneralObject InvokerEntity { get; }
        public string LocalKey { get; }
        public bool IsLocal { get; }
        public IReadOnlyList<Data> Parameters { get; }

        internal OnQueryContext(LogicGeneralObject entity, string key, bool isLocal, IReadOnlyList<Data> parameters)
        {
            InvokerEntity = entity;
            LocalKey = key;
            IsLocal = isLocal;
            Parameters = parameters;
        }

        public bool TryAdd_Base(object value)
        {
            Add(LogicProperty.Component_Base, Data.FromObject(value));
            return true;
        }

        internal void Add(string component, Data value)
        {
            if (!m_components.TryGetValue(component, out var list))
                m_components.Add(component, list = new List<Data>());
            list.Add(value);
        }

        // Multipliers multiply, the other components add up; Null when nothing went to the component.
        internal Data GetComponent(string component)
        {
            if (!m_components.TryGetValue(component, out var list) || list.Count == 0)
                return Data.Null;
            if (!list[0].IsNumber && list[0].Type != Data.Types.Bool)
                return list[list.Count - 1];
            return LogicProperty.IsMultiplier(component) ? list.Aggregate(1.0, (a, d) => a * d.AsDouble()) : list.Sum(d => d.AsDouble());
        }

        private double Number(string component, double absent)
        {
            var value = GetComponent(component);
            return value.IsNull ? absent : value.AsDouble();
        }

        // value = (Base * BaseMultiplier + Added) * Multiplier; extra = (ExtraAdded * ExtraAddedMultiplier + value * ExtraRatio) * ExtraMultiplier;
        // result = value + extra, bounded by [Min]/[Range]. Other kinds: the last Base (or the default). A [CanOverride] property is
        // replaced by the last "Override" contribution.
        internal Data Combine(LogicCategorySettingObject.PropertyDef def)
        {
            if (def != null && def.CanOverride && m_components.TryGetValue(LogicProperty.Component_Override, out var overrides) && overrides.Count > 0)
                return overrides[overrides.Count - 1];
            var defaultValue = def?.DefaultValue ?? Data.Null;
            if (def == null || def.Kind != PropertyKinds.Number)
                return m_components.TryGetValue(LogicProperty.Component_Base, out var bases) && bases.Count > 0 ? bases[bases.Count - 1] : defaultValue;
            var baseValue = Number(LogicProperty.Component_Base, defaultValue.AsDouble());
            var value = (baseValue * Number(LogicProperty.Component_BaseMultiplier, 1) + Number(LogicProperty.Component_Added, 0))
                        * Number(LogicProperty.Component_Multiplier, 1);
            var extra = (Number(LogicProperty.Component_ExtraAdded, 0) * Number(LogicProperty.Component_ExtraAddedMultiplier, 1)
                         + value * Number(LogicProperty.Component_ExtraRatio, 0)) * Number(LogicProperty.Component_ExtraMultiplier, 1);
            return Math.Min(Math.Max(value + extra, def.Min), def.Max);
        }
    }

    // What OnAction sees: the action (LocalKey, Parameters), the entity doing it (CurrentEntity) and the one that asked (InvokerEntity:
    // the entity itself for LocalAction, the effector's owner for an effect). IsLocal: the action belongs to this entity's category.
    public class OnActionContext
    {
        public LogicGeneralObject CurrentEntity { get; }
        public LogicGeneralObject InvokerEntity { get; }
        public string LocalKey { get; }
        public bool IsLocal { get; }
        public IReadOnlyList<Data> Parameters { get; }

        internal OnActionContext(LogicGeneralObject current, LogicGeneralObject invoker, string key, bool isLocal, IReadOnlyList<Data> parameters)
        {
            CurrentEntity = current;
            InvokerEntity = invoker;
            LocalKey = key;
            IsLocal = isLocal;
            Parameters = parameters;
        }
    }

    // What OnEvent sees: the event (LocalKey, Parameters) and the entity that raised it (InvokerEntity, of category IsCategory).
    public class OnEventContext
    {
        public LogicGeneralObject InvokerEntity { get; }
        public string LocalKey { get; }
        public IReadOnlyList<Data> Parameters { get; }

        internal OnEventContext(LogicGeneralObject invoker, string key, IReadOnlyList<Data> parameters)
        {
            InvokerEntity = invoker;
            LocalKey = key;
            Parameters = parameters;
        }

        public bool IsCategory(string category) => InvokerEntity.LogicKey == category;
    }

    // The components a property's value is made of (see OnQueryContext.Combine).
    public static class LogicProperty
    {
        public const string Component_Base = "Base";
        public const string Component_BaseMultiplier = "BaseMultiplier";
        public const string Component_Added = "Added";
        public const string Component_Multiplier = "Multiplier";
        public const string Component_ExtraAdded = "ExtraAdded";
        public const string Component_ExtraAddedMultiplier = "ExtraAddedMultiplier";
        public const string Component_ExtraMultiplier = "ExtraMultiplier";
        public const string Component_ExtraRatio = "ExtraRatio";
        public const string Component_Override = "Override";

        internal static bool IsMultiplier(string component) => component.EndsWith("Multiplier");
    }

    // A named effector or property table an entity's setting gives it (see OnCollectComponentContext).
    public sealed class Component
    {
        public string Name { get; }
        public Setting Setting { get; }

        internal Component(string name, Setting setting)
        {
            Name = name;
            Setting = setting;
        }
    }

    public static class LogicCenter
    {
        // The living entity of that Id, null if none (logged when logIfMissing).
        public static T GetEntity<T>(Guid id, bool logIfMissing = true) where T : LogicGeneralObject
        {
            var entity = GeneralObject.GeneralObject.Get(id) as T;
            if (entity == null && logIfMissing)
                Debug.LogWarning($"No {typeof(T).Name} of Id {id}");
            return entity;
        }
    }

    public static class LogicUtility
    {
        public const string Component_Base = LogicProperty.Component_Base;
        public const string Component_BaseMultiplier = LogicProperty.Component_BaseMultiplier;
        public const string Component_Added = LogicProperty.Component_Added;
        public const string Component_Multiplier = LogicProperty.Component_Multiplier;
        public const string Component_ExtraAdded = LogicProperty.Component_ExtraAdded;
        public const string Component_ExtraAddedMultiplier = LogicProperty.Component_ExtraAddedMultiplier;
        public const string Component_ExtraMultiplier = LogicProperty.Component_ExtraMultiplier;
        public const string Component_ExtraRatio = LogicProperty.Component_ExtraRatio;

        // "Category.Key" or "Key" (of the given category).
        internal static (string category, string key) SplitKey(string text, string ownCategory)
        {
            var dot = text?.IndexOf('.') ?? -1;
            return dot < 0 ? (ownCategory, text) : (text.Substring(0, dot), text.Substring(dot + 1));
        }

        // Relates `to` to `from` under the relation key (one of from's Relations).
        public static void Connect(Guid from, Guid to, string key) => Connect(LogicCenter.GetEntity<LogicGeneralObject>(from),
            LogicCenter.GetEntity<LogicGeneralObject>(to), key);

        internal static void Connect(LogicGeneralObject from, LogicGeneralObject to, string key)
        {
            if (from == null || to == null)
                return;
            if (!from.m_children.TryGetValue(key, out var list))
                from.m_children.Add(key, list = new List<LogicGeneralObject>());
            if (list.Contains(to))
                return;
            list.Add(to);
            to.m_parents.Add((from, key));
        }

        // Removes every relation from `from` to `to`.
        public static void Disconnect(Guid from, Guid to) =>
            Disconnect(LogicCenter.GetEntity<LogicGeneralObject>(from, false), LogicCenter.GetEntity<LogicGeneralObject>(to, false));

        internal static void Disconnect(LogicGeneralObject from, LogicGeneralObject to, string key = null)
        {
            if (from == null || to == null)
                return;
            foreach (var pair in from.m_children)
            {
                if (key == null || pair.Key == key)
                    pair.Value.Remove(to);
            }
            to.m_parents.RemoveAll(p => p.from == from && (key == null || p.key == key));
        }

        internal static void DisconnectEverything(LogicGeneralObject entity)
        {
            foreach (var child in entity.m_children.Values.SelectMany(l => l).ToList())
                Disconnect(entity, child);
            foreach (var (from, _) in entity.m_parents.ToList())
                Disconnect(from, entity);
        }

        public static void Connect<T>(EntityRef<T> entityRef, T entity) where T : LogicGeneralObject
        {
            Disconnect(entityRef);
            Connect(entityRef.Owner, entity, entityRef.Key);
        }

        public static void Disconnect<T>(EntityRef<T> entityRef) where T : LogicGeneralObject =>
            Disconnect(entityRef.Owner, entityRef.Entity, entityRef.Key);

        public static void Disconnect<T>(EntityRef<T> entityRef, T entity) where T : LogicGeneralObject =>
            Disconnect(entityRef.Owner, entity, entityRef.Key);

        public static void Connect<T>(GroupRef<T> groupRef, T entity) where T : LogicGeneralObject => Connect(groupRef.Owner, entity, groupRef.Key);

        public static void Disconnect<T>(GroupRef<T> groupRef, T entity) where T : LogicGeneralObject =>
            Disconnect(groupRef.Owner, entity, groupRef.Key);

        public static void DisconnectAll<T>(GroupRef<T> groupRef) where T : LogicGeneralObject
        {
            foreach (var entity in groupRef.ToList())
                Disconnect(groupRef.Owner, entity, groupRef.Key);
        }
    }

    // The entity related to Owner under Key (a view of the relations).
    public class EntityRef<T> where T : LogicGeneralObject
    {
        public LogicGeneralObject Owner { get; }
        public string Key { get; }

        internal EntityRef(LogicGeneralObject owner, string key)
        {
            Owner = owner;
            Key = key;
        }

        public T Entity => Owner.m_children.TryGetValue(Key, out var list) ? list.OfType<T>().FirstOrDefault() : null;
    }

    // The entities related to Owner under Key.
    public class GroupRef<T> : IEnumerable<T> where T : LogicGeneralObject
    {
        public LogicGeneralObject Owner { get; }
        public string Key { get; }

        internal GroupRef(LogicGeneralObject owner, string key)
        {
            Owner = owner;
            Key = key;
        }

        public IEnumerator<T> GetEnumerator() =>
            (Owner.m_children.TryGetValue(Key, out var list) ? list.OfType<T>().ToList() : new List<T>()).GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    // A component holding an entity's references to related entities, made in OnCreate with AddNewRef/AddNewGroupRef.
    public abstract class C_BaseEntityRefs : GeneralObject.GeneralObject.BaseComponent
    {
        private LogicGeneralObject m_owner;

        protected override void OnCreate(GeneralObject.GeneralObject obj)
        {
            base.OnCreate(obj);
            m_owner = (LogicGeneralObject)obj;
        }

        protected EntityRef<T> AddNewRef<T>(string key) where T : LogicGeneralObject => new EntityRef<T>(m_owner, key);

        protected GroupRef<T> AddNewGroupRef<T>(string key) where T : LogicGeneralObject => new GroupRef<T>(m_owner, key);
    }
}
