/*
 * Round-trips objects through UTF-8 JSON in memory streams. Reading encodes the string to bytes
 * for the serializer; writing serializes into a stream and decodes its bytes. A new serializer is
 * built on each call, from T or from the value's runtime type.
 */
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace Sage.SF.Core.Extensions
{
    /// <summary>
    /// JSON for [DataContract] classes, through the framework's DataContractJsonSerializer.
    /// </summary>
    public static class JsonExtensions
    {
        public static T JsonDeserialize<T>(this string json)
        {
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(stream);
            }
        }

        public static string ToJsonString(this object value)
        {
            using (var stream = new MemoryStream())
            {
                new DataContractJsonSerializer(value.GetType()).WriteObject(stream, value);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
