/*
 * Starts an extract refresh for a content item by Guid and returns the resulting job.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints
{
    public interface IExtractRefreshEndpoint
    {
        Task<IResult<IJob>> RefreshExtractsAsync(Guid contentId, CancellationToken cancel);
    }
}
