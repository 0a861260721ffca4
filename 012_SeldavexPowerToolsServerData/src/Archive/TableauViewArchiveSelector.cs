/*
 * Selects a batch of views whose workbook was last updated before a cutoff and which either have
 * no archive mark or were marked before their workbook, container, site or environment was
 * invalidated. Each view becomes a TableauViewArchiveRow carrying copies of those parents.
 * SelectDataAsync runs that read with a fixed batch size, keeps the selected view ids and returns
 * them with the rows and a callback that stamps those ids; nothing is stamped until that callback
 * is invoked. GetArchivedModelMemberNames lists the model members the archive draws on, from
 * environment down to view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Archive
{
    public class TableauViewArchiveSelector : ArchiveSelectorBase
    {
        /// <summary>
        /// The base class gets the session and query helper; this class also keeps the session for
        /// its own query and the clock for timestamps.
        /// </summary>
        public TableauViewArchiveSelector(IMasterServiceSession dbSession, IClock clock, IQueryHelper queryHelper) 
            : base(dbSession, queryHelper)
        {
            _dbSession = dbSession ?? throw new ArgumentNullException(nameof(dbSession));
            _clock = clock ?? throw new ArgumentNullException(nameof(clock));
        }

        public override ArchiveDataSet DataSet => ArchiveDataSet.TableauView;

        /// <summary>
        /// At most 500 views per call; stamped views stop passing the filter, so a later call moves
        /// on to the next lowest ids.
        /// </summary>
        private const int BATCH_SIZE = 500;
        private readonly IMasterServiceSession _dbSession;
        private readonly IClock _clock;

        public override async Task<IArchiveDataSelectorResult> SelectDataAsync(DateTime olderThan, CancellationToken cancellationToken)
        {
            // Captured before the read so the stamp written by the callback is no later than it; a
            // parent invalidated after this moment compares greater and brings the view back.
            var now = _clock.UtcNow;
            var result = await GetArchiveDataAsync(olderThan, BATCH_SIZE, cancellationToken);
            // The ids are fixed here so the callback stamps exactly the views selected in this
            // batch.
            var idList = result.Select(x => x.PtsViewId).ToList();

            async Task MarkDataAsArchivedFunc(CancellationToken cancel)
            {
                // Reuses the captured ids and time without querying again, so views that became
                // eligible afterwards wait for a later batch.
                await MarkDataAsArchivedAsync<TableauView>(idList, now, cancel);
            }

            return new ArchiveDataSelectorResult(DataSet, result, MarkDataAsArchivedFunc);
        }

        /// <summary>
        /// Public with a caller-chosen limit; SelectDataAsync passes BATCH_SIZE.
        /// </summary>
        public async Task<IEnumerable<TableauViewArchiveRow>> GetArchiveDataAsync(DateTime createdBefore, int maxResults, CancellationToken cancellationToken)
        {
            var createdBeforeUtc = createdBefore.EnsureUtcKind();

            // Workbook, site, environment and container are loaded in one query because the
            // projection reads all of them. Eligibility uses the workbook's update time, not the
            // view's, so all views of a workbook pass or fail together: with a cutoff of 1 March
            // and a workbook updated on 5 March, its views wait. With no container, that
            // comparison is false in SQL, but the workbook, site or environment stamps can still
            // select the view. Ordering by Id before Take keeps batches deterministic.
            var result = await _dbSession.Context.TableauViews.AsNoTracking()
                .Include(x => x.Workbook).ThenInclude(w => w.Site).ThenInclude(s => s.Environment)
                .Include(x => x.Workbook).ThenInclude(w => w.Container)
                .Where(x => x.Workbook.UpdatedTimestampUtc < createdBeforeUtc)
                .Where(x => !x.ArchivedTimestampUtc.HasValue || x.ArchivedTimestampUtc < x.Workbook.ArchiveInvalidatedTimestampUtc ||
                            x.ArchivedTimestampUtc < x.Workbook.Container.ArchiveInvalidatedTimestampUtc ||
                            x.ArchivedTimestampUtc < x.Workbook.Site.ArchiveInvalidatedTimestampUtc ||
                            x.ArchivedTimestampUtc < x.Workbook.Site.Environment.ArchiveInvalidatedTimestampUtc)
                .OrderBy(x => x.Id)
                .Take(maxResults)
                .ToListAsync(cancellationToken);

            // The projection is deferred, so each enumeration builds new rows and reads the clock
            // again. Names come from MakeTableauGraphNameContent rather than the raw Name
            // properties, and only container fields are read through null-conditionals.
            return result.Select(x => new TableauViewArchiveRow
            {
                ArchiveCreatedTimestampUtc = _clock.UtcNow,
                PtsViewId = x.Id,
                ViewContentUrl = x.ContentUrl,
                ViewName = x.MakeTableauGraphNameContent(),
                TableauViewId = x.TableauViewId,
                TableauViewLuid = x.TableauViewLuid,
                PtsWorkbookId = x.WorkbookId,
                WorkbookContentUrl = x.Workbook.ContentUrl,
                WorkbookName = x.Workbook.MakeTableauGraphNameContent(),
                TableauWorkbookId = x.Workbook.TableauWorkbookId,
                TableauWorkbookLuid = x.Workbook.TableauWorkbookLuid,
                WorkbookOwnerUsername = x.Workbook.OwnerUsername,
                WorkbookOwnerUserDomain = x.Workbook.OwnerUserDomain,
                WorkbookCreatedTimestampUtc = x.Workbook.CreatedTimestampUtc,
                WorkbookUpdatedTimestampUtc = x.Workbook.UpdatedTimestampUtc,
                PtsContainerId = x.Workbook.ContainerId,
                ContainerType = x.Workbook.Container?.Type,
                ContainerName = x.Workbook.Container?.Name,
                TableauProjectId = x.Workbook.Container?.TableauProjectId,
                TableauContainerLuid = x.Workbook.Container?.TableauContainerLuid,
                PtsSiteId = x.Workbook.SiteId,
                SiteContentUrl = x.Workbook.Site.ContentUrl,
                SiteName = x.Workbook.Site.MakeTableauGraphNameContent(),
                TableauSiteId = x.Workbook.Site.TableauSiteId,
                TableauSiteLuid = x.Workbook.Site.TableauSiteLuid,
                PtsEnvironmentId = x.Workbook.Site.EnvironmentId,
                EnvironmentToken = x.Workbook.Site.Environment.Identifier,
                EnvironmentName = x.Workbook.Site.Environment.Name,
                TableauServerGatewayUrl = x.Workbook.Site.Environment.GatewayUrl,
            });
        }

        /// <summary>
        /// Lazily yields pairs from environment down to view, each type giving its copied members
        /// and its parent navigation with key. Name is listed for the site, workbook and view
        /// although the projection calls MakeTableauGraphNameContent. The container's Site and
        /// SiteId are listed although the projection reaches the site through the workbook.
        /// </summary>
        public static IEnumerable<(Type ModelType, string MemberName)> GetArchivedModelMemberNames()
        {
            yield return (typeof(ServerEnvironment), nameof(ServerEnvironment.Identifier));
            yield return (typeof(ServerEnvironment), nameof(ServerEnvironment.Name));
            yield return (typeof(ServerEnvironment), nameof(ServerEnvironment.GatewayUrl));
            yield return (typeof(TableauSite), nameof(TableauSite.ContentUrl));
            yield return (typeof(TableauSite), nameof(TableauSite.Name));
            yield return (typeof(TableauSite), nameof(TableauSite.TableauSiteId));
            yield return (typeof(TableauSite), nameof(TableauSite.TableauSiteLuid));
            yield return (typeof(TableauSite), nameof(TableauSite.Environment));
            yield return (typeof(TableauSite), nameof(TableauSite.EnvironmentId));
            yield return (typeof(TableauContainer), nameof(TableauContainer.Type));
            yield return (typeof(TableauContainer), nameof(TableauContainer.Name));
            yield return (typeof(TableauContainer), nameof(TableauContainer.TableauProjectId));
            yield return (typeof(TableauContainer), nameof(TableauContainer.TableauContainerLuid));
            yield return (typeof(TableauContainer), nameof(TableauContainer.Site));
            yield return (typeof(TableauContainer), nameof(TableauContainer.SiteId));
            yield return (typeof(TableauWorkbook), nameof(TableauWorkbook.ContentUrl));
            yield return (typeof(TableauWorkbook), nameof(TableauWorkbook.Name));
            yield return (typeof(TableauWorkbook), nameof(TableauWorkbook.TableauWorkbookId));
            yield return (typeof(TableauWorkbook), nameof(TableauWorkbook.TableauWorkbookLuid));
            yield return (typeof(TableauWorkbook), nameof(TableauWorkbook.OwnerUsername));
            yield return (typeof(TableauWorkbook), nameof(TableauWorkbook.OwnerUserDomain));
            yield return (typeof(TableauWorkbook), nameof(TableauWorkbook.CreatedTimestampUtc));
            yield return (typeof(TableauWorkbook), nameof(TableauWorkbook.UpdatedTimestampUtc));
            yield return (typeof(TableauWorkbook), nameof(TableauWorkbook.Site));
            yield return (typeof(TableauWorkbook), nameof(TableauWorkbook.SiteId));
            yield return (typeof(TableauWorkbook), nameof(TableauWorkbook.Container));
            yield return (typeof(TableauWorkbook), nameof(TableauWorkbook.ContainerId));
            yield return (typeof(TableauView), nameof(TableauView.ContentUrl));
            yield return (typeof(TableauView), nameof(TableauView.Name));
            yield return (typeof(TableauView), nameof(TableauView.TableauViewId));
            yield return (typeof(TableauView), nameof(TableauView.TableauViewLuid));
            yield return (typeof(TableauView), nameof(TableauView.Workbook));
            yield return (typeof(TableauView), nameof(TableauView.WorkbookId));
        }
    }
}
