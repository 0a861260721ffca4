using System.Net;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// Why a background job failed.
    /// </summary>
    public interface IJobStatusError
    {
        string Message { get; }

        string Details { get; }

        HttpStatusCode? StatusCode { get; }
    }
}
