/*
 * Builds the workbook's DataSource items from the datasource XML elements inside its datasources
 * containers. Elements whose name contains "Parameters" are excluded, and elements with the same
 * name are grouped into one DataSource that is attached to the workbook. InitializeXmlCollection
 * makes sure there is at least one container, and a list in each, for new elements to go into.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;
using static Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources;

namespace Seldavex.PowerTools.Workbook
{
    internal sealed class DataSourceFfsXmlWrapperCollection : WorkbookFfsXmlWrapperCollection<DataSource, DataSourceLocalType>
    {
        public DataSourceFfsXmlWrapperCollection(TableauFile workbook) : base(workbook, true) { }

        protected override IEnumerable<IList<DataSourceLocalType>> GetAllXmlCollections()
        {
            var workbookDataSources = WorkbookXml.DataSources;
            // Yields one list per datasources container. It is null when the workbook has no
            // containers.
            return workbookDataSources?.Select(dses => dses.DataSource);
        }

        protected override void InitializeXmlCollection()
        {
            var workbook = WorkbookXml;

            // A null or empty container array is replaced with one new container, so there is
            // always somewhere to add elements.
            if (workbook.DataSources.IsNullOrEmpty())
            {
                workbook.DataSources = new[] { new WorkbookDataSources() };
            }

            foreach (var dataSources in workbook.DataSources)
            {
                // A container without a list gets an empty one, so later additions never hit a
                // null list.
                if (dataSources.DataSource == null)
                {
                    dataSources.DataSource = new List<DataSourceLocalType>();
                }
            }
        }

        protected override IEnumerable<IEnumerable<DataSourceLocalType>> GroupByFfs(IEnumerable<DataSourceLocalType> xmlItems)
        {
            // Grouping key is the default name value, so two elements named the same become one
            // DataSource.
            return from x in xmlItems
                   group x by x.Name.DefaultNonEmptyValue();
        }

        protected override DataSource CreateItemFromFfsGroup(IEnumerable<DataSourceLocalType> ffsXmlGroup)
        {
            var ds = new DataSource(ffsXmlGroup);
            // The workbook is attached immediately so the item can reach workbook-level data such
            // as version and source platform.
            ds.SetWorkbook(Workbook);
            return ds;
        }

        protected override bool IncludeXmlItemInCollection(DataSourceLocalType item)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));

            // The parameters data source is kept out of this collection; the match on "Parameters"
            // is case-sensitive.
            return !item.Name.ContainsValue("Parameters", SeldavexConstants.CaseSensitiveStringComparer);
        }
    }
}
