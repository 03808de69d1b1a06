/*
 * Converts values in both directions between the JSON value model and the VfpObject/VfpList tree.
 * MapFrom reduces any incoming value to one of these shapes: null, decimal, bool, string,
 * VfpObject or VfpList. It fills new containers through SetData/AddData, which call MapFrom again,
 * so nested data is converted all the way down. MapToJson walks a VfpObject/VfpList tree back into
 * JsonObject/JsonArray, recursing through the two JsonEnumerate iterators.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using WELTERIA.Core.Text.Json;

namespace WELTERIA.Client.VFP
{
    public static class VfpDataMapper
    {
        /// <summary>
        /// Null stays null, containers are rebuilt recursively, and any other value is handed to
        /// the ToJsonValue extension.
        /// </summary>
        public static IJsonValue MapToJson(object vfpData)
        {
            if (vfpData is null)
                return null;

            else if (vfpData is VfpObject vfpObject)
                return new JsonObject(JsonEnumerate(vfpObject));

            else if (vfpData is VfpList vfpList)
                return new JsonArray(JsonEnumerate(vfpList));

            else
                return vfpData.ToJsonValue();
        }

        /// <summary>
        /// Yields each key with its recursively mapped value lazily, so conversion happens only as
        /// the sequence is consumed.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, IJsonValue>> JsonEnumerate(VfpObject vfpObject)
        {
            foreach (var key in vfpObject.Keys)
            {
                yield return new KeyValuePair<string, IJsonValue>(
                    key, MapToJson(vfpObject.GetData(key)));
            }
        }

        private static IEnumerable<IJsonValue> JsonEnumerate(VfpList vfpList)
        {
            for (var i = 0; i < vfpList.Count; i++)
                yield return MapToJson(vfpList.GetData(i));
        }

        public static object MapFrom(object obj)
        {
            if (obj is null)
            {
                return null;
            }

            // Every numeric type becomes decimal, so an int 5 and a double 5.0 both come back as
            // 5m; DBNull is treated like null.
            var typeCode = Type.GetTypeCode(obj.GetType());
            switch (typeCode)
            {
                case TypeCode.DBNull: return null;
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return Convert.ToDecimal(obj);
                case TypeCode.Boolean: return obj;
                case TypeCode.Char: return obj.ToString();
                // A DateTime becomes text in a fixed year-month-day
                // hour:minute:second.milliseconds pattern, independent of the thread culture, so
                // readers get a string, not a DateTime.
                case TypeCode.DateTime: return ((DateTime)obj).ToString("yyyy-MM-dd HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture);
                case TypeCode.String: return obj;
                case TypeCode.Object:
                    // Existing VfpObject/VfpList instances are returned as they are, not copied.
                    // This test must come before the IDictionary and IEnumerable checks because
                    // both classes implement those interfaces and would otherwise be rebuilt as
                    // new containers.
                    if (obj is VfpObject || obj is VfpList)
                        return obj;
                    else if (obj is IJsonValue jsonValue)
                    {
                        // JSON containers are mapped element by element and scalars are unwrapped
                        // by explicit conversion; any other value type raises ArgumentException.
                        switch (jsonValue.ValueType)
                        {
                            case JsonValueType.Object: return MapFromJsonObject((JsonObject)jsonValue);
                            case JsonValueType.Array: return MapFromJsonArray((JsonArray)jsonValue);
                            case JsonValueType.String: return (string)(JsonString)jsonValue;
                            case JsonValueType.Number: return (decimal)(JsonNumber)jsonValue;
                            case JsonValueType.Boolean: return (bool)(JsonBoolean)jsonValue;
                            default: throw new ArgumentException($"Unknown {nameof(JsonValueType)}: {jsonValue.ValueType}", nameof(obj));
                        }
                    }
                    else if (obj is IDictionary dictionary)
                        return MapFromDictionary(dictionary);
                    else if (obj is IEnumerable elements)
                        return MapFromEnumerable(elements);
                    else
                        return MapFromObject(obj);
                default: throw new ArgumentException($"Unsupported type {nameof(TypeCode)}: {typeCode}", nameof(obj));
            }
        }

        /// <summary>
        /// Any other object is read as a bag of public instance properties: each property name
        /// becomes a key, and its value is mapped recursively through SetData.
        /// </summary>
        private static VfpObject MapFromObject(object obj)
        {
            var properties = obj.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty);
            var vfpObject = new VfpObject();
            foreach (var property in properties)
            {
                vfpObject.SetData(property.Name, property.GetValue(obj));
            }
            return vfpObject;
        }

        /// <summary>
        /// Keys are converted with ToString. Because VfpObject keys ignore case, keys "Id" and "ID"
        /// collapse into one entry, and the one enumerated last wins.
        /// </summary>
        private static VfpObject MapFromDictionary(IDictionary dictionary)
        {
            var vfpObject = new VfpObject();
            foreach (var key in dictionary.Keys)
            {
                vfpObject.SetData(key.ToString(), dictionary[key]);
            }
            return vfpObject;
        }

        private static VfpList MapFromEnumerable(IEnumerable elements)
        {
            var vfpList = new VfpList();
            foreach (var element in elements)
            {
                vfpList.AddData(element);
            }
            return vfpList;
        }

        private static VfpObject MapFromJsonObject(JsonObject jsonObject)
        {
            var vfpObject = new VfpObject();
            foreach (var property in jsonObject)
            {
                vfpObject.SetData(property.Key, property.Value);
            }
            return vfpObject;
        }

        private static VfpList MapFromJsonArray(JsonArray jsonArray)
        {
            var vfpList = new VfpList();
            foreach (var element in jsonArray)
            {
                vfpList.AddData(element);
            }
            return vfpList;
        }
    }
}
