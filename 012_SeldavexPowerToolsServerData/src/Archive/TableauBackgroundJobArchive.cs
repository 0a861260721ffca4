/*
 * Turns finished Tableau background jobs into flat archive rows. Each row also copies the names
 * and ids of the job's site, extract refresh, Tableau process, server and environment.
 * SelectDataAsync fetches one batch of unarchived jobs that ended at or before the cutoff and
 * keeps their ids. It returns the rows together with a callback that passes those ids and one
 * timestamp to MarkDataAsArchivedAsync. Nothing is marked until the caller invokes that callback.
 * Each row lists its columns through GetRowData as name and value pairs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Archive
{
    public class TableauBackgroundJobArchiveRow : IArchiveDataRow
    {
       /// <summary>
       /// Fixed at 1 for every row of this type, and not among the columns GetRowData yields.
       /// </summary>
       public int DataSetSchemaVersion => 1;

        /// <summary>
        /// Set from the clock when GetArchiveDataAsync projects the row, not taken from the job.
        /// </summary>
        public DateTime ArchiveCreatedTimestampUtc { get; set; }

        public long PtsJobId { get; set; }
        public TableauBackgroundJobType JobType { get; set; }

        public string JobName { get; set; }

        public DateTime? StartTimestampUtc { get; set; }

        public DateTime? EndTimestampUtc { get; set; }

        /// <summary>
        /// End minus start, and null when either timestamp is null; a job that started at 10:00:00
        /// and ended at 10:05:30 UTC holds 00:05:30.
        /// </summary>
        public TimeSpan? Duration { get; set; }

        public TableauBackgroundJobStatus JobStatus { get; set; }

        public string JobErrorMessage { get; set; }

        public int? TableauJobId { get; set; }

        public long? TableauEntityId { get; set; }

        public ExtractRefreshEntityType? TableauEntityType { get; set; }

        public string TableauEntityName { get; set; }

        public long? PtsSiteId { get; set; }

        public string SiteContentUrl { get; set; }

        public string SiteName { get; set; }

        public int? TableauSiteId { get; set; }

        public Guid? TableauSiteLuid { get; set; }

        public int? PtsServerId { get; set; }

        public string ServerHostName { get; set; }

        public string ServerName { get; set; }

        public string ServerDescription { get; set; }
        
        public int? PtsProcessId { get; set; }

        public TableauProcessType? ProcessType { get; set; }

        public uint? ProcessIndex { get; set; }
        
        public int PtsEnvironmentId { get; set; }
        
        public string EnvironmentToken { get; set; }

        public string EnvironmentName { get; set; }

        public string TableauServerGatewayUrl { get; set; }

        /// <summary>
        /// Yields column name and value pairs in a fixed order, with ArchiveCreatedTimestampUtc
        /// last. Names come from nameof, so renaming a property renames its column. A null nullable
        /// property yields a null value.
        /// </summary>
        public IEnumerable<(string ColumnName, object Value)> GetRowData()
        {
            yield return (nameof(this.PtsJobId), this.PtsJobId);
            yield return (nameof(this.JobType), this.JobType);
            yield return (nameof(this.JobName), this.JobName);
            yield return (nameof(this.StartTimestampUtc), this.StartTimestampUtc);
            yield return (nameof(this.EndTimestampUtc), this.EndTimestampUtc);
            yield return (nameof(this.Duration), this.Duration);
            yield return (nameof(this.JobStatus), this.JobStatus);
            yield return (nameof(this.JobErrorMessage), this.JobErrorMessage);
            yield return (nameof(this.TableauJobId), this.TableauJobId);
            yield return (nameof(this.TableauEntityId), this.TableauEntityId);
            yield return (nameof(this.TableauEntityType), this.TableauEntityType);
            yield return (nameof(this.TableauEntityName), this.TableauEntityName);
            yield return (nameof(this.PtsSiteId), this.PtsSiteId);
            yield return (nameof(this.SiteContentUrl), this.SiteContentUrl);
            yield return (nameof(this.SiteName), this.SiteName);
            yield return (nameof(this.TableauSiteId), this.TableauSiteId);
            yield return (nameof(this.TableauSiteLuid), this.TableauSiteLuid);
            yield return (nameof(this.PtsServerId), this.PtsServerId);
            yield return (nameof(this.ServerHostName), this.ServerHostName);
            yield return (nameof(this.ServerName), this.ServerName);
            yield return (nameof(this.ServerDescription), this.ServerDescription);
            yield return (nameof(this.PtsEnvironmentId), this.PtsEnvironmentId);
            yield return (nameof(this.EnvironmentToken), this.EnvironmentToken);
            yield return (nameof(this.EnvironmentName), this.EnvironmentName);
            yield return (nameof(this.TableauServerGatewayUrl), this.TableauServerGatewayUrl);
            yield return (nameof(this.ArchiveCreatedTimestampUtc), this.ArchiveCreatedTimestampUtc);
        }

        /// <summary>
        /// Identifies the row by its source job; a row with PtsJobId 42 prints
        /// "TableauBackgroundJob.Id: 42".
        /// </summary>
        public override string ToString()
        {
            return $"{nameof(TableauBackgroundJob)}.{nameof(TableauBackgroundJob.Id)}: {this.PtsJobId}";
        }
    }

    /// <summary>
    /// Selects the background job data set for archiving, at most BATCH_SIZE jobs per call.
    /// </summary>
    public class TableauBackgroundJobArchiveSelector : ArchiveSelectorBase
    {
        /// <summary>
        /// Limits the max number of rows requested from the database by the query.
        /// </summary>
        private const int BATCH_SIZE = 500;

        private readonly IMasterServiceSession _dbSession;
        private readonly IClock _clock;

        public TableauBackgroundJobArchiveSelector(IMasterServiceSession dbSession, IClock clock, IQueryHelper queryHelper)
            : base(dbSession, queryHelper)
        {
            this._dbSession = dbSession ?? throw new ArgumentNullException(nameof(dbSession));
            this._clock = clock ?? throw new ArgumentNullException(nameof(clock));
        }

        public override ArchiveDataSet DataSet => ArchiveDataSet.BackgroundJob;

        public override async Task<IArchiveDataSelectorResult> SelectDataAsync(DateTime olderThan, CancellationToken cancellationToken)
        {
            // Read once, before the query, so every id in the batch is later marked with the same
            // timestamp.
            var timestampUtc = this._clock.UtcNow;

            // Returns at most 500 rows, lowest job ids first. An empty batch still gives a result
            // whose callback receives an empty id list.
            var rows = await this.GetArchiveDataAsync(olderThan, BATCH_SIZE, cancellationToken);
            
            // we gather the list of ids before the callback is hit so the callback won't have
            // access to the rows themselves, which is not ideal for a callback
            var idList = rows.Select(x => x.PtsJobId).ToList();

            // The lambda captures the id list and the timestamp, so marking covers exactly the
            // jobs selected here, even if the rows are enumerated again later.
            return new ArchiveDataSelectorResult(this.DataSet, rows, ct =>
                this.MarkDataAsArchivedAsync<TableauBackgroundJob>(idList, timestampUtc, ct));
        }

        /// <summary>
        /// Runs one query with eager loads, then projects each job into a row. The Select is
        /// deferred, so each enumeration of the result builds new row objects and reads the clock
        /// again.
        /// </summary>
        private async Task<IEnumerable<TableauBackgroundJobArchiveRow>> GetArchiveDataAsync(DateTime createdBefore, int maxResults, CancellationToken cancellationToken)
        {
            // ToUniversalTime treats a Local or Unspecified cutoff as local time and leaves a Utc
            // one unchanged, so the filter below compares UTC values.
            var createdBeforeUtc = createdBefore.ToUniversalTime();
            // The includes load site, extract refresh, process with its server, and environment in
            // this same query, so the projection needs no further loads. The filter keeps jobs
            // with no archived timestamp whose end time is at or before the cutoff. Ordering by Id
            // before Take makes each batch the lowest matching ids rather than an order left to
            // the database.
            var jobs = await this._dbSession.Context.Set<TableauBackgroundJob>()
                .Include(job => job.Environment).Include(job => job.Site).Include(job => job.ExtractRefresh)
                .Include(job => job.TableauProcess).ThenInclude(process => process.Server)
                .Where(job => job.EndTimestampUtc <= createdBeforeUtc && job.ArchivedTimestampUtc == null)
                .OrderBy(job => job.Id)
                .Take(maxResults)
                .ToListAsync(cancellationToken);
            // Pairs each job with its loaded extract refresh; for a job without one it is null,
            // and the three Tableau entity columns stay null.
            var results = jobs.Select(job => new { Job = job, ExtractRefresh = job.ExtractRefresh });

	       return results.AsEnumerable().Select(x => new TableauBackgroundJobArchiveRow {
                ArchiveCreatedTimestampUtc = this._clock.UtcNow,
                PtsJobId = x.Job.Id,
                StartTimestampUtc = x.Job.StartTimestampUtc,
                EndTimestampUtc = x.Job.EndTimestampUtc,
                Duration = x.Job.EndTimestampUtc - x.Job.StartTimestampUtc,
                TableauJobId = x.Job.TableauJobId,
                JobErrorMessage = x.Job.ErrorMessage,
                JobName = x.Job.Name,
                JobStatus = x.Job.Status,
                JobType = x.Job.Type,
                TableauEntityId = (long?)x.ExtractRefresh?.TableauEntityId,
                TableauEntityType = x.ExtractRefresh?.TableauEntityType,
                TableauEntityName = x.ExtractRefresh?.TableauEntityName,
                PtsSiteId = x.Job?.SiteId,
                SiteContentUrl = x.Job?.Site?.ContentUrl,
                SiteName = x.Job?.Site?.MakeTableauGraphNameContent(),
                TableauSiteId = x.Job?.Site?.TableauSiteId,
                TableauSiteLuid = x.Job?.Site?.TableauSiteLuid,
                PtsEnvironmentId = x.Job.EnvironmentId,
                EnvironmentToken = x.Job.Environment?.Identifier,
                EnvironmentName = x.Job.Environment?.Name,
                TableauServerGatewayUrl = x.Job.Environment?.GatewayUrl,
                PtsProcessId = x.Job.TableauProcessId,
                ProcessType = x.Job.TableauProcess?.Type,
                ProcessIndex = x.Job.TableauProcess?.Index,
                PtsServerId = x.Job.TableauProcess?.ServerId,
                ServerHostName = x.Job.TableauProcess?.Server.HostName,
                ServerName = x.Job.TableauProcess?.Server.Name,
                ServerDescription = x.Job.TableauProcess?.Server.Description,
            });
        }

        /// <summary>
        /// Yields a fixed list of model type and property name pairs covering TableauBackgroundJob,
        /// ExtractRefresh, Server and ServerEnvironment. The list is built with nameof, so renamed
        /// properties stay in step with it.
        /// </summary>
        public static IEnumerable<(Type modelType, string propertyName)> GetArchivedModelMemberNames()
        {
            yield return (typeof(TableauBackgroundJob), nameof(TableauBackgroundJob.StartTimestampUtc));
            yield return (typeof(TableauBackgroundJob), nameof(TableauBackgroundJob.EndTimestampUtc));
            yield return (typeof(TableauBackgroundJob), nameof(TableauBackgroundJob.TableauJobId));
            yield return (typeof(TableauBackgroundJob), nameof(TableauBackgroundJob.ErrorMessage));
            yield return (typeof(TableauBackgroundJob), nameof(TableauBackgroundJob.Name));
            yield return (typeof(TableauBackgroundJob), nameof(TableauBackgroundJob.Status));
            yield return (typeof(TableauBackgroundJob), nameof(TableauBackgroundJob.Type));
            yield return (typeof(TableauBackgroundJob), nameof(TableauBackgroundJob.EnvironmentId));
            yield return (typeof(TableauBackgroundJob), nameof(TableauBackgroundJob.Environment));
            yield return (typeof(TableauBackgroundJob), nameof(TableauBackgroundJob.TableauProcessId));
            yield return (typeof(TableauBackgroundJob), nameof(TableauBackgroundJob.TableauProcess));
            yield return (typeof(TableauBackgroundJob), nameof(TableauBackgroundJob.SiteId));
            yield return (typeof(TableauBackgroundJob), nameof(TableauBackgroundJob.Site));
            yield return (typeof(ExtractRefresh), nameof(ExtractRefresh.TableauEntityId));
            yield return (typeof(ExtractRefresh), nameof(ExtractRefresh.TableauEntityName));
            yield return (typeof(ExtractRefresh), nameof(ExtractRefresh.TableauEntityType));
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
