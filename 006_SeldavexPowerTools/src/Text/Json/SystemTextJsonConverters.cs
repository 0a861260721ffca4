namespace Seldavex.PowerTools.Text.Json
{
    using System;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.RegularExpressions;

    /// <summary>
    ///     <see cref="RegexJsonConverter" /> Converts <see cref="Regex" /> objects to JSON.
    /// </summary>
    public sealed class RegexJsonConverter : JsonConverter<Regex>
    {
        /// <summary>
        /// Applied to every Regex this converter creates when reading.
        /// </summary>
        private readonly RegexOptions _options;

        /// <summary>
        ///     Create a new default instance.
        /// </summary>
        public RegexJsonConverter()
            : this(RegexOptions.None)
        {
        }

        /// <summary>
        ///     Creates a new instance of the JSON converter.
        /// </summary>
        /// <param name="options">The options to use when creating a <see cref="Regex" /> expression.</param>
        public RegexJsonConverter(RegexOptions options)
        {
            this._options = options;
        }

        #region Overrides of JsonConverter<Regex>

        /// <inheritdoc />
        public override Regex Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            var regexText = reader.GetString();

            // A JSON null produces a null Regex. A non-string token makes GetString throw.
            if (regexText == null)
            {
                return null;
            }

#pragma warning disable SYSLIB1045
            return new Regex(regexText, this._options);
#pragma warning restore SYSLIB1045
        }

        /// <inheritdoc />
        public override void Write(Utf8JsonWriter writer, Regex value, JsonSerializerOptions options)
        {
            // Regex.ToString returns only the pattern, so options are not written; reading it back
            // applies this converter's own options instead.
            writer.WriteStringValue(value.ToString());
        }

        #endregion
    }

    /// <summary>
    ///     <see cref="TimeSpanJsonConverter" /> converts a time span to/from JSON.
    /// </summary>
    public sealed class TimeSpanJsonConverter : JsonConverter<TimeSpan>
    {
        #region Overrides of JsonConverter<TimeSpan>

        /// <inheritdoc />
        public override TimeSpan Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            // Uses the current culture's TimeSpan parsing. A JSON null passes null to
            // TimeSpan.Parse, which throws.
            return TimeSpan.Parse(reader.GetString());
        }

        /// <inheritdoc />
        public override void Write(Utf8JsonWriter writer, TimeSpan value, JsonSerializerOptions options)
        {
            // Writes the constant "c" format, for example "1.02:03:04".
            writer.WriteStringValue(value.ToString());
        }

        #endregion
    }
}
