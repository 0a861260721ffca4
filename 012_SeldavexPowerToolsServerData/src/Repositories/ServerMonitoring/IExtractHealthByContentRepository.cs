/*
 * Repository for ExtractHealthByContent rows keyed by Guid, with a bulk delete by age that reports
 * progress and a rewrite of a given set of rows.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public interface IExtractHealthByContentRepository : IIdentifiableRepository<ExtractHealthByContent, Guid>
    {
        Task<int> BulkDeleteOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress, int commandTimeoutSeconds, CancellationToken cancel);
        /// <summary>
        /// The timeout here is a TimeSpan, while BulkDeleteOlderThanAsync takes whole seconds.
        /// </summary>
        Task RewriteRowsAsync(IReadOnlyList<ExtractHealthByContent> rows, TimeSpan timeout, CancellationToken cancel);
    }
}
