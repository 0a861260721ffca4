/*
 * Picks a batch of query executions that ended before a cutoff and either have no archive mark or
 * were marked before their query, server or server environment was invalidated. Each one becomes a
 * flat TableauDataQueryArchiveRow. SelectDataAsync runs that read with a fixed batch size, keeps
 * the selected ids and returns them with the rows and a callback that stamps those ids; nothing is
 * stamped until that callback is invoked. GetArchivedModelMemberNames separately lists the model
 * members this archive draws on.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Archive
{
    public class TableauDataQueryArchiveSelector : ArchiveSelectorBase
    {
        /// <summary>
        /// The base class receives the session and query helper; this class also keeps the session
        /// for its own query and the clock for timestamps.
        /// </summary>
        public TableauDataQueryArchiveSelector(IMasterServiceSession dbSession, IClock clock, IQueryHelper queryHelper)
            : base(dbSession, queryHelper)
        {
            _dbSession = dbSession ?? throw new ArgumentNullException(nameof(dbSession));
            _clock = clock ?? throw new ArgumentNullException(nameof(clock));
        }

        public override ArchiveDataSet DataSet => ArchiveDataSet.TableauDataQuery;

        /// <summary>
        /// At most this many rows per SelectDataAsync call; once a batch is stamped its rows stop
        /// passing the filter, so a later call returns the next lowest ids.
        /// </summary>
        private const int BATCH_SIZE = 500;
        private readonly IMasterServiceSession _dbSession;
        private readonly IClock _clock;

        public override async Task<IArchiveDataSelectorResult> SelectDataAsync(DateTime olderThan, CancellationToken cancellationToken)
        {
            // Read before the query, so the stamp is no later than the read itself; an
            // invalidation recorded after this moment still compares greater than the stamp and
            // makes the row eligible again.
            var now = _clock.UtcNow;
            var result = await GetArchiveDataAsync(olderThan, BATCH_SIZE, cancellationToken);
            // The ids are fixed here so the callback stamps exactly the rows selected now.
            var idList = result.Select(x => x.PtsQueryExecutionId).ToList();

            async Task MarkDataAsArchivedFunc(CancellationToken cancel)
            {
                // Uses the ids and time captured above without querying again, so rows that became
                // eligible after selection are left for a later batch.
                await MarkDataAsArchivedAsync<TableauDataQueryExecution>(idList, now, cancel);
            }

            return new ArchiveDataSelectorResult(DataSet, result, MarkDataAsArchivedFunc);
        }

        /// <summary>
        /// Public with a caller-chosen limit; SelectDataAsync passes BATCH_SIZE.
        /// </summary>
        public async Task<IEnumerable<TableauDataQueryArchiveRow>> GetArchiveDataAsync(DateTime createdBefore,
            int maxResults, CancellationToken cancellationToken)
        {
            var createdBeforeUtc = createdBefore.EnsureUtcKind();

            // A row qualifies when it has no mark or its mark predates an invalidation stamp; a
            // null stamp or missing related row makes that SQL comparison false. Example: marked
            // at 10:00, server invalidated at 11:00 gives 10:00 < 11:00, so the row is archived
            // again. Ordering by Id before Take keeps each batch deterministic.
            var result = await _dbSession.Context.TableauDataQueryExecutions.AsNoTracking()
                .Include(x => x.Query)
                .Include(x => x.Server).ThenInclude(s => s.ServerEnvironment)
                .Where(x => x.EndTimestampUtc < createdBeforeUtc)
                .Where(x => !x.ArchivedTimestampUtc.HasValue || x.ArchivedTimestampUtc < x.Query.ArchiveInvalidatedTimestampUtc ||
                            x.ArchivedTimestampUtc < x.Server.ArchiveInvalidatedTimestampUtc ||
                            x.ArchivedTimestampUtc < x.Server.ServerEnvironment.ArchiveInvalidatedTimestampUtc)
                .OrderBy(x => x.Id)
                .Take(maxResults)
                .AsNoTracking()
                .ToListAsync(cancellationToken);

            // The projection is deferred, so every enumeration builds new rows and reads the clock
            // again for ArchiveCreatedTimestampUtc. Duration is end minus start, for example
            // 12:00:00 to 12:00:05 gives five seconds.
            return result.Select(x => new TableauDataQueryArchiveRow
            {
                ArchiveCreatedTimestampUtc = _clock.UtcNow,
                PtsQueryExecutionId = x.Id,
                StartTimestampUtc = x.StartTimestampUtc,
                EndTimestampUtc = x.EndTimestampUtc,
                Duration = x.EndTimestampUtc - x.StartTimestampUtc,
                TableauRequestId = x.TableauRequestId,
                PtsGatewayRequestId = x.GatewayRequestId,
                ResultCount = x.ResultCount,
                PtsQueryId = x.QueryId,
                QueryText = x.Query?.QueryText,
                ConnectionType = x.Query?.ConnectionTypeName,
                PtsServerId = x.ServerId,
                TableauServerHostName = x.Server.HostName,
                TableauServerName = x.Server.Name,
                TableauServerDescription = x.Server.Description,
                PtsEnvironmentId = x.Server.ServerEnvironmentId,
                EnvironmentToken = x.Server?.ServerEnvironment?.Identifier,
                EnvironmentName = x.Server?.ServerEnvironment?.Name,
                TableauServerGatewayUrl = x.Server?.ServerEnvironment?.GatewayUrl,
            });
        }

        /// <summary>
        /// Lazily yields model type and member name pairs for the execution, its query, server and
        /// environment, covering navigations and their key properties; some listed members, such as
        /// the query's protocol and data source attributes, are not copied by the projection.
        /// </summary>
        public static IEnumerable<(Type ModelType, string MemberName)> GetArchivedModelMemberNames()
        {
            yield return (typeof(TableauDataQueryExecution), nameof(TableauDataQueryExecution.StartTimestampUtc));
            yield return (typeof(TableauDataQueryExecution), nameof(TableauDataQueryExecution.EndTimestampUtc));
            yield return (typeof(TableauDataQueryExecution), nameof(TableauDataQueryExecution.TableauRequestId));
            yield return (typeof(TableauDataQueryExecution), nameof(TableauDataQueryExecution.ResultCount));

            yield return (typeof(TableauDataQueryExecution), nameof(TableauDataQueryExecution.GatewayRequest));
            yield return (typeof(TableauDataQueryExecution), nameof(TableauDataQueryExecution.GatewayRequestId));

            yield return (typeof(TableauDataQueryExecution), nameof(TableauDataQueryExecution.QueryId));
            yield return (typeof(TableauDataQueryExecution), nameof(TableauDataQueryExecution.Query));

            yield return (typeof(TableauDataQuery), nameof(TableauDataQuery.QueryText));
            yield return (typeof(TableauDataQuery), nameof(TableauDataQuery.ProtocolAttributes));
            yield return (typeof(TableauDataQuery), nameof(TableauDataQuery.DataSourceAttributes));
            yield return (typeof(TableauDataQuery), nameof(TableauDataQuery.EnvironmentId));
            yield return (typeof(TableauDataQuery), nameof(TableauDataQuery.Environment));

            yield return (typeof(Models.Server), nameof(Models.Server.HostName));
            yield return (typeof(Models.Server), nameof(Models.Server.Name));
            yield return (typeof(Models.Server), nameof(Models.Server.Description));
            yield return (typeof(Models.Server), nameof(Models.Server.ServerEnvironmentId));
            yield return (typeof(Models.Server), nameof(Models.Server.ServerEnvironment));

            yield return (typeof(ServerEnvironment), nameof(ServerEnvironment.Identifier));
            yield return (typeof(ServerEnvironment), nameof(ServerEnvironment.Name));
            yield return (typeof(ServerEnvironment), nameof(ServerEnvironment.GatewayUrl));
        }
    }
}
