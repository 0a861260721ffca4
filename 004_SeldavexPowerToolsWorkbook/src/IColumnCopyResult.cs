/*
 * Outcome of a column copy: the new column and a read-only map of names.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook
{
    public interface IColumnCopyResult
    {
        ColumnBase NewColumn { get; }
        IReadOnlyDictionary<string, string> NameMap { get; }
    }
}
