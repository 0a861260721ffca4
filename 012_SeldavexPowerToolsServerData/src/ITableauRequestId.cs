using System;

namespace Seldavex.PowerTools.Server.Data
{
    /// <summary>
    /// A row that carries the request id the monitored server gave a request, and when it happened.
    /// </summary>
    public interface ITableauRequestId
    {
        string TableauRequestId { get; }

        DateTime TimestampUtc { get; }
    }
}
