/*
 * Makes Json.NET read a requested base or interface type by deserializing the concrete type T
 * instead, while writing goes through the serializer unchanged.
 */
using System;
using Newtonsoft.Json;

namespace Seldavex.PowerTools.Server.Agent
{
    public class ConcreteJsonConverter<T> : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            // Matches T, its base classes and its interfaces; for example, a T of Foo matches IFoo
            // and object.
            return objectType.IsAssignableFrom(typeof(T));
        }

        public override object? ReadJson(
            JsonReader reader,
            Type objectType,
            object? existingValue,
            JsonSerializer serializer)
        {
            return serializer.Deserialize<T>(reader);
        }

        public override void WriteJson(
            JsonWriter writer,
            object? value,
            JsonSerializer serializer)
        {
            serializer.Serialize(writer, value);
        }
    }
}
