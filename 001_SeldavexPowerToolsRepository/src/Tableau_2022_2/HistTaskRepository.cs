/*
 * Specializes the shared HistTask repository for this namespace's HistTask type, forwarding its
 * arguments to the base.
 */
using Seldavex.PowerTools.Data.EntityFramework;
namespace Seldavex.PowerTools.Repository.Tableau_2022_2
{
    internal class HistTaskRepository : Seldavex.PowerTools.Repository.HistTaskRepository<HistTask>, IHistTaskRepository
    {
        public HistTaskRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
