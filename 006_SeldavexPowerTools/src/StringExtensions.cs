using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Seldavex.PowerTools
{
    public static class StringExtensions
    {
        /// <summary>
        /// Splits s into the inclusive range [startIndex, endIndex] plus the text before and after
        /// it, so callers can rework only the range and glue the pieces back. When the range covers
        /// the whole string, s is returned and both outer parts stay empty.
        /// </summary>
        private static string GetSubstringsForIndexes(this string s, int startIndex, int endIndex, out string preSubstring,
                    out string postSubstring)
        {
            var newString = s;
            preSubstring = String.Empty;
            postSubstring = String.Empty;

            // The range is cut out only when it is narrower than the whole string. For example,
            // "abcdef" with indexes 2 and 3 gives "cd", a prefix of "ab" and a suffix of "ef".
            if (startIndex > 0 || endIndex != s.Length - 1)
            {
                newString = s.SubstringByIndex(startIndex, endIndex);
                if (startIndex > 0)
                {
                    preSubstring = s.SubstringByIndex(0, startIndex - 1);
                }

                if (endIndex != s.Length - 1)
                {
                    postSubstring = s.Substring(endIndex + 1);
                }
            }
            return newString;
        }

        /// <summary>
        ///  Gets a substring from a string by starting and ending indexes (inclusive).
        /// </summary>
        /// <param name="s"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <returns></returns>
        public static string SubstringByIndex(this string s, int startIndex, int endIndex)
        {
            if (s == null)
            {
                throw new ArgumentNullException(nameof(s));
            }

            // Both indexes are inclusive, so endIndex must be at most Length - 1. An empty string
            // therefore always throws here.
            if (startIndex > endIndex || startIndex < 0 || endIndex >= s.Length)
            {
                throw new ArgumentOutOfRangeException();
            }

            // The end index is inclusive, hence the +1. Indexes 2 to 4 give a length of 3.
            return s.Substring(startIndex, endIndex - startIndex + 1);
        }

        /// <summary>
        ///  Gets a substring from a string. Will not throw an exception 
        ///  if the startingIndex exceeds the length of the string or if 
        ///  startIndex or length is negative. Will return string.Empty.
        /// </summary>
        /// <param name="str"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public static string SubstringOrEmpty(this string str, int startIndex)
        {
            if (str == null || startIndex < 0 || startIndex >= str.Length)
            {
                return String.Empty;
            }

            return str.Substring(startIndex);
        }
        /// <summary>
        ///  Gets a substring from a string. Will not throw an exception 
        ///  if the startingIndex and length exceeds the length of the string  
        ///  or if startIndex or length is negative. Will return string.Empty.
        /// </summary>
        /// <param name="str"></param>
        /// <param name="startIndex"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string SubstringOrEmpty(this string str, int startIndex, int length)
        {
            // A length greater than the whole string returns empty. A length that only overruns
            // the end from startIndex is not caught here, so Substring throws for it.
            if (str == null || startIndex < 0 || startIndex >= str.Length || 
                    length <= 0 || length > str.Length)
            {
                return String.Empty;
            }

            return str.Substring(startIndex, length);
        }

        /// <summary>
        /// Counts the number of given characters in a string.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="charsToCount"></param>
        /// <returns></returns>
        public static int CountChars(this string s, params char[] charsToCount)
        {
            // For a null string the end index becomes 0, and the full overload returns 0 before
            // checking it.
            return s.CountChars(0, s == null ? 0 : s.Length - 1, charsToCount);
        }

        /// <summary>
        /// Counts the number of given characters in a string, starting at the given index.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="startIndex"></param>
        /// <param name="charsToCount"></param>
        /// <returns></returns>
        public static int CountChars(this string s, int startIndex, params char[] charsToCount)
        {
            return s.CountChars(startIndex, s == null ? 0 : s.Length - 1, charsToCount);
        }

        /// <summary>
        /// Counts the number of given characters in a string, starting and ending at the given indexes.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <param name="charsToCount"></param>
        /// <returns></returns>
        public static int CountChars(this string s, int startIndex, int endIndex, params char[] charsToCount)
        {
            // Null or empty input returns 0 before the index checks run, so out-of-range indexes
            // on an empty string do not throw.
            if (string.IsNullOrEmpty(s))
            {
                return 0;
            }

            if (charsToCount == null)
            {
                throw new ArgumentNullException(nameof(charsToCount));
            }

            if (startIndex > endIndex || startIndex < 0 || endIndex >= s.Length)
            {
                throw new ArgumentOutOfRangeException();
            }

            int numChars = 0;

            // Each character is counted at most once, even when charsToCount lists the same char
            // twice.
            for (int i = startIndex; i < s.Length && i <= endIndex; i++)
            {
                foreach (char c in charsToCount)
                {
                    if (s[i] == c)
                    {
                        numChars++;
                        // Go to the next character in the string.
                        break;
                    }
                }
            }

            return numChars;
        }

        /// <summary>
        /// Replaces all multiple space sequences between words in a string with a single space.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="spacesBetweenWords"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public static string NormalizeSpaces(this string s, int spacesBetweenWords = 1, int startIndex = 0)
        {
            // For a null string the end index becomes 0, and the full overload returns null before
            // validating it.
            return s.NormalizeSpaces(spacesBetweenWords, startIndex, s == null ? 0 : s.Length - 1);
        }

        /// <summary>
        /// Replaces all multiple space sequences between words in a string with a given number
        /// of spaces, between the given start and end index.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="spacesBetweenWords"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <returns></returns>
        public static string NormalizeSpaces(this string s, int spacesBetweenWords, int startIndex, int endIndex)
        {
            // A null string returns null, while invalid indexes or fewer than 1 space throw.
            if (s == null)
            {
                return null;
            }

            if (spacesBetweenWords < 1 || startIndex > endIndex || startIndex < 0 || endIndex >= s.Length)
            {
                throw new ArgumentOutOfRangeException();
            }

            var newString = s;
            string preSubstring, postSubstring;

            newString = s.GetSubstringsForIndexes(startIndex, endIndex, out preSubstring, out postSubstring);

            // Remove trailing and ending space to make the remainder of the work easier.
            newString = newString.Trim();

            // A range that is empty or only spaces comes back as "" without the prefix and suffix.
            // For example, "a   b" with range 1..3 returns "".
            if (String.IsNullOrWhiteSpace(newString))
            {
                return newString;
            }

            var words = new List<string>();
            int lastIndex = 0;
            int spaceIndex = newString.IndexOf(" ", lastIndex, StringComparison.Ordinal);

            // With no inner space this returns the whole original string trimmed, not prefix +
            // range + suffix. The text outside the range therefore loses its outer whitespace too.
            if (spaceIndex < 0)
            {
                return s.Trim();
            }

            int tempSpaceIndex = -1;
            int tempNextIndex = -1;

            // Only ' ' counts as a separator. Tabs and other whitespace are left inside the words.
            while (spaceIndex >= 0)
            {
                char c = newString[spaceIndex];
                tempSpaceIndex = spaceIndex;
                tempNextIndex = spaceIndex;

                // The run of spaces is skipped. tempNextIndex ends on the first non-space char.
                // Because the range is trimmed, a run of spaces never reaches the end of the
                // string.
                for (; c == ' ' && tempNextIndex < newString.Length; ++tempNextIndex, c = newString[tempNextIndex])
                {
                    // The purpose of this loop is simple. Increment the last space
                    // index until we find a character other then space (including
                    // hitting the end) to mark both the end of the word, and the start of the
                    // next word.
                }

                // Determine if we hit the end of our string while checking for spaces. If so
                // set the "finish" to the end of the string, otherwise we found a char that
                // isn't a space and should set that as the "finish".
                if (c != ' ')
                {
                    tempSpaceIndex = tempNextIndex - 1;
                }
                
                // The word runs from lastIndex up to the first space of the run.
                words.Add(newString.Substring(lastIndex, spaceIndex - lastIndex));

                if (tempSpaceIndex + 1 >= newString.Length)
                {
                    break;
                }

                lastIndex = tempSpaceIndex + 1;
                spaceIndex = newString.IndexOf(" ", lastIndex, StringComparison.Ordinal);
            }

            // Check to see if if there is anything after the last space,
            // and if so add it to our word list.
            if (spaceIndex == -1 && tempSpaceIndex + 1 < newString.Length)
            {
                words.Add(newString.Substring(tempSpaceIndex + 1));
            }

            var normalizedString = new StringBuilder();

            // Join each space again by the number of spaces specified
            for (var i = 0; i < words.Count; i++)
            {
                normalizedString.Append(words[i]);

                if (i != words.Count - 1)
                {
                    for (int j = 0; j < spacesBetweenWords; j++)
                    {
                        normalizedString.Append(" ");
                    }
                }
            }

            // The prefix and suffix go back untouched. Only the range is normalized, and it also
            // loses its own leading and trailing spaces.
            return String.Format("{0}{1}{2}", preSubstring, normalizedString.ToString(), postSubstring);
        }

        /// <summary>
        /// Removes the given chars from a string.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="charsToRemove"></param>
        /// <returns></returns>
        public static string RemoveChars(this string s, params char[] charsToRemove)
        {
            return s.RemoveChars(0, s == null ? 0 : s.Length - 1, charsToRemove);
        }

        /// <summary>
        /// Removes the given chars from a string, starting at the given index.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="startIndex"></param>
        /// <param name="charsToRemove"></param>
        /// <returns></returns>
        public static string RemoveChars(this string s, int startIndex, params char[] charsToRemove)
        {
            return s.RemoveChars(startIndex, s == null ? 0 : s.Length - 1, charsToRemove);
        }

        /// <summary>
        /// Removes the given chars from a string, starting and ending at the given indexes.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <param name="charsToRemove"></param>
        /// <returns></returns>
        public static string RemoveChars(this string s, int startIndex, int endIndex, params char[] charsToRemove)
        {
            // Null or empty input is returned as is, before charsToRemove is checked.
            if (string.IsNullOrEmpty(s))
            {
                return s;
            }

            if (charsToRemove == null)
            {
                throw new ArgumentNullException(nameof(charsToRemove));
            }

            if (startIndex > endIndex || startIndex < 0 || endIndex >= s.Length)
            {
                throw new ArgumentOutOfRangeException();
            }

            var charArray = new StringBuilder(s);

            for (int i = startIndex; i < charArray.Length && i <= endIndex; i++)
            {
                foreach (char c in charsToRemove)
                {
                    if (charArray[i] == c)
                    {
                        // The index is stepped back and endIndex shrinks, so the next char, now
                        // shifted into slot i, is checked and the range keeps covering the same
                        // original chars.
                        charArray.Remove(i--, 1);
                        endIndex--;
                        // Go to the next character in the string since we've removed the character.
                        break;
                    }
                }
            }

            return charArray.ToString();
        }

        /// <summary>
        /// Case insensitive replacement of an existing substring with a new one.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public static string ReplaceInsensitive(this string s, string oldValue, string newValue, int startIndex = 0)
        {
            return s.ReplaceInsensitive(oldValue, newValue, startIndex, s == null ? 0 : s.Length - 1);
        }

        /// <summary>
        /// Case insensitive replacement of an existing substring with a new one starting at the given index.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <returns></returns>
        public static string ReplaceInsensitive(this string s, string oldValue, string newValue, int startIndex, int endIndex)
        {
            // Null or empty input is returned unchanged, even when the indexes are invalid.
            if (string.IsNullOrEmpty(s))
            {
                return s;
            }

            if (startIndex > endIndex || startIndex < 0 || endIndex >= s.Length)
            {
                throw new ArgumentOutOfRangeException();
            }

            // Initialization
            int iOutput = 0;
            int iStartIndex = 0;
            int oldValueIndex = 0;
            string valuePre, valuePost;
            
            // Matching is limited to [startIndex, endIndex]. A match that crosses either edge is
            // not replaced.
            string workingString = s.GetSubstringsForIndexes(startIndex, endIndex, out valuePre, out valuePost);

            if (String.IsNullOrEmpty(workingString) || String.IsNullOrEmpty(oldValue))
            {
                // An empty oldValue returns s unchanged. This also avoids a division by zero in
                // the size estimate below.
                return s;
            }

            // Case is folded with ToUpper under the current culture, then compared ordinally. The
            // match indexes are reused on the original text, so this assumes upper-casing keeps
            // every length the same.
            var upperSubjectString = workingString.ToUpper();
            var oldVal = oldValue.ToUpper();
            // This sizes the buffer for the worst case, where every possible slot is a match. For
            // example, a 10-char range with oldValue "ab" (2) and newValue "xyz" (3) gives 10/2*1
            // = 5 extra chars. When the new value is shorter, no extra space is added.
            var diffInLength = workingString.Length / oldValue.Length * (newValue.Length - oldValue.Length);
            var outputChars = new char[workingString.Length + Math.Max(0, diffInLength)];

            while ((oldValueIndex = upperSubjectString.IndexOf(oldVal, iStartIndex, StringComparison.Ordinal)) != -1)
            {
                for (int i = iStartIndex; i < oldValueIndex; ++i)
                {
                    outputChars[iOutput++] = workingString[i];
                }

                for (int i = 0; i < newValue.Length; ++i)
                {
                    outputChars[iOutput++] = newValue[i];
                }

                // The search resumes after the match, so matches never overlap and the inserted
                // text is never searched again.
                iStartIndex = oldValueIndex + oldValue.Length;
            }

            // No match was found, so the original string is returned as is.
            if (iStartIndex == 0)
            {
                return s;
            }

            for (int i = iStartIndex; i < workingString.Length; ++i)
            {
                outputChars[iOutput++] = workingString[i];
            }

            return String.Format("{0}{1}{2}", valuePre, new string(outputChars, 0, iOutput), valuePost);
        }

        /// <summary>
        /// Strip the currency or number group symbol of the target culture, if it exists.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public static string StripNumericFormatting(this string s, int startIndex = 0)
        {
            return s.StripNumericFormatting(startIndex, s == null ? 0 : s.Length - 1, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Strip the currency or number group symbol of the target culture, if it exists.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <returns></returns>
        public static string StripNumericFormatting(this string s, int startIndex, int endIndex)
        {
            return s.StripNumericFormatting(startIndex, endIndex, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Strip the currency or number group symbol of the target culture, if it exists.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="targetCulture"></param>
        /// <returns></returns>
        public static string StripNumericFormatting(this string s, CultureInfo targetCulture)
        {
            return s.StripNumericFormatting(0, s == null ? 0 : s.Length - 1, targetCulture);
        }

        /// <summary>
        /// Strip the currency or number group symbol of the target culture, if it exists.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="startIndex"></param>
        /// <param name="targetCulture"></param>
        /// <returns></returns>
        public static string StripNumericFormatting(this string s, int startIndex, CultureInfo targetCulture)
        {
            return s.StripNumericFormatting(startIndex, s == null ? 0 : s.Length - 1, targetCulture);
        }

        /// <summary>
        /// Strip the currency or number group symbol of the target culture, if it exists.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <param name="targetCulture"></param>
        /// <returns></returns>
        public static string StripNumericFormatting(this string s, int startIndex, int endIndex, CultureInfo targetCulture)
        {
            if (String.IsNullOrWhiteSpace(s))
            {
                return s;
            }

            if (startIndex > endIndex || startIndex < 0 || endIndex >= s.Length)
            {
                throw new ArgumentOutOfRangeException();
            }

            // Each char of the currency symbol and group separator is removed on its own, anywhere
            // in the range, not only as a whole symbol.
            var currencySymbol = targetCulture.NumberFormat.CurrencySymbol;
            var groupSeperator = targetCulture.NumberFormat.NumberGroupSeparator;
            var charsToRemove = currencySymbol.ToCharArray().Union(groupSeperator.ToCharArray()).ToArray();

            if (charsToRemove == null)
            {
                return s;
            }

            return s.RemoveChars(startIndex, endIndex, charsToRemove);
        }

        /// <summary>
        /// Determines if a given string is in a fraction format.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public static bool IsFraction(this string s, int startIndex = 0)
        {
            return s.IsFraction(startIndex, s == null ? 0 : s.Length - 1);
        }

        /// <summary>
        /// Determines if a given string is in a fraction format.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <returns></returns>
        public static bool IsFraction(this string s, int startIndex, int endIndex)
        {
            // Null or whitespace returns false before the indexes are validated.
            if (String.IsNullOrWhiteSpace(s))
            {
                return false;
            }

            if (startIndex > endIndex || startIndex < 0 || endIndex >= s.Length)
            {
                throw new ArgumentOutOfRangeException();
            }

            if (startIndex > 0 || endIndex < s.Length - 1)
            {
                s = s.SubstringByIndex(startIndex, endIndex);
            }

            string fractionalPart;
            // Either "whole fraction" (for example "3 1/2") or a bare "1/2" is accepted. Any other
            // count of space-separated parts fails.
            var wholeNumberParts = s.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            if (wholeNumberParts.Length == 2)
            {
                if (!wholeNumberParts[0].IsInt())
                {
                    return false;
                }

                fractionalPart = wholeNumberParts[1];
            }
            else if (wholeNumberParts.Length == 1)
            {
                fractionalPart = wholeNumberParts[0];
            }
            else
            {
                return false;
            }

            var parts = fractionalPart.Split('/');
            // We must have numerator and denominator only
            if (parts.Length != 2)
            {
                return false;
            }

            // int.Parse runs only after IsInt succeeds. The left-to-right && also rules out a zero
            // denominator. Note that IsInt accepts a leading negative sign.
            return parts[0].IsInt() && parts[1].IsInt() && int.Parse(parts[1]) != 0;
        }

        /// <summary>
        /// Determines if the given string is an integer. Throws an ArgumentOutOfRangeException if the 
        /// startIndex exceeds the length of the string.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public static bool IsInt(this string s, int startIndex = 0)
        {
            return s.IsInt(startIndex, s == null ? 0 : s.Length - 1, false, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Determines if the given string is an integer, starting and ending at the given indexes. 
        /// Throws an ArgumentOutOfRangeException if the startIndex or endIndex exceeds the length 
        /// of the string or if the startIndex is greater than the endIndex.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <returns></returns>
        public static bool IsInt(this string s, int startIndex, int endIndex)
        {
            return s.IsInt(startIndex, endIndex, false, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Determines if the given string is an integer of the given culture. Will not allow numeric formatting.
        /// Throws an ArgumentOutOfRangeException if the startIndex exceeds the length of the string.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="targetCulture"></param>
        /// <returns></returns>
        public static bool IsInt(this string s, CultureInfo targetCulture)
        {
            return s.IsInt(0, s == null ? 0 : s.Length - 1, false, targetCulture);
        }
        
        /// <summary>
        /// Determines if the given string is an integer of the given culture, starting and ending at 
        /// the given position. Will not allow numeric formatting. Throws an ArgumentOutOfRangeException 
        /// if the startIndex or endIndex exceeding the length of the string or if the startIndex is 
        /// greater than the endIndex.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="startIndex"></param>
        /// <param name="targetCulture"></param>
        /// <returns></returns>
        public static bool IsInt(this string s, int startIndex, CultureInfo targetCulture)
        {
            return s.IsInt(startIndex, s == null ? 0 : s.Length - 1, false, targetCulture);
        }

        /// <summary>
        /// Determines if the given string is an integer of the given culture, starting and ending at 
        /// the given position. Will not allow numeric formatting. Throws an ArgumentOutOfRangeException 
        /// if the startIndex or endIndex exceeding the length of the string or if the startIndex is 
        /// greater than the endIndex.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <param name="targetCulture"></param>
        /// <returns></returns>
        public static bool IsInt(this string s, int startIndex, int endIndex, CultureInfo targetCulture)
        {
            return s.IsInt(startIndex, endIndex, false, targetCulture);   
        }

        /// <summary>
        /// Determines if the given string is an integer of the given culture. Allows numeric formatting. 
        /// Will not allow numeric formatting if the parameter is off. Throws an ArgumentOutOfRangeException 
        /// if the startIndex or endIndex exceeding the length of the string or if the startIndex is
        /// greater than the endIndex.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <param name="allowNumericFormatting"></param>
        /// <param name="targetCulture"></param>
        /// <returns></returns>
        public static bool IsInt(this string s, int startIndex, int endIndex, 
            bool allowNumericFormatting, CultureInfo targetCulture)
        {
            // Null or whitespace returns false, and the indexes are not checked on that path.
            if (String.IsNullOrWhiteSpace(s))
            {
                return false;
            }

            if (startIndex > endIndex || startIndex < 0 || endIndex >= s.Length)
            {
                throw new ArgumentOutOfRangeException();
            }

            bool groupSeperatorEncountered = false;
            bool nonNumericFound = false;
            bool isInt = true;
            
            var currencySymbol = targetCulture.NumberFormat.CurrencySymbol;
            var groupSeperator = targetCulture.NumberFormat.NumberGroupSeparator;
            var negativeSign = targetCulture.NumberFormat.NegativeSign;
            // Only the first group size of the culture is used. For example, with a group size of
            // 3, "1,234,567" passes for en-US.
            var groupSize = targetCulture.NumberFormat.NumberGroupSizes[0];

            if (startIndex > 0 || endIndex < s.Length - 1)
            {
                s = s.SubstringByIndex(startIndex, endIndex);
            }

            // Surrounding whitespace inside the range is ignored.
            s = s.Trim();

            // Deal with negation
            if (s.IndexOf(negativeSign, StringComparison.Ordinal) == 0)
            {
                s = s.Substring(negativeSign.Length);
            }

            // Deal with currency
            if (allowNumericFormatting && (s.IndexOf(currencySymbol, StringComparison.Ordinal) == 0))
            {
                s = s.Substring(currencySymbol.Length);
            }

            // Determine if we need to deal with number format expected of the local culture
            if (allowNumericFormatting && (s.IndexOf(groupSeperator, StringComparison.Ordinal) != -1))
            {
                groupSeperatorEncountered = true;
            }

            int charsSinceLastGroupSeperator = 0;
            int position = 0;

            while (position < s.Length)
            {
                if ((groupSeperatorEncountered && (s.IndexOf(groupSeperator, 
                        position, StringComparison.Ordinal) == position)))
                {
                    // Found a group separator so we need to evaluate the string.
                    // We don't allow numbers < 10 that uses the grouping separator 
                    // and it can't appear at the very beginning or at a random position.
                    if (charsSinceLastGroupSeperator > groupSize || 
                            position == 0 || (charsSinceLastGroupSeperator < groupSize && position > groupSize))
                    {
                        isInt = false;
                        break;
                    }

                    // Reset the characters encountered that don't belong to 
                    // the groupSeperator.
                    charsSinceLastGroupSeperator = 0;
                    position += groupSeperator.Length;
                    continue;
                }

                // If we've encountered a character outside of the groupSeperator and the 
                // charsSinceLastGroupSeperator is > the group size, we don't have a valid
                // number for the current culture.
                if (groupSeperatorEncountered && charsSinceLastGroupSeperator > groupSize)
                {
                    isInt = false;
                    break;
                }

                charsSinceLastGroupSeperator++;

                // Char.IsDigit also accepts non-ASCII Unicode digits.
                if (Char.IsDigit(s[position]))
                {
                    nonNumericFound = true;
                    position++;
                    continue;
                }

                // Found a character that is not a digit.
                isInt = false;
                break;
            }

            // The flag is set when a digit was seen, so a bare "-" or "$" returns false.
            return isInt && nonNumericFound;
        }

        /// <summary>
        /// Determines if the given string is a numeric value. Throws an ArgumentOutOfRangeException if the 
        /// startIndex exceeds the length of the string.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public static bool IsNumeric(this string s, int startIndex = 0)
        {
            return s.IsNumeric(startIndex, s == null ? 0 : s.Length - 1, false, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Determines if the given string is a numeric value, starting and ending at the given indexes. 
        /// Throws an ArgumentOutOfRangeException if the startIndex or endIndex exceeds the length 
        /// of the string or if the startIndex is greater than the endIndex.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <returns></returns>
        public static bool IsNumeric(this string s, int startIndex, int endIndex)
        {
            return s.IsNumeric(startIndex, endIndex, false, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Determines if the given string is a numeric value of the given culture. Will not allow numeric formatting.
        /// Throws an ArgumentOutOfRangeException if the startIndex exceeds the length of the string.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="targetCulture"></param>
        /// <returns></returns>
        public static bool IsNumeric(this string s, CultureInfo targetCulture)
        {
            return s.IsNumeric(0, s == null ? 0 : s.Length - 1, false, targetCulture);
        }

        /// <summary>
        /// Determines if the given string is a numeric value of the given culture, starting and ending at 
        /// the given position. Will not allow numeric formatting. Throws an ArgumentOutOfRangeException 
        /// if the startIndex or endIndex exceeding the length of the string or if the startIndex is 
        /// greater than the endIndex.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="startIndex"></param>
        /// <param name="targetCulture"></param>
        /// <returns></returns>
        public static bool IsNumeric(this string s, int startIndex, CultureInfo targetCulture)
        {
            return s.IsNumeric(startIndex, s == null ? 0 : s.Length - 1, false, targetCulture);
        }

        /// <summary>
        /// Determines if the given string is a numeric value of the given culture, starting and ending at 
        /// the given position. Will not allow numeric formatting. Throws an ArgumentOutOfRangeException 
        /// if the startIndex or endIndex exceeding the length of the string or if the startIndex is 
        /// greater than the endIndex.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <param name="targetCulture"></param>
        /// <returns></returns>
        public static bool IsNumeric(this string s, int startIndex, int endIndex, CultureInfo targetCulture)
        {
            return s.IsNumeric(startIndex, endIndex, false, targetCulture);
        }

        /// <summary>
        /// Determines if the given string is a numeric value of the given culture. Allows numeric formatting. 
        /// Will not allow numeric formatting if the parameter is off. Throws an ArgumentOutOfRangeException 
        /// if the startIndex or endIndex exceeding the length of the string or if the startIndex is
        /// greater than the endIndex.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <param name="allowNumericFormatting"></param>
        /// <param name="targetCulture"></param>
        /// <returns></returns>
        public static bool IsNumeric(this string s, int startIndex, int endIndex,
            bool allowNumericFormatting, CultureInfo targetCulture)
        {
            if (String.IsNullOrWhiteSpace(s))
            {
                return false;
            }

            if (startIndex > endIndex || startIndex < 0 || endIndex >= s.Length)
            {
                throw new ArgumentOutOfRangeException();
            }

            bool decimalAssigned = false;
            bool groupSeperatorEncountered = false;
            bool nonNumericFound = false;
            bool isNumeric = true;

            var currencySymbol = targetCulture.NumberFormat.CurrencySymbol;
            var decimalSeperator = targetCulture.NumberFormat.NumberDecimalSeparator;
            var groupSeperator = targetCulture.NumberFormat.NumberGroupSeparator;
            var negativeSign = targetCulture.NumberFormat.NegativeSign;
            var groupSize = targetCulture.NumberFormat.NumberGroupSizes[0];

            if (startIndex > 0 || endIndex < s.Length - 1)
            {
                s = s.SubstringByIndex(startIndex, endIndex);
            }

            s = s.Trim();

            // Deal with negation
            if (s.IndexOf(negativeSign, StringComparison.Ordinal) == 0)
            {
                s = s.Substring(negativeSign.Length);
            }

            // Deal with currency
            if (allowNumericFormatting && (s.IndexOf(currencySymbol, StringComparison.Ordinal) == 0))
            {
                s = s.Substring(currencySymbol.Length);
            }

            // Determine if we need to deal with number format expected of the local culture
            if (allowNumericFormatting && (s.IndexOf(groupSeperator, StringComparison.Ordinal) != -1))
            {
                groupSeperatorEncountered = true;
            }

            int charsSinceLastGroupSeperator = 0;
            int position = 0;

            // The decimal separator is tested before the group separator. In cultures where the
            // two are the same, it is always read as a decimal.
            while (position < s.Length)
            {
                if (s.IndexOf(decimalSeperator, position, StringComparison.Ordinal) == position)
                {
                    // Found the decimal marker, if we've encounted one already, we
                    // don't have a valid number for the given culture.
                    if (decimalAssigned)
                    {
                        isNumeric = false;
                        break;
                    }

                    decimalAssigned = true;
                    position += decimalSeperator.Length;
                    continue;
                }

                if (groupSeperatorEncountered && (s.IndexOf(groupSeperator, position, StringComparison.Ordinal) == position))
                {
                    // Found a group separator so we need to evaluate the string.
                    // We don't allow numbers that use the grouping separator after the 
                    // decimal and it can't appear at the very beginning or at a random 
                    // position (represented by the group size).
                    if (decimalAssigned || charsSinceLastGroupSeperator > groupSize || 
                            position == 0 || (charsSinceLastGroupSeperator < groupSize && position > groupSize))
                    {
                        isNumeric = false;
                        break;
                    }

                    // Reset the characters encountered that don't belong to 
                    // the groupSeperator.
                    charsSinceLastGroupSeperator = 0;
                    position += groupSeperator.Length;
                    continue;
                }

                // If we've encountered a character outside of the groupSeperator and the 
                // charsSinceLastGroupSeperator is > the group size, we don't have a valid
                // number for the current culture.
                if (groupSeperatorEncountered && charsSinceLastGroupSeperator > groupSize)
                {
                    isNumeric = false;
                    break;
                }

                // Digits after the decimal do not count toward group length, so any number of
                // fraction digits is allowed.
                if (!decimalAssigned)
                {
                    charsSinceLastGroupSeperator++;
                }

                if (Char.IsDigit(s[position]))
                {
                    nonNumericFound = true;
                    position++;
                    continue;
                }

                // Found a character that is not a digit.
                isNumeric = false;
                break;
            }

            return isNumeric && nonNumericFound;
        }

        /// <summary>
        /// Wordifiy a string to split words based on spacing, camel cased words, or a number.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Wordify(this String value)
        {
            if (value == null)
            {
                return String.Empty;
            }

            // Spaces are inserted into sb while len stays at the original length. The loop
            // therefore looks at sb positions, which shift after each insert, and stops before the
            // tail of sb is scanned.
            var sb = new StringBuilder(value);
            var len = value.Length;

            for (int i = 0; i != len; ++i)
            {
                // Only the first character is capitalized. Other words keep their own case.
                if (i == 0 && Char.IsLower(sb[i]))
                {
                    sb[i] = Char.ToUpper(sb[i]);
                }
                else
                {
                    if (i < len - 1 && Char.IsLower(sb[i]))
                    {
                        // A lowercase letter followed by an uppercase letter or a digit starts a
                        // new word. For example, "fooBar" becomes "Foo Bar".
                        if (Char.IsUpper(sb[i + 1]) || Char.IsDigit(sb[i + 1]))
                        {
                            sb.Insert(i + 1, " ");
                        }
                    }

                    // This splits an acronym from the word after it. For example, "XMLFile"
                    // becomes "XML File".
                    if (i < len - 2 && Char.IsUpper(sb[i]) && Char.IsUpper(sb[i + 1]) && Char.IsLower(sb[i + 2]))
                    {
                        sb.Insert(i + 1, " ");
                    }

                    // A digit followed by a non-digit starts a new word. For example, "2nd"
                    // becomes "2 nd".
                    if (i < len - 1 && Char.IsDigit(sb[i]) && !Char.IsDigit(sb[i + 1]))
                    {
                        sb.Insert(i + 1, " ");
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Reads each line of a string, without newline characters.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static IEnumerable<string> ReadLines(this string input)
        {
            // Null yields nothing. StringReader.ReadLine drops "\r", "\n" and "\r\n" terminators,
            // and an input ending in a newline gives no final empty line.
            if (input == null)
            {
                yield break;
            }

            using (StringReader sr = new StringReader(input))
            {
                string line;

                while ((line = sr.ReadLine()) != null)
                {
                    yield return line;
                }
            }
        }

        /// <summary>
        /// Reads lines of input including its line ending characters.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static IEnumerable<string> ReadLinesWithEndings(this string input)
        {
            // Null or empty input yields no lines at all.
            if (string.IsNullOrEmpty(input))
            {
                yield break;
            }

            var line = new StringBuilder();

            using (StringReader sr = new StringReader(input))
            {
                char currentChar, peekedChar;
                int buffer;

                while ((buffer = sr.Read()) != -1)
                {
                    currentChar = (char)buffer;
                    line.Append(currentChar);

                    // "\r\n" stays together as one ending. A lone "\r" or a lone "\n" also ends a
                    // line.
                    if (currentChar == '\r')
                    {
                        int nextC;
                        if ((nextC = sr.Peek()) != -1)
                        {
                            peekedChar = (char)nextC;
                            if (peekedChar == '\n')
                            {
                                sr.Read();
                                line.Append(peekedChar);
                            }
                        }
                    }

                    if (currentChar == '\r' || currentChar == '\n')
                    {
                        yield return line.ToString();
                        line.Clear();
                    }
                }
            }

            // The last line is yielded even when it has no ending, so joining all lines rebuilds
            // the input exactly.
            if (line.Length > 0)
            {
                yield return line.ToString();
            }
        }

        /// <summary>
        /// Prepends a string to each line, determined by ending new line characters.
        /// </summary>
        /// <param name="input"></param>
        /// <param name="prefix"></param>
        /// <returns></returns>
        [return: System.Diagnostics.CodeAnalysis.NotNullIfNotNull("input")]
        public static string? PrefixEachLine(this string input, string prefix)
        {
            // With no prefix the input is returned unchanged. An empty input returns "", since no
            // lines are yielded.
            if (input == null || string.IsNullOrEmpty(prefix))
            {
                return input;
            }

            var b = new StringBuilder();

            foreach (var line in ReadLinesWithEndings(input))
            {
                b.Append(prefix + line);
            }

            return b.ToString();
        }

        /// <summary>
        /// Determines if a string has a line ending.
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public static bool HasLineEnding(this string line)
        {
            if (string.IsNullOrEmpty(line))
            {
                return false;
            }

            // Only the last char is checked, so "\r\n" counts by its "\n".
            var lineEnding = line[line.Length - 1];
            return lineEnding == '\r' || lineEnding == '\n';
        }

        /// <summary>
        /// Trims a line of its line ending character (\n or \r).
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public static string TrimLineEnding(this string line)
        {
            if (string.IsNullOrEmpty(line))
            {
                return line;
            }

            var lineEnding = line[line.Length - 1];

            switch (lineEnding)
            {
                case '\n':
                    {
                        // Could be a combined \r\n line ending
                        if (line.Length > 1 && line[line.Length - 2] == '\r')
                        {
                            return line.Substring(0, line.Length - 2);
                        }

                        return line.Substring(0, line.Length - 1);
                    }
                case '\r':
                    {
                        return line.Substring(0, line.Length - 1);
                    }
            }

            return line;
        }

        /// <summary>
        /// Truncate the string to the specified length and append the 
        /// truncation suffix. Return an empty string if existing string is null.
        /// </summary>
        /// <param name="input"></param>
        /// <param name="maxLength"></param>
        /// <returns></returns>
        public static string TruncateEnd(this string input, int maxLength)
        {
            return input.TruncateEnd(maxLength, null);
        }

        /// <summary>
        /// Truncate the string to the specified length and append the 
        /// truncation suffix. Return an empty string if existing string is null.
        /// </summary>
        /// <param name="input"></param>
        /// <param name="maxLength"></param>
        /// <param name="truncationSuffix"></param>
        /// <returns></returns>
        public static string TruncateEnd(this string input, int maxLength, string? truncationSuffix)
        {
            if (input == null)
            {
                return string.Empty;
            }

            // Strings that already fit get no suffix. The suffix is added past maxLength, so the
            // result can be longer than maxLength.
            if (input.Length <= maxLength)
            {
                return input;
            }

            return input.Substring(0, maxLength) + truncationSuffix;
        }

    }
}
