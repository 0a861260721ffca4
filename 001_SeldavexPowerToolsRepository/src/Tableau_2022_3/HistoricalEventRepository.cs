/*
 * Closes the generic historical-event repository over the single HistoricalEvent entity and
 * exposes it as IHistoricalEventRepository. The constructor passes args straight to the base.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;
using Seldavex.PowerTools.Repository.Tableau_2022_3;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal class HistoricalEventRepository : Repository.HistoricalEventRepository<HistoricalEvent>
        , IHistoricalEventRepository
	{
		public HistoricalEventRepository(IDbContextRepositoryArgs args) : base(args)
		{
		}
	}
}
