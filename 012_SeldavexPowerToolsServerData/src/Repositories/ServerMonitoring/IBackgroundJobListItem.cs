/*
 * Read-only shape of a background-job list row, exposing the job's identity, status, type, timing,
 * site and linked extract refresh.
 */
using System;

using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Queries;
using TableauModels = Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public interface IBackgroundJobListItem
    {
        long JobId { get; }

        string Name { get; }

        /// <summary>
        /// All three timestamps and Duration are nullable, so a row may lack any of them.
        /// </summary>
        DateTime? CreatedAtUtc { get; }

        DateTime? StartTimestampUtc { get; }

        DateTime? EndTimestampUtc { get; }

        TableauBackgroundJobStatus Status { get; }

        /// <summary>
        /// Resolved through the TableauModels alias to the Common models namespace, not to the Data
        /// models namespace.
        /// </summary>
        TableauModels.TableauBackgroundJobType JobType { get; }

        TimeSpan? Duration { get; }
        /// <summary>
        /// Nullable, unlike JobId.
        /// </summary>
        int? TableauJobId { get; }

        ListQueryTableauSite Site { get; }

        IExtractRefresh ExtractRefresh { get; }
    }
}
