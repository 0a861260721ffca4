/*
 * Binds the generic historical-event repository to this namespace's HistoricalEvent, its only type
 * argument. Its constructor forwards its arguments to the base.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
    internal class HistoricalEventRepository : Seldavex.PowerTools.Repository.HistoricalEventRepository<HistoricalEvent>, IHistoricalEventRepository, ITableauRepository
    {
        public HistoricalEventRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
