/*
 * Lists slow Tableau views one page at a time, for views whose workbook sits in a Project
 * container and that have a summary row. Optional filters narrow the list by site, workbook, owner
 * name or domain, environment, average-duration range and view name. The filtered views are
 * projected into list items and sorted by the field chosen on a `SortableFields` instance. That
 * same instance is returned with the page, so callers see the sort that was applied. The query
 * reads one row beyond the page size to decide whether more pages follow, without counting the
 * full result.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.EntityFrameworkCore;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories;

public partial class TableauViewRepository
    : ManualQueryDbContextRepository<Models.TableauView, long>,
      ITableauViewRepository
{
    public TableauViewRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper)
        : base(args, queryHelper)
    {
    }

    public async Task<ISortableUnboundedPagedResults<ISlowViewListItem, SlowViewListQuery.SortableFields>>
        GetSlowViewsAsync(
            SlowViewListQuery.SearchOptions options,
            int pageNumber,
            int pageSize,
            SortByFieldRequest sortRequest,
            CancellationToken cancel)
    {
        var allFields = new SlowViewListQuery.SortableFields();
        // An empty sort request becomes "request duration average, descending" before it is
        // applied.
        if (sortRequest.IsEmpty)
        {
            // First up, create default sort request
            sortRequest = new SortByFieldRequest(allFields.RequestDurationAverage.Alias, ListSortDirection.Descending);
        }

        allFields.ApplySortRequest(sortRequest);
        var baseQuery = this.BuildQuery()
            .Include(x => x.Workbook.Site)
            .Include(x => x.Summary)
            .Where(x => x.Summary != null && x.Workbook.Container.Type == TableauContainerType.Project);

        if (options.SiteId is not null)
        {
            baseQuery = baseQuery.Where(x => x.Workbook.SiteId == options.SiteId);
        }

        if (options.WorkbookId is not null)
        {
            baseQuery = baseQuery.Where(x => x.WorkbookId == options.WorkbookId);
        }

        // A null owner filter is split as an empty string. In that case no branch below adds a
        // condition.
        var usernameSplit = SeldavexUserNameSearchInputSplitter.Split(options.OwnerUsername ?? string.Empty);
        // When both a domain and a username are present but `UseDisjunction` is false, only the
        // domain branch applies. Each term is escaped and wrapped in `%` for a contains match
        // against the lower-cased column.
        if (usernameSplit.HasDomain && usernameSplit.HasUsername && usernameSplit.UseDisjunction)
        {
            baseQuery = baseQuery.Where(x =>
                EF.Functions.Like(x.Workbook.OwnerUserDomain.ToLower() ?? string.Empty,
                    "%" + PostgresQueryHelper.EscapePatternMatchedString(usernameSplit.Domain) + "%") ||
                EF.Functions.Like(x.Workbook.OwnerUsername.ToLower() ?? string.Empty,
                    "%" + PostgresQueryHelper.EscapePatternMatchedString(usernameSplit.Username) + "%"));
        }
        else if (usernameSplit.HasDomain)
        {
            baseQuery = baseQuery.Where(x =>
                EF.Functions.Like(x.Workbook.OwnerUserDomain.ToLower() ?? string.Empty,
                    "%" + PostgresQueryHelper.EscapePatternMatchedString(usernameSplit.Domain) + "%"));
        }
        else if (usernameSplit.HasUsername)
        {
            baseQuery = baseQuery.Where(x =>
                EF.Functions.Like(x.Workbook.OwnerUsername.ToLower() ?? string.Empty,
                    "%" + PostgresQueryHelper.EscapePatternMatchedString(usernameSplit.Username) + "%"));
        }

        // An `EnvironmentId` of 0 (the default) means no environment filter.
        if (options.EnvironmentId != default)
        {
            baseQuery = baseQuery.Where(x => x.Workbook.Site.EnvironmentId == options.EnvironmentId);
        }

        // Bounds are converted to milliseconds, and both comparisons are strict. For example, a
        // lower bound of 2 s becomes 2000, and a view needs an average greater than 2000.
        decimal lowerB = (decimal)options.AverageDurationRange.LowerBound.TotalMilliseconds;
        if (options.AverageDurationRange.LowerBoundIncluded)
        {
            baseQuery = baseQuery.Where(x => x.Summary.RequestDurationAverage > lowerB);
        }

        if (options.AverageDurationRange.UpperBoundIncluded)
        {
            baseQuery = baseQuery.Where(x =>
                x.Summary.RequestDurationAverage < (decimal)options.AverageDurationRange.UpperBound.TotalMilliseconds);
        }

        if (!string.IsNullOrWhiteSpace(options.ViewName))
        {
            // `ILike` makes the name match case-insensitive. It falls back to the URL segment when
            // the name is null, and to the empty string when both are null.
            baseQuery = baseQuery.Where(x =>
                EF.Functions.ILike(
                    x.Name ?? x.ContentUrlViewSegment ?? string.Empty,
                    string.Format("%{0}%", PostgresQueryHelper.EscapePatternMatchedString(options.ViewName))));
        }

        var listQuery = baseQuery.Select(
                x => new SlowViewListQuery.ListItem()
                {
                    RequestDurationAverage = x.Summary.RequestDurationAverage,
                    PublishedTimestampUtc = x.Workbook.UpdatedTimestampUtc,
                    PublisherUsername = x.Workbook.OwnerUsername,
                    TableauView = x,
                    TableauViewId = x.Id,
                    TableauSite = x.Workbook.Site,
                    TableauContainer = x.Workbook.Container,
                    TableauWorkbook = x.Workbook
                });

        listQuery = allFields.Sort(listQuery);

        // `pageNumber` is 1-based. For page 3 with size 20, the query skips 40 rows and takes 21;
        // a 21st row shows that another page exists.
        IQueryable<ISlowViewListItem> pagedQuery = listQuery
            .Skip((pageNumber - 1) * pageSize)
            .Take(pageSize + 1);

        List<ISlowViewListItem> list = await pagedQuery.ToListAsync(cancel);

        int listCount = list.Count();
        var hasNoMorePages = true;
        // The extra row only signals that more pages exist, so it is removed before the page is
        // returned.
        if (listCount > pageSize)
        {
            hasNoMorePages = false;

            // remove last element
            list = list.GetRange(0, listCount - 1);
        }

        ISortableUnboundedPagedResults<ISlowViewListItem, SlowViewListQuery.SortableFields> result =
            new SortableUnboundedPagedResults<ISlowViewListItem, SlowViewListQuery.SortableFields>(
                list,
                hasNoMorePages,
                pageNumber,
                pageSize,
                allFields);

        return result;
    }
}
