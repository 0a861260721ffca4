using System;

namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// A one-time token an agent presents to fetch its message queue settings, valid until it expires.
    /// </summary>
    public interface IMessageQueueBootstrapToken
    {
        int ServerEnvironmentId { get; }

        DateTime ExpirationUtc { get; }

        string Value { get; }
    }
}
