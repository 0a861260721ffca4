/*
 * Closes the generic background-job repository over this namespace's entity types and exposes it
 * as IBackgroundJobRepository. The other twelve types follow in alphabetical order, and each
 * position must match the base's type parameter.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;
using Seldavex.PowerTools.Repository.Tableau_2022_3;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal class BackgroundJobRepository : Repository.BackgroundJobRepository<BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>
		, IBackgroundJobRepository
	{
		public BackgroundJobRepository(IDbContextRepositoryArgs args) : base(args)
		{
		}
	}
}
