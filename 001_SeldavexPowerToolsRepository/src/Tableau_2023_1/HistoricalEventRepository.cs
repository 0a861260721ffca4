/*
 * Closes the generic historical-event repository over HistoricalEvent alone; the constructor only
 * forwards its arguments to the base.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal class HistoricalEventRepository : Seldavex.PowerTools.Repository.HistoricalEventRepository<HistoricalEvent>, IHistoricalEventRepository
    {
        public HistoricalEventRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
