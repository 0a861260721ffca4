/*
 * Builds and reads a paged, sortable SQL listing of non-deleted containers at one level of the
 * hierarchy, with workbook, view and session counts for each row. The constructor fixes the site,
 * environment, paging and sort settings, while ParentContainerId, ContainerType and ContainerName
 * are read only when SetupDbCommand runs, so they must be set before then. SetupDbCommand asks for
 * one row more than the page size. Read uses that extra row only to decide whether more pages
 * exist. The applied sort fields are handed on to the result, so the caller sees which ordering
 * was used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Text;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class TableauContainerListViewQuery : IDbQuery<TableauContainerListViewQueryResult>
    {
        /// <summary>
        /// Created in the constructor and passed unchanged into every result that Read returns.
        /// </summary>
        private readonly SortableFields _sortFields;
        private readonly string _sortableSiteNameSql;
        /// <summary>
        /// These SQL expressions name the CTE aliases in CommandText (containers, wbs, views,
        /// sess), so renaming a CTE or one of its columns also means changing these strings.
        /// </summary>
        private readonly string _sortableContainerNameSql;
        private readonly string _sortableWbCountSql;
        private readonly string _sortableViewCountSql;
        private readonly string _sortableVizQLSessionCountSql;

        private readonly IQueryHelper _helper;
        private readonly long? _siteId;
        private readonly long? _environmentId;
        private readonly int _pageSize;
        private readonly int _pageNumber;

        /// <summary>
        /// When null, the query does not drop the parent filter; it returns only top-level
        /// containers, meaning rows whose ParentContainerId is null.
        /// </summary>
        public long? ParentContainerId { get; set; }

        public TableauContainerType? ContainerType { get; set; }
        public string? ContainerName { get; set; }


        public TableauContainerListViewQuery(IQueryHelper helper, long? siteId, int pageNumber, int pageSize, SortByFieldRequest sortRequest, long? environmentId)
        {
            _helper = helper;
            _siteId = siteId;
            _pageSize = pageSize;
            _pageNumber = pageNumber;
            _sortableContainerNameSql = "containers.Name";
            _sortableSiteNameSql = "containers.SiteName";
            _sortableWbCountSql = "wbs.C";
            _sortableViewCountSql = "views.C";
            _sortableVizQLSessionCountSql = "sess.C";
            _environmentId = environmentId;

            // This must come after the _sortable...Sql assignments above, because the
            // SortableFields constructor reads them through the query instance and would otherwise
            // get null SQL expressions.
            _sortFields = new SortableFields(this);
            _sortFields.ApplySortRequest(sortRequest);
        }


        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            Guard.AgainstNull(cmd, nameof(cmd));

            // Any requested sort is followed by containers.Id as a tiebreaker, giving ORDER BY
            // <sort expression>, containers.Id. This keeps page boundaries stable when many rows
            // share a sort value, such as a workbook count of 0.
            var orderByClause = _sortFields.GetSqlOrderByClause();

            if (!string.IsNullOrWhiteSpace(orderByClause))
            {
                orderByClause = "ORDER BY "+ _sortFields.GetSqlOrderByClause() + ", containers.Id";
            }
            else
            {
                orderByClause =  "ORDER BY containers.Id";
            }

            // Each optional filter starts with "and" because it is placed after the IsDeleted
            // condition, which is always there. An unused filter stays an empty string and drops
            // out of the template.
            var siteIdFilter = string.Empty;
            if (_siteId != null)
            {
                cmd.AddParameter("siteId", _siteId);
                siteIdFilter = "and " + _helper.QuoteColumnWithPrefix("c", "SiteId") + " = @siteId";
            }

            var enviromentIdFilter = string.Empty;
            if (_environmentId != null)
            {
                cmd.AddParameter("environmentId", _environmentId);
                enviromentIdFilter = "and " + _helper.QuoteColumnWithPrefix("s", "EnvironmentId") + " = @environmentId";
            }

            // This filter is always applied, and the template supplies its leading "and". Without
            // a parent id, it limits results to root containers.
            var parentContainerIdFilter = _helper.QuoteColumnWithPrefix("c", "ParentContainerId") + " is null";

            if (ParentContainerId != null)
            {
                cmd.AddParameter("parentContainerId", ParentContainerId);
                parentContainerIdFilter = _helper.QuoteColumnWithPrefix("c", "ParentContainerId") + " = @parentContainerId";
            }

            var containerTypeFilter = String.Empty;

            if (ContainerType.HasValue)
            {
                containerTypeFilter = "and " + _helper.QuoteColumnWithPrefix("c", "Type") + " = @containerType";
                // The enum is passed as its byte value.
                cmd.AddParameter("containerType", (byte)ContainerType);
            }

            var containerNameFilter = String.Empty;

            if (!String.IsNullOrWhiteSpace(ContainerName))
            {
                // Matching is handed to the helper's insensitive LIKE expression over c.Name, and
                // the name is bound as the @containerName parameter. A blank or whitespace-only
                // name adds no filter.
                containerNameFilter = "and " + _helper.LikeLiteralInsensitive(_helper.QuoteColumnWithPrefix("c", "Name"), "@containerName");
                cmd.AddParameter("containerName", this.ContainerName);
            }


            cmd.CommandType = CommandType.Text;

            // In the SQL, SiteName uses s.Name first. If that is null, it uses s.ContentUrl,
            // unless that equals the default content URL, in which case it uses the default site
            // name. For example, a site with a null name and content URL "sales" shows "sales".
            cmd.AddParameter("defaultSiteContentUrl", TableauSite.DefaultSiteContentUrl);
            cmd.AddParameter("defaultSiteName", TableauSite.DefaultSiteName);

            // The containers CTE applies every filter, and the other CTEs count per container: wbs
            // counts non-deleted workbooks, views counts non-deleted views in those workbooks, and
            // sess counts sessions whose initial view is in one of the container's workbooks. Left
            // joins keep containers that have nothing to count, and their counts come back as
            // null.
            cmd.CommandText = $@"with containers (Id, Type, Name, SiteId, SiteName) as (
                select
                    {_helper.QuoteColumnWithPrefix("c", "Id")},
                    {_helper.QuoteColumnWithPrefix("c", "Type")},
                    {_helper.QuoteColumnWithPrefix("c", "Name")},
                    {_helper.QuoteColumnWithPrefix("s", "Id")},
                    coalesce(
                        {_helper.QuoteColumnWithPrefix("s", "Name")},
                        case when {_helper.QuoteColumnWithPrefix("s", "ContentUrl")} != @defaultSiteContentUrl then {_helper.QuoteColumnWithPrefix("s", "ContentUrl")} else @defaultSiteName end
                    )
                from
                    {_helper.QuoteTable(nameof(TableauContainer))} c
                join {_helper.QuoteTable(nameof(TableauSite))} s on {_helper.QuoteColumnWithPrefix("s", "Id")} = {_helper.QuoteColumnWithPrefix("c", "SiteId")}
                where
                    {_helper.QuoteColumnWithPrefix("c", "IsDeleted")} = {_helper.False()}
                    {containerTypeFilter}
                    {enviromentIdFilter}
                    {siteIdFilter}
                    and {parentContainerIdFilter}
                    {containerNameFilter}
                ),

                wbs (Id, C) as (
                select
                    containers.Id,
                    Count(*)
                from
                    {_helper.QuoteTable("containers")},
                    {_helper.QuoteTable(nameof(TableauWorkbook))}
                where
                      containers.Id = {_helper.QuoteColumnWithPrefix(nameof(TableauWorkbook), "ContainerId")}
                  and {_helper.QuoteColumnWithPrefix(nameof(TableauWorkbook), "IsDeleted")} = {_helper.False()}
                group by
                    containers.Id
                ),

                views (Id, C) as (
                select
                    containers.Id,
                    Count(*)
                from
                    {_helper.QuoteTable("containers")},
                    {_helper.QuoteTable(nameof(TableauWorkbook))},
                    {_helper.QuoteTable(nameof(TableauView))}
                where
                      containers.Id = {_helper.QuoteColumnWithPrefix(nameof(TableauWorkbook), "ContainerId")}
                  and {_helper.QuoteColumnWithPrefix(nameof(TableauView), "WorkbookId")} = {_helper.QuoteColumnWithPrefix(nameof(TableauWorkbook), "Id")}
                  and {_helper.QuoteColumnWithPrefix(nameof(TableauView), "IsDeleted")} = {_helper.False()}
                group by
                    containers.Id
                ),

                sess (Id, C) as (
                select
                    containers.Id,
                    Count(*)
                from
                    {_helper.QuoteTable("containers")},
                    {_helper.QuoteTable(nameof(VizQLSession))},
                    {_helper.QuoteTable(nameof(TableauView))},
                    {_helper.QuoteTable(nameof(TableauWorkbook))}
                where
                      containers.Id = {_helper.QuoteColumnWithPrefix(nameof(TableauWorkbook), "ContainerId")}
                  and {_helper.QuoteColumnWithPrefix(nameof(TableauView), "Id")} = {_helper.QuoteColumnWithPrefix(nameof(VizQLSession), nameof(VizQLSession.InitialTableauViewId))}
                  and {_helper.QuoteColumnWithPrefix(nameof(TableauWorkbook), "Id")} = {_helper.QuoteColumnWithPrefix(nameof(TableauView), "WorkbookId")}
                group by
                    containers.Id
                )

                select
                   containers.Id,
                   containers.Type,
                   containers.Name,
                   containers.SiteId,
                   containers.SiteName,
                   wbs.C as wbCount,
                   views.C as viewCount,
                   sess.C as sessCount
                from
                   containers
                left join wbs on containers.Id = wbs.Id
                left join views on containers.Id = views.Id
                left join sess on containers.Id = sess.Id

                {orderByClause}
                {_helper.LimitOffsetByPage(_pageSize + 1, _pageSize, _pageNumber)}
                ";
        }



        /// <summary>
        /// The reader is expected to return at most pageSize + 1 rows, because LimitOffsetByPage
        /// was given _pageSize + 1.
        /// </summary>
        public TableauContainerListViewQueryResult Read(IDataReader reader)
        {
            var totalItemsRead = 0;

            IList<IContainerViewLoadListItem> items = new List<IContainerViewLoadListItem>();
            while (reader.Read())
            {
                // The counter goes up before the check, so the extra row pushes it past _pageSize
                // and ends the loop without being added. For example, with pageSize 20, 21 rows
                // give 20 items and hasMoreResults is true, while 20 rows give hasMoreResults
                // false.
                totalItemsRead++;
                if (totalItemsRead > _pageSize)
                {
                    break;
                }

                var containerId = reader.GetInt64("Id");
                var containerType = reader.GetEnumValue<TableauContainerType>("Type");
                var containerName = reader.GetString("Name");
                var siteId = reader.GetInt64("SiteId");
                var siteName = reader.GetString("SiteName");
                // Null counts from the left joins become 0. This matches the COALESCE(..., 0) used
                // when sorting by these counts.
                var wbCount = reader.GetNullableInt64("wbCount").GetValueOrDefault();
                var viewCount = reader.GetNullableInt64("viewCount").GetValueOrDefault();
                var sessionCount = reader.GetNullableInt64("sessCount").GetValueOrDefault();

                items.Add
                (
                    new TableauContainerListViewQueryResult.ContainerViewLoadListItem(siteId, siteName, containerId, containerType, containerName, wbCount, viewCount, sessionCount)
                );
            }

            var hasMoreResults = (totalItemsRead > _pageSize);

            return new TableauContainerListViewQueryResult(items, _pageNumber, _pageSize, hasMoreResults, _sortFields);
        }




        /// <summary>
        /// Holds the five sortable columns for this listing. Each one pairs an in-memory sorter key
        /// with the SQL expression used by GetSqlOrderByClause.
        /// </summary>
        public sealed class SortableFields : SortableFieldCollection
        {
            public ISortableField<TableauContainerListViewQueryResult.ContainerViewLoadListItem> Name { get; }
            public ISortableField<TableauContainerListViewQueryResult.ContainerViewLoadListItem> SiteName { get; }
            public ISortableField<TableauContainerListViewQueryResult.ContainerViewLoadListItem> NumberOfWorkbooks { get; }
            public ISortableField<TableauContainerListViewQueryResult.ContainerViewLoadListItem> NumberOfViews { get; }
            public ISortableField<TableauContainerListViewQueryResult.ContainerViewLoadListItem> NumberOfSessions { get; }

            public SortableFields(TableauContainerListViewQuery query)
            {
                // The name columns default to ascending order, and the count columns below default
                // to descending.
                this.Name = new SortableField<TableauContainerListViewQueryResult.ContainerViewLoadListItem, string>(TableauContainerListViewQueryResult.ContainerViewLoadListItem.NameSorter, false,
                    ListSortDirection.Ascending, null, sqlExpression: query._sortableContainerNameSql);


                this.SiteName = new SortableField<TableauContainerListViewQueryResult.ContainerViewLoadListItem, string>(TableauContainerListViewQueryResult.ContainerViewLoadListItem.SiteNameSorter, false,
                    ListSortDirection.Ascending, null, sqlExpression: query._sortableSiteNameSql);


                // The count expression is wrapped in COALESCE so containers without workbooks sort
                // as 0 rather than as null.
                this.NumberOfWorkbooks = new SortableField<TableauContainerListViewQueryResult.ContainerViewLoadListItem, long>(TableauContainerListViewQueryResult.ContainerViewLoadListItem.WorkbookCountSorter, false,
                    ListSortDirection.Descending, null, "COALESCE("+ query._sortableWbCountSql + ", 0)");

                this.NumberOfViews = new SortableField<TableauContainerListViewQueryResult.ContainerViewLoadListItem, long>(TableauContainerListViewQueryResult.ContainerViewLoadListItem.ViewCountSorter, false,
                    ListSortDirection.Descending, null, "COALESCE(" + query._sortableViewCountSql + ", 0)");


                this.NumberOfSessions = new SortableField<TableauContainerListViewQueryResult.ContainerViewLoadListItem, long>(TableauContainerListViewQueryResult.ContainerViewLoadListItem.SessionCountSorter, false,
                    ListSortDirection.Descending, null, "COALESCE(" + query._sortableVizQLSessionCountSql + ", 0)");
            }

            /// <summary>
            /// Yields the five fields in a fixed order.
            /// </summary>
            protected override IEnumerable<ISortableField> GetAllFields()
            {
                yield return Name;
                yield return SiteName;
                yield return NumberOfWorkbooks;
                yield return NumberOfViews;
                yield return NumberOfSessions;
            }
        }




    }
}
