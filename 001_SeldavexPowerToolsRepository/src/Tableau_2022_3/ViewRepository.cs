/*
 * Closes the generic view repository over this namespace's entity types and exposes it as
 * IViewRepository. View leads, then the other twelve alphabetically, with each position binding a
 * base type parameter.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;
using Seldavex.PowerTools.Repository.Tableau_2022_3;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal class ViewRepository : Repository.ViewRepository<View, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, Workbook>
        , IViewRepository
	{
		public ViewRepository(IDbContextRepositoryArgs args) : base(args)
		{
		}

    }
}
