using System;
using System.Text;
using System.Text.Json;

namespace WELTERIA.Core.Text.Json
{
    /// <summary>
    /// Reads one complete JSON value from a text; anything that is not exactly one value, such as
    /// trailing text, throws JsonParserException. Numbers are read as decimal.
    /// </summary>
    public class JsonParser
    {
        private readonly string _text;

        public JsonParser(string text)
        {
            _text = text ?? "";
        }

        public IJsonValue ReadValue()
        {
            try
            {
                var reader = new Utf8JsonReader(Encoding.UTF8.GetBytes(_text));
                reader.NextToken();
                var value = reader.Deserialize();
                if (reader.Read())
                {
                    throw new JsonParserException("Unexpected text after the JSON value.");
                }
                return value;
            }
            catch (Exception ex) when (ex is JsonException || ex is FormatException)
            {
                throw new JsonParserException(ex.Message);
            }
        }
    }
}
