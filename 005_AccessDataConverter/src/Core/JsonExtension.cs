/*
 * Extension methods that turn an object into JSON text and back with DataContractJsonSerializer,
 * encoding UTF-8 through an in-memory stream in both directions. The serializer is built from the
 * compile-time type T, so reading back needs the same T the writer used.
 */
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace AccessDataConverter.Core
{
    public static class JsonExtension
    {
        public static string SerializeToJson<T>(this T obj)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
                serializer.WriteObject(stream, obj);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public static T DeserializeFromJson<T>(this string jsonString)
        {
            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(jsonString)))
            {
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
                return (T) serializer.ReadObject(stream);
            }
        }
    }
}
