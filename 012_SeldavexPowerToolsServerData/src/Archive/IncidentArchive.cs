/*
 * Turns finished incidents into flat archive rows, one batch at a time. SelectDataAsync asks
 * GetArchiveDataAsync for up to 500 incidents that ended before the cutoff and were either never
 * archived or archived before their server or environment was invalidated. It returns those rows
 * in an ArchiveDataSelectorResult, together with a callback that passes their ids and one
 * timestamp to MarkDataAsArchivedAsync. Each IncidentArchiveRow copies the incident along with its
 * server and environment details, and GetRowData emits them as named columns.
 */
using Seldavex.PowerTools.Server.Data.Models;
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
    /// One archived incident, flattened so it carries the server and environment fields it
    /// referenced as well as their ids.
    /// </summary>
    public class IncidentArchiveRow : IArchiveDataRow
    {
        /// <summary>
        /// Fixed at 1 and not yielded by GetRowData, so it describes the row's shape rather than
        /// being one of its columns.
        /// </summary>
        public int DataSetSchemaVersion => 1;

        public DateTime ArchiveCreatedTimestampUtc { get; set; }
        public long PtsIncidentId { get; set; }
        public IncidentType IncidentType { get; set; }
        public IncidentSeverity Severity { get; set; }
        public string Description { get; set; }
        public string Details { get; set; }
        public string Trigger { get; set; }

        public DateTime? StartTimestampUtc { get; set; }
        public DateTime? EndTimestampUtc { get; set; }
        /// <summary>
        /// End minus start, or null when either timestamp is null; for example, 10:00 to 10:45
        /// gives 00:45:00.
        /// </summary>
        public TimeSpan? Duration { get; set; }

        // Relationships to other archived DataSets
        public int? PtsServerId { get; set; }
        public string ServerHostName { get; set; }
        public string ServerName { get; set; }
        public string ServerDescription { get; set; }
        public int? PtsEnvironmentId { get; set; }
        public string EnvironmentToken { get; set; }
        public string EnvironmentName { get; set; }
        public string TableauServerGatewayUrl { get; set; }

        /// <summary>
        /// Yields columns with literal names in a fixed order: incident, server, environment, and
        /// the archive timestamp last. Renaming a property leaves its column name unchanged, and
        /// null values are yielded rather than skipped.
        /// </summary>
        public IEnumerable<(string ColumnName, object Value)> GetRowData()
        {
            yield return ("PtsIncidentId", PtsIncidentId);
            yield return ("IncidentType", IncidentType);
            yield return ("Severity", Severity);
            yield return ("Description", Description);
            yield return ("Details", Details);
            yield return ("Trigger", Trigger);
            yield return ("StartTimestampUtc", StartTimestampUtc);
            yield return ("EndTimestampUtc", EndTimestampUtc);
            yield return ("Duration", Duration);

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
        /// Renders as "Incident.Id: 42" for the incident with id 42.
        /// </summary>
        public override string ToString() => $"{nameof(Models.Incident)}.{nameof(Models.Incident.Id)}: {PtsIncidentId}";
    }

    /// <summary>
    /// Picks batches of incidents for the Incident data set and supplies a callback for marking
    /// them archived.
    /// </summary>
    public class IncidentArchiveSelector : ArchiveSelectorBase
    {
        /// <summary>
        /// Caps the rows per SelectDataAsync call, so 1,200 eligible incidents need at least three
        /// calls.
        /// </summary>
        private const int BATCH_SIZE = 500;
        private readonly IMasterServiceSession _dbSession;
        private readonly IClock _clock;

        public IncidentArchiveSelector(IMasterServiceSession dbSession, IClock clock, IQueryHelper queryHelper) : base(dbSession, queryHelper)
        {
            // The base constructor has already received dbSession and queryHelper before these
            // null checks run.
            _dbSession = dbSession ?? throw new ArgumentNullException(nameof(dbSession));
            _clock = clock ?? throw new ArgumentNullException(nameof(clock));
        }

        public override ArchiveDataSet DataSet => ArchiveDataSet.Incident;

        public async override Task<IArchiveDataSelectorResult> SelectDataAsync(DateTime olderThan, CancellationToken cancellationToken)
        {
            // Read once and captured by the mark callback, so the whole batch is marked with one
            // time. This is a separate clock reading from each row's ArchiveCreatedTimestampUtc.
            var now = _clock.UtcNow;

            var archiveData = await GetArchiveDataAsync(olderThan, BATCH_SIZE, cancellationToken);

            // The ids are copied into a list now, so the callback marks exactly this batch
            // whenever it runs.
            var idList = archiveData.Select(x => x.PtsIncidentId).ToList();

            // The callback is not invoked here; the consumer of the result decides when to run it
            // and with which token.
            return new ArchiveDataSelectorResult(DataSet, archiveData,
                cancel => MarkDataAsArchivedAsync<Models.Incident>(idList, now, cancel));
        }

        private async Task<IEnumerable<IncidentArchiveRow>> GetArchiveDataAsync(DateTime createdBefore, int maxResults, CancellationToken cancellationToken)
        {
            // The cutoff passes through EnsureUtcKind before it is compared against the UTC
            // columns.
            var createdBeforeUtc = createdBefore.EnsureUtcKind();

            // Loads at most maxResults incidents, ordered by id and untracked, with server and
            // environment eager-loaded. An incident qualifies only if its end is before the
            // cutoff, so a null end never matches. It must also have no archive timestamp, or one
            // older than the ArchiveInvalidatedTimestampUtc of its server or of its own
            // environment. The mapping runs in memory after ToListAsync, which allows the
            // null-conditional operators that expression trees reject.
            var archiveData = (await _dbSession.Context
                .Incidents
                .AsNoTracking()
                .Include(x => x.Server).ThenInclude(s => s.ServerEnvironment)
                .Include(x => x.ServerEnvironment)
                .Where(x => x.EndTimestampUtc < createdBeforeUtc)
                .Where(x => !x.ArchivedTimestampUtc.HasValue
                    || x.ArchivedTimestampUtc < x.Server.ArchiveInvalidatedTimestampUtc
                    || x.ArchivedTimestampUtc < x.ServerEnvironment.ArchiveInvalidatedTimestampUtc)

                .OrderBy(x => x.Id)
                .Take(maxResults)
                .ToListAsync(cancellationToken))

                .Select(x => new IncidentArchiveRow
                {
                    ArchiveCreatedTimestampUtc = _clock.UtcNow,
                    PtsIncidentId = x.Id,
                    StartTimestampUtc = x.StartTimestampUtc,
                    EndTimestampUtc = x.EndTimestampUtc,
                    Duration = x.EndTimestampUtc - x.StartTimestampUtc,
                    Description = x.Description,
                    Details = x.Details,
                    Trigger = x.Trigger,
                    Severity = x.Severity,
                    IncidentType = x.Type,
                    PtsServerId = x.ServerId,
                    ServerHostName = x.Server?.HostName,
                    ServerName = x.Server?.Name,
                    ServerDescription = x.Server?.Description,
                    PtsEnvironmentId = x.ServerEnvironmentId,
                    EnvironmentToken = x.ServerEnvironment?.Identifier,
                    EnvironmentName = x.ServerEnvironment?.Name,
                    TableauServerGatewayUrl = x.ServerEnvironment?.GatewayUrl
                });

            // Returned as a deferred Select over the loaded list, so each enumeration builds new
            // row objects and reads the clock again.
            return archiveData;
        }

        /// <summary>
        /// Pairs of model type and member whose values this data set copies, including the Server
        /// and ServerEnvironment navigations and the fields read through them.
        /// </summary>
        public static IEnumerable<(Type ModelType, string MemberName)> GetArchivedModelMemberNames()
        {
            yield return (typeof(Seldavex.PowerTools.Server.Data.Models.Incident), nameof(Models.Incident.StartTimestampUtc));
            yield return (typeof(Seldavex.PowerTools.Server.Data.Models.Incident), nameof(Models.Incident.EndTimestampUtc));
            yield return (typeof(Seldavex.PowerTools.Server.Data.Models.Incident), nameof(Models.Incident.Description));
            yield return (typeof(Seldavex.PowerTools.Server.Data.Models.Incident), nameof(Models.Incident.Details));
            yield return (typeof(Seldavex.PowerTools.Server.Data.Models.Incident), nameof(Models.Incident.Trigger));
            yield return (typeof(Seldavex.PowerTools.Server.Data.Models.Incident), nameof(Models.Incident.Severity));
            yield return (typeof(Seldavex.PowerTools.Server.Data.Models.Incident), nameof(Models.Incident.Type));

            yield return (typeof(Seldavex.PowerTools.Server.Data.Models.Incident), nameof(Models.Incident.ServerId));
            yield return (typeof(Seldavex.PowerTools.Server.Data.Models.Incident), nameof(Models.Incident.Server));
            yield return (typeof(Seldavex.PowerTools.Server.Data.Models.Incident), nameof(Models.Incident.ServerEnvironmentId));
            yield return (typeof(Seldavex.PowerTools.Server.Data.Models.Incident), nameof(Models.Incident.ServerEnvironment));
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
