/*
 * Wraps a JSON boolean. The explicit bool cast reads the value back, and ToString returns the JSON
 * literal true or false.
 */
namespace WELTERIA.Core.Text.Json
{
    public class JsonBoolean : IJsonValue
    {
        private readonly bool _value;

        public JsonBoolean(bool value)
        {
            _value = value;
        }

        public JsonValueType ValueType => JsonValueType.Boolean;

        public static explicit operator bool(JsonBoolean value) => value._value;

        public override string ToString() => _value ? "true" : "false";
    }
}
