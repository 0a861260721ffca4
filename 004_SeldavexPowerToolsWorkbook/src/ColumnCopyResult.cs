/*
 * Pairs a newly created column with a read-only view over the name map passed in. The view wraps
 * that dictionary, so later edits to the dictionary still show through NameMap.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Seldavex.PowerTools.Workbook
{
    internal sealed class ColumnCopyResult : IColumnCopyResult
    {
        internal ColumnCopyResult(ColumnBase newColumn, Dictionary<string, string> nameMap)
        {
            NewColumn = newColumn;
            NameMap = new ReadOnlyDictionary<string, string>(nameMap);
        }

        public ColumnBase NewColumn { get; }

        public IReadOnlyDictionary<string, string> NameMap { get; }
    }
}
