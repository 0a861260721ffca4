/*
 * Closes the generic workbook repository over this namespace's entity types and exposes it as
 * IWorkbookRepository. Workbook leads, then the other twelve alphabetically, matching the base's
 * parameter order.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;
using Seldavex.PowerTools.Repository.Tableau_2022_3;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal class WorkbookRepository : Repository.WorkbookRepository<Workbook, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View>
        , IWorkbookRepository
	{
		public WorkbookRepository(IDbContextRepositoryArgs args) : base(args)
		{
		}
	}
}
