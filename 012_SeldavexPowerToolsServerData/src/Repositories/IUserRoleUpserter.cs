/*
 * Declares one async role-upsert operation whose CancellationToken may be omitted.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public interface IUserRoleUpserter
    {
        Task UpsertRolesAsync(CancellationToken cancel = default(CancellationToken));
    }
}
