/*
 * Converts between JSON text, the IJsonValue tree and ordinary .NET objects. Reading runs the text
 * through JsonParser and, for DeserializeTo, then through MapTo; writing an object goes the other
 * way, via ToJsonValue and the recursive Write/WriteString pair. MapTo walks the tree recursively:
 * objects go to MapToDictionary or MapToObject, arrays to MapToList, and scalars to enum parsing
 * or Convert.ChangeType, with GetGenericArgument finding element and value types. TryGetString and
 * TryGetDecimal read single fields without mapping the whole tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace WELTERIA.Core.Text.Json
{
    /// <summary>
    /// Text and object conversions of JSON values. Every method takes null for JSON null.
    /// </summary>
    public static class JsonValueExtension
    {
        public static IJsonValue DeserializeToJsonValue(this string jsonString)
        {
            return new JsonParser(jsonString).ReadValue();
        }

        public static T DeserializeTo<T>(this string jsonString)
        {
            return jsonString.DeserializeToJsonValue().MapTo<T>();
        }

        /// <summary>
        /// JSON text on one line; null gives "null".
        /// </summary>
        public static string SerializeToString(this IJsonValue value)
        {
            var sb = new StringBuilder();
            // Write appends recursively into this one builder, so nested values build no
            // intermediate strings.
            Write(sb, value);
            return sb.ToString();
        }

        public static string JsonSerializeToString(this object obj)
        {
            return obj.ToJsonValue().SerializeToString();
        }

        /// <summary>
        /// Strings, numbers (as decimal), booleans and enums (by name) become scalars, dictionaries
        /// objects, other enumerables arrays, and any other object an object of its public readable
        /// properties under their own names.
        /// </summary>
        public static IJsonValue ToJsonValue(this object obj)
        {
            // The case order matters: string is also IEnumerable and IConvertible, bool and Enum
            // are IConvertible too, so each must be tested before the general numeric, dictionary
            // and enumerable cases.
            switch (obj)
            {
                case null:
                    return null;
                case IJsonValue jsonValue:
                    return jsonValue;
                case string text:
                    return new JsonString(text);
                case bool flag:
                    return new JsonBoolean(flag);
                case Enum enumValue:
                    return new JsonString(enumValue.ToString());
                case IConvertible convertible:
                    var typeCode = convertible.GetTypeCode();
                    // TypeCode.SByte through TypeCode.Decimal covers every built-in integer and
                    // floating type, so an int 7 becomes the number 7, while char and DateTime
                    // fall through to invariant-culture strings.
                    return typeCode >= TypeCode.SByte && typeCode <= TypeCode.Decimal
                        ? new JsonNumber(convertible.ToDecimal(CultureInfo.InvariantCulture))
                        : new JsonString(convertible.ToString(CultureInfo.InvariantCulture));
                case IDictionary dictionary:
                    // Keys become their ToString text; two keys with the same text both stay in
                    // the field list.
                    return new JsonObject(dictionary.Keys.Cast<object>().Select(key =>
                        new KeyValuePair<string, IJsonValue>(key.ToString(), dictionary[key].ToJsonValue())));
                case IEnumerable items:
                    // Each item is converted by the same rules, so nested lists become nested
                    // arrays; JsonArray's ToList runs the conversion right away.
                    return new JsonArray(items.Cast<object>().Select(ToJsonValue));
                default:
                    // Indexed properties such as this[int] are left out because GetValue would
                    // need index arguments for them.
                    return new JsonObject(obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                        .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                        .Select(p => new KeyValuePair<string, IJsonValue>(p.Name, p.GetValue(obj).ToJsonValue())));
            }
        }

        public static T MapTo<T>(this IJsonValue value)
        {
            return (T)value.MapTo(typeof(T));
        }

        /// <summary>
        /// The inverse of ToJsonValue: object fields fill the writable public properties of the
        /// same name (ignoring case); a JSON type is returned as it is.
        /// </summary>
        public static object MapTo(this IJsonValue value, Type type)
        {
            if (value == null)
            {
                // JSON null becomes the default of a non-nullable value type (0 for int) and null
                // for reference types and Nullable<T>.
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            }
            // Requests for object, IJsonValue or the exact JSON class return the node unchanged,
            // which is how a caller keeps part of the tree unmapped.
            if (type.IsInstanceOfType(value))
            {
                return value;
            }

            // int? is unwrapped to int so the conversions below target the underlying type; the
            // boxed result still fits the nullable.
            type = Nullable.GetUnderlyingType(type) ?? type;
            switch (value)
            {
                case JsonObject jsonObject:
                    return typeof(IDictionary).IsAssignableFrom(type) || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IDictionary<,>))
                        ? MapToDictionary(jsonObject, type)
                        : MapToObject(jsonObject, type);
                case JsonArray jsonArray:
                    return MapToList(jsonArray, type);
                default:
                    if (type.IsEnum)
                    {
                        // A number selects the enum member of that value, truncated to long; text
                        // is matched by name ignoring case, so "red" finds Red.
                        return value is JsonNumber number
                            ? Enum.ToObject(type, (long)(decimal)number)
                            : Enum.Parse(type, value.ToString(), true);
                    }
                    // Scalars are unboxed first so that ChangeType converts from decimal, bool or
                    // string: the number 3.0 mapped to int gives 3, and the string "42" mapped to
                    // int gives 42.
                    object scalar = value switch
                    {
                        JsonNumber number => (decimal)number,
                        JsonBoolean flag => (bool)flag,
                        _ => value.ToString()
                    };
                    return Convert.ChangeType(scalar, type, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Null-safe: false on a null object. A field holding JSON null gives true and null; a
        /// number or boolean gives its JSON text.
        /// </summary>
        public static bool TryGetString(this JsonObject jsonObject, string name, out string value)
        {
            value = null;
            // Objects and arrays are refused rather than rendered, because their ToString would
            // produce JSON text.
            if (jsonObject == null || !jsonObject.TryGetValue(name, out var fieldValue) || fieldValue is JsonObject || fieldValue is JsonArray)
            {
                return false;
            }
            // For JSON null fieldValue itself is null, hence the null-conditional.
            value = fieldValue?.ToString();
            return true;
        }

        /// <summary>
        /// Null-safe: false on a null object. A field holding JSON null gives true and null.
        /// </summary>
        public static bool TryGetDecimal(this JsonObject jsonObject, string name, out decimal? value)
        {
            value = null;
            // Only JSON null or a number passes; a string such as "5" is refused, not parsed.
            if (jsonObject == null || !jsonObject.TryGetValue(name, out var fieldValue) || !(fieldValue is null || fieldValue is JsonNumber))
            {
                return false;
            }
            value = (decimal?)(fieldValue as JsonNumber);
            return true;
        }

        private static object MapToDictionary(JsonObject jsonObject, Type type)
        {
            // The value type comes from IDictionary<,> on the target or its interfaces. A
            // non-generic target such as Hashtable gets object, so its values stay IJsonValue
            // nodes through the short-circuit in MapTo.
            var valueType = GetGenericArgument(type, typeof(IDictionary<,>), 1) ?? typeof(object);
            // An interface cannot be instantiated, so IDictionary<string,T> is filled as a
            // Dictionary<string,T>; a concrete target needs a public parameterless constructor.
            var dictionary = (IDictionary)Activator.CreateInstance(type.IsInterface ? typeof(Dictionary<,>).MakeGenericType(typeof(string), valueType) : type);
            foreach (var field in jsonObject)
            {
                // Indexer assignment keeps the last value when a name repeats exactly.
                dictionary[field.Key] = field.Value.MapTo(valueType);
            }
            return dictionary;
        }

        private static object MapToObject(JsonObject jsonObject, Type type)
        {
            // Passing true allows a non-public parameterless constructor. Properties are set
            // afterwards, so constructor parameters are never filled from JSON.
            var obj = Activator.CreateInstance(type, true);
            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Fields with no matching writable, non-indexed property are ignored, and
                // properties with no field keep whatever the constructor gave them.
                if (property.CanWrite && property.GetIndexParameters().Length == 0 && jsonObject.TryGetValue(property.Name, out var fieldValue))
                {
                    property.SetValue(obj, fieldValue.MapTo(property.PropertyType));
                }
            }
            return obj;
        }

        private static object MapToList(JsonArray jsonArray, Type type)
        {
            // The element type is the array's element type, else the T of IEnumerable<T> on the
            // target or its interfaces, else object: IReadOnlyList<int> gives int, and ArrayList
            // gives object.
            var itemType = type.IsArray ? type.GetElementType() : GetGenericArgument(type, typeof(IEnumerable<>), 0) ?? typeof(object);
            // Items are gathered in a List<T> first, since an array needs its length before it can
            // be created.
            var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
            foreach (var item in jsonArray)
            {
                list.Add(item.MapTo(itemType));
            }
            if (type.IsArray)
            {
                var array = Array.CreateInstance(itemType, list.Count);
                list.CopyTo(array, 0);
                return array;
            }
            // A List<T> satisfies targets such as IList<T>, IEnumerable<T> and IReadOnlyList<T>
            // directly. Other collections need a constructor that accepts the list, for example
            // HashSet<T>(IEnumerable<T>).
            return type.IsInstanceOfType(list) ? list : Activator.CreateInstance(type, list);
        }

        private static Type GetGenericArgument(Type type, Type genericInterface, int index)
        {
            // The type itself is checked before its interfaces, because GetInterfaces on an
            // interface type such as IEnumerable<int> does not include that type itself.
            var match = new[] { type }.Concat(type.GetInterfaces())
                .FirstOrDefault(t => t.IsGenericType && t.GetGenericTypeDefinition() == genericInterface);
            // Returns null when nothing matches, and both callers then fall back to object.
            return match?.GetGenericArguments()[index];
        }

        private static void Write(StringBuilder sb, IJsonValue value)
        {
            switch (value)
            {
                case null:
                    sb.Append("null");
                    break;
                case JsonObject jsonObject:
                    sb.Append('{');
                    var firstField = true;
                    foreach (var field in jsonObject)
                    {
                        // A comma goes before every field except the first, so no trailing comma
                        // is written.
                        if (!firstField) sb.Append(',');
                        firstField = false;
                        // Keys are escaped just like string values, so a key containing a quote
                        // still gives valid JSON.
                        WriteString(sb, field.Key);
                        sb.Append(':');
                        Write(sb, field.Value);
                    }
                    sb.Append('}');
                    break;
                case JsonArray jsonArray:
                    sb.Append('[');
                    var firstItem = true;
                    foreach (var item in jsonArray)
                    {
                        if (!firstItem) sb.Append(',');
                        firstItem = false;
                        Write(sb, item);
                    }
                    sb.Append(']');
                    break;
                case JsonString jsonString:
                    WriteString(sb, (string)jsonString);
                    break;
                default:
                    // Numbers and booleans already print their JSON literal from ToString; any
                    // other IJsonValue implementation is written raw in the same way.
                    sb.Append(value.ToString());
                    break;
            }
        }

        private static void WriteString(StringBuilder sb, string text)
        {
            sb.Append('"');
            foreach (var c in text)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < ' ')
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else
                            sb.Append(c);
                        break;
                }
            }
            sb.Append('"');
        }
    }
}
