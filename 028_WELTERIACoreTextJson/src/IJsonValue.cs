namespace WELTERIA.Core.Text.Json
{
    /// <summary>
    /// A JSON value. JSON null is a null reference, not a value of its own.
    /// </summary>
    public interface IJsonValue
    {
        JsonValueType ValueType { get; }
    }

    public enum JsonValueType
    {
        Object,
        Array,
        String,
        Number,
        Boolean
    }
}
