/*
 * Binds the generic system user repository to this namespace's entity classes, SystemUser first,
 * and marks it ITableauRepository; the constructor only forwards args.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_4 {
	class SystemUserRepository : Repository.SystemUserRepository<SystemUser, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, Task, User, View, Workbook>, ISystemUserRepository
		, ITableauRepository {
		public SystemUserRepository( IDbContextRepositoryArgs args ) : base( args ) {
		}
	}
}
