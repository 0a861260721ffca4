using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Seldavex.PowerTools.Server.Common.Serialization
{
    /// <summary>
    /// Reads values declared as <typeparamref name="TInterface"/> as <typeparamref name="TConcrete"/>, and writes them with their own type's members.
    /// </summary>
    public sealed class InterfaceJsonConverter<TInterface, TConcrete> : JsonConverter<TInterface>
        where TConcrete : TInterface
    {
        public override TInterface Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
            => JsonSerializer.Deserialize<TConcrete>(ref reader, options);

        public override void Write(Utf8JsonWriter writer, TInterface value, JsonSerializerOptions options)
            => JsonSerializer.Serialize(writer, value, value?.GetType() ?? typeof(TConcrete), options);
    }
}
