/*
 * Stores, loads and purges message-queue bootstrap tokens for server environments. Each token gets
 * a random hex value and an expiry one day after the injected clock's current time, which is saved
 * at once. DeleteExpiredTokensAsync removes tokens using the same clock, and LoadTokenByValueAsync
 * finds a token by value within one environment. It does not check expiry itself.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Text;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class MessageQueueBootstrapTokenRepository :
        DbContextRepository<MessageQueueBootstrapToken, int>, IMessageQueueBootstrapTokenRepository
    {
        private readonly IClock _clock;
        
        public MessageQueueBootstrapTokenRepository(IDbContextRepositoryArgs args, IClock clock) : base(args)
        {
            _clock = Guard.AgainstNull(clock, nameof(clock));
        }

        public async Task<IMessageQueueBootstrapToken> CreateTokenAsync(int environmentId, CancellationToken cancel)
        {
            var token = Create();
            token.ServerEnvironmentId = environmentId;
            // The clock is injected, so expiry follows whatever time the IClock reports.
            token.ExpirationUtc = _clock.UtcNow.AddDays(1);
            
            // 32 bytes from the cryptographic random generator give a 64-character hex value.
            var bytes = new byte[32];
            RandomNumberGenerator.Fill(bytes);
            token.Value = BinaryStringFormat.Hex.ConvertToString(bytes);

            // The token is saved before it is returned, so its value can be looked up as soon as
            // the caller has it.
            await Session.SaveChangesAsync(cancel);
            return token;
        }

        public async Task DeleteExpiredTokensAsync(CancellationToken cancel)
        {
            // Taking the time once gives every token the same cutoff for this pass.
            var now = _clock.UtcNow;
            
            // A token whose expiry equals now counts as expired. Matching entities are loaded and
            // then removed in one save.
            DbSet.RemoveRange(
                GetResults(BuildQuery()
                    .Where(t => t.ExpirationUtc <= now))
                );

            await Session.SaveChangesAsync(cancel);
        }

        public async Task<IMessageQueueBootstrapToken> LoadTokenByValueAsync(string tokenValue,
            int environmentId,
            CancellationToken cancel)
        {
            // Both value and environment must match, so a correct value under another environment
            // returns null. More than one match throws, because SingleOrDefault is used.
            return await BuildQuery()
                .SingleOrDefaultAsync(token => token.Value == tokenValue && token.ServerEnvironmentId == environmentId,
                    cancel);
        }
    }
}
