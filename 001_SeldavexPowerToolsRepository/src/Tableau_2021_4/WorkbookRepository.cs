/*
 * Binds the generic workbook repository to this namespace's entity classes, Workbook first, and
 * marks it ITableauRepository; the constructor only forwards args.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_4 {
	class WorkbookRepository : Repository.WorkbookRepository<Workbook, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View>, IWorkbookRepository
		, ITableauRepository {
		public WorkbookRepository( IDbContextRepositoryArgs args ) : base( args ) {
		}
	}
}
