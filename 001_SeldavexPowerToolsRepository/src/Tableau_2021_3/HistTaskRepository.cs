/*
 * Binds the generic HistTask repository to this namespace's HistTask, its only type argument, and
 * forwards its constructor arguments to the base.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
    internal class HistTaskRepository : Seldavex.PowerTools.Repository.HistTaskRepository<HistTask>, IHistTaskRepository, ITableauRepository
    {
        public HistTaskRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
