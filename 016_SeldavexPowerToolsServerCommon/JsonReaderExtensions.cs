using System;
using System.Globalization;
using Newtonsoft.Json;

namespace Seldavex.PowerTools.Server.Common
{
    /// <summary>
    /// Helpers for reading log lines token by token.
    /// </summary>
    public static class JsonReaderExtensions
    {
        /// <summary>
        /// True when the reader is on the property <paramref name="name"/> at <paramref name="depth"/> (1 = a property of the
        /// root object; negative = any depth) and, when <paramref name="parentPropertyName"/> is given, inside that property.
        /// </summary>
        public static bool IsPropertyName(this JsonReader reader, string name, int depth = 1, string parentPropertyName = null)
        {
            if (reader.TokenType != JsonToken.PropertyName || !string.Equals((string)reader.Value, name, StringComparison.Ordinal))
            {
                return false;
            }
            if (depth >= 0 && reader.Depth != depth)
            {
                return false;
            }
            if (parentPropertyName == null)
            {
                return true;
            }
            var path = reader.Path;
            var end = path.LastIndexOf('.');
            var parentPath = end < 0 ? string.Empty : path.Substring(0, end);
            return parentPath == parentPropertyName || parentPath.EndsWith("." + parentPropertyName, StringComparison.Ordinal);
        }

        /// <summary>
        /// Moves to the next token that is not a comment (the value of the current property); false at the end of input.
        /// </summary>
        public static bool ReadToContentToken(this JsonReader reader)
        {
            while (reader.Read())
            {
                if (reader.TokenType != JsonToken.Comment)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the next value as a number: a JSON integer as is, a string as hexadecimal (with or without <c>0x</c>);
        /// null for null or an unreadable value.
        /// </summary>
        public static long? ReadAsInt64Hex(this JsonReader reader)
        {
            if (!reader.ReadToContentToken())
            {
                return null;
            }
            switch (reader.TokenType)
            {
                case JsonToken.Integer:
                    return Convert.ToInt64(reader.Value, CultureInfo.InvariantCulture);
                case JsonToken.String:
                    var text = ((string)reader.Value).Trim();
                    if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                    {
                        text = text.Substring(2);
                    }
                    return long.TryParse(text, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out var value) ? value : null;
                default:
                    return null;
            }
        }
    }
}
