/*
 * Binds the generic datasource repository to this namespace's thirteen entity classes, Datasource
 * first, and forwards constructor args unchanged to the base.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_4 {
	class DatasourceRepository : Repository.DatasourceRepository<Datasource, BackgroundJob, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>, IDatasourceRepository
		, ITableauRepository {
		public DatasourceRepository( IDbContextRepositoryArgs args ) : base( args ) {
		}
	}
}
