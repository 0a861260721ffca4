/*
 * User repository keyed by int, with synchronous lookups by username and by login provider plus
 * key, and one async existence check that takes a whole User.
 */
using System;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Queries;
using Seldavex.PowerTools.Server.Data.Queries.Results;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public interface IUserRepository: IIdentifiableRepository<User, int>
    {
        User GetByUsernameWithColors(string username);
        /// <summary>
        /// eagerLoading is a params array of functions over IQueryable&lt;User&gt;, a parameter
        /// that GetByUsernameWithColors does not take.
        /// </summary>
        User GetByUsername(string username, params Func<IQueryable<User>, IQueryable<User>>[] eagerLoading);
        Task<bool> UserExistsAsync(User user, CancellationToken cancel);
        /// <summary>
        /// The provider and its key are passed as two separate strings.
        /// </summary>
        User GetByLoginProviderAndKey(string loginProvider, string providerKey, params Func<IQueryable<User>, IQueryable<User>>[] eagerLoading);
    }
}
