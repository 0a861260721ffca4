/*
 * Specializes the shared historical event repository for this namespace's HistoricalEvent type,
 * passing the constructor arguments unchanged to the base.
 */
using Seldavex.PowerTools.Data.EntityFramework;
namespace Seldavex.PowerTools.Repository.Tableau_2022_2
{
    internal class HistoricalEventRepository : Seldavex.PowerTools.Repository.HistoricalEventRepository<HistoricalEvent>, IHistoricalEventRepository
    {
        public HistoricalEventRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
