/*
 * Keeps the workbook's map source XML entries and the MapSource objects built from them in step.
 * XML items are collected from every map sources container, grouped so that entries sharing a name
 * form one MapSource. InitializeXmlCollection makes sure there is somewhere to add new entries.
 */
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;
using static Seldavex.PowerTools.Workbook.Physical.WorkbookMapSources;

namespace Seldavex.PowerTools.Workbook
{
    internal sealed class MapSourceXmlWrapperCollection : WorkbookFfsXmlWrapperCollection<MapSource, MapSourceLocalType>
    {
        public MapSourceXmlWrapperCollection(TableauFile workbook) :
            base(workbook, initialize: true)
        { }

        protected override IEnumerable<IList<MapSourceLocalType>> GetAllXmlCollections()
        {
            return WorkbookXml.MapSources.Select(x => x.MapSource);
        }

        protected override void InitializeXmlCollection()
        {
            var workbook = WorkbookXml;

            // With no containers at all, one empty WorkbookMapSources is created so new map
            // sources have a parent.
            if (workbook.MapSources.IsNullOrEmpty())
                workbook.MapSources = new[] { new WorkbookMapSources() };

            foreach (var parent in workbook.MapSources)
            {
                // Every container gets a non-null list, even when other containers already exist.
                if (parent.MapSource == null)
                    parent.MapSource = new List<MapSourceLocalType>();
            }
        }

        protected override IEnumerable<IEnumerable<MapSourceLocalType>> GroupByFfs(IEnumerable<MapSourceLocalType> xmlItems)
        {
            // Entries are grouped by the value DefaultNonEmptyValue gives for each Name, so two
            // XML entries with the same resulting name become one MapSource.
            return xmlItems.GroupBy(x => x.Name.DefaultNonEmptyValue());
        }

        protected override MapSource CreateItemFromFfsGroup(IEnumerable<MapSourceLocalType> ffsXmlGroup)
        {
            return new MapSource(ffsXmlGroup, Workbook);
        }
    }
}
