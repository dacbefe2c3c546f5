/*
 * Converts objects to and from JSON with camelCase property names. Each call builds fresh options,
 * so both directions use the same naming.
 */
using System.Text.Json;
using galtatix.Shared.Domain.Exceptions;

namespace galtatix.Shared.Utils
{
    public static class JsonCustomSerializer
    {
        public static string Serialize<T>(T data) where T : class
        {
            var options = new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase };
            return JsonSerializer.Serialize(data, options);
        }
        public static T Deserialize<T>(string json) where T : class
        {
            var options = new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase };
            T deserialized = JsonSerializer.Deserialize<T>(json, options);

            // A JSON literal null deserializes to null, and that is turned into a domain exception
            // here. Malformed JSON still throws the serializer's own JsonException.
            if (deserialized == null)
            {
                throw new JsonCannotBeDeserializedException("Json cannot be deserialize to " + typeof(T).Name);
            }
            return deserialized;
        }
    }
}
