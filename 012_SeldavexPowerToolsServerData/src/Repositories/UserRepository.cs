/*
 * Finds single users by username or by login provider and key, with optional eager loading that
 * BuildQuery applies before the filter, and checks existence by id.
 */
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class UserRepository : DbContextRepository<User, int>, IUserRepository
    {
        public UserRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }

        /// <summary>
        /// Both sides are lowercased, so "Alice" matches "alice"; SingleOrDefault returns null for
        /// no match and throws if two usernames differ only in case.
        /// </summary>
        public User GetByUsername(string username, params System.Func<IQueryable<User>, IQueryable<User>>[] eagerLoading)
        {
            var users = BuildQuery(eagerLoading)
                .Where(u => u.Username.ToLower() == username.ToLower());

            return GetResults(users)
                .SingleOrDefault();
        }

        /// <summary>
        /// Only user.Id is read; the user exists when GetByIdAsync returns a non-null row for that
        /// id.
        /// </summary>
        public async Task<bool> UserExistsAsync(User user, CancellationToken cancel)
        {
            return (await GetByIdAsync(user.Id, cancel)) != null;
        }

        /// <summary>
        /// Provider and key must both match, with no lowercasing applied here.
        /// </summary>
        public User GetByLoginProviderAndKey(string loginProvider, string providerKey, params System.Func<IQueryable<User>, IQueryable<User>>[] eagerLoading)
        {
            var users = BuildQuery(eagerLoading)
                .Where(u => u.LoginProvider == loginProvider && u.LoginProviderKey == providerKey);

            return GetResults(users)
                .SingleOrDefault();
        }

        /// <summary>
        /// Loads the user's ColorPalette and, through ThenInclude, that palette's ColorSwatches.
        /// </summary>
        public User GetByUsernameWithColors(string username)
        {
            return GetByUsername(username,
               x => x.Include(u => u.ColorPalette)
                  .ThenInclude(p => p.ColorSwatches));
        }
    }
}
