// Replacement of the in-house Utility framework (not available), written from this game's callers.
using System;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Utility.GridSystem;

namespace Utility.Json
{
    public static class JsonUtility
    {
        // Sets Newtonsoft.Json's default settings for the game's save data: Unity structs (Vector3, Vector3Int, Quaternion...)
        // and grid coordinates are written as their public fields only (their computed properties would recurse),
        // Rotation4 as its direction code.
        public static void Init()
        {
            JsonConvert.DefaultSettings = () => new JsonSerializerSettings
            {
                Converters = { new FieldStructConverter(), new Rotation4Converter() },
            };
        }

        private class FieldStructConverter : JsonConverter
        {
            public override bool CanConvert(Type type)
            {
                return type.IsValueType && !type.IsPrimitive && !type.IsEnum
                    && (type.Namespace == "UnityEngine" || type == typeof(CubicGridCoord) || type == typeof(SquareGridCoord));
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                writer.WriteStartObject();
                foreach (var field in value.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    writer.WritePropertyName(field.Name);
                    serializer.Serialize(writer, field.GetValue(value));
                }
                writer.WriteEndObject();
            }

            public override object ReadJson(JsonReader reader, Type type, object existingValue, JsonSerializer serializer)
            {
                object value = Activator.CreateInstance(type);
                if (reader.TokenType == JsonToken.Null)
                    return value;
                var json = JObject.Load(reader);
                foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (json.TryGetValue(field.Name, out var token))
                        field.SetValue(value, token.ToObject(field.FieldType, serializer));
                }
                return value;
            }
        }

        private class Rotation4Converter : JsonConverter<Rotation4>
        {
            public override void WriteJson(JsonWriter writer, Rotation4 value, JsonSerializer serializer)
            {
                writer.WriteValue(value.DirCode);
            }

            public override Rotation4 ReadJson(JsonReader reader, Type type, Rotation4 existingValue, bool hasExistingValue, JsonSerializer serializer)
            {
                return new Rotation4(Convert.ToInt32(reader.Value));
            }
        }
    }
}
