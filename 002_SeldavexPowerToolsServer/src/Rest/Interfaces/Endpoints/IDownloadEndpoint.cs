/*
 * Generic download contract in which TResult must be an IDownloadResult, so each endpoint can
 * return its own richer result type. Both overloads save to filePath and report through the
 * progress delegate; one adds an includeExtract flag.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints
{
    public interface IDownloadEndpoint<TResult>
        where TResult : IDownloadResult
    {
        Task<TResult> DownloadAsync(Guid id, bool includeExtract, string filePath, ProgressDelegate progress, CancellationToken cancel);

        Task<TResult> DownloadAsync(Guid id, string filePath, ProgressDelegate progress, CancellationToken cancel);
    }
}
