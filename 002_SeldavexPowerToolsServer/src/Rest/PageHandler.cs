/*
 * Synchronous callback that receives a page's arguments and returns nothing.
 */
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest
{
    public delegate void PageHandler<TData>(PageHandlerArgs<TData> args);
}
