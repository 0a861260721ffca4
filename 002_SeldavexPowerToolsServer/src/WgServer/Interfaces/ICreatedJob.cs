using System;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// A job the server queued, with the interval to poll it at.
    /// </summary>
    public interface ICreatedJob
    {
        Guid Luid { get; }

        TimeSpan PollingInterval { get; }
    }
}
