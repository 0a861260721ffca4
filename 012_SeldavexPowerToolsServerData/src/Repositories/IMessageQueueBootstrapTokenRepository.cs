using System.Threading;
using System.Threading.Tasks;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    /// <summary>
    /// Simple repository created to look up message queue bootstrap tokens
    /// </summary>
    public interface IMessageQueueBootstrapTokenRepository : IIdentifiableRepository<MessageQueueBootstrapToken, int>
    {
        /// <summary>
        /// Creates a token for the given environment ID
        /// </summary>
        /// <param name="environmentId">The environment ID</param>
        /// <param name="cancel">The cancellation token</param>
        Task<IMessageQueueBootstrapToken> CreateTokenAsync(int environmentId, CancellationToken cancel);

        /// <summary>
        /// Loads a message queue bootstrap token by its value
        /// </summary>
        /// <param name="tokenValue">The token value</param>
        /// <param name="environmentId">Environment ID</param>
        /// <param name="cancel">The cancellation token</param>
        Task<IMessageQueueBootstrapToken> LoadTokenByValueAsync(string tokenValue, int environmentId, CancellationToken cancel);

        /// <summary>
        /// Deletes expired tokens
        /// </summary>
        /// <param name="cancel">The cancellation token</param>
        Task DeleteExpiredTokensAsync(CancellationToken cancel);
    }
}
