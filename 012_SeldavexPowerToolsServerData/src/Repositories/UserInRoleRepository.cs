/*
 * Answers user-role membership questions by filtering the base repository's UserInRole results on
 * user and role ids.
 */
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Interfaces;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class UserInRoleRepository : DbContextRepository<UserInRole, int>, IUserInRoleRepository
    {
        public UserInRoleRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }

        /// <summary>
        /// SingleOrDefault returns null when the pair is absent and throws if more than one row
        /// matches it.
        /// </summary>
        public UserInRole GetByUserAndRole(User user, Role role)
        {
            return GetResults(BuildQuery())
                .SingleOrDefault(u => u.UserId == user.Id && u.RoleId == role.Id);
        }

        /// <summary>
        /// Returns just the role id of each of the user's rows, one entry per matching row.
        /// </summary>
        public List<int> GetRolesByUser(User user)
        {
            return GetResults(BuildQuery())
                .Where(u => u.UserId == user.Id)
                .Select(uir => uir.RoleId)
                .ToList();
        }

        /// <summary>
        /// The first ToList materializes the matching rows before they are projected to user ids.
        /// </summary>
        public List<int> GetUsersByRole(Role role)
        {
            return GetResults(BuildQuery())
                .Where(u => u.RoleId == role.Id)
                .ToList()
                .Select(uir => uir.UserId)
                .ToList();
        }

        /// <summary>
        /// Any stops at the first matching row and returns false when none exist.
        /// </summary>
        public bool UserIsInRole(User user, Role role)
        {
            return GetResults(BuildQuery())
                .Where(u => u.UserId == user.Id && u.RoleId == role.Id)
                .Any();
        }
    }
}
