/*
 * Resolves sets of workbook and view LUIDs within one environment to their database records, with
 * name, site and container breadcrumb. Callers fill a LuidCollection, then BuildAsync runs one
 * entity query per non-empty LUID set and one breadcrumb query over the distinct container ids of
 * both results. It attaches each breadcrumb to its workbook and wraps the lists in immutable
 * dictionaries keyed by LUID. Empty gives a lookup with no entries and no database access.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Immutable;
using Seldavex.PowerTools.Linq;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories;

public class TableauContentLuidToNameLookup
{
    public IImmutableDictionary<Guid, WorkbookInfo> WorkbooksByLuid { get; }

    public IImmutableDictionary<Guid, ViewInfo> ViewsByLuid { get; }

    /// <summary>
    /// Private, so instances come only from BuildAsync or Empty; ToImmutableDictionary throws if a
    /// LUID occurs twice in either list.
    /// </summary>
    private TableauContentLuidToNameLookup(List<WorkbookInfo> workbooks, List<ViewInfo> views)
    {
        WorkbooksByLuid = workbooks.ToImmutableDictionary(x => x.Luid, x => x);
        ViewsByLuid = views.ToImmutableDictionary(x => x.Luid, x => x);
    }

    public static async Task<TableauContentLuidToNameLookup> BuildAsync(
        int environmentId,
        LuidCollection luids,
        IMasterServiceSession dbSession,
        IQueryHelper queryHelper,
        CancellationToken cancel)
    {
        // An empty set skips the database round trip. Deleted rows, rows of other environments and
        // rows without a LUID are filtered out, so a requested LUID with no match is simply absent
        // from WorkbooksByLuid.
        var workbooks = luids.WorkbookLuids.Any() ?
            await dbSession.Context.TableauWorkbooks
                .Where(x => !x.IsDeleted
                    && x.Site.EnvironmentId == environmentId
                    && x.TableauWorkbookLuid != null
                    && luids.WorkbookLuids.Contains(x.TableauWorkbookLuid!.Value))
                .Select(x => new WorkbookInfo(
                    x.Id,
                    x.TableauWorkbookLuid!.Value,
                    x.Name,
                    x.ContainerId,
                    new SiteInfo(x.SiteId, x.Site.Name)
                ))
                .ToListAsync(cancel) :
            new List<WorkbookInfo>();

        // The environment is checked through the view's workbook site. Each view gets its own
        // WorkbookInfo built from the joined workbook, a separate object from any entry in the
        // workbook list, even for the same workbook.
        var views = luids.ViewLuids.Any() ?
            await dbSession.Context.TableauViews
                .Where(x => !x.IsDeleted
                    && x.Workbook.Site.EnvironmentId == environmentId
                    && x.TableauViewLuid != null
                    && luids.ViewLuids.Contains(x.TableauViewLuid!.Value))
                .Select(x => new ViewInfo(
                    x.Id,
                    x.TableauViewLuid!.Value,
                    x.Name,
                    new WorkbookInfo(
                        x.WorkbookId,
                        x.Workbook.TableauWorkbookLuid!.Value,
                        x.Workbook.Name,
                        x.Workbook.ContainerId,
                        new SiteInfo(x.Workbook.SiteId, x.Workbook.Site.Name)
                    )
                ))
                .ToListAsync(cancel) :
            new List<ViewInfo>();

        // Gathers container ids from both lists, dropping nulls and repeats; for example, workbook
        // containers {5, null} and view-workbook containers {5, 9} give [5, 9].
        var allContainerIds = workbooks.Select(x => x.ContainerId)
            .Concat(views.Select(x => x.Workbook.ContainerId))
            .Where(x => x != null)
            .Select(x => x!.Value)
            .Distinct()
            .ToList();

        var breadcrumbsQuery = new TableauContainerBreadcrumbHierarchyQuery(queryHelper, allContainerIds);
        // Runs even when allContainerIds is empty. ToDictionary throws if the query returns the
        // same Id twice.
        var breadcrumbs = (await dbSession.ExecuteQueryAsync(breadcrumbsQuery, cancel))
            .ToDictionary(x => x.Id, x => x);

        // The indexer throws KeyNotFoundException if the breadcrumb query returned no row for a
        // container id, so every id in allContainerIds must come back.
        foreach (var w in workbooks.Where(x => x.ContainerId != null))
        {
            w.Container = breadcrumbs[w.ContainerId!.Value];
        }

        // This loop is still needed after the one above, because it fills Container on the
        // WorkbookInfo objects owned by views, which are distinct from those in workbooks.
        foreach (var v in views.Where(x => x.Workbook.ContainerId != null))
        {
            v.Workbook.Container = breadcrumbs[v.Workbook.ContainerId!.Value];
        }

        return new TableauContentLuidToNameLookup(workbooks, views);
    }

    public class ViewInfo
    {
        public ViewInfo(long id, Guid luid, string name, WorkbookInfo workbook)
        {
            Id = id;
            Luid = luid;
            Name = name;
            Workbook = workbook;
        }

        public long Id { get; }

        public Guid Luid { get; }

        public string Name { get; }

        public WorkbookInfo Workbook { get; }

        public override string ToString() => $"ID: {Id}, Name: {Name}";
    }

    /// <summary>
    /// Container starts null and is set only by BuildAsync once breadcrumbs are loaded; it is the
    /// only settable member of these info classes.
    /// </summary>
    public class WorkbookInfo
    {
        public WorkbookInfo(long id, Guid luid, string name, long? containerId, SiteInfo site)
        {
            Id = id;
            Luid = luid;
            Name = name;
            ContainerId = containerId;
            Container = null;
            Site = site;
        }

        public long Id { get; }

        public Guid Luid { get; }

        public string Name { get; }

        public long? ContainerId { get; }

        public TableauContainerBreadcrumbHierarchyQuery.Result? Container { get; set; }

        public SiteInfo Site { get; }

        public override string ToString() => $"ID: {Id}, Name: {Name}";
    }

    public class SiteInfo
    {
        public SiteInfo(long id, string name)
        {
            Id = id;
            Name = name;
        }

        public long Id { get; }

        public string Name { get; }

        public override string ToString() => $"ID: {Id}, Name: {Name}";
    }

    /// <summary>
    /// Sets drop repeats. AddLuidBasedOnContentType returns false for a LUID already present and
    /// throws ArgumentException for any content type other than Workbook or View.
    /// </summary>
    public class LuidCollection
    {
        public HashSet<Guid> WorkbookLuids { get; } = new HashSet<Guid>();

        public HashSet<Guid> ViewLuids { get; } = new HashSet<Guid>();

        public bool AddLuidBasedOnContentType(TableauContentType contentType, Guid luid)
        {
            switch (contentType)
            {
                case TableauContentType.Workbook:
                    return WorkbookLuids.Add(luid);

                case TableauContentType.View:
                    return ViewLuids.Add(luid);

                default:
                    throw new ArgumentException($"{nameof(TableauContentType)}.{contentType} not supported", nameof(contentType));
            }
        }
    }

    public static TableauContentLuidToNameLookup Empty { get; } = new TableauContentLuidToNameLookup(new List<WorkbookInfo>(0), new List<ViewInfo>(0));
}
