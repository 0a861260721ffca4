/*
 * Narrows a sheet collection to its worksheets, delegating lookups to it and leaving out other
 * sheet kinds.
 */
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Workbook.V2
{
#pragma warning disable 1591
    internal class WorksheetCollection : IWorksheetCollection
    {
        private readonly ISheetCollection _sheets;

        public WorksheetCollection(ISheetCollection sheets)
        {
            _sheets = Guard.AgainstNull(sheets, nameof(sheets));
        }

        public IWorksheet ByName(string name)
        {
            // Null when the sheet found under that name is not an IWorksheet, so ContainsName and
            // the indexer also treat a non-worksheet sheet of that name as absent.
            return _sheets.ByName(name) as IWorksheet;
        }

        public IEnumerator<IWorksheet> GetEnumerator()
        {
            // Skips sheets that do not implement IWorksheet.
            return _sheets.OfType<IWorksheet>().GetEnumerator();
        }

        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public bool ContainsName(string name)
        {
            return ByName(name) != null;
        }

        public IWorksheet this[string name]
        {
            get { return ByName(name); }
        }
    }
#pragma warning restore 1591
}
