/*
 * Binds the generic domain repository to this namespace's entity classes, Domain first, and marks
 * it ITableauRepository; the constructor only forwards args.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_4 {
	class DomainRepository : Repository.DomainRepository<Domain, BackgroundJob, Datasource, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>, IDomainRepository
		, ITableauRepository {
		public DomainRepository( IDbContextRepositoryArgs args ) : base( args ) {
		}
	}
}
