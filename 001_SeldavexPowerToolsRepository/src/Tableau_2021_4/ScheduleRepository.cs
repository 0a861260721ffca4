/*
 * Binds the generic schedule repository to this namespace's entity classes, Schedule first, and
 * marks it ITableauRepository; the constructor only forwards args.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_4 {
	class ScheduleRepository : Repository.ScheduleRepository<Schedule, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Site, SystemUser, Task, User, View, Workbook>, IScheduleRepository
		, ITableauRepository {
		public ScheduleRepository( IDbContextRepositoryArgs args ) : base( args ) {
		}
	}
}
