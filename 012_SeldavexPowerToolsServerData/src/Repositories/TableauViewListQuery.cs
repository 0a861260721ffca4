/*
 * Builds and reads one page of a Tableau view list for an environment, with optional filters by
 * site row, workbook, view name and container type. The constructor stores paging and the SQL sort
 * expressions, then builds SortableFields, which reads those expressions, and applies the caller's
 * sort request. SetupDbCommand writes one statement with two CTEs. The views CTE joins view,
 * workbook, container and site with display-name fallbacks, and the sess CTE counts VizQL sessions
 * per listed view. A left join of the two is then sorted and paged. Read turns at most one page of
 * rows into ViewListItem values and records whether more rows follow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;
using ViewListItem = Seldavex.PowerTools.Server.Data.Repositories.TableauViewListQueryResult.ViewListItem;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class TableauViewListQuery : IDbQuery<TableauViewListQueryResult>
    {
        /// <summary>
        /// Each field pairs an in-memory sorter on ViewListItem with a SQL expression taken from
        /// the owning query. Text columns default to ascending and the session count to descending.
        /// Because it copies the query's SQL fields, it must be built after they are set.
        /// </summary>
        public sealed class SortableFields : SortableFieldCollection
        {
            public SortableFields(TableauViewListQuery query)
            {
                Name = new SortableField<ViewListItem, String>(ViewListItem.NameSorter, false, ListSortDirection.Ascending, sqlExpression: query._sortableViewNameSql);
                WorkbookName = new SortableField<ViewListItem, String>(ViewListItem.WorkbookSorter, false, ListSortDirection.Ascending, sqlExpression: query._sortableWorkbookNameSql);
                SiteName = new SortableField<ViewListItem, string>(ViewListItem.SiteSorter, false, ListSortDirection.Ascending, sqlExpression: query._sortableSiteNameSql);
                ContainerName = new SortableField<ViewListItem, string>(ViewListItem.ContainerSorter, false, ListSortDirection.Ascending, sqlExpression: query._sortableContainerNameSql);
                // Views with no sessions get a null sess.C from the left join, so COALESCE makes
                // them sort as 0.
                NumberOfSessions = new SortableField<ViewListItem, long>(ViewListItem.SessionCountSorter, false, ListSortDirection.Descending, sqlExpression: "COALESCE(" + query._sortableVizQLSessionCountSql + ",0)");
            }

            public ISortableField<ViewListItem> Name { get; }

            public ISortableField<ViewListItem> WorkbookName { get; }

            public ISortableField<ViewListItem> SiteName { get; }

            public ISortableField<ViewListItem> ContainerName { get; }

            public ISortableField<ViewListItem> NumberOfSessions { get; }

            /// <summary>
            /// Yields the five fields declared above, in declaration order.
            /// </summary>
            protected override IEnumerable<ISortableField> GetAllFields()
            {
                yield return Name;
                yield return WorkbookName;
                yield return SiteName;
                yield return ContainerName;
                yield return NumberOfSessions;
            }
        }

        /// <summary>
        /// EnvironmentId is always applied, and each null or blank member adds no filter. SiteId is
        /// the TableauSite row Id, not a Tableau ID. ContainerType is ignored whenever WorkbookId
        /// is set.
        /// </summary>
        public sealed class SearchOptions
        {
            public int EnvironmentId { get; set; }

            public long? SiteId { get; set; }

            public long? WorkbookId { get; set; }

            public string ViewName { get; set; }

            public TableauContainerType? ContainerType { get; set; }
        }

        private readonly SortableFields _sortFields;
        /// <summary>
        /// These SQL fragments name columns of the views and sess CTEs built in SetupDbCommand, not
        /// base-table columns, so sorting uses the coalesced display values.
        /// </summary>
        private readonly string _sortableViewNameSql;
        private readonly string _sortableWorkbookNameSql;
        private readonly string _sortableContainerNameSql;
        private readonly string _sortableSiteNameSql;
        private readonly string _sortableVizQLSessionCountSql;

        private readonly IQueryHelper _helper;
        private readonly int _pageSize;
        private readonly int _pageNumber;
        private readonly SearchOptions _options;

        public TableauViewListQuery(IQueryHelper helper, SearchOptions options, int pageNumber, int pageSize, SortByFieldRequest sortRequest)
        {
            _helper = helper;
            _options = Guard.AgainstNull(options, nameof(options));
            _pageSize = pageSize;
            _pageNumber = pageNumber;

            // These assignments must come before new SortableFields(this) below, because its
            // constructor copies them. Moving that call up would give every sort field a null
            // expression.
            _sortableViewNameSql = $"views.Name";
            _sortableWorkbookNameSql = $"WorkbookName";
            _sortableSiteNameSql = $"SiteName";
            _sortableContainerNameSql = $"ContainerName";
            _sortableVizQLSessionCountSql = $"sess.C";

            _sortFields = new SortableFields(this);
            _sortFields.ApplySortRequest(sortRequest);
        }

        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            if (cmd == null)
            {
                throw new ArgumentNullException(nameof(cmd));
            }

            // start setting up query
            var orderBySql = _sortFields.GetSqlOrderByClause();

            if (!string.IsNullOrWhiteSpace(orderBySql))
            {
                orderBySql = $"ORDER BY {_sortFields.GetSqlOrderByClause()}";
            }
            else
            {
                orderBySql = $"ORDER BY views.Name";
            }

            // append views.Name incase order is Sessions or Workbook
            if (!orderBySql.Contains($"views.Name", StringComparison.Ordinal))
            {
                orderBySql += $", views.Name";
            }

            // Each filter fragment starts with AND, so it can be spliced after the fixed WHERE
            // conditions. Its parameter is bound only when the fragment is used, and an unused
            // fragment stays empty and leaves the SQL unchanged.
            var siteWhere = string.Empty;
            if (_options.SiteId != null)
            {
                siteWhere = $"AND {_helper.QuoteColumnWithPrefix("TableauSite", nameof(TableauSite.Id))} = @siteId";
                cmd.AddParameter("siteId", _options.SiteId);
            }

            var workbookWhere = string.Empty;
            if (_options.WorkbookId != null)
            {
                workbookWhere = $"AND {_helper.QuoteColumnWithPrefix("TableauWorkbook", nameof(TableauWorkbook.Id))} = @workbookId";
                cmd.AddParameter("workbookId", _options.WorkbookId);
            }

            var viewNameWhere = string.Empty;
            if (!string.IsNullOrWhiteSpace(_options.ViewName))
            {
                // The search uses wildcards on both sides against COALESCE of view Name and URL
                // segment, the same fallback shown as the view name, so "sal" matches a view named
                // "Q1 Sales".
                viewNameWhere = $"AND {_helper.LikeLiteralInsensitive($"COALESCE({_helper.QuotedColumnListWithPrefix(TableauView.TableName, TableauView.NameColumnName, TableauView.ContentUrlViewSegmentColumnName)})", "@viewName", wildcardBefore: true, wildcardAfter: true)}";
                cmd.AddParameter("viewName", _options.ViewName);
            }

            var containerTypeWhere = string.Empty;

            // A workbook joins exactly one container through its ContainerId, so the
            // container-type filter is dropped when WorkbookId is set. The enum is bound as a
            // byte.
            if (_options.WorkbookId == null)
            {
                if (_options.ContainerType != null)
                {
                    containerTypeWhere = $"AND {_helper.QuoteColumnWithPrefix(TableauContainer.TableName, TableauContainer.TypeColumnName)} = @containerType";
                    cmd.AddParameter("containerType", (byte)_options.ContainerType.Value);
                }
            }

            cmd.CommandType = CommandType.Text;
            cmd.AddParameter("envId", _options.EnvironmentId);
            // These feed the site-name fallback in the views CTE. It shows the site Name, else its
            // ContentUrl, but DefaultSiteName when ContentUrl equals DefaultSiteContentUrl, the
            // same rule as the repository's filter-list labels.
            cmd.AddParameter("defaultSiteContentUrl", TableauSite.DefaultSiteContentUrl);
            cmd.AddParameter("defaultSiteName", TableauSite.DefaultSiteName);
            // The views CTE keeps non-deleted views and workbooks of the environment, showing view
            // Name else URL segment and workbook Name else ContentUrl. The sess CTE counts this
            // environment's sessions whose InitialTableauViewId is a listed view. Joining on views
            // restricts counting to those views.
            string selectSql = $@"with views (Id, Name, WorkbookName, ContainerType, ContainerName, SiteName, ViewUrlSegment) as (select
                   {_helper.QuoteColumnWithPrefix(TableauView.TableName, TableauView.IdColumnName)},
                   coalesce(
                     {_helper.QuoteColumnWithPrefix(TableauView.TableName, TableauView.NameColumnName)},
                     {_helper.QuoteColumnWithPrefix(TableauView.TableName, TableauView.ContentUrlViewSegmentColumnName)}
                   ),
                   coalesce(
                     {_helper.QuoteColumnWithPrefix(TableauWorkbook.TableName, TableauWorkbook.NameColumnName)},
                     {_helper.QuoteColumnWithPrefix(TableauWorkbook.TableName, TableauWorkbook.ContentUrlColumnName)}
                   ),
                   {_helper.QuoteColumnWithPrefix(TableauContainer.TableName, TableauContainer.TypeColumnName)},
                   {_helper.QuoteColumnWithPrefix(TableauContainer.TableName, TableauContainer.NameColumnName)},
                   coalesce(
                     {_helper.QuoteColumnWithPrefix(TableauSite.TableName, TableauSite.NameColumnName)},
                     case when {_helper.QuoteColumnWithPrefix(TableauSite.TableName, TableauSite.ContentUrlColumnName)} != @defaultSiteContentUrl then {_helper.QuoteColumnWithPrefix(TableauSite.TableName, TableauSite.ContentUrlColumnName)} else @defaultSiteName end
                   ),
                   {_helper.QuoteColumnWithPrefix(TableauView.TableName, TableauView.ContentUrlViewSegmentColumnName)}
                from
                    {_helper.QuoteTable(TableauView.TableName)}
                inner join {_helper.QuoteTable(TableauWorkbook.TableName)} on {_helper.QuoteColumnWithPrefix(TableauWorkbook.TableName, TableauWorkbook.IdColumnName)} = {_helper.QuoteColumnWithPrefix(TableauView.TableName, TableauView.WorkbookIdColumnName)}
                inner join {_helper.QuoteTable(TableauContainer.TableName)} on {_helper.QuoteColumnWithPrefix(TableauContainer.TableName, TableauContainer.IdColumnName)} = {_helper.QuoteColumnWithPrefix(TableauWorkbook.TableName, TableauWorkbook.ContainerIdColumnName)}
                inner join {_helper.QuoteTable(TableauSite.TableName)} on {_helper.QuoteColumnWithPrefix(TableauSite.TableName, TableauSite.IdColumnName)} = {_helper.QuoteColumnWithPrefix(TableauWorkbook.TableName, TableauWorkbook.SiteIdColumnName)}
                where
                    {_helper.QuoteColumnWithPrefix(TableauView.TableName, TableauView.IsDeletedColumnName)} = {_helper.False()}
                AND {_helper.QuoteColumnWithPrefix(TableauWorkbook.TableName, TableauWorkbook.IsDeletedColumnName)} = {_helper.False()}
                AND {_helper.QuoteColumnWithPrefix(TableauSite.TableName, TableauSite.EnvironmentIdColumnName)} = @envId
                {containerTypeWhere}
                {workbookWhere}
                {viewNameWhere}
                {siteWhere}
                ),
                sess (Id, C) as (
                select
                  views.Id,
                  Count(*)
               from
                    {_helper.QuoteTable(VizQLSession.TableName)}
                    inner join views on views.Id = {_helper.QuoteColumnWithPrefix(VizQLSession.TableName, VizQLSession.InitialTableauViewIdColumnName)}
               where
                    {_helper.QuoteColumnWithPrefix(VizQLSession.TableName, VizQLSession.EnvironmentIdColumnName)} = @envId
               group by
                 views.Id
                )

                select
                    views.Id,
                    views.Name,
                    views.WorkbookName,
                    views.ContainerType,
                    views.ContainerName,
                    views.SiteName,
                    views.ViewUrlSegment,
                    sess.C as SessCount
                from
                    views
                left join sess on views.Id = sess.Id

                {orderBySql}
                {_helper.LimitOffsetByPage(_pageSize + 1, _pageSize, _pageNumber)}
                ";

            // The paging helper gets one more than the page size as its first argument. Read uses
            // that extra row only to detect that another page exists.
            cmd.CommandText = selectSql;
        }

        /// <summary>
        /// Reads rows until the page is full, and the extra row pushes counter past _pageSize and
        /// stops the loop. With pageSize 20, 21 rows give 20 items and hasMore true, 20 rows give
        /// 20 items and hasMore false, and 0 rows give an empty list.
        /// </summary>
        public TableauViewListQueryResult Read(IDataReader reader)
        {
            int counter = 0;
            var views = new List<IViewListItem>();

            while (reader.Read())
            {
                counter++;

                // after page limit is reached, just return what we have
                if (counter > _pageSize)
                {
                    break;
                }

                var name = reader.GetString("Name");
                var id = reader.GetInt64(nameof(TableauView.Id));
                var workbookName = reader.GetString("WorkbookName");
                // A null ContainerType becomes the enum's default value, and a null SessCount from
                // the left join becomes 0.
                var containerType = reader.GetNullableEnumValue<TableauContainerType>("ContainerType") ?? default(TableauContainerType);
                var containerName = reader.GetString("ContainerName");
                var siteName = reader.GetString("SiteName");
                var viewUrlSegment = reader.GetString("ViewUrlSegment");
                var sessionCount = reader.GetNullableInt64("SessCount") ?? 0;

                var item = new ViewListItem(name, workbookName, containerType, containerName, siteName, sessionCount, id, viewUrlSegment);
                views.Add(item);
            }

            var hasMore = counter > _pageSize;

            return new TableauViewListQueryResult(views, _pageNumber, _pageSize, hasMore, _sortFields);
        }
    }
}
