/*
 * Closes the generic domain repository over this namespace's entity types and exposes it as
 * IDomainRepository. Domain comes first, then the other twelve alphabetically, matching the base's
 * type parameters.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;
using Seldavex.PowerTools.Repository.Tableau_2022_3;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal class DomainRepository : Repository.DomainRepository<Domain, BackgroundJob, Datasource, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>
        , IDomainRepository
	{
		public DomainRepository(IDbContextRepositoryArgs args) : base(args)
		{
		}
	}
}
