using System;

namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// A one-time token an agent presents to register with an environment, valid until it expires.
    /// </summary>
    public interface IMessageQueueBootstrapToken
    {
        int ServerEnvironmentId { get; }

        string Value { get; }

        DateTime ExpirationUtc { get; }
    }
}
