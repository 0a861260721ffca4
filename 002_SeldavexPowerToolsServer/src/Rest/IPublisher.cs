/*
 * Publishes content read from a stream. The caller supplies the commit endpoint, the commit body
 * and a function that maps a string to the commit query.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest
{
    public interface IPublisher
    {
        Task<IResult<T>> PublishAsync<T>(Stream stream, string commitEndpoint, object commitContent, Func<string,object> buildCommitQuery, CancellationToken cancel);
    }
}
