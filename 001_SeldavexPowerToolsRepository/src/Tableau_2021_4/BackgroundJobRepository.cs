/*
 * Closes the generic background job repository over this namespace's entity classes and tags it
 * ITableauRepository; construction just forwards args.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_4 {
	class BackgroundJobRepository : Repository.BackgroundJobRepository<BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>, IBackgroundJobRepository
		, ITableauRepository {
		public BackgroundJobRepository( IDbContextRepositoryArgs args ) : base( args ) {
		}
	}
}
