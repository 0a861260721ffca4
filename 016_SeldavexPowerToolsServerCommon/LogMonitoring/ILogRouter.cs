using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Common.LogMonitoring
{
    /// <summary>
    /// Takes parsed entries on to where they go (the message queue, a file, another router).
    /// </summary>
    public interface ILogRouter<TLogMessage> where TLogMessage : ILogMessage
    {
        Task RouteAsync(IEnumerable<TLogMessage> messages, CancellationToken cancel);
    }
}
