using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace WELTERIA.Core.Text.Json
{
    /// <summary>
    /// Reads one complete JSON value from a text; anything that is not exactly one value, such as
    /// trailing text, throws JsonParserException. Numbers are read as decimal.
    /// </summary>
    public class JsonParser
    {
        private readonly string _text;
        private int _pos;

        public JsonParser(string text)
        {
            _text = text ?? "";
        }

        public IJsonValue ReadValue()
        {
            var value = ParseValue();
            SkipWhitespace();
            if (_pos < _text.Length)
            {
                throw Error("Unexpected text after the JSON value");
            }
            return value;
        }

        private IJsonValue ParseValue()
        {
            SkipWhitespace();
            if (_pos >= _text.Length)
            {
                throw Error("Unexpected end of text");
            }

            switch (_text[_pos])
            {
                case '{': return ParseObject();
                case '[': return ParseArray();
                case '"': return new JsonString(ParseString());
                case 't': ExpectWord("true"); return new JsonBoolean(true);
                case 'f': ExpectWord("false"); return new JsonBoolean(false);
                case 'n': ExpectWord("null"); return null;
                default: return ParseNumber();
            }
        }

        private JsonObject ParseObject()
        {
            var fields = new List<KeyValuePair<string, IJsonValue>>();
            _pos++;
            SkipWhitespace();
            if (TrySkip('}'))
            {
                return new JsonObject(fields);
            }
            do
            {
                SkipWhitespace();
                if (_pos >= _text.Length || _text[_pos] != '"')
                {
                    throw Error("Expected a field name");
                }
                var name = ParseString();
                SkipWhitespace();
                if (!TrySkip(':'))
                {
                    throw Error("Expected ':'");
                }
                fields.Add(new KeyValuePair<string, IJsonValue>(name, ParseValue()));
                SkipWhitespace();
            }
            while (TrySkip(','));

            if (!TrySkip('}'))
            {
                throw Error("Expected ',' or '}'");
            }
            return new JsonObject(fields);
        }

        private JsonArray ParseArray()
        {
            var items = new List<IJsonValue>();
            _pos++;
            SkipWhitespace();
            if (TrySkip(']'))
            {
                return new JsonArray(items);
            }
            do
            {
                items.Add(ParseValue());
                SkipWhitespace();
            }
            while (TrySkip(','));

            if (!TrySkip(']'))
            {
                throw Error("Expected ',' or ']'");
            }
            return new JsonArray(items);
        }

        private string ParseString()
        {
            var sb = new StringBuilder();
            _pos++;
            while (true)
            {
                if (_pos >= _text.Length)
                {
                    throw Error("Unterminated string");
                }
                var c = _text[_pos++];
                if (c == '"')
                {
                    return sb.ToString();
                }
                if (c < ' ')
                {
                    throw Error("Control character in string");
                }
                if (c != '\\')
                {
                    sb.Append(c);
                    continue;
                }
                if (_pos >= _text.Length)
                {
                    throw Error("Unterminated string");
                }
                switch (_text[_pos++])
                {
                    case '"': sb.Append('"'); break;
                    case '\\': sb.Append('\\'); break;
                    case '/': sb.Append('/'); break;
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'u':
                        if (_pos + 4 > _text.Length ||
                            !int.TryParse(_text.Substring(_pos, 4), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out var code))
                        {
                            throw Error("Bad \\u escape");
                        }
                        sb.Append((char)code);
                        _pos += 4;
                        break;
                    default: throw Error("Bad escape");
                }
            }
        }

        private IJsonValue ParseNumber()
        {
            var start = _pos;
            TrySkip('-');
            if (!TrySkip('0'))
            {
                if (SkipDigits() == 0)
                {
                    throw Error("Unexpected character");
                }
            }
            if (TrySkip('.') && SkipDigits() == 0)
            {
                throw Error("Expected digits after '.'");
            }
            if (TrySkip('e') || TrySkip('E'))
            {
                if (!TrySkip('+'))
                {
                    TrySkip('-');
                }
                if (SkipDigits() == 0)
                {
                    throw Error("Expected digits in exponent");
                }
            }

            try
            {
                return new JsonNumber(decimal.Parse(_text.Substring(start, _pos - start), NumberStyles.Float, CultureInfo.InvariantCulture));
            }
            catch (OverflowException)
            {
                throw Error("Number out of range");
            }
        }

        private int SkipDigits()
        {
            var start = _pos;
            while (_pos < _text.Length && _text[_pos] >= '0' && _text[_pos] <= '9')
            {
                _pos++;
            }
            return _pos - start;
        }

        private void ExpectWord(string word)
        {
            if (string.CompareOrdinal(_text, _pos, word, 0, word.Length) != 0)
            {
                throw Error("Unexpected character");
            }
            _pos += word.Length;
        }

        private bool TrySkip(char c)
        {
            if (_pos < _text.Length && _text[_pos] == c)
            {
                _pos++;
                return true;
            }
            return false;
        }

        private void SkipWhitespace()
        {
            while (_pos < _text.Length && (_text[_pos] == ' ' || _text[_pos] == '\t' || _text[_pos] == '\n' || _text[_pos] == '\r'))
            {
                _pos++;
            }
        }

        private JsonParserException Error(string message)
        {
            return new JsonParserException($"{message} at position {_pos}.");
        }
    }
}
