/*
 * Closes the generic hist task repository over HistTask alone, tagged ITableauRepository; args
 * pass to base.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_4 {
	class HistTaskRepository : Repository.HistTaskRepository<HistTask>, IHistTaskRepository
		, ITableauRepository {
		public HistTaskRepository( IDbContextRepositoryArgs args ) : base( args ) {
		}
	}
}
