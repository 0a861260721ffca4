/*
 * Shared System.Text.Json settings that use camelCase property names and read and write enums by
 * name.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Seldavex.PowerTools.Server.Internals;

internal static class JsonOptions
{
    public static JsonSerializerOptions Default = new()
    {
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase, Converters = { new JsonStringEnumConverter() }
    };
}
