/*
 * Closes the generic historical event repository over HistoricalEvent alone, tagged
 * ITableauRepository; args pass straight to base.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_4 {
	class HistoricalEventRepository : Repository.HistoricalEventRepository<HistoricalEvent>, IHistoricalEventRepository
		, ITableauRepository {
		public HistoricalEventRepository( IDbContextRepositoryArgs args ) : base( args ) {
		}
	}
}
