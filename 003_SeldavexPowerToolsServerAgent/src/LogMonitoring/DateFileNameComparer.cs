using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Seldavex.PowerTools.Server.Agent.LogMonitoring
{
    public class DateFileNameComparer : IComparer<string>
    {
        /// <summary>
        /// Matches a four-digit year not starting with 0, then two-digit month and day, separated
        /// by '-' or '_'. Only the first match in the name is used.
        /// </summary>
        private static readonly Regex SORTABLE_DATE_REGEX = new Regex("[1-9][0-9]{3}[-_][0-9]{2}[-_][0-9]{2}", RegexOptions.Compiled);
        private static readonly StringComparer STRING_COMPARER = StringComparer.OrdinalIgnoreCase;

        public static readonly DateFileNameComparer Default = new DateFileNameComparer();

        public int Compare(string x, string y)
        {
            if (x == null || y == null)
            {
                // Null ordering comes from StringComparer: null sorts before any string.
                return STRING_COMPARER.Compare(x, y);
            }

            if (STRING_COMPARER.Equals(x, y))
            {
                return 0;
            }

            // Some log files have random or otherwise unsortable names. Files with a date in their
            // name are sorted by that date, and files without a date are placed after them.
            var dateMatchX = SORTABLE_DATE_REGEX.Match(x);
            var dateMatchY = SORTABLE_DATE_REGEX.Match(y);

            if (dateMatchX.Success == false && dateMatchY.Success == false)
            {
                return STRING_COMPARER.Compare(x, y);
            }
            else if (dateMatchX.Success && dateMatchY.Success)
            {
                // '_' becomes '-' so "2021_03_04" and "2021-03-04" count as the same date and sort
                // together.
                var normalizedDateX = NormalizeDate(dateMatchX.Value);
                var normalizedDateY = NormalizeDate(dateMatchY.Value);
                if (STRING_COMPARER.Equals(normalizedDateX, normalizedDateY))
                {
                    // Dates are the same. Compare the log file names.
                    return STRING_COMPARER.Compare(x, y);
                }
                else
                {
                    // Dates are different. Sort by the date only.
                    return STRING_COMPARER.Compare(normalizedDateX, normalizedDateY);
                }
            }
            else if (dateMatchX.Success == false)
            {
                // X is unsortable but Y is.
                return 1;
            }
            else
            {
                // X is sortable but Y is not.
                return -1;
            }
        }

        private static string NormalizeDate(string value)
        {
            return value.Replace("_", "-", StringComparison.Ordinal);
        }
    }
}
