/*
 * Presents a workbook's dashboards as a filtered view over its shared sheet collection. Lookups
 * and enumeration both go to the sheets and keep only those that are dashboards, so no separate
 * list is stored.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class DashboardCollection : IDashboardCollection
    {
        private readonly ISheetCollection _sheets;

        public DashboardCollection(ISheetCollection sheets)
        {
            _sheets = sheets;
        }

        public IDashboard ByName(string name)
        {
            // A name that matches a sheet which is not a dashboard gives null, just as no match
            // would.
            return _sheets.ByName(name) as IDashboard;
        }

        public IEnumerator<IDashboard> GetEnumerator()
        {
            return _sheets.OfType<IDashboard>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IDashboard this[string name]
        {
            get { return this.ByName(name); }
        }
        
        public IEnumerable<IDashboard> ContainingWorksheet(IWorksheet worksheet)
        {
            if (worksheet == null)
            {
                // A null worksheet yields an empty sequence instead of throwing.
                return Enumerable.Empty<IDashboard>();
            }

            return this.ContainingWorksheet(worksheet.Name);
        }

        public IEnumerable<IDashboard> ContainingWorksheet(string worksheetName)
        {
            // The filter is lazy, so dashboards are checked only when the result is enumerated.
            return this.Where(x => x.Worksheets.ContainsName(worksheetName));
        }
    }
}
