/*
 * Closes the generic site repository over this namespace's entity types and exposes it as
 * ISiteRepository. Site leads, then the other twelve alphabetically, matching the base's parameter
 * positions.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;
using Seldavex.PowerTools.Repository.Tableau_2022_3;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal class SiteRepository : Repository.SiteRepository<Site, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, SystemUser, Task, User, View, Workbook>
        , ISiteRepository
	{
		public SiteRepository(IDbContextRepositoryArgs args) : base(args)
		{
		}
	}
}
