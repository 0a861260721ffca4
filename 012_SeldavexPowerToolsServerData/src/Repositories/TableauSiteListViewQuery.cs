/*
 * Builds and reads one page of the site list for an environment: each non-deleted site with counts
 * of its workbooks, projects and VizQL sessions. The constructor stores the filter and paging
 * values and applies the sort request to a SortableFields set. The SQL expressions in that set
 * refer to aliases from the command text. SetupDbCommand writes the SQL and parameters, and Read
 * turns the reader rows into a result that carries the same sort fields. The command passes
 * _pageSize + 1 to LimitOffsetByPage. Read stops after _pageSize rows and treats one more row as a
 * sign that another page exists, so no separate count query is needed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using Seldavex.PowerTools.Server.Data.Models;
using System.Linq;
using System.Text;
using JetBrains.Annotations;
using Seldavex.PowerTools;
using Seldavex.PowerTools.Data;
namespace Seldavex.PowerTools.Server.Data.Repositories
{
  public class TableauSiteListViewQuery : IDbQuery<TableauSiteListViewQueryResult>
  {
    /// <summary>
    /// Sort options for the site list. Each field pairs an in-memory sorter key with the SQL
    /// expression used in ORDER BY.
    /// </summary>
    public sealed class SortableFields : SortableFieldCollection
    {
      public ISortableField<TableauSiteListViewQueryResult.SiteViewLoadListItem> Name { get; }
      public ISortableField<TableauSiteListViewQueryResult.SiteViewLoadListItem> NumberOfProjects { get; }
      public ISortableField<TableauSiteListViewQueryResult.SiteViewLoadListItem> NumberOfWorkbooks { get; }
      public ISortableField<TableauSiteListViewQueryResult.SiteViewLoadListItem> NumberOfSessions { get; }

      /// <summary>
      /// This reads the query's SQL fragment fields, so they must already be set when it is built.
      /// Count fields are wrapped in COALESCE with 0 because the left joins give null for a site
      /// with no workbooks, projects or sessions. Sorting by name defaults to ascending, and
      /// sorting by a count defaults to descending.
      /// </summary>
      public SortableFields(TableauSiteListViewQuery query)
      {
        Name = new SortableField<TableauSiteListViewQueryResult.SiteViewLoadListItem, string>(TableauSiteListViewQueryResult.SiteViewLoadListItem.NameSorter, false, ListSortDirection.Ascending, sqlExpression: query._sortableSiteNameSql);
        NumberOfWorkbooks = new SortableField<TableauSiteListViewQueryResult.SiteViewLoadListItem, long>(TableauSiteListViewQueryResult.SiteViewLoadListItem.WorkbookSorter, false, ListSortDirection.Descending, sqlExpression: "COALESCE(" + query._sortableWbCountSql + ",0)");
        NumberOfProjects = new SortableField<TableauSiteListViewQueryResult.SiteViewLoadListItem, long>(TableauSiteListViewQueryResult.SiteViewLoadListItem.ProjectCountSorter, false, ListSortDirection.Descending, sqlExpression: "COALESCE(" + query._sortableProjectCountSql + ",0)");
        NumberOfSessions = new SortableField<TableauSiteListViewQueryResult.SiteViewLoadListItem, long>(TableauSiteListViewQueryResult.SiteViewLoadListItem.SessionCountSorter, false, ListSortDirection.Descending, sqlExpression: "COALESCE(" + query._sortableVizQLSessionCountSql + ",0)");
      }

      /// <summary>
      /// Yields all four fields, giving the base collection the full set of sortable fields.
      /// </summary>
      protected override IEnumerable<ISortableField> GetAllFields()
      {
        yield return Name;
        yield return NumberOfWorkbooks;
        yield return NumberOfProjects;
        yield return NumberOfSessions;
      }
    }

    private readonly SortableFields _sortFields;
    /// <summary>
    /// Column references into the final SELECT, named by its CTE aliases sites, wbs, projects and
    /// sess. They must match the aliases written in SetupDbCommand.
    /// </summary>
    private readonly string _sortableSiteNameSql;
    private readonly string _sortableWbCountSql;
    private readonly string _sortableProjectCountSql;
    private readonly string _sortableVizQLSessionCountSql;
    private readonly IQueryHelper _helper;
    private readonly int _envId;
    private readonly string _siteName;
    private readonly int _pageSize;
    private readonly int _pageNumber;

    public TableauSiteListViewQuery(IQueryHelper helper, int envId, string siteName, int pageNumber, int pageSize, SortByFieldRequest sortRequest)
    {
      _helper = helper;
      _envId = envId;
      _siteName = siteName;
      _pageSize = pageSize;
      _pageNumber = pageNumber;

      _sortableSiteNameSql = "sites.Name";
      _sortableWbCountSql = "wbs.C";
      _sortableProjectCountSql = "projects.C";
      _sortableVizQLSessionCountSql = "sess.C";
      // This must come after the four SQL strings are assigned, since SortableFields reads them in
      // its constructor.
      _sortFields = new SortableFields(this);

      // The sort request is applied once here, so SetupDbCommand and the result both see the same
      // chosen order.
      _sortFields.ApplySortRequest(sortRequest);
    }

    public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
    {
      if (cmd == null)
      {
        throw new ArgumentNullException(nameof(cmd));
      }
      // Every ORDER BY ends with sites.Id so rows with equal sort values keep one order across
      // pages. With no sort chosen, sites.Id alone is used.
      string sortOrderClause = _sortFields.GetSqlOrderByClause();
      if (!String.IsNullOrWhiteSpace(sortOrderClause))
      {
        sortOrderClause = "ORDER BY " + _sortFields.GetSqlOrderByClause() + ", sites.Id";
      }
      else
      {
        sortOrderClause = "ORDER BY sites.Id";
      }

      // Bound as a byte to compare with the container Type column, so the projects CTE counts only
      // project containers.
      cmd.AddParameter("projectContainerType", (byte)TableauContainerType.Project);

      // Stays empty unless a site name was given, so the filter text and the @siteName parameter
      // are added together or not at all.
      string siteNameCriteria = string.Empty;
      if (!string.IsNullOrWhiteSpace(_siteName))
      {
        // The filter matches the same display name the sites CTE computes. That is Name, then
        // ContentUrl, and for the default site's content URL, the default site name. The
        // comparison goes through LikeLiteralInsensitive against @siteName.
        siteNameCriteria = "AND " +
          _helper.LikeLiteralInsensitive($@"coalesce(
                        {_helper.QuoteColumn(nameof(TableauSite.Name))},
                        case when {_helper.QuoteColumn(nameof(TableauSite.ContentUrl))} != @defaultSiteContentUrl then {_helper.QuoteColumn(nameof(TableauSite.ContentUrl))} else @defaultSiteName end
                    )", "@siteName");

        cmd.AddParameter("siteName", _siteName);
      }

      cmd.CommandType = CommandType.Text;
      cmd.AddParameter("envId", _envId);
      // Both default values are bound even without a name filter, because the sites CTE always
      // uses them.
      cmd.AddParameter("defaultSiteContentUrl", TableauSite.DefaultSiteContentUrl);
      cmd.AddParameter("defaultSiteName", TableauSite.DefaultSiteName);
      // The sites CTE picks the non-deleted sites of the environment. The wbs and projects CTEs
      // count non-deleted workbooks and project containers per site. The sess CTE counts sessions
      // through their initial view's workbook. The left joins keep sites that have none of these,
      // leaving their counts null.
      cmd.CommandText = $@"with sites (Id, Name) as (select
                   {_helper.QuoteColumn(nameof(TableauSite.Id))},
                    coalesce(
                        {_helper.QuoteColumn(nameof(TableauSite.Name))},
                        case when {_helper.QuoteColumn(nameof(TableauSite.ContentUrl))} != @defaultSiteContentUrl then {_helper.QuoteColumn(nameof(TableauSite.ContentUrl))} else @defaultSiteName end
                    )
                from
                    {_helper.QuoteTable(nameof(TableauSite))}
                where
                    {_helper.QuoteColumn(nameof(TableauSite.IsDeleted))} = {_helper.False()}
                AND {_helper.QuoteColumn(nameof(TableauSite.EnvironmentId))} = @envId
                {siteNameCriteria}
                ),
                wbs (Id, C) as (
                select
                    sites.Id,
                    Count(*) from
                    {_helper.QuoteTable("sites")},
                    {_helper.QuoteTable(nameof(TableauWorkbook))}
                where
                    sites.Id = {_helper.QuoteColumnWithPrefix(nameof(TableauWorkbook), nameof(TableauWorkbook.SiteId))}
                 and {_helper.QuoteColumnWithPrefix(nameof(TableauWorkbook), nameof(TableauWorkbook.IsDeleted))} = {_helper.False()}
                group by
                    sites.Id
                ),
                projects (Id, C) as (
                select
                  sites.Id,
                  Count(*)
               from
                    {_helper.QuoteTable("sites")},
                    {_helper.QuoteTable(nameof(TableauContainer))}
               where
                  sites.Id = {_helper.QuoteColumnWithPrefix(nameof(TableauContainer), nameof(TableauContainer.SiteId))}
                  and {_helper.QuoteColumnWithPrefix(nameof(TableauContainer), nameof(TableauContainer.IsDeleted))} = {_helper.False()}
                  and {_helper.QuoteColumnWithPrefix(nameof(TableauContainer), nameof(TableauContainer.Type))} = @projectContainerType
               group by
                 sites.Id
                ),
                sess (Id, C) as
                (
                   select
                      sites.Id,
                      Count(*)
                   from
                      {_helper.QuoteTable(nameof(VizQLSession))}
                      inner join {_helper.QuoteTable(nameof(TableauView))} on {_helper.QuoteColumnWithPrefix(nameof(TableauView), nameof(TableauView.Id))} = {_helper.QuoteColumnWithPrefix(nameof(VizQLSession), nameof(VizQLSession.InitialTableauViewId))}
                      inner join {_helper.QuoteTable(nameof(TableauWorkbook))} on {_helper.QuoteColumnWithPrefix(nameof(TableauWorkbook), nameof(TableauWorkbook.Id))} = {_helper.QuoteColumnWithPrefix(nameof(TableauView), nameof(TableauView.WorkbookId))}
                      inner join sites on sites.Id = {_helper.QuoteColumnWithPrefix(nameof(TableauWorkbook), nameof(TableauWorkbook.SiteId))}
                   Group By sites.Id
                )
                select
                   sites.Id,
                   sites.Name,
                   wbs.C as wbCount,
                   projects.C as pCount,
                   sess.C as sessCount
                from
                   sites
                left join wbs on sites.Id = wbs.Id
                left join projects on sites.Id = projects.Id
                left join sess on sites.Id = sess.Id

                {sortOrderClause}
                {_helper.LimitOffsetByPage(_pageSize + 1, _pageSize, _pageNumber)}
";
    }

    /// <summary>
    /// Reads at most _pageSize items, and null counts from the left joins become 0. Example: page
    /// size 20 and 21 rows come back. The 21st row raises i to 21 and breaks the loop, so 20 items
    /// are returned with hasMoreResults true. With exactly 20 rows, i ends at 20 and hasMoreResults
    /// is false.
    /// </summary>
    public TableauSiteListViewQueryResult Read(IDataReader reader)
    {
      int i = 0;
      IList<ISiteViewLoadListItem> items = new List<ISiteViewLoadListItem>();
      while (reader.Read())
      {
        i++;
        if (i > _pageSize)
        {
          break;
        }

        string siteName = reader.GetString("Name");
        long siteId = reader.GetInt64("Id");
        long wbCount = reader.GetNullableInt64("wbCount").GetValueOrDefault();
        long projectCount = reader.GetNullableInt64("pCount").GetValueOrDefault();
        long sessionCount = reader.GetNullableInt64("sessCount").GetValueOrDefault();
        TableauSiteListViewQueryResult.SiteViewLoadListItem item =
          new TableauSiteListViewQueryResult.SiteViewLoadListItem(siteName, wbCount,
            projectCount,
            sessionCount, siteId);

        items.Add(item);
      }

      bool hasMoreResults = i > _pageSize;
      // The sort fields are passed on so the result reports the order that produced this page.
      return new TableauSiteListViewQueryResult(items, _pageNumber, _pageSize, hasMoreResults, _sortFields);
    }
  }

  /// <summary>
  /// Holds one page of site rows together with its paging and sort state.
  /// </summary>
  public class TableauSiteListViewQueryResult
  {
    /// <summary>
    /// Gets the results in a enumerable which lazily evaluates the results of the query. <b>Note</b>
    /// that once this query is enumerated against outside of the paging and sorting parameters it
    /// will execute the query again based on the sorting and paging.
    /// </summary>
    [NotNull]
    public ISortableUnboundedPagedResults<ISiteViewLoadListItem, TableauSiteListViewQuery.SortableFields> Results { get; }

    public TableauSiteListViewQueryResult(IList<ISiteViewLoadListItem> items, int pageNumber, int pageSize, bool hasMoreResults, TableauSiteListViewQuery.SortableFields sortFields) {
        // hasMoreResults is negated because this argument marks the results as complete.
        Results = new SortableUnboundedPagedResults<ISiteViewLoadListItem, TableauSiteListViewQuery.SortableFields>(
            items, hasMoreResults == false, 
            pageNumber,
            pageSize,
            sortFields);
    }

    /// <summary>
    /// One row of the site list. Its values are set in the constructor and only read afterward.
    /// </summary>
    public sealed class SiteViewLoadListItem : ISiteViewLoadListItem
    {
      public SiteViewLoadListItem(string siteName, long numberOfWorkbooks, long numberOfProjects, long numberOfSessions, long siteId)
      {
        SiteName = siteName;
        NumberOfProjects = numberOfProjects;
        NumberOfWorkbooks = numberOfWorkbooks;
        NumberOfSessions = numberOfSessions;
        SiteId = siteId;
      }

        public long SiteId { get; }
        public string SiteName { get; }
        public long NumberOfProjects { get; }
        public long NumberOfWorkbooks { get; }
        public long NumberOfSessions { get; }

      /// <summary>
      /// Static sorter keys used by SortableFields. Each one pairs a property selector with a name
      /// string.
      /// </summary>
      public static SorterKey<SiteViewLoadListItem, string>
        NameSorter { get; } = new SorterKey<SiteViewLoadListItem, string>(x => x.SiteName, "site");

      public static SorterKey<SiteViewLoadListItem, long>
        WorkbookSorter { get; } = new SorterKey<SiteViewLoadListItem, long>(x => x.NumberOfWorkbooks,
        "WorkbookCount");

      public static SorterKey<SiteViewLoadListItem, long>
        ProjectCountSorter { get; } = new SorterKey<SiteViewLoadListItem, long>(x => x.NumberOfProjects,
        "ProjectCount");

      public static SorterKey<SiteViewLoadListItem, long> SessionCountSorter { get; } = new SorterKey<SiteViewLoadListItem, long>(x => x.NumberOfSessions, "SessionCount");

    }
  }
}
