using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Serialization;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// Uploads a file in chunks and commits it to the given endpoint.
    /// </summary>
    internal interface IWgServerPublisher
    {
        Task<IResult<T>> PublishAsync<T>(Stream stream, string commitEndpoint, Func<KeyInfo, IAuthInfo, object> buildCommitContent, Func<string, object> buildCommitQuery, ProgressDelegate progress, CancellationToken cancel);
    }
}
