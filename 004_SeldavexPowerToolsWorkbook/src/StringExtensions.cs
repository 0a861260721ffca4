/*
 * String helpers for bracketed names, whitespace checks, case-aware replacement, splitting that
 * keeps separators, and numbering of conflicting names. IncrementConflictBuster is the main path:
 * it raises or appends a trailing number. It can optionally keep a file extension, or work inside
 * a bracketed column instance name of the form '[a:b:c]'.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Seldavex.PowerTools.Globalization;

namespace Seldavex.PowerTools.Workbook
{
    internal static class StringExtensions
    {
        private static Regex WhitespaceRegex = new Regex("\\s", RegexOptions.Compiled);
        /// <summary>
        /// Matches whitespace, then digits, then optional whitespace at the very end of the string;
        /// the digits are the counter IncrementConflictBuster raises.
        /// </summary>
        private static Regex NumericEndingRegex = new Regex(@"(\s+)(\d+)(\s*)$", RegexOptions.Compiled);

        internal static bool IsEnclosedWith(this string input, char startAndEndChar)
        {
            return IsEnclosedWith(input, startAndEndChar, startAndEndChar);
        }

        internal static bool IsEnclosedWith(this string input, char startChar, char endChar)
        {
            return
                input != null
                && input.Length > 0
                && input[0] == startChar
                && input[input.Length - 1] == endChar;
        }

        internal static bool IsEnclosedInSquareBrackets(this string input)
        {
            return IsEnclosedWith(input, '[', ']');
        }

        internal static bool ContainsVisibleCharacters(this string input)
        {
            if (String.IsNullOrWhiteSpace(input))
            {
                return false;
            }

            if (WhitespaceRegex.Replace(input, string.Empty).Length > 0)
            {
                return true;
            }

            return false;
        }

        internal static string Unwrap(this string input, char startAndEndChar)
        {
            return Unwrap(input, startAndEndChar, startAndEndChar);
        }

        internal static string Unwrap(this string input, char startChar, char endChar)
        {
            // Removes exactly one character from each end, and only when both match, e.g. '[a]]'
            // becomes 'a]'. Otherwise the input, including null, comes back unchanged.
            return
                input.IsEnclosedWith(startChar, endChar)
                ? input.Substring(1, input.Length - 2)
                : input;
        }

        internal static string UnwrapSquareBrackets(this string input)
        {
            return Unwrap(input, '[', ']');
        }

        internal static string WrapWithSquareBrackets(this string input)
        {
            // A null input yields '[]'.
            return String.Format("[{0}]", input);
        }

        private static string IncrementBracketedColumnInstanceNameConflictBuster(string input)
        {
            input = input.UnwrapSquareBrackets();

            var inputParts = input.Split(':');
            // When there are three colon-separated parts, only the middle one is numbered, e.g.
            // '[sum:Sales:qk]' becomes '[sum:Sales 2:qk]'. Anything else is numbered whole and
            // rewrapped, e.g. '[Sales 2]' becomes '[Sales 3]'.
            if (inputParts.Length == 3)
            {
                return String.Format("[{0}:{1}:{2}]", inputParts[0], inputParts[1].IncrementConflictBuster(ConflictBusterOption.None), inputParts[2]);

            }
            else
            {
                return input.IncrementConflictBuster(ConflictBusterOption.None).WrapWithSquareBrackets();
            }
        }

        internal static string IncrementConflictBuster(this string input, ConflictBusterOption option = ConflictBusterOption.None)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }

            if (option == ConflictBusterOption.BracketedColumnInstanceName)
            {
                return IncrementBracketedColumnInstanceNameConflictBuster(input);
            }

            var extension = String.Empty;
            // The extension returned by ZipPathHelper is cut off here and appended again at the
            // end, so only the name part is numbered.
            if (option == ConflictBusterOption.FileName)
            {
                extension = ZipPathHelper.GetFileNameExtension(input);
                input = input.Substring(0, input.Length - extension.Length);
            }

            var match = NumericEndingRegex.Match(input);
            // 'Sheet 9' becomes 'Sheet 10', keeping the whitespace before the number and any
            // trailing whitespace after it. A number too large for Int32 makes Parse throw
            // OverflowException.
            if (match.Success)
            {
                var before = match.Groups[1].Value;
                var num = Int32.Parse(match.Groups[2].Value, TableauCulture.XmlCulture);
                var after = match.Groups[3].Value;

                input = input.Substring(0, input.Length - match.Captures[0].Length) + before + (num + 1).ToString() + after;
            }
            else if (input.Length == 0 || Char.IsWhiteSpace(input[input.Length - 1]))
            {
                // Without a spaced trailing number, '2' is appended directly after trailing
                // whitespace: 'Sheet ' becomes 'Sheet 2', and an empty string becomes '2'.
                input += "2";
            }
            else
            {
                // Otherwise a space is added first, so 'Sheet' becomes 'Sheet 2' and 'Sheet1'
                // becomes 'Sheet1 2'.
                input += " 2";
            }

            if (option == ConflictBusterOption.FileName)
            {
                input += extension;
            }

            return input;
        }

        internal static string TrimPrefix(this string input, string prefix, StringComparison comparisonType = StringComparison.OrdinalIgnoreCase)
        {
            // Comparison is case-insensitive by default; a null input or null prefix returns the
            // input unchanged.
            if (input != null && prefix != null && input.StartsWith(prefix, comparisonType))
            {
                return input.Substring(prefix.Length);
            }

            return input;
        }

        internal static string Replace(this string input, string oldValue, string newValue, StringComparison comparisonType)
        {
            // An empty or null oldValue returns the input untouched. This also keeps the IndexOf
            // loop below from matching an empty string at every position.
            if (string.IsNullOrEmpty(oldValue))
            {
                return input;
            }

            if (input == null)
            {
                return null;
            }

            if (input.Length == 0)
            {
                return string.Empty;
            }

            int occurrenceIndex = input.IndexOf(oldValue, comparisonType);

            if (occurrenceIndex == -1)
            {
                return input;
            }

            var output = new System.Text.StringBuilder();

            int currentPos = 0;

            // Matches are replaced left to right without overlap, resuming after each match, so
            // replacing 'aa' in 'aaa' gives 'ba'. A null newValue appends nothing, so the matches
            // are simply removed.
            while (occurrenceIndex != -1)
            {
                output.Append(input.Substring(currentPos, occurrenceIndex - currentPos));
                output.Append(newValue);

                occurrenceIndex += oldValue.Length;

                currentPos = occurrenceIndex;

                occurrenceIndex = input.IndexOf(oldValue, occurrenceIndex, comparisonType);
            }

            output.Append(input.Substring(currentPos));

            return output.ToString();
        }

        internal static IEnumerable<string> SplitAndKeep(this string input, params char[] separator)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }

            var prevIndex = 0;
            // Searching from prevIndex + 1 keeps a separator at index 0 in the first piece, and
            // each later piece starts with its separator: 'a.b.c' split on '.' yields 'a', '.b',
            // '.c'. Because this is an iterator, the null check fires only when enumeration
            // starts; empty input yields nothing.
            var index = input.Length > 0 ? input.IndexOfAny(separator, prevIndex + 1) : -1;

            while (index != -1)
            {
                if (index - prevIndex > 0)
                {
                    yield return input.Substring(prevIndex, index - prevIndex);
                }

                prevIndex = index;
                index = input.IndexOfAny(separator, prevIndex + 1);
            }

            if (prevIndex < input.Length)
            {
                yield return input.Substring(prevIndex);
            }
        }
    }
}
