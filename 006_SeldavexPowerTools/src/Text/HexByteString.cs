namespace Seldavex.PowerTools.Text
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;

    /// <summary>
    ///     <see cref="HexByteString" /> structure provides an enhanced string representation of a
    ///     hexadecimal byte array.
    /// </summary>
    public struct HexByteString
    {
        // Ascii "A"
        private const int ASCII_A = 65;

        // Ascii "F"
        private const int ASCII_F = 70;

        // Ascii "0"
        private const int ASCII_0 = 48;

        // Ascii "9"
        private const int ASCII_9 = 57;

        /// <summary>
        ///     String representation of a byte array.
        /// </summary>
        private readonly string _byteString;

        /// <summary>
        ///     Initializes a new instance of the <see cref="HexByteString" /> struct.
        /// </summary>
        /// <param name="byteString">Hexadecimal string representation of a byte array.</param>
        /// <param name="removeInvalidChars">
        ///     if set to <c>true</c> will remove invalid characters
        ///     (if any) from the string representation of the hexadecimal value (when
        ///     <see cref="ToString" /> or <see cref="ToByteArray" /> methods are called.)
        ///     If it is set to <c>false</c> these methods will throw a <see cref="FormatException" />.
        /// </param>
        public HexByteString(string byteString, bool removeInvalidChars = true)
        {
            // Invalid characters are always stripped. The flag only decides whether their presence
            // throws.
            var (cleanedHexString, errorCount) = CleanHexString(byteString);

            if (!removeInvalidChars && errorCount > 0)
            {
                throw new FormatException("Invalid hexadecimal byte string.");
            }

            _byteString = new string(cleanedHexString.ToArray());
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="HexByteString" /> struct from a byte array.
        /// </summary>
        public HexByteString(byte[] byteData)
        {
            if (byteData == null)
            {
                _byteString = string.Empty;

                return;
            }

            // The initial capacity is only a sizing hint; the final string holds two characters
            // per byte.
            var sb = new StringBuilder(byteData.Length / 2);
            foreach (var b in byteData)
            {
                // Lower-case pairs, so {0x0A, 0xFF} becomes "0aff".
                sb.Append(b.ToString("x2"));
            }

            _byteString = sb.ToString();
        }

        /// <summary>
        ///     Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            return _byteString;
        }

        /// <summary>
        ///     Converts the <see cref="HexByteString" /> to a byte array.
        /// </summary>
        /// <returns>A byte array.</returns>
        public byte[] ToByteArray()
        {
            return GetBytes(_byteString);
        }

        /// <summary>
        ///     Performs an implicit conversion from <see cref="T:Seldavex.PowerTools.Text.HexByteString" /> to <see cref="string" />.
        /// </summary>
        /// <param name="hexByteString">The hex byte string.</param>
        /// <returns>The result of the conversion.</returns>
        public static implicit operator string(HexByteString hexByteString)
        {
            return hexByteString.ToString();
        }

        private static bool IsHexDigit(char c)
        {
            // Upper-casing folds a-f onto A-F, so one range check covers both cases.
            var charAsInt = char.ToUpper(c);

            // ascii A-F
            if (charAsInt >= ASCII_A && charAsInt <= ASCII_F)
            {
                return true;
            }

            // ascii 0-9
            if (charAsInt >= ASCII_0 && charAsInt <= ASCII_9)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        ///     Converts a hex string to a byte value.
        /// </summary>
        /// <param name="hex">The hex string.</param>
        /// <returns>System.Byte.</returns>
        internal static byte HexToByte(string hex)
        {
            // The caller always passes exactly two characters; a longer or empty string throws.
            if (hex.Length > 2 || hex.Length <= 0)
            {
                throw new ArgumentException("hex must be 1 or 2 characters in length");
            }

            return byte.Parse(hex, NumberStyles.HexNumber);
        }

        private static (List<char> cleanedString, int errorChars) CleanHexString(string s)
        {
            var errorChars = 0;
            var cleanedPart = new List<char>(s?.Length ?? 1);

            foreach (var c in s ?? string.Empty)
            {
                if (IsHexDigit(c))
                {
                    cleanedPart.Add(c);
                }
                else
                {
                    errorChars++;
                }
            }

            // An odd digit count cannot form whole bytes, so the last digit is dropped and counted
            // as an error. For example, "abc" keeps "ab" with one error.
            if (cleanedPart.Count % 2 != 0)
            {
                errorChars++;
                cleanedPart.RemoveAt(cleanedPart.Count - 1);
            }

            return (cleanedPart, errorChars);
        }

        private static byte[] GetBytes(string hexString)
        {
            // Stored strings are already cleaned when built, so this overload only throws when
            // given raw input.
            var result = GetBytes(hexString, out var numErrorChars);
            if (numErrorChars > 0)
            {
                throw new FormatException("Could not convert hex string to byte array");
            }

            return result;
        }

        private static byte[] GetBytes(string hexString, out int numErrorChars)
        {
            var (cleanedPart, errorChars) = CleanHexString(hexString);
            numErrorChars = errorChars;

            // empty data, return a zero length array
            if (cleanedPart.Count < 1)
            {
                return new byte[0];
            }

            var retVal = new byte[cleanedPart.Count / 2];
            var index = 0;
            var i = 0;

            // Reads the digits pairwise; i always equals 2 * index.
            while (index < retVal.Length)
            {
                var byteVal = new string(new[] { cleanedPart[i], cleanedPart[i + 1] });
                retVal[index] = HexToByte(byteVal);

                ++index;
                i += 2;
            }

            return retVal;
        }

        /// <summary>
        ///     Determines whether a string is a valid hexadecimal byte string.
        /// </summary>
        /// <param name="s">The string to be converted to <see cref="HexByteString" /></param>
        /// <returns>True if a string does not require cleaning to become a valid hexadecimal string, false otherwise.</returns>
        public static bool IsValid(string s)
        {
            // Null or empty input counts as valid, because cleaning it finds no errors.
            return CleanHexString(s).errorChars < 1;
        }
    }
}
