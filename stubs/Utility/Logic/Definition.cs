// Replacement of the in-house Utility framework (not available), written from this game's callers: the attributes that define logic categories.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Utility.GameSystem.StatusSystem.LogicFramework;

namespace Utility.GameSystem.LogicFramework.Definition
{
    // On an entity class: its category key (what effector data names it by) and display name.
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class LogicDefinitionAttribute : Attribute
    {
        public string Key { get; }
        public string Name { get; }

        public LogicDefinitionAttribute(string key, string name = null)
        {
            Key = key;
            Name = name;
        }
    }

    // On an entity class: a BaseCustomDefiner type told when the category's definitions are loaded.
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class CustomDefinerAttribute : Attribute
    {
        public Type Type { get; }

        public CustomDefinerAttribute(Type type) => Type = type;
    }

    // On the nested classes whose const string fields are the category's properties, events, actions, relations.
    [AttributeUsage(AttributeTargets.Class)]
    public class PropertyEnumAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class EventEnumAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActionEnumAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RelationEnumAttribute : Attribute
    {
    }

    public enum PropertyKinds
    {
        Number,
        Bool,
        Enum,
        Guid,
        GuidGroup,
    }

    // A property: its kind, display name (a "/" path) and the value it has when nothing contributes.
    [AttributeUsage(AttributeTargets.Field)]
    public abstract class PropertyAttribute : Attribute
    {
        public string Name { get; }
        public abstract PropertyKinds Kind { get; }
        public object DefaultValue { get; protected set; }

        protected PropertyAttribute(string name) => Name = name;
    }

    public class NumberAttribute : PropertyAttribute
    {
        public override PropertyKinds Kind => PropertyKinds.Number;

        public NumberAttribute(string name = null, bool isShow = false, bool isRuntime = false, bool force = false, bool isPercent = false,
            bool isQuery = false, bool isE = false, bool isFixed = false) : base(name)
        {
        }
    }

    public class NumberStandardAttribute : NumberAttribute
    {
        public NumberStandardAttribute(string name = null, bool isShow = false, object defaultValue = null) : base(name) => DefaultValue = defaultValue;
    }

    public class BoolAttribute : PropertyAttribute
    {
        public override PropertyKinds Kind => PropertyKinds.Bool;

        public BoolAttribute(string name = null, bool defaultVal = false) : base(name) => DefaultValue = defaultVal;
    }

    public class EnumAttribute : PropertyAttribute
    {
        public Type EnumType { get; }
        public override PropertyKinds Kind => PropertyKinds.Enum;

        public EnumAttribute(string name, Type enumType, object defaultValue = null) : base(name)
        {
            EnumType = enumType;
            DefaultValue = defaultValue;
        }
    }

    public class GuidAttribute : PropertyAttribute
    {
        public override PropertyKinds Kind => PropertyKinds.Guid;

        public GuidAttribute(string name = null) : base(name)
        {
        }
    }

    public class GuidGroupAttribute : PropertyAttribute
    {
        public override PropertyKinds Kind => PropertyKinds.GuidGroup;

        public GuidGroupAttribute(string name = null) : base(name)
        {
        }
    }

    // The property's base value is set in the settings' property tables.
    [AttributeUsage(AttributeTargets.Field)]
    public class ConfigurableAttribute : Attribute
    {
    }

    // A local property is answered by the entity alone (its OnQuery and own tables), not by related entities.
    [AttributeUsage(AttributeTargets.Field)]
    public class IsLocalAttribute : Attribute
    {
        public bool IsLocal { get; }

        public IsLocalAttribute(bool isLocal = true) => IsLocal = isLocal;
    }

    // Bounds the number a query returns.
    [AttributeUsage(AttributeTargets.Field)]
    public class MinAttribute : Attribute
    {
        public double Min { get; }

        public MinAttribute(double min) => Min = min;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public double Min { get; }
        public double Max { get; }

