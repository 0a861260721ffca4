/*
 * Immutable pair returned for an extract refresh: what kind of response came back and the status
 * of the job involved.
 */
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    internal class RefreshExtractsResponse : IRefreshExtractsResponse
    {
        public RefreshExtractsResponseType ResponseType { get; }
        public IJobStatus JobStatus { get; }

        public RefreshExtractsResponse(RefreshExtractsResponseType responseType, IJobStatus jobStatus)
        {
            ResponseType = responseType;
            JobStatus = jobStatus;
        }
    }
}
