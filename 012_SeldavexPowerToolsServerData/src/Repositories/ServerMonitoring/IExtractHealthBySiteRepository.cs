/*
 * Repository for ExtractHealthBySite rows keyed by Guid. It has a bulk delete by age that reports
 * progress through IProgress<ResultCountCommandProgress> and returns an int, plus a rewrite call.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Dapper.FluentMap;
using Microsoft.Extensions.Logging;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Queries;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public interface IExtractHealthBySiteRepository : IIdentifiableRepository<ExtractHealthBySite, Guid>
    {
        Task<int> BulkDeleteOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress, int commandTimeoutSeconds, CancellationToken cancel);
        /// <summary>
        /// Receives selection criteria, a set of site ids and an hour span from startHour to
        /// endHour, instead of ready rows as the by-content repository does, and its timeout is a
        /// TimeSpan.
        /// </summary>
        Task RewriteRowsAsync(IReadOnlySet<long> siteIds, DateTime startHour, DateTime endHour, TimeSpan timeout, CancellationToken cancel);
    }
}
