/*
 * Binds the generic task repository to this namespace's entity classes, Task first, and marks it
 * ITableauRepository; args pass to base.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_4 {
	class TaskRepository : Repository.TaskRepository<Task, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, User, View, Workbook>, ITaskRepository
		, ITableauRepository {
		public TaskRepository( IDbContextRepositoryArgs args ) : base( args ) {
		}
	}
}
