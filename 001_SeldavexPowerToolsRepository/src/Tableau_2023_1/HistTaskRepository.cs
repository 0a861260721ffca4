/*
 * Closes the generic hist-task repository over HistTask alone; the constructor only forwards its
 * arguments to the base.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal class HistTaskRepository : Seldavex.PowerTools.Repository.HistTaskRepository<HistTask>, IHistTaskRepository
    {
        public HistTaskRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
