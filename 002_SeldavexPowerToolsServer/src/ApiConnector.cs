/*
 * Declares an abstract connector whose subclasses asynchronously build a typed connection result
 * from the given connection options, honoring cancellation.
 */
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server
{
    internal abstract class ApiConnector<TConnection>
    {
        internal abstract Task<ConnectResult<TConnection>> ConnectAsync(
            TableauServerConnectionOptions options,
            CancellationToken cancel);
    }
}
