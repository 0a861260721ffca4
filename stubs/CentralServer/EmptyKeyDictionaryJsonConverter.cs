// Stands in for the project's central server, which commands agents: reads string-keyed dictionaries in what agents send
// even when a key is empty (the default site of a graph info has the empty URL namespace), which MassTransit's own
// dictionary converter refuses.
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CentralServer
{
    public sealed class EmptyKeyDictionaryJsonConverterFactory : JsonConverterFactory
    {
        public override bool CanConvert(Type typeToConvert)
            => typeToConvert.IsGenericType && typeToConvert.GetGenericTypeDefinition() == typeof(Dictionary<,>) && typeToConvert.GetGenericArguments()[0] == typeof(string)
               && typeToConvert.GetGenericArguments()[1] != typeof(object);

        public override JsonConverter CreateConverter(Type typeToConvert, JsonSerializerOptions options)
            => (JsonConverter)Activator.CreateInstance(typeof(Converter<>).MakeGenericType(typeToConvert.GetGenericArguments()[1]));

        private sealed class Converter<TValue> : JsonConverter<Dictionary<string, TValue>>
        {
            public override Dictionary<string, TValue> Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
            {
                if (reader.TokenType == JsonTokenType.Null)
                {
                    return null;
                }
                var result = new Dictionary<string, TValue>(StringComparer.OrdinalIgnoreCase);
                while (reader.Read() && reader.TokenType == JsonTokenType.PropertyName)
                {
                    var key = reader.GetString();
                    reader.Read();
                    result[key] = JsonSerializer.Deserialize<TValue>(ref reader, options);
                }
                return result;
            }

            public override void Write(Utf8JsonWriter writer, Dictionary<string, TValue> value, JsonSerializerOptions options)
            {
                writer.WriteStartObject();
                foreach (var (key, item) in value)
                {
                    writer.WritePropertyName(key);
                    JsonSerializer.Serialize(writer, item, options);
                }
                writer.WriteEndObject();
            }
        }
    }
}
