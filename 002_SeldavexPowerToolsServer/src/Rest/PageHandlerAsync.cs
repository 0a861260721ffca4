/*
 * Async counterpart of PageHandler that also takes a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest
{
    public delegate Task PageHandlerAsync<TData>(PageHandlerArgs<TData> args, CancellationToken cancel);
}
