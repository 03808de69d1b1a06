/*
 * Wraps a JSON string value. The explicit string cast and ToString both return the raw text, so
 * quoted and escaped JSON comes only from SerializeToString.
 */
namespace WELTERIA.Core.Text.Json
{
    public class JsonString : IJsonValue
    {
        private readonly string _value;

        public JsonString(string value)
        {
            _value = value;
        }

        public JsonValueType ValueType => JsonValueType.String;

        public static explicit operator string(JsonString value) => value._value;

        /// <summary>
        /// The bare text, without quotes or escapes.
        /// </summary>
        public override string ToString() => _value;
    }
}
