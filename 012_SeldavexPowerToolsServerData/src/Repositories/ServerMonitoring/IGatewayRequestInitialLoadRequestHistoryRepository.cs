/*
 * Repository for GatewayRequestInitialLoadRequestHistory rows keyed by long. It offers a bulk
 * delete that keeps a count of rows, a count per view, a delete by view ids and a read of the
 * newest rows for several views.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Dapper.FluentMap;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Queries;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public interface IGatewayRequestInitialLoadRequestHistoryRepository: IIdentifiableRepository<GatewayRequestInitialLoadRequestHistory, long>
    {
        /// <summary>
        /// Takes a command timeout in seconds and countToKeep, and returns an int.
        /// </summary>
        Task<int> BulkDeleteKeepingNewestAsync(int commandTimeoutSeconds, int countToKeep, CancellationToken cancellationToken);

        int CountByViewId(long viewId);
        Task<int> DeleteAllHistoryForViewsByIdsAsync(List<long> ids, CancellationToken cancel);
        /// <summary>
        /// Returns a dictionary from view id to a list of rows, with one count given for the whole
        /// call.
        /// </summary>
        Task<Dictionary<long, List<GatewayRequestInitialLoadRequestHistory>>> GetNewestByViewIdsAsync(List<long> viewIds, int count, CancellationToken cancel);
    }
}
