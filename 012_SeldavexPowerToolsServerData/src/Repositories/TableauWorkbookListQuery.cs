/*
 * Builds and reads one page of a sortable listing of non-deleted workbooks in a single
 * environment, with a view count and a session count for each workbook. The constructor fixes the
 * paging values, the filter options and the sort request. SetupDbCommand turns these into
 * parameters and one CTE-based SQL statement. Read then walks the rows and keeps at most one page,
 * using the single extra row it asked for only to tell whether another page exists. The same
 * SortableFields instance is handed to the result, so callers see which sort was applied.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.ComponentModel;
using System.Linq.Expressions;
using Seldavex.PowerTools;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class TableauWorkbookListQuery : IDbQuery<TableauWorkbookListQueryResult>
    {
        private readonly SortableFields _sortFields;
        /// <summary>
        /// These alias strings match the column aliases produced by the workbooks CTE, so the same
        /// ORDER BY text works both inside the CTE and in the outer select.
        /// </summary>
        private readonly string _sortableWorkbookNameSql;
        private readonly string _sortableContainerNameSql;
        private readonly string _sortableSiteNameSql;
        private readonly int _pageSize;
        private readonly int _pageNumber;
        private readonly IQueryHelper _helper;
        private readonly SearchOptions _options;

        public TableauWorkbookListQuery(IQueryHelper helper, SearchOptions options, int pageNumber, int pageSize, SortByFieldRequest sortRequest)
        {
            _helper = helper;
            _options = Guard.AgainstNull(options, nameof(options));
            _pageSize = pageSize;
            _pageNumber = pageNumber;
            _sortableWorkbookNameSql = "workbookname";
            _sortableSiteNameSql = "sitename";
            _sortableContainerNameSql = "containername";
            // SortableFields reads the three alias fields from this instance, so it must be
            // created after they are assigned; otherwise its SQL expressions would be null.
            _sortFields = new SortableFields(this);
            _sortFields.ApplySortRequest(sortRequest);
        }

        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            // Every filter and the SQL text are written into this command, so a null command fails
            // here before any work is done.
            if (cmd == null) { throw new ArgumentNullException(nameof(cmd)); }

            var orderBy = _sortFields.GetSqlOrderByClause();

            // When the sort request activates no field, the list falls back to ordering by
            // workbook name.
            if (string.IsNullOrWhiteSpace(orderBy))
            {
                orderBy = "ORDER BY " + _sortableWorkbookNameSql;
            }
            else
            {
                orderBy = "ORDER BY " + _sortFields.GetSqlOrderByClause();
            }
            
            // Workbook name sort is always additonal tacked on at end to ensure stable sorting.
            // If it already exists, the SQL will be invalid by having the field be declared multipl times.
            if (!orderBy.Contains(_sortableWorkbookNameSql, StringComparison.Ordinal))
            {
                // This is a plain substring check. The default "ORDER BY workbookname" stays as it
                // is, while a site-name sort gains ", workbookname" as a tie-breaker.
                orderBy += $", {_sortableWorkbookNameSql}";
            }
            
            var whereSite = string.Empty;
            // Each optional filter adds its parameter only when its SQL fragment is used, so the
            // command carries only the parameters its text refers to.
            if (_options.SiteId != null)
            {
                whereSite = $"AND {_helper.QuoteColumnWithPrefix("s", nameof(TableauSite.Id))} = @siteId";
                cmd.AddParameter("siteId", _options.SiteId);
            }

            var whereContainer = string.Empty;
            if (_options.ContainerId != null)
            {
                whereContainer = $"AND {_helper.QuoteColumnWithPrefix("c", nameof(TableauContainer.Id))} = @containerId";
                cmd.AddParameter("containerId", _options.ContainerId);
            }
            
            var whereWorkbookName = string.Empty;
            if (!string.IsNullOrWhiteSpace(_options.WorkbookName))
            {
                // COALESCE over Name and ContentUrl matches the workbookname alias, so a workbook
                // with no name can still be found by its content URL.
                var concatenatedSearchField = $"COALESCE({_helper.QuotedColumnListWithPrefix("workbook", nameof(TableauWorkbook.Name), nameof(TableauWorkbook.ContentUrl))})";
                // Wildcards on both sides make this a substring search; for example, "sales"
                // matches "Q3 Sales Report".
                whereWorkbookName = $"AND {this._helper.LikeLiteralInsensitive(concatenatedSearchField, "@workbookName", wildcardBefore: true, wildcardAfter: true)}";
                cmd.AddParameter("workbookName", _options.WorkbookName);
            }

            var whereContainerType = string.Empty;
            // The container type is ignored when a specific ContainerId is given, because that ID
            // already fixes a single container.
            if (_options.ContainerId == null && _options.ContainerType != null)
            {
                whereContainerType = $"AND {_helper.QuoteColumnWithPrefix("c", nameof(TableauContainer.Type))} = @containerType";
                // The enum is sent as its byte value.
                cmd.AddParameter("containerType", (byte)_options.ContainerType.Value);
            }
            
            cmd.CommandType = CommandType.Text;
            // The environment ID is always bound, because both the workbooks CTE and the stats
            // CTEs filter on it.
            cmd.AddParameter("envId", _options.EnvironmentId);
            // These two values feed the sitename expression. A site with no Name shows its
            // ContentUrl, unless that equals the default site content URL, in which case the
            // default site name is shown.
            cmd.AddParameter("defaultSiteContentUrl", TableauSite.DefaultSiteContentUrl);
            cmd.AddParameter("defaultSiteName", TableauSite.DefaultSiteName);
            const string viewStats = "viewstats";
            const string sessionStats = "sessionstats";

            // The workbooks CTE filters, orders and limits to one row more than the page size.
            // viewstats counts the views of only those paged workbooks, and sessionstats counts
            // sessions whose initial view belongs to one of them. The outer left joins give 0 to
            // workbooks with no views or sessions. The ORDER BY is repeated because the order
            // inside a CTE does not carry through the outer joins.
            var sql = $@"
WITH workbooks AS (
    SELECT workbook.""Id"" as workbookid,
          coalesce(workbook.""Name"", workbook.""ContentUrl"") AS workbookname,
          c.""Type"" as containertype,
          c.""Name"" as containername,
          coalesce(
              {_helper.QuoteColumnWithPrefix("s", "Name")},
              case when {_helper.QuoteColumnWithPrefix("s", "ContentUrl")} != @defaultSiteContentUrl then {_helper.QuoteColumnWithPrefix("s", "ContentUrl")} else @defaultSiteName end
          ) as sitename,
          s.""EnvironmentId"" as environmentid
   FROM ""tableauworkbook"" AS workbook
            INNER JOIN ""tableaucontainer"" AS c ON c.""Id"" = workbook.""ContainerId""
            INNER JOIN ""tableausite"" AS s ON s.""Id"" = workbook.""SiteId""
   WHERE workbook.""IsDeleted"" = {_helper.False()}
     AND s.""EnvironmentId"" = @envId
         {whereSite}
         {whereContainer}
         {whereContainerType}
         {whereWorkbookName}
         {orderBy}
     {_helper.LimitOffsetByPage(_pageSize + 1, _pageSize, _pageNumber)}
),
{viewStats} AS (
 SELECT tableauview.""WorkbookId"" as workbookid,
        count(tableauview) as viewcount
 FROM ""tableauview""
          INNER JOIN workbooks ON workbooks.workbookid = ""tableauview"".""WorkbookId""
 WHERE workbooks.environmentid = @envId
 GROUP BY tableauview.""WorkbookId""
),
{sessionStats} AS (
 SELECT tableauview.""WorkbookId"" as workbookid,
        count(vizqlsession) sessioncount
 FROM ""vizqlsession""
          INNER JOIN ""tableauview"" ON ""tableauview"".""Id"" = ""vizqlsession"".""InitialTableauViewId""
 WHERE ""vizqlsession"".""EnvironmentId"" = @envId
   AND ""tableauview"".""WorkbookId"" IN (SELECT workbookid from workbooks)
 GROUP BY tableauview.""WorkbookId""
)
select
    workbooks.workbookid,
    workbooks.workbookname,
    workbooks.containertype,
    workbooks.containername,
    workbooks.sitename,
      coalesce({viewStats}.viewcount, 0) as viewcount,
      coalesce({sessionStats}.sessioncount, 0) as sesscount
from
    workbooks
left join {viewStats} on {viewStats}.workbookid = workbooks.workbookid
left join {sessionStats} on {sessionStats}.workbookid = workbooks.workbookid
{orderBy}
";
            cmd.CommandText = sql;
        }

        /// <summary>
        /// Example with a page size of 20: if 21 rows come back, 20 are returned and hasMore is
        /// true; if 20 or fewer come back, all are returned and hasMore is false.
        /// </summary>
        public TableauWorkbookListQueryResult Read(IDataReader reader)
        {
            // Get 1 item extra due to page+1 in the SQL for next button indicator purposes.
            var items = 0;
            var retItems = new List<IWorkbookListItem>();

            while (reader.Read())
            {
                items++;
                // The counter has already reached pageSize + 1 when this branch runs, which is
                // what hasMore tests after the loop.
                if(items > _pageSize)
                {
                    // Only bring back the requestd # of items
                    break;
                }

                // A null container type becomes the enum's default value, and null counts become
                // 0, although the SQL already coalesces the counts to 0.
                var item = new TableauWorkbookListQueryResult.WorkbookListItem(
                    workbookName: reader.GetString("workbookname"),
                    workbookId: reader.GetInt64("workbookid"),
                    containerType: reader.GetNullableEnumValue<TableauContainerType>("containertype") ?? default,
                    siteName: reader.GetString("sitename"),
                    containerName: reader.GetString("containername"),
                    numberOfViews: reader.GetNullableInt64("viewcount") ?? default,
                    numberOfSessions: reader.GetNullableInt64("sesscount") ?? default
                );
                retItems.Add(item);
            }

            var hasMore = items > _pageSize;

            // Strongly typed page results with our sorting info to return.
            return new TableauWorkbookListQueryResult(retItems, this._pageNumber, this._pageSize, hasMore, this._sortFields);
        }

        /// <summary>
        ///     Slices up the <see cref="IDbQuery{TResult}.SetupDbCommand"/> from raw SQL into
        ///     different sections which can be reused by different parts of the class instead
        ///     of recalculating things again a few times. It also has helpers to get drop down
        ///     sorting item, or apply sorting passed in via a query string.
        /// </summary>
        public sealed class SortableFields : SortableFieldCollection
        {
            /// <summary>
            /// All three fields start inactive and ascending; ApplySortRequest in the constructor
            /// later decides which of them is active and in which direction.
            /// </summary>
            public SortableFields(TableauWorkbookListQuery query)
            {
                Name = new SortableField<TableauWorkbookListQueryResult.WorkbookListItem, string>(
                    TableauWorkbookListQueryResult.WorkbookListItem.NameSorter, 
                    isActive: false,
                    direction: ListSortDirection.Ascending,
                    sqlExpression: query._sortableWorkbookNameSql
                );
                SiteName = new SortableField<TableauWorkbookListQueryResult.WorkbookListItem, string>(
                    TableauWorkbookListQueryResult.WorkbookListItem.SiteSorter, 
                    isActive: false,
                    direction: ListSortDirection.Ascending,
                    sqlExpression: query._sortableSiteNameSql
                );
                ContainerName = new SortableField<TableauWorkbookListQueryResult.WorkbookListItem, string>(
                    TableauWorkbookListQueryResult.WorkbookListItem.ContainerSorter,
                    isActive: false,
                    direction: ListSortDirection.Ascending,
                    sqlExpression: query._sortableContainerNameSql
                );
            }

            public ISortableField<TableauWorkbookListQueryResult.WorkbookListItem> Name { get; }
            public ISortableField<TableauWorkbookListQueryResult.WorkbookListItem> SiteName { get; }
            public ISortableField<TableauWorkbookListQueryResult.WorkbookListItem> ContainerName { get; }
            
            /// <summary>
            /// Lists the fields the base collection can sort by. Each one carries the SQL alias
            /// that GetSqlOrderByClause can place in the ORDER BY.
            /// </summary>
            protected override IEnumerable<ISortableField> GetAllFields()
            {
                yield return Name;
                yield return SiteName;
                yield return ContainerName;
            }
        }
        
        /// <summary>
        /// Filters read by SetupDbCommand. Null or blank values leave their filter out of the SQL.
        /// </summary>
        public sealed class SearchOptions
        {
            /// <summary>
            /// Environment ID of the repository, which is mandatory and not set
            /// as an option by consumers.
            /// </summary>
            public int EnvironmentId { get; set; }

            /// <summary>
            ///     Filter to only return workbooks within a given site
            /// </summary>
            public int? SiteId { get; set; }

            /// <summary>
            ///     Filter to only return workbooks within a given container (ID or type)
            /// </summary>
            public long? ContainerId { get; set; }
            /// <summary>
            /// Applied only when ContainerId is null.
            /// </summary>
            public TableauContainerType? ContainerType { get; set; }

            /// <summary>
            ///     Filter to only return workbooks whose name has a partial
            ///     case insensitive match on this phrase
            /// </summary>
            public string WorkbookName { get; set; }
        }
    }
}
