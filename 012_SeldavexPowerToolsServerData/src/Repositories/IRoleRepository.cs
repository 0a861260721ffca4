using System.Threading;
using System.Threading.Tasks;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    /// <summary>
    /// Repository for performing common repository operations on authentication roles
    /// </summary>
    public interface IRoleRepository : IIdentifiableRepository<Role, int>
    {
        /// <summary>
        /// Gets a role by its name
        /// </summary>
        /// <param name="name">The name</param>
        Role GetByName(string name);

        /// <summary>
        /// Performs a query to determine whether or not the specified role exists in the system
        /// by comparing on the ID.
        /// </summary>
        /// <param name="role">The role</param>
        /// <param name="cancel">The cancellation token</param>
        Task<bool> RoleExistsAsync(Role role, CancellationToken cancel);
    }
}
