/*
 * Writes a property's value as the upper-case text of its ToString, attached to each property by
 * attribute.
 */
using System;
using Newtonsoft.Json;

namespace Access.SG.GST.JsonConverter.Util
{
    public class ToStringJsonConverter : Newtonsoft.Json.JsonConverter
    {
        public override bool CanRead => false;
        public override bool CanWrite => true;

        public override bool CanConvert(Type objectType)
        {
            return true;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // A bool true becomes "TRUE" and an int 1500 becomes "1500", so numbers are written
            // quoted.
            writer.WriteValue((value.ToString()).ToUpper());
        }

        public override object ReadJson(JsonReader reader, Type objectType,
            object existingValue, JsonSerializer serializer)
        {
            // CanRead is false, so reading never reaches this method and JSON values are bound by
            // default handling.
            throw new NotSupportedException();
        }
    }
}
