/*
 * Closes the generic system-user repository over this namespace's entity types and exposes it as
 * ISystemUserRepository. SystemUser leads, then the other twelve alphabetically, matching the
 * base's parameter order.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;
using Seldavex.PowerTools.Repository.Tableau_2022_3;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal class SystemUserRepository : Repository.SystemUserRepository<SystemUser, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, Task, User, View, Workbook>
        , ISystemUserRepository
	{
		public SystemUserRepository(IDbContextRepositoryArgs args) : base(args)
		{
		}
	}
}
