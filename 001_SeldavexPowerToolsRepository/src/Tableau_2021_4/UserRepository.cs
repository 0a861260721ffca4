/*
 * Binds the generic user repository to this namespace's entity classes, User first, and marks it
 * ITableauRepository; args pass to base.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_4 {
	class UserRepository : Repository.UserRepository<User, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, View, Workbook>, IUserRepository
		, ITableauRepository {
		public UserRepository( IDbContextRepositoryArgs args ) : base( args ) {
		}
	}
}
