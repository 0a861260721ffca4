using System;

namespace Seldavex.PowerTools.Server.Common
{
    /// <summary>
    /// Tells errors worth retrying from lasting ones.
    /// </summary>
    public interface ITransientErrorDetector
    {
        bool IsTransient(Exception exception);
    }
}
