/*
 * Closes the generic project repository over this namespace's entity types and exposes it as
 * IProjectRepository. Project leads, then the other twelve alphabetically, with each position
 * binding a base type parameter.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;
using Seldavex.PowerTools.Repository.Tableau_2022_3;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal class ProjectRepository : Repository.ProjectRepository<Project, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Schedule, Site, SystemUser, Task, User, View, Workbook>
        , IProjectRepository
	{
		public ProjectRepository(IDbContextRepositoryArgs args) : base(args)
		{
		}
	}
}
