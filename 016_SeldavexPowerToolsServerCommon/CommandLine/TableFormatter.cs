using System;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Server.Common.CommandLine
{
    /// <summary>
    /// Lays out rows of text as a table of fixed-width columns.
    /// </summary>
    public static class TableFormatter
    {
        private const string COLUMN_SEPARATOR = "  ";

        /// <summary>
        /// A header line, a line of dashes under it, then one line per row; each column is as wide as its widest cell.
        /// </summary>
        public static IEnumerable<string> ConvertDataIntoFixedWidthLines(string[] headers, IEnumerable<string[]> rows)
        {
            var allRows = new[] { headers }.Concat(rows).ToList();
            var columns = allRows.Max(r => r.Length);
            var widths = Enumerable.Range(0, columns)
                .Select(i => allRows.Max(r => i < r.Length ? (r[i] ?? string.Empty).Length : 0))
                .ToArray();

            string Line(string[] cells) => string.Join(COLUMN_SEPARATOR,
                widths.Select((width, i) => (i < cells.Length ? cells[i] ?? string.Empty : string.Empty).PadRight(width))).TrimEnd();

            yield return Line(headers);
            yield return string.Join(COLUMN_SEPARATOR, widths.Select(width => new string('-', width)));
            foreach (var row in allRows.Skip(1))
            {
                yield return Line(row);
            }
        }
    }
}
