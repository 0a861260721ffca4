using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Configuration;

namespace Seldavex.PowerTools.Server.Common.Messaging
{
    public interface IMessageQueueConnectionTester
    {
        /// <summary>
        /// Whether a connection to the broker <paramref name="mqConfig"/> names can be opened.
        /// </summary>
        Task<bool> TestConnectionAsync(MessageQueueClientConfiguration mqConfig, CancellationToken cancel);
    }
}
