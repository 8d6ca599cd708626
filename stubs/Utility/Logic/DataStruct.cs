// Replacement of the in-house Utility framework (not available), written from this game's callers: Data, the value a logic query returns.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Utility.GameSystem.LogicFramework;

namespace Utility.DataStruct
{
    public interface IGuid
    {
        Guid Id { get; }
    }

    // A number, bool, string, Guid or group of Guids (enums are kept as numbers); default is Null.
    [JsonConverter(typeof(DataJsonConverter))]
    public readonly struct Data
    {
        public enum Types
        {
            Null,
            Number,
            Bool,
            String,
            Guid,
            GuidGroup,
        }

        public readonly Types Type;
        private readonly double m_number;
        private readonly object m_ref;

        private Data(Types type, double number, object reference)
        {
            Type = type;
            m_number = number;
            m_ref = reference;
        }

        public static Data Null => default;
        public static Data Zero => new Data(Types.Number, 0, null);
        public static Data True => new Data(Types.Bool, 1, null);
        public static Data False => new Data(Types.Bool, 0, null);
        public static Data DefaultGuid => new Data(Types.Guid, 0, Guid.Empty);

        public bool IsNull => Type == Types.Null;
        public bool IsNumber => Type == Types.Number;

        public static Data Default(Types type)
        {
            switch (type)
            {
                case Types.Number: return Zero;
                case Types.Bool: return False;
                case Types.String: return new Data(Types.String, 0, "");
                case Types.Guid: return DefaultGuid;
                case Types.GuidGroup: return new Data(Types.GuidGroup, 0, new Guid[0]);
                default: return Null;
            }
        }

        public static Data New(IGuid item) => item == null ? DefaultGuid : new Data(Types.Guid, 0, item.Id);

        public static Data New(IEnumerable<IGuid> items) => New(items.Select(i => i.Id));

        public static Data New(IEnumerable<Guid> ids) => new Data(Types.GuidGroup, 0, ids.ToArray());

        // Any value a caller hands over (SetParams, TryAdd_Base): numbers, enums, bools, strings, Guids, entities, groups.
        public static Data FromObject(object value)
        {
            switch (value)
            {
                case null: return Null;
                case Data d: return d;
                case bool b: return b;
                case string s: return s;
                case Guid g: return g;
                case Enum e: return Convert.ToDouble(e);
                case IGuid item: return New(item);
                case IEnumerable<Guid> ids: return New(ids);
                case IEnumerable<IGuid> items: return New(items);
                case IConvertible c: return c.ToDouble(null);
                default: throw new ArgumentException("Not a logic value: " + value.GetType());
            }
        }

        public static implicit operator Data(double v) => new Data(Types.Number, v, null);
        public static implicit operator Data(float v) => new Data(Types.Number, v, null);
        public static implicit operator Data(int v) => new Data(Types.Number, v, null);
        public static implicit operator Data(bool v) => new Data(Types.Bool, v ? 1 : 0, null);
        public static implicit operator Data(string v) => v == null ? Null : new Data(Types.String, 0, v);
        public static implicit operator Data(Guid v) => new Data(Types.Guid, 0, v);

        public static Data operator +(Data a, Data b) => a.AsDouble() + b.AsDouble();
        public static Data operator -(Data a, Data b) => a.AsDouble() - b.AsDouble();
        public static Data operator *(Data a, Data b) => a.AsDouble() * b.AsDouble();
        public static bool operator <(Data a, Data b) => a.AsDouble() < b.AsDouble();
        public static bool operator >(Data a, Data b) => a.AsDouble() > b.AsDouble();

        public double AsDouble()
        {
            switch (Type)
            {
                case Types.Number:
                case Types.Bool: return m_number;
                case Types.String: return double.TryParse((string)m_ref, out var v) ? v : 0;
                case Types.GuidGroup: return ((Guid[])m_ref).Length;
                default: return 0;
            }
        }

        public float AsFloat() => (float)AsDouble();

        public int AsInt() => (int)Math.Round(AsDouble());

        public bool AsBool() => Type == Types.String ? bool.TryParse((string)m_ref, out var b) && b : AsDouble() != 0;

        public string AsString()
        {
            switch (Type)
            {
                case Types.Null: return null;
                case Types.Number: return m_number.ToString(System.Globalization.CultureInfo.InvariantCulture);
                case Types.Bool: return AsBool() ? "true" : "false";
                case Types.GuidGroup: return string.Join(",", (Guid[])m_ref);
                default: return m_ref.ToString();
            }
        }

        public Guid AsGuid()
        {
            switch (Type)
            {
                case Types.Guid: return (Guid)m_ref;
                case Types.String: return Guid.TryParse((string)m_ref, out var g) ? g : Guid.Empty;
                case Types.GuidGroup: return ((Guid[])m_ref).FirstOrDefault();
                default: return Guid.Empty;
            }
        }

        internal IReadOnlyList<Guid> AsGuidGroup()
        {
            switch (Type)
            {
                case Types.GuidGroup: return (Guid[])m_ref;
                case Types.Guid:
                case Types.String: return new[] { AsGuid() };
                default: return new Guid[0];
            }
        }

        // Enums are numbers; a string holding the enum's name is read too.
        public T AsEnum<T>(T defaultValue = default) where T : struct, Enum
        {
            if (Type == Types.String)
                return Enum.TryParse<T>((string)m_ref, out var e) ? e : defaultValue;
            return Type == Types.Number ? (T)Enum.ToObject(typeof(T), (long)m_number) : defaultValue;
        }

        public T GetEntity<T>() where T : LogicGeneralObject => LogicCenter.GetEntity<T>(AsGuid(), false);

        public override string ToString() => AsString() ?? "null";
    }

    public static class DataEX
    {
        public static Data New<T>(this IEnumerable<T> items) where T : IGuid => Data.New(items.Select(i => i.Id));
    }

    // JSON form: null, number, bool, string, Guid as {"guid": "..."}, group of Guids as an array of strings.
    public class DataJsonConverter : JsonConverter<Data>
    {
        public override void WriteJson(JsonWriter writer, Data value, JsonSerializer serializer)
        {
            switch (value.Type)
            {
                case Data.Types.Null: writer.WriteNull(); break;
                case Data.Types.Number: writer.WriteValue(value.AsDouble()); break;
                case Data.Types.Bool: writer.WriteValue(value.AsBool()); break;
                case Data.Types.String: writer.WriteValue(value.AsString()); break;
                case Data.Types.Guid: new JObject { ["guid"] = value.AsGuid().ToString() }.WriteTo(writer); break;
                default: new JArray(value.AsGuidGroup().Select(g => g.ToString())).WriteTo(writer); break;
            }
        }

        public override Data ReadJson(JsonReader reader, Type objectType, Data existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            var token = JToken.Load(reader);
            switch (token.Type)
            {
                case JTokenType.Integer:
                case JTokenType.Float: return token.Value<double>();
                case JTokenType.Boolean: return token.Value<bool>();
                case JTokenType.String: return token.Value<string>();
                case JTokenType.Object: return Guid.Parse((string)token["guid"]);
                case JTokenType.Array: return Data.New(token.Select(t => Guid.Parse((string)t)));
                default: return Data.Null;
            }
        }
    }
}
