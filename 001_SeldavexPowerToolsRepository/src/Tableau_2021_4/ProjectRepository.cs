/*
 * Binds the generic project repository to this namespace's entity classes, Project first, and
 * marks it ITableauRepository; the constructor only forwards args.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_4 {
	class ProjectRepository : Repository.ProjectRepository<Project, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Schedule, Site, SystemUser, Task, User, View, Workbook>, IProjectRepository
		, ITableauRepository {
		public ProjectRepository( IDbContextRepositoryArgs args ) : base( args ) {
		}
	}
}
