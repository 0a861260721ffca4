using System;

namespace Seldavex.PowerTools.Server.Common.Host
{
    /// <summary>
    /// Keeps a second instance of a hosted application from running.
    /// </summary>
    public interface ISingleInstanceAppGuard
    {
        /// <summary>
        /// Claims the single instance; <paramref name="canStart"/> is false when another instance holds it. Dispose the result to release the claim.
        /// </summary>
        IDisposable TryBegin(out bool canStart);
    }
}
