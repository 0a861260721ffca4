/*
 * Looks up roles by case-insensitive name and checks whether a role exists by its Id.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class RoleRepository : DbContextIdentifiableRepository<Role, int>, IRoleRepository
    {
        public RoleRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }

        public Role GetByName(string name)
        {
            // Both sides are lower-cased, so "Admin" and "admin" match. SingleOrDefault throws if
            // two stored names differ only in case.
            var query = BuildQuery().Where(r => r.Name.ToLower() == name.ToLower());
            return GetResults(query).SingleOrDefault();
        }

        public async Task<bool> RoleExistsAsync(Role role, CancellationToken cancel)
        {
            // Only the Id is checked; the role's other fields are ignored.
            var r = await GetByIdAsync(role.Id, cancel);
            return r != null;
        }
    }
}
