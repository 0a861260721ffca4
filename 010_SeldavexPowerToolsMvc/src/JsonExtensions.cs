/*
 * Turns values into text: a dictionary becomes a flat JSON object, and any object becomes a
 * single-quoted string literal.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Seldavex.PowerTools.Mvc
{
    public static class JsonExtensions
    {
        public static string ToJsonObjectString<TValue>(this Dictionary<string, TValue> jsonProperties)
        {
            // A null or empty dictionary returns "{}" without creating a writer.
            if (jsonProperties is null || !jsonProperties.Any())
            {
                return "{}";
            }

            using (var sw = new StringWriter())
            using (var writer = new JsonTextWriter(sw))
            {
                writer.WriteStartObject();

                foreach (var property in jsonProperties)
                {
                    writer.WritePropertyName(property.Key);
                    writer.WriteValue(property.Value);
                }

                writer.WriteEndObject();

                return sw.ToString();
            }
        }

        public static string ToJsonString(this object value)
        {
            // Backslashes are doubled before quotes are escaped, so the added backslashes are not
            // doubled again; for example, it's becomes 'it\'s'. A null value, or a null ToString
            // result, returns the bare word null.
            value = value?.ToString()?.Replace("\\", "\\\\", System.StringComparison.Ordinal).Replace("'", "\\'", System.StringComparison.Ordinal);
            if (value is null)
            {
                return "null";
            }

            return $"'{value}'";
        }
    }
}
