/*
 * Closes the generic HistTask repository over this namespace's HistTask type alone and forwards
 * its args to the base constructor.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    internal class HistTaskRepository
        : Seldavex.PowerTools.Repository.HistTaskRepository<HistTask>,
            IHistTaskRepository
    {
        public HistTaskRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }
    }
}
