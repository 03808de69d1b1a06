/*
 * Writes every decimal as a JSON string with exactly two places.
 */
using System;
using Newtonsoft.Json;
using System.Globalization;

namespace Access.SG.GST.JsonConverter.Util
{

    public class FormatNumbersConverter : Newtonsoft.Json.JsonConverter
    {
        public override bool CanRead => false;
        public override bool CanWrite => true;

        public override bool CanConvert(Type objectType)
        {
            // Matches only the decimal type, so ints, doubles and all other types keep default
            // serialization.
            return objectType == typeof(decimal);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            decimal precise = (decimal)value;

            // Invariant culture keeps "." as the separator on any locale: 12.5 becomes "12.50" and
            // 3 becomes "3.00".
            writer.WriteValue(precise.ToString("F2", CultureInfo.InvariantCulture));
        }

        public override object ReadJson(JsonReader reader, Type objectType,
            object existingValue, JsonSerializer serializer)
        {
            // Because CanRead is false, Json.NET does not send reads here, and decimals are
            // deserialized by default handling.
            throw new NotSupportedException();
        }
    }
}
