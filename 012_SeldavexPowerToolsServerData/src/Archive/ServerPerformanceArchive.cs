/*
 * Turns old performance samples into flat archive rows in batches of up to 500. SelectDataAsync
 * fetches rows through GetArchiveDataAsync and copies their ids. It returns the rows in an
 * ArchiveDataSelectorResult with a callback that hands those ids and one timestamp to
 * MarkDataAsArchivedAsync. Each ServerPerformanceArchiveRow carries the sample with its Tableau
 * process, network adapter, server and environment details, which GetRowData emits as named
 * columns. A sample is re-selected when its server or that server's environment was invalidated
 * after it was archived.
 */
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace Seldavex.PowerTools.Server.Data.Archive
{
    /// <summary>
    /// One archived performance sample. Process and adapter fields are nullable for samples without
    /// those links, while the server and environment ids are non-nullable.
    /// </summary>
    public class ServerPerformanceArchiveRow : IArchiveDataRow
    {
        public int DataSetSchemaVersion => 1;

        public DateTime ArchiveCreatedTimestampUtc { get; set; }
        public long PtsPerformanceValueId { get; set; }
        public PerformanceValueType PerformanceValueType { get; set; }
        public DateTime TimestampUtc { get; set; }
        /// <summary>
        /// Filled from the model's Percentage member, under a different name.
        /// </summary>
        public decimal? PercentageValue { get; set; }
        public decimal? ScalarValue { get; set; }
        public int? CpuCoreNumber { get; set; }

        // Relationships to other archived DataSets
        public int? PtsTableauProcessId { get; set; }
        public TableauProcessType? TableauProcessType { get; set; }
        public uint? TableauProcessIndex { get; set; }

        public int? PtsNetworkAdapterId { get; set; }
        public string NetworkAdapterName { get; set; }
        public long? NetworkAdapterBandwidth { get; set; }

        public int PtsServerId { get; set; }
        public string ServerHostName { get; set; }
        public string ServerName { get; set; }
        public string ServerDescription { get; set; }
        public int PtsEnvironmentId { get; set; }
        public string EnvironmentToken { get; set; }
        public string EnvironmentName { get; set; }
        public string TableauServerGatewayUrl { get; set; }

        /// <summary>
        /// Yields sample, process, adapter, server and environment columns, then the archive
        /// timestamp last; DataSetSchemaVersion is not among them.
        /// </summary>
        public IEnumerable<(string ColumnName, object Value)> GetRowData()
        {
            yield return ("PtsPerformanceValueId", PtsPerformanceValueId);
            yield return ("PerformanceValueType", PerformanceValueType);
            yield return ("TimestampUtc", TimestampUtc);
            yield return ("PercentageValue", PercentageValue);
            yield return ("ScalarValue", ScalarValue);
            yield return ("CpuCoreNumber", CpuCoreNumber);

            yield return ("PtsTableauProcessId", PtsTableauProcessId);
            yield return ("TableauProcessType", TableauProcessType);
            yield return ("TableauProcessIndex", TableauProcessIndex);

            yield return ("PtsNetworkAdapterId", PtsNetworkAdapterId);
            yield return ("NetworkAdapterName", NetworkAdapterName );
            yield return ("NetworkAdapterBandwidth", NetworkAdapterBandwidth);

            yield return ("PtsServerId", PtsServerId);
            yield return ("ServerHostName", ServerHostName);
            yield return ("ServerName", ServerName);
            yield return ("ServerDescription", ServerDescription);

            yield return ("PtsEnvironmentId", PtsEnvironmentId);
            yield return ("EnvironmentToken", EnvironmentToken);
            yield return ("EnvironmentName", EnvironmentName);
            yield return ("TableauServerGatewayUrl", TableauServerGatewayUrl);

            yield return ("ArchiveCreatedTimestampUtc", ArchiveCreatedTimestampUtc);
        }

        /// <summary>
        /// Renders as "PerformanceValue.Id: 7" for the sample with id 7.
        /// </summary>
        public override string ToString() => $"{nameof(PerformanceValue)}.{nameof(PerformanceValue.Id)}: {PtsPerformanceValueId}";
    }

    /// <summary>
    /// Picks batches of performance samples for the ServerPerformance data set and supplies a
    /// callback for marking them archived.
    /// </summary>
    public class ServerPerformanceArchiveSelector : ArchiveSelectorBase
    {
        /// <summary>
        /// Caps the rows per SelectDataAsync call; 1,200 eligible samples need at least three
        /// calls.
        /// </summary>
        private const int BATCH_SIZE = 500;

        private readonly IMasterServiceSession _dbSession;
        private readonly IClock _clock;

        public ServerPerformanceArchiveSelector(IMasterServiceSession dbSession, IClock clock, IQueryHelper queryHelper) : base(dbSession, queryHelper)
        {
            _dbSession = dbSession ?? throw new ArgumentNullException(nameof(dbSession));
            _clock = clock ?? throw new ArgumentNullException(nameof(clock));
        }

        public override ArchiveDataSet DataSet => ArchiveDataSet.ServerPerformance;

        public async override Task<IArchiveDataSelectorResult> SelectDataAsync(DateTime olderThan, CancellationToken cancellationToken)
        {
            // Captured by the mark callback so every id in the batch gets the same time, separate
            // from each row's own clock reading.
            var now = _clock.UtcNow;

            var archiveData = await GetArchiveDataAsync(olderThan, BATCH_SIZE, cancellationToken);

            // Copied into a list so the callback marks exactly this batch even though archiveData
            // is deferred.
            var idList = archiveData.Select(x => x.PtsPerformanceValueId).ToList();

            // The callback is not run here; the consumer of the result invokes it later with its
            // own cancellation token.
            return new ArchiveDataSelectorResult(DataSet, archiveData,
                cancel => MarkDataAsArchivedAsync<PerformanceValue>(idList, now, cancel));
        }

        /// <summary>
        /// Public, so callers can choose maxResults instead of the 500 used by SelectDataAsync.
        /// </summary>
        public async Task<IEnumerable<ServerPerformanceArchiveRow>> GetArchiveDataAsync(DateTime createdBefore, int maxResults, CancellationToken cancellationToken)
        {
            // The cutoff passes through EnsureUtcKind before being compared with the stored UTC
            // timestamps.
            var createdBeforeUtc = createdBefore.EnsureUtcKind();

            // Samples qualify when their own TimestampUtc is before the cutoff and they are
            // unarchived, or were archived before the invalidation time of their server or of that
            // server's environment. Unlike incidents, the environment is reached only through the
            // server. Ordering by id and taking maxResults gives a stable batch.
            var listData = await _dbSession.Context
                .PerformanceValues
                .AsNoTracking()
                .Include(x => x.ServerNetworkAdapter)
                .Include(x => x.TableauProcess)
                .Include(x => x.Server).ThenInclude(s => s.ServerEnvironment)
                .Where(x => x.TimestampUtc < createdBeforeUtc)
                .Where(x => !x.ArchivedTimestampUtc.HasValue
                    || x.ArchivedTimestampUtc < x.Server.ArchiveInvalidatedTimestampUtc
                    || x.ArchivedTimestampUtc < x.Server.ServerEnvironment.ArchiveInvalidatedTimestampUtc)

                .OrderBy(x => x.Id)
                .Take(maxResults)
                .ToListAsync(cancellationToken);

            // Server members are read without null checks, so each sample needs its server loaded.
            // The Select is deferred, so each enumeration rebuilds the rows and reads the clock
            // again.
            var archiveData = listData.Select(x =>

                    new ServerPerformanceArchiveRow
                    {
                        ArchiveCreatedTimestampUtc = _clock.UtcNow,
                        PtsPerformanceValueId = x.Id,
                        CpuCoreNumber = x.CpuCoreNumber,
                        PercentageValue = x.Percentage,
                        ScalarValue = x.ScalarValue,
                        TimestampUtc = x.TimestampUtc,
                        PerformanceValueType = x.Type,
                        PtsTableauProcessId = x.TableauProcessId,
                        TableauProcessType = x.TableauProcess?.Type,
                        TableauProcessIndex = x.TableauProcess?.Index,
                        PtsNetworkAdapterId = x.ServerNetworkAdapterId,
                        NetworkAdapterName = x.ServerNetworkAdapter?.Name,
                        NetworkAdapterBandwidth = x.ServerNetworkAdapter?.Bandwidth,
                        PtsServerId = x.ServerId,
                        ServerHostName = x.Server.HostName,
                        ServerName = x.Server.Name,
                        ServerDescription = x.Server.Description,
                        PtsEnvironmentId = x.Server.ServerEnvironmentId,
                        EnvironmentToken = x.Server?.ServerEnvironment?.Identifier,
                        EnvironmentName = x.Server?.ServerEnvironment?.Name,
                        TableauServerGatewayUrl = x.Server?.ServerEnvironment?.GatewayUrl
                    });

            return archiveData;
        }
        /// <summary>
        /// Lists only the Server and ServerEnvironment members copied into rows, not the
        /// performance sample's own members.
        /// </summary>
        public static IEnumerable<(Type ModelType, string MemberName)> GetArchivedModelMemberNames()
        {
            yield return (typeof(Seldavex.PowerTools.Server.Data.Models.Server), nameof(Models.Server.HostName));
            yield return (typeof(Seldavex.PowerTools.Server.Data.Models.Server), nameof(Models.Server.Name));
            yield return (typeof(Seldavex.PowerTools.Server.Data.Models.Server), nameof(Models.Server.Description));
            yield return (typeof(Seldavex.PowerTools.Server.Data.Models.Server), nameof(Models.Server.ServerEnvironmentId));
            yield return (typeof(Seldavex.PowerTools.Server.Data.Models.Server), nameof(Models.Server.ServerEnvironment));

            yield return (typeof(Seldavex.PowerTools.Server.Data.Models.ServerEnvironment), nameof(Models.ServerEnvironment.Identifier));
            yield return (typeof(Seldavex.PowerTools.Server.Data.Models.ServerEnvironment), nameof(Models.ServerEnvironment.Name));
            yield return (typeof(Seldavex.PowerTools.Server.Data.Models.ServerEnvironment), nameof(Models.ServerEnvironment.GatewayUrl));
        }
    }
}
