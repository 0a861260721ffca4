/*
 * Base collection for wrappers over the workbook XML's dashboard elements. It gathers the element
 * lists of every Dashboards container and groups elements by name, so elements sharing a name form
 * one item. Before items are added, it makes sure at least one Dashboards container exists and
 * that each has a non-null list.
 */
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook
{
    internal abstract class DashboardLikeXmlWrapperCollection<TItem> : WorkbookFfsXmlWrapperCollection<TItem, Physical.Workbook.DashboardsLocalType.DashboardLocalType> where TItem : IFfsXmlWrapper<Physical.Workbook.DashboardsLocalType.DashboardLocalType>
    {
        public DashboardLikeXmlWrapperCollection(TableauFile workbook) : base(workbook, false) { }

        protected override IEnumerable<IList<Physical.Workbook.DashboardsLocalType.DashboardLocalType>> GetAllXmlCollections()
        {
            return WorkbookXml.Dashboards.Select(ds => ds.Dashboard);
        }

        protected override IEnumerable<IEnumerable<Physical.Workbook.DashboardsLocalType.DashboardLocalType>> GroupByFfs(IEnumerable<Physical.Workbook.DashboardsLocalType.DashboardLocalType> xmlItems)
        {
            return xmlItems.GroupBy(d => d.Name.DefaultNonEmptyValue());
        }

        protected override void InitializeXmlCollection()
        {
            Physical.Workbook xml = WorkbookXml;

            // Without this step, a workbook with no dashboards would have no list to add new
            // elements to.
            if (xml.Dashboards.IsNullOrEmpty())
            {
                xml.Dashboards = new[] { new Physical.Workbook.DashboardsLocalType() };
            }

            foreach (var ds in xml.Dashboards)
            {
                if (ds.Dashboard == null)
                {
                    ds.Dashboard = new List<Physical.Workbook.DashboardsLocalType.DashboardLocalType>();
                }
            }
        }
    }
}
