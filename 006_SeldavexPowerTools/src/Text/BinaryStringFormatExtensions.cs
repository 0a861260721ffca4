namespace Seldavex.PowerTools.Text
{
    using System;

    /// <summary>
    ///     <see cref="BinaryStringFormat" /> extension methods for converting byte arrays to/from strings.
    /// </summary>
    public static class BinaryStringFormatExtensions
    {
        /// <summary>
        ///     Converts binary data into a string.
        /// </summary>
        /// <param name="format">Indicates which binary encoding format to use.</param>
        /// <param name="binaryData">The binary data to be converted to a string.</param>
        /// <returns>A string containing the formatted <paramref name="binaryData" />.</returns>
        public static string ConvertToString(this BinaryStringFormat format, byte[] binaryData)
        {
            // Null input gives an empty string for every format, even an invalid one, because this
            // check runs before the switch.
            if (binaryData == null)
            {
                return string.Empty;
            }

            switch (format)
            {
                case BinaryStringFormat.Base64:
                    return Convert.ToBase64String(binaryData ?? Array.Empty<byte>());
                case BinaryStringFormat.Hex:
                    return new HexByteString(binaryData).ToString();
                default:
                    throw new ArgumentException("Invalid binary string format");
            }
        }

        /// <summary>
        ///     Converts a string of formatted binary data to raw binary data.
        /// </summary>
        /// <param name="format">Indicates which binary encoding format to use.</param>
        /// <param name="binaryDataString">Binary data encoded in a string format.</param>
        /// <returns>The raw converted binary data.</returns>
        public static byte[] ConvertFromString(this BinaryStringFormat format, string binaryDataString)
        {
            switch (format)
            {
                case BinaryStringFormat.Base64:
                    // Unlike ConvertToString, there is no null check here; a null argument goes
                    // straight to Convert.FromBase64String.
                    return Convert.FromBase64String(binaryDataString);
                case BinaryStringFormat.Hex:
                    // HexByteString is told not to drop non-hex characters or a trailing odd
                    // digit, so malformed hex raises a FormatException instead of being partly
                    // converted.
                    return new HexByteString(binaryDataString, removeInvalidChars: false).ToByteArray();
                default:
                    throw new ArgumentException("Invalid binary string format");
            }
        }
    }
}
