/*
 * Selects batches of gateway requests to archive and flattens each one, with its process, server,
 * environment, VizQL session, site, container, workbook and view, into a single archive row.
 * SelectDataAsync fetches one batch through GetArchiveDataAsync and returns the rows together with
 * a deferred callback that stamps exactly those request ids as archived. A request is picked again
 * when its archive stamp is null or older than the invalidation timestamp of any linked entity.
 * GetArchivedModelMemberNames is a separate static iterator that yields model type and member name
 * pairs and touches no instance state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Archive
{
  /// <summary>
  /// Manages archiving gateway.log requests
  /// </summary>
  public class GatewayRequestArchiveSelector : ArchiveSelectorBase
  {
    /// <summary>
    /// Caps the rows fetched per SelectDataAsync call; because the query orders by Id, each call
    /// gets the lowest matching ids first.
    /// </summary>
    private const int BATCH_SIZE = 500;
    /// <summary>
    /// Held here as well as in the base class because this class queries its Context directly.
    /// </summary>
    private readonly IMasterServiceSession _dbSession;
    private readonly IClock _clock;
    /// <summary>
    /// A null dbSession or clock throws ArgumentNullException; queryHelper is only handed to the
    /// base constructor and is not checked here.
    /// </summary>
    public GatewayRequestArchiveSelector(IMasterServiceSession dbSession, IClock clock, IQueryHelper queryHelper) : base(dbSession, queryHelper)
    {
      _dbSession = dbSession ?? throw new ArgumentNullException(nameof(dbSession));
      _clock = clock ?? throw new ArgumentNullException(nameof(clock));
    }
    /// <summary>
    /// Tags the result built in SelectDataAsync so callers can tell which data set the rows belong
    /// to.
    /// </summary>
    public override ArchiveDataSet DataSet => ArchiveDataSet.GatewayRequest;

    /// <summary>
    /// The olderThan cutoff becomes createdBefore, which is compared against each request's
    /// EndTimestampUtc, not its start time.
    /// </summary>
    public override async Task<IArchiveDataSelectorResult> SelectDataAsync(DateTime olderThan, CancellationToken cancellationToken)
    {
      // Captured before the query runs, so the archived stamp never postdates the read; an
      // invalidation written during or after the read is later than the stamp, and the row
      // qualifies again on a later call.
      DateTime now = _clock.UtcNow;
      var rows = await GetArchiveDataAsync(olderThan, BATCH_SIZE, cancellationToken);
      // Materialized because rows is a lazy projection: the callback closes over this fixed id
      // list instead of re-enumerating rows, which would rebuild every row object and read the
      // clock again.
      var idList  = rows.Select(x => x.PtsGatewayRequestId).ToList();
      // Nothing is marked here; the rows are archived only when the caller invokes the callback,
      // using the cancellation token it passes then.
      return new ArchiveDataSelectorResult(DataSet, rows, (cancel) => this.MarkDataAsArchivedAsync<GatewayRequest>(idList, now, cancel));
    }

    /// <summary>
    /// The database query runs once, but the trailing Select is deferred, so each enumeration of
    /// the returned sequence builds new row objects and sets ArchiveCreatedTimestampUtc from a
    /// fresh clock read. The projection runs in memory, which is why it can call helpers such as
    /// GetResponseTime and MakeTableauGraphNameContent, and why every navigation it reads must be
    /// loaded by the Include chain. A maxResults of zero makes Take return an empty list.
    /// </summary>
    public async Task<IEnumerable<GatewayRequestArchiveRow>> GetArchiveDataAsync(DateTime createdBefore, int maxResults, CancellationToken cancellationToken)
    {
      // The cutoff is compared with a UTC column, so it is passed through EnsureUtcKind before
      // use.
      DateTime createdBeforeUtc = createdBefore.EnsureUtcKind();
      // Untracked read of requests that ended before the cutoff and are either never archived or
      // archived before some linked entity was invalidated. For example, a request archived at
      // 10:00 whose workbook was invalidated at 11:00 is selected again, while one whose workbook
      // was invalidated at 09:00 is not. The Include chain loads the same view, workbook and
      // container path that the filter and the projection walk.
      return (await _dbSession.Context.GatewayRequests
        .AsNoTracking()

        .Include(x => x.TableauSite)
        .Include(x => x.TableauView)
          .ThenInclude(v => v.Workbook)
            .ThenInclude(w => w.Container)
        .Include(x => x.VizQLSession)
          .ThenInclude(v => v.Summary)
        .Include(x => x.Environment)
        .Include(x => x.TableauProcess)
          .ThenInclude(p => p.Server)

        // WHERE
        .Where(x => x.EndTimestampUtc < createdBeforeUtc)
        .Where(x =>
          x.ArchivedTimestampUtc == null ||
          x.ArchivedTimestampUtc < x.Environment.ArchiveInvalidatedTimestampUtc ||
          x.ArchivedTimestampUtc < x.TableauProcess.Server.ArchiveInvalidatedTimestampUtc ||
          x.ArchivedTimestampUtc < x.VizQLSession.ArchiveInvalidatedTimestampUtc ||
          x.ArchivedTimestampUtc < x.TableauSite.ArchiveInvalidatedTimestampUtc ||
          x.ArchivedTimestampUtc < x.TableauView.Workbook.Container.ArchiveInvalidatedTimestampUtc ||
          x.ArchivedTimestampUtc < x.TableauView.Workbook.ArchiveInvalidatedTimestampUtc ||
          x.ArchivedTimestampUtc < x.TableauView.ArchiveInvalidatedTimestampUtc
        )

        // LIMIT
        .OrderBy(x => x.Id)
        .Take(maxResults)
        .ToListAsync(cancellationToken)
      ).Select(x => new GatewayRequestArchiveRow
      {
        ArchiveCreatedTimestampUtc = _clock.UtcNow,
        PtsGatewayRequestId = x.Id,
        HttpMethod = x.HttpMethod,
        HttpResponseCode = x.ResponseCode,
        RemoteIpAddress = x.IPAddress?.ToString(),
        XForwardedForIpAddress = x.XForwardedForIPAddress?.ToString(),
        RequestStartTimestampUtc = x.StartTimestampUtc,
        ResponseEndTimestampUtc = x.EndTimestampUtc,
        RequestType = x.RequestType,
        RequestUrl = x.Url,
        TableauRequestId = x.TableauRequestId,
        TableauUsername = x.TableauUsername,
        TableauUserDomain = x.TableauUserDomain,
        ViewRequestType = x.ViewRequestType,
        VizQLRequestType = x.VizQLRequestType,
        RequestContentLengthBytes = x.RequestContentLength,
        ResponseTime = x.GetResponseTime(),
        ResponseContentLengthBytes = x.ResponseContentLength,

        PtsServerId = x.TableauProcess?.ServerId,
        ServerHostName = x.TableauProcess?.Server.HostName,
        ServerName = x.TableauProcess?.Server.Name,
        ServerDescription = x.TableauProcess?.Server.Description,

        PtsEnvironmentId = x.EnvironmentId,
        EnvironmentToken = x.Environment.Identifier,
        EnvironmentName = x.Environment.Name,
        TableauServerGatewayUrl = x.Environment?.GatewayUrl,

        PtsProcessId = x.TableauProcessId,
        ProcessType = x.TableauProcess?.Type,
        ProcessIndex = x.TableauProcess?.Index,

        PtsVizQLSessionId = x.VizQLSessionId,
        VizQLSessionType = x.VizQLSession?.Type,
        TableauVizQLSessionId = x.VizQLSession?.VizQLSessionId,
        VizQLSessionStartTimestampUtc = x.VizQLSession?.Summary?.StartTimestampUtc,
        VizQLSessionEndTimestampUtc = x.VizQLSession?.Summary?.EndTimestampUtc,
        VizQLSessionDuration = x.VizQLSession?.Summary?.GetDuration(),
        VizQLSessionInitialLoadEndTimestampUtc = x.VizQLSession?.InitialLoadEndTimestampUtc,
        VizQLSessionInitialLoadDuration = x.VizQLSession?.InitialLoadEndTimestampUtc - x.VizQLSession?.Summary?.StartTimestampUtc,

        PtsSiteId = x.TableauSiteId,
        SiteContentUrl = x.TableauSite?.ContentUrl,
        SiteName = x.TableauSite?.MakeTableauGraphNameContent(),
        TableauSiteId = x.TableauSite?.TableauSiteId,
        TableauSiteLuid = x.TableauSite?.TableauSiteLuid,

        PtsContainerId = x.TableauView?.Workbook.ContainerId,
        ContainerType = x.TableauView?.Workbook.Container?.Type,
        ContainerName = x.TableauView?.Workbook.Container?.Name,
        TableauProjectId = x.TableauView?.Workbook.Container?.TableauProjectId,
        TableauContainerLuid = x.TableauView?.Workbook.Container?.TableauContainerLuid,

        PtsWorkbookId = x.TableauView?.WorkbookId,
        WorkbookContentUrl = x.TableauView?.Workbook.ContentUrl,
        WorkbookName = x.TableauView?.Workbook.MakeTableauGraphNameContent(),
        TableauWorkbookId = x.TableauView?.Workbook.TableauWorkbookId,
        TableauWorkbookLuid = x.TableauView?.Workbook.TableauWorkbookLuid,
        WorkbookOwnerUsername = x.TableauView?.Workbook.OwnerUsername,
        WorkbookOwnerUserDomain = x.TableauView?.Workbook.OwnerUserDomain,
        WorkbookCreatedTimestampUtc = x.TableauView?.Workbook.CreatedTimestampUtc,
        WorkbookUpdatedTimestampUtc = x.TableauView?.Workbook.UpdatedTimestampUtc,

        PtsViewId = x.TableauViewId,
        ViewContentUrl = x.TableauView?.ContentUrl,
        ViewName = x.TableauView?.MakeTableauGraphNameContent(),
        TableauViewId = x.TableauView?.TableauViewId,
        TableauViewLuid = x.TableauView?.TableauViewLuid,
      });
    }


    /// <summary>
    /// Yields pairs grouped by model type: GatewayRequest first, then Server, ServerEnvironment,
    /// VizQLSession, VizQLSessionSummary, TableauSite, TableauContainer, TableauWorkbook and
    /// TableauView. Each call returns a new lazy sequence, and nothing is computed until it is
    /// enumerated.
    /// </summary>
    public static IEnumerable<(Type type, string memberName)> GetArchivedModelMemberNames()
    {
      yield return (typeof(GatewayRequest), nameof(GatewayRequest.HttpMethod));
      yield return (typeof(GatewayRequest), nameof(GatewayRequest.ResponseCode));
      yield return (typeof(GatewayRequest), nameof(GatewayRequest.IPAddressValue));
      yield return (typeof(GatewayRequest), nameof(GatewayRequest.XForwardedForIPAddressValue));
      yield return (typeof(GatewayRequest), nameof(GatewayRequest.StartTimestampUtc));
      yield return (typeof(GatewayRequest), nameof(GatewayRequest.EndTimestampUtc));
      yield return (typeof(GatewayRequest), nameof(GatewayRequest.RequestType));
      yield return (typeof(GatewayRequest), nameof(GatewayRequest.Url));
      yield return (typeof(GatewayRequest), nameof(GatewayRequest.TableauRequestId));
      yield return (typeof(GatewayRequest), nameof(GatewayRequest.TableauUsername));
      yield return (typeof(GatewayRequest), nameof(GatewayRequest.TableauUserDomain));
      yield return (typeof(GatewayRequest), nameof(GatewayRequest.ViewRequestType));
      yield return (typeof(GatewayRequest), nameof(GatewayRequest.VizQLRequestType));
      yield return (typeof(GatewayRequest), nameof(GatewayRequest.RequestContentLength));
      yield return (typeof(GatewayRequest), nameof(GatewayRequest.ResponseContentLength));
      yield return (typeof(GatewayRequest), nameof(GatewayRequest.EnvironmentId));
      // Navigation properties such as Environment are listed next to their foreign key, as with
      // EnvironmentId above.
      yield return (typeof(GatewayRequest), nameof(GatewayRequest.Environment));
      yield return (typeof(GatewayRequest), nameof(GatewayRequest.TableauProcessId));
      yield return (typeof(GatewayRequest), nameof(GatewayRequest.TableauProcess));
      yield return (typeof(GatewayRequest), nameof(GatewayRequest.VizQLSessionId));
      yield return (typeof(GatewayRequest), nameof(GatewayRequest.VizQLSession));

      // Qualified as Models.Server because, inside the Seldavex.PowerTools.Server.Data.Archive
      // namespace, a bare Server would bind to the Seldavex.PowerTools.Server namespace instead of
      // the model type.
      yield return (typeof(Models.Server), nameof(Models.Server.HostName));
      yield return (typeof(Models.Server), nameof(Models.Server.Name));
      yield return (typeof(Models.Server), nameof(Models.Server.Description));
      yield return (typeof(Models.Server), nameof(Models.Server.ServerEnvironmentId));
      yield return (typeof(Models.Server), nameof(Models.Server.ServerEnvironment));

      yield return (typeof(ServerEnvironment), nameof(ServerEnvironment.Identifier));
      yield return (typeof(ServerEnvironment), nameof(ServerEnvironment.Name));
      yield return (typeof(ServerEnvironment), nameof(ServerEnvironment.GatewayUrl));

      yield return (typeof(VizQLSession), nameof(VizQLSession.Type));
      yield return (typeof(VizQLSession), nameof(VizQLSession.VizQLSessionId));
      yield return (typeof(VizQLSession), nameof(VizQLSession.InitialLoadEndTimestampUtc));
      // Summary is listed as a navigation because the summary's own timestamps follow as a
      // separate group.
      yield return (typeof(VizQLSession), nameof(VizQLSession.Summary));

      // These two timestamps also feed the derived session values in the projection, where
      // InitialLoadDuration is the initial-load end minus this start, so either being null makes
      // that duration null.
      yield return (typeof(VizQLSessionSummary), nameof(VizQLSessionSummary.StartTimestampUtc));
      yield return (typeof(VizQLSessionSummary), nameof(VizQLSessionSummary.EndTimestampUtc));

      yield return (typeof(TableauSite), nameof(TableauSite.ContentUrl));
      yield return (typeof(TableauSite), nameof(TableauSite.Name));
      yield return (typeof(TableauSite), nameof(TableauSite.TableauSiteId));
      yield return (typeof(TableauSite), nameof(TableauSite.TableauSiteLuid));
      yield return (typeof(TableauSite), nameof(TableauSite.Environment));
      yield return (typeof(TableauSite), nameof(TableauSite.EnvironmentId));

      // Container members appear alongside Site and SiteId, so the container's link to its site is
      // included with the rest.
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
      // Workbook lists both Container and ContainerId, matching the view, workbook and container
      // path loaded by the query's Include chain.
      yield return (typeof(TableauWorkbook), nameof(TableauWorkbook.Container));
      yield return (typeof(TableauWorkbook), nameof(TableauWorkbook.ContainerId));

      // View entries close the list; they cover content URL, name, the two Tableau identifiers and
      // the link back to the workbook.
      yield return (typeof(TableauView), nameof(TableauView.ContentUrl));
      yield return (typeof(TableauView), nameof(TableauView.Name));
      yield return (typeof(TableauView), nameof(TableauView.TableauViewId));
      yield return (typeof(TableauView), nameof(TableauView.TableauViewLuid));
      yield return (typeof(TableauView), nameof(TableauView.Workbook));
      yield return (typeof(TableauView), nameof(TableauView.WorkbookId));
    }
  }
}
