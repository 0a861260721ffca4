/*
 * Binds the generic site repository to this namespace's thirteen entity classes, Site first, and
 * marks it ITableauRepository; the constructor only forwards args to base.
 */
using System.Linq.Expressions;
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_4 {
	class SiteRepository : Repository.SiteRepository<Site, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, SystemUser, Task, User, View, Workbook>, ISiteRepository
		, ITableauRepository {
		public SiteRepository( IDbContextRepositoryArgs args ) : base( args ) {
		}
	}
}
