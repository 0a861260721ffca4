/*
 * Closes the generic historical-event repository over this namespace's HistoricalEvent type alone
 * and forwards its args to the base.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    internal class HistoricalEventRepository
        : Seldavex.PowerTools.Repository.HistoricalEventRepository<HistoricalEvent>,
            IHistoricalEventRepository
    {
        public HistoricalEventRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }
    }
}
