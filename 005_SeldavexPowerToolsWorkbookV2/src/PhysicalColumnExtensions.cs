using System;

namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// Reads and edits of a data-source column's markup that the V2 field classes use.
    /// </summary>
    internal static class PhysicalColumnExtensions
    {
        /// <summary>
        /// True when the column carries a caption of its own (not only its name).
        /// </summary>
        public static bool IsDisplayCaptionSet(this Physical.Column column)
        {
            Guard.AgainstNull(column, nameof(column));

            return column.Caption.DefaultNonEmptyValue() != null;
        }

        /// <summary>
        /// True when the column is marked hidden; no hidden attribute means visible.
        /// </summary>
        public static bool IsHidden(this Physical.Column column)
        {
            Guard.AgainstNull(column, nameof(column));

            return column.Hidden.DefaultNonEmptyValue().GetValueOrDefault(false);
        }

        /// <summary>
        /// Applies an edit to the column; the edit reports whether it changed anything, which is
        /// passed back to the caller.
        /// </summary>
        public static bool UpdateColumn(this Physical.Column column, Func<Physical.Column, bool> update)
        {
            Guard.AgainstNull(column, nameof(column));
            Guard.AgainstNull(update, nameof(update));

            return update(column);
        }
    }
}
