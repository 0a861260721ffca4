/*
 * Binds the generic view repository to this namespace's entity classes, View first, and marks it
 * ITableauRepository; args pass to base.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_4 {
	class ViewRepository : Repository.ViewRepository<View, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, Workbook>, IViewRepository
		, ITableauRepository {
		public ViewRepository( IDbContextRepositoryArgs args ) : base( args ) {
		}
	}
}
