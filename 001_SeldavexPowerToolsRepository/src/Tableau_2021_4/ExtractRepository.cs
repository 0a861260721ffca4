/*
 * Binds the generic extract repository to this namespace's entity classes, Extract first, and
 * marks it ITableauRepository; the constructor only forwards args.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_4 {
	class ExtractRepository : Repository.ExtractRepository<Extract, BackgroundJob, Datasource, Domain, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>, IExtractRepository
		, ITableauRepository {
		public ExtractRepository( IDbContextRepositoryArgs args ) : base( args ) {
		}
	}
}
