/*
 * Repository for ExtractHealthThreshold rows keyed by Guid, with a bulk delete by age and two
 * reads per environment that return lists.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Dapper.FluentMap;
using Microsoft.Extensions.Logging;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Queries;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public interface IExtractHealthThresholdRepository : IIdentifiableRepository<ExtractHealthThreshold, Guid>
    {
        Task<int> BulkDeleteOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress, int commandTimeoutSeconds, CancellationToken cancel);
        /// <summary>
        /// Takes an environment id and minEffectiveAt as the lower bound on effective time.
        /// </summary>
        Task<List<ExtractHealthThreshold>> GetByEnvironmentEffectiveAtOrAfterAsync(int environmentId, DateTime minEffectiveAt, CancellationToken cancel);

        /// <summary>
        /// Takes only an environment id and returns every threshold row the query yields, as a
        /// list.
        /// </summary>
        Task<List<ExtractHealthThreshold>> GetAllByEnvironmentNewestFirstAsync(int environmentId, CancellationToken cancel);
    }
}
