/*
 * Closes the generic hist-schedule repository over this namespace's entity types and exposes it as
 * IHistScheduleRepository. HistSchedule leads, then the other twelve alphabetically, matching the
 * base's parameter order.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;
using Seldavex.PowerTools.Repository.Tableau_2022_3;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal class HistScheduleRepository : Repository.HistScheduleRepository<HistSchedule, BackgroundJob, Datasource, Domain, Extract, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>
		, IHistScheduleRepository
	{
		public HistScheduleRepository(IDbContextRepositoryArgs args) : base(args)
		{
		}
	}
}
