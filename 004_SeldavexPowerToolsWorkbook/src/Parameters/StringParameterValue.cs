/*
 * Represents a string parameter value whose plain form is the text itself. Its XML form is wrapped
 * in double quotes, with a backslash added before each #, %, backslash or double quote.
 * UnescapeXmlValue reverses this: for example, a"b is escaped to "a\"b" and then unescaped back to
 * a"b.
 */
namespace Seldavex.PowerTools.Workbook.Parameters
{
    using System;
    using System.Text;

    public sealed class StringParameterValue : ParameterValue<string>
    {
        #region Constants

        private const char escapeChar = '\\';
        private const string charsToEscape = "#%\\\"";
        #endregion

        #region Constructor

        public StringParameterValue(string value, string alias = null) : base(value, alias)
        {
        }
        #endregion

        #region Methods

        internal override string GetValueString()
        {
            return Value;
        }
        internal override string GetValueStringForXml() {
            return EscapeXmlValue(Value);
        }

        internal static string EscapeXmlValue(string value) {
            // The extra 7 only sizes the builder's starting capacity, covering the two quotes and
            // a few escapes; longer results grow the builder.
            var result = new StringBuilder(value.Length + 7);
            result.Append($"\"");

            foreach (var c in value) {
                if (charsToEscape.Contains(c, StringComparison.Ordinal)) {
                    result.Append(escapeChar);
                }
                result.Append(c);
            }
            result.Append($"\"");
            return result.ToString();
        }

        internal static string UnescapeXmlValue(string value) {
            var result = new StringBuilder(value.Length);

            for (var i = 0; i < value.Length; i++) {
                var c = value[i];

                // A double quote is dropped only at the first or last position; quotes elsewhere
                // are kept or unescaped.
                if (c == '"' && (i == 0 || i == value.Length - 1)) {
                    continue;
                }
                // A backslash is removed only when the next character is in the escape set;
                // pre-incrementing i appends that character once and skips it. A lone trailing
                // backslash, or one before any other character, is kept as written.
                if (c == escapeChar && i + 1 < value.Length && charsToEscape.Contains(value[i + 1], StringComparison.Ordinal)) {
                    result.Append(value[++i]);
                    continue;
                }
                result.Append(c);
            }
            return result.ToString();
        }
        #endregion

    }
}
