/*
 * Custom formatters plug into string.Format with this object as the provider. GetFormat hands back
 * the same instance as the ICustomFormatter. The public Format passes a value to the subclass's
 * Format only when the trimmed format string begins with the subclass's FormatCode; other format
 * strings fall back to the value's own IFormattable.ToString or plain ToString. GetSubFormatCode
 * lets subclasses read the part after the colon, as in "fs:n1".
 */
namespace Seldavex.PowerTools.Text
{
    using System;

    public abstract class BaseFormatter : ICustomFormatter, IFormatProvider
    {
        protected abstract string Format(object argToBeFormatted, string formatString);

        protected abstract string FormatCode { get; }

        #region Implementation of IFormatProvider

        /// <inheritdoc />
        public object GetFormat(Type argType)
        {
            if (argType == typeof(ICustomFormatter))
            {
                return this;
            }

            return null;
        }

        #endregion

        #region Implementation of ICustomFormatter

        /// <inheritdoc />
        public string Format(string formatString, object argToBeFormatted, IFormatProvider provider)
        {
            if (formatString != null) {
            formatString = formatString.Trim();
            }

            // A null FormatCode becomes empty, and every non-blank format string starts with an
            // empty string, so the subclass would then receive all of them.
            var fmtCode = FormatCode ?? string.Empty;

            fmtCode = fmtCode.ToLower();

            if (!string.IsNullOrWhiteSpace(formatString) &&
                formatString.StartsWith(fmtCode, StringComparison.CurrentCultureIgnoreCase))
            {
                return Format(argToBeFormatted, formatString);
            }

            if (argToBeFormatted is IFormattable)
            {
                return ((IFormattable)argToBeFormatted).ToString(formatString, provider);
            }

            return argToBeFormatted?.ToString() ?? string.Empty;
        }

        #endregion

        /// <summary>
        /// Splits on colons, dropping empty pieces, and returns the second piece lowercased:
        /// "fs:N1" gives "n1", while "fs" or null gives the default, also lowercased.
        /// </summary>
        protected string GetSubFormatCode(string formatString, string defaultSubFormatCode = "")
        {
            string subFormat = defaultSubFormatCode;

            string[] parts = formatString?.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries)
                             ?? new string[] { };

            if (parts.Length > 1)
            {
                subFormat = parts[1];
            }

            return subFormat.ToLower();
        }
    }
}
