/*
 * Cuts text from a line, starting at a given index and running up to and including the second
 * whitespace character after it.
 */
using System;

namespace Seldavex.PowerTools.Server.Agent.LogMonitoring
{
    public static class StringExtensions
    {
        public static string ReadNextWord(
            this string line,
            int startIndex)
        {
            // A start of -1, which IndexOf returns when nothing matches, or a start at or past the
            // end yields an empty string.
            if (startIndex == -1 || line.Length <= startIndex)
            {
                return String.Empty;
            }

            var foundText = false;
            var length = startIndex;
            for (var index = startIndex; index < line.Length; index++)
            {
                length++;
                // The first whitespace only sets the flag, and the second ends the loop after
                // being counted. So "ab cd ef" from index 0 gives "ab cd ", and with no second
                // whitespace the rest of the line is returned.
                if (Char.IsWhiteSpace(line[index]))
                {
                    if (foundText)
                    {
                        break;
                    }

                    foundText = true;
                }
            }

            return line.Substring(startIndex, (length - startIndex));
        }
    }
}
