using System.IO.Abstractions;
using Seldavex.PowerTools.Configuration;

namespace Seldavex.PowerTools.Server.Common.Messaging
{
    /// <summary>
    /// Checks that a message queue configuration has what its way of signing in needs, before a connection is tried.
    /// </summary>
    public interface IMessageQueueAuthenticationValidator
    {
        /// <summary>
        /// Throws an <see cref="System.InvalidOperationException"/> naming what is missing.
        /// </summary>
        void Validate(MessageQueueClientConfiguration mqConfig, IFileSystem fileSystem);
    }
}