        public RangeAttribute(double min, double max)
        {
            Min = min;
            Max = max;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class EventAttribute : Attribute
    {
        public string Name { get; }

        public EventAttribute(string name = null) => Name = name;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class ActionAttribute : Attribute
    {
        public string Name { get; }

        public ActionAttribute(string name = null) => Name = name;
    }

    // A relation from this category to entities of Category; a contained entity is part of its container
    // (its effectors and property tables act for it).
    [AttributeUsage(AttributeTargets.Field)]
    public abstract class RelationAttribute : Attribute
    {
        public string FromName { get; }
        public string ToName { get; }
        public string Category { get; }
        public bool IsArray { get; }
        public abstract bool IsContains { get; }

        protected RelationAttribute(string fromName, string toName, string category, bool array)
        {
            FromName = fromName;
            ToName = toName;
            Category = category;
            IsArray = array;
        }
    }

    public class StandardAttribute : RelationAttribute
    {
        public override bool IsContains => false;

        public StandardAttribute(string fromName, string toName, string category, bool array = false) : base(fromName, toName, category, array)
        {
        }
    }

    public class ContainsAttribute : RelationAttribute
    {
        public override bool IsContains => true;

        public ContainsAttribute(string fromName, string toName, string category, bool array = false) : base(fromName, toName, category, array)
        {
        }
    }

    // Parameters of a property, event or action; Index -1 means the next one in declaration order.
    public class Param_NumberAttribute : ParamAttribute
    {
        public Param_NumberAttribute(string name, double defaultValue = 0) : this(-1, name, defaultValue)
        {
        }

        public Param_NumberAttribute(int index, string name, double defaultValue = 0, ParamType type = ParamType.Number)
            : base(index, name, type, defaultValue)
        {
        }
    }

    public class Param_BoolAttribute : ParamAttribute
    {
        public Param_BoolAttribute(string name, bool defaultValue = false) : this(-1, name, defaultValue)
        {
        }

        public Param_BoolAttribute(int index, string name, bool defaultValue = false) : base(index, name, ParamType.Bool, defaultValue)
        {
        }
    }

    public class Param_StringAttribute : ParamAttribute
    {
        public Param_StringAttribute(string name, string defaultValue = null) : this(-1, name, defaultValue)
        {
        }

        public Param_StringAttribute(int index, string name, string defaultValue = null) : base(index, name, ParamType.String, defaultValue)
        {
        }
    }

    public class Param_GuidAttribute : ParamAttribute
    {
        public Param_GuidAttribute(int index, string name) : base(index, name, ParamType.Guid, null)
        {
        }
    }

    public class Param_EnumAttribute : ParamAttribute
    {
        public Type EnumType { get; }

        public Param_EnumAttribute(int index, Type enumType, string name = null) : base(index, name, ParamType.Enum, null) => EnumType = enumType;
    }

    // A setting's key; SettingType (null: any) is the Setting class it names.
    public class Param_SettingAttribute : ParamAttribute
    {
        public Type SettingType { get; }

        public Param_SettingAttribute(Type settingType, string alias = null) : this(-1, settingType, alias)
        {
        }

        public Param_SettingAttribute(int index, Type settingType, string alias = null) : base(index, alias, ParamType.Setting, null) =>
            SettingType = settingType;
    }

    public static class LogicDefinitionParamUtil
    {
        // The parameters declared on a definition field, in index order (unnumbered ones take the next index).
        public static IReadOnlyList<ParamAttribute> GetParams(FieldInfo field)
        {
            var result = new List<ParamAttribute>();
            foreach (var param in field.GetCustomAttributes<ParamAttribute>())
            {
                param.Index = param.Index < 0 ? result.Count : param.Index;
                result.Add(param);
            }
            return result.OrderBy(p => p.Index).ToList();
        }
    }
}

namespace Utility.Meta.Keywords
{
    // Names a member for texts that quote it.
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Method)]
    public class KeywordAttribute : Attribute
    {
        public string Keyword { get; }

        public KeywordAttribute(string keyword) => Keyword = keyword;
    }
}
