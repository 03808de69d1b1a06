/*
 * Converts between System.Text.Json and the library's own IJsonValue tree. On read, a JSON string
 * token is first tried as embedded JSON text and falls back to a plain string. Any other token is
 * walked by the reader extensions, which recurse into objects and arrays. All extensions share one
 * reader passed by ref, and each leaves it on the last token of the value it consumed, so the
 * caller advances. On write, the value's own serialized text is emitted raw.
 */
using System;
using System.Buffers;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace WELTERIA.Core.Text.Json
{
    public class JsonValueConverter : JsonConverter<IJsonValue>
    {
        public override bool CanConvert(Type typeToConvert)
        {
            if (base.CanConvert(typeToConvert)) return true;
            // Also accepts concrete IJsonValue implementations, so properties typed as those
            // classes use this converter.
            if (typeof(IJsonValue).IsAssignableFrom(typeToConvert)) return true;
            return false;
        }

        public override IJsonValue Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType == JsonTokenType.None) return null;

            if (reader.TokenType == JsonTokenType.String)
            {
                var stringValue = reader.GetString();
                try
                {
                    // A string whose content is JSON, such as "[1,2]", becomes the parsed value;
                    // text such as "abc" makes the parser throw and stays a JsonString.
                    return new JsonParser(stringValue).ReadValue();
                }
                catch(JsonParserException)
                {
                    return new JsonString(stringValue);
                }
            }

            return reader.Deserialize();
        }

        public override void Write(Utf8JsonWriter writer, IJsonValue value, JsonSerializerOptions options)
        {
            writer.WriteRawValue(value.SerializeToString());
        }
    }

    internal static class Utf8JsonReaderExtension
    {
        public static IJsonValue Deserialize(this ref Utf8JsonReader reader)
        {
            // Comment tokens only appear when the options allow them; they are skipped so dispatch
            // sees a real value token.
            while(reader.TokenType == JsonTokenType.Comment)
            {
                reader.NextToken();
            }

            switch (reader.TokenType)
            {
                case JsonTokenType.StartObject:
                    return reader.DeserializeToObject();
                case JsonTokenType.StartArray:
                    return reader.DeserializeToArray();
                case JsonTokenType.PropertyName:
                    throw new JsonParserException("Unexpected property name token");
                case JsonTokenType.String:
                    return new JsonString(reader.GetString());
                case JsonTokenType.Number:
                    // GetDecimal throws when the number cannot be represented as a decimal.
                    return new JsonNumber(reader.GetDecimal());
                case JsonTokenType.True:
                case JsonTokenType.False:
                    return new JsonBoolean(reader.GetBoolean());
                case JsonTokenType.Null:
                    // JSON null maps to a C# null, not to a value object.
                    return null;
                default:
                    throw new JsonParserException("Malform JSON");
            }
        }

        public static JsonObject DeserializeToObject(this ref Utf8JsonReader reader)
        {
            // Moves from StartObject to the first property name or EndObject, so {} yields an
            // empty object.
            reader.NextToken();

            var list = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, IJsonValue>>();
            while (reader.TokenType != JsonTokenType.EndObject)
            {
                // C# evaluates arguments left to right, so the name is read and the reader moved
                // onto the value before Deserialize runs.
                list.Add(new System.Collections.Generic.KeyValuePair<string, IJsonValue>(reader.ReadPropertyName(), reader.Deserialize()));
                // Steps past the value's last token onto the next property name or EndObject.
                reader.NextToken();
            }
            
            return new JsonObject(list);
        }

        public static JsonArray DeserializeToArray(this ref Utf8JsonReader reader)
        {
            // Moves off StartArray onto the first element or EndArray, so [] yields an empty
            // array.
            reader.NextToken();
            var list = new System.Collections.Generic.List<IJsonValue>();
            while (reader.TokenType != JsonTokenType.EndArray)
            {
                list.Add(reader.Deserialize());
                reader.NextToken();
            }
            return new JsonArray(list);
        }

        public static string ReadPropertyName(this ref Utf8JsonReader reader)
        {
            if(reader.TokenType != JsonTokenType.PropertyName)
            {
                throw new JsonParserException("Expected property name token");
            }
            var str = reader.GetString();
            // Leaves the reader on the property's value token, ready for Deserialize.
            reader.NextToken();
            return str;
        }

        public static void NextToken(this ref Utf8JsonReader reader)
        {
            // A false result here means the input ended inside a value, and it is reported as a
            // parser error.
            if (!reader.Read())
            {
                throw new JsonParserException("Unexpected end-of-stream.");
            }
        }
    }
}
