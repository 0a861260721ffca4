/*
 * Closes the generic user repository over this namespace's entity types and exposes it as
 * IUserRepository. User leads, then the other twelve alphabetically, matching the base's
 * type-parameter positions.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;
using Seldavex.PowerTools.Repository.Tableau_2022_3;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal class UserRepository : Repository.UserRepository<User, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, View, Workbook>
        , IUserRepository
	{
		public UserRepository(IDbContextRepositoryArgs args) : base(args)
		{
		}
	}
}
