/*
 * Closes the generic schedule repository over this namespace's entity types and exposes it as
 * IScheduleRepository. Schedule leads, then the other twelve alphabetically, matching the base's
 * type-parameter order.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;
using Seldavex.PowerTools.Repository.Tableau_2022_3;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal class ScheduleRepository : Repository.ScheduleRepository<Schedule, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Site, SystemUser, Task, User, View, Workbook>
        , IScheduleRepository
	{
		public ScheduleRepository(IDbContextRepositoryArgs args) : base(args)
		{
		}
	}
}
