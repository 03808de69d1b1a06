/*
 * Wraps a JSON number as a decimal. ToString uses the invariant culture, so the text always has a
 * dot as separator: 1.50m prints as 1.50, never 1,50.
 */
using System.Globalization;

namespace WELTERIA.Core.Text.Json
{
    public class JsonNumber : IJsonValue
    {
        private readonly decimal _value;

        public JsonNumber(decimal value)
        {
            _value = value;
        }

        public JsonValueType ValueType => JsonValueType.Number;

        public static explicit operator decimal(JsonNumber value) => value._value;

        public override string ToString() => _value.ToString(CultureInfo.InvariantCulture);
    }
}
