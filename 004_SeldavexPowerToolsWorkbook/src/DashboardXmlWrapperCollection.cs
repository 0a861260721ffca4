/*
 * Narrows the dashboard-element collection to real dashboards. Storyboard elements are filtered
 * out, and each name group of the remaining elements becomes one Dashboard bound to the workbook.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook
{
    internal sealed class DashboardXmlWrapperCollection : DashboardLikeXmlWrapperCollection<Dashboard>
    {
        public DashboardXmlWrapperCollection(TableauFile workbook) : base(workbook) { }

        protected override bool IncludeXmlItemInCollection(Physical.Workbook.DashboardsLocalType.DashboardLocalType item) => !item.IsStoryboard;

        protected override Dashboard CreateItemFromFfsGroup(IEnumerable<Physical.Workbook.DashboardsLocalType.DashboardLocalType> ffsXmlGroup) => new Dashboard(ffsXmlGroup, Workbook);
    }
}
