/*
 * Wraps the dashboard elements flagged as storyboards and exposes the sheets they reference. Those
 * sheets are resolved by name against the workbook's sheet collection, which is captured at
 * construction. Storyboards are always visible: IsHidden reads false, and setting it to true
 * throws.
 */
#pragma warning disable CS1591

using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Collections.Generic;
using static Seldavex.PowerTools.Workbook.Physical.Workbook;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.DashboardsLocalType;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType;

namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// Represents a storyboard in a workbook.
    /// </summary>
    internal class Storyboard : SheetBase<DashboardLocalType>, IStoryboard
    {
        private readonly ISheetCollection _workbookSheets;

        public override SheetType SheetType { get; } = SheetType.Storyboard;

        public Storyboard(
            IEnumerable<DashboardLocalType> dashboardFfsXmlSet,
            IEnumerable<WindowLocalType> windowFfsXmlSet,
            IWorkbookFile workbook)
            : base(workbook, windowFfsXmlSet, dashboardFfsXmlSet)
        {
            RawStoryboards = dashboardFfsXmlSet;
            _workbookSheets = workbook.Sheets;
        }

        public IEnumerable<DashboardLocalType> RawStoryboards { get; }

        public override bool IsHidden
        {
            get
            {
                return false;
            }

            // Setting false is accepted and does nothing, so callers can "show" a storyboard
            // without an error.
            set
            {
                if (value == true)
                {
                    throw new FeatureNotSupportedException("Storyboards cannot be hidden.");
                }
            }
        }

        public override bool CanHideOrShow { get; } = false;

        /// <summary>
        /// Matches with a case-sensitive comparer against the sheet names of any storyboard
        /// variant; "Sales" does not match "sales".
        /// </summary>
        public bool ContainsSheet(string sheetName)
        {
            return
                RawStoryboards.Any(xd =>
                {
                    return
                        xd.GetSheetNames()
                        .Contains(sheetName, SeldavexConstants.CaseSensitiveStringComparer);
                });
        }

        /// <summary>
        /// Names from all variants are merged and de-duplicated, then looked up in the workbook; a
        /// name with no matching sheet is dropped by ExceptNulls rather than returned as null.
        /// </summary>
        public IEnumerable<ISheet> GetSheets()
        {
            return
                RawStoryboards.SelectMany(xd => xd.GetSheetNames())
                .Distinct()
                .Select(x => _workbookSheets.ByName(x))
                .ExceptNulls();
        }
    }
}
