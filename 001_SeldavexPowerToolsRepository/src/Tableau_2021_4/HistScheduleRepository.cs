/*
 * Binds the generic hist schedule repository to this namespace's entity classes, HistSchedule
 * first, and marks it ITableauRepository; the constructor only forwards args to base.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_4 {
	class HistScheduleRepository : Repository.HistScheduleRepository<HistSchedule, BackgroundJob, Datasource, Domain, Extract, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>, IHistScheduleRepository
		, ITableauRepository {
		public HistScheduleRepository( IDbContextRepositoryArgs args ) : base( args ) {
		}
	}
}
