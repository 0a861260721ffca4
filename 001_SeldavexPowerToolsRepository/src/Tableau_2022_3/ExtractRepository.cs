/*
 * Closes the generic extract repository over this namespace's entity types and exposes it as
 * IExtractRepository. Extract leads, followed by the other twelve alphabetically; each position
 * binds a base type parameter.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;
using Seldavex.PowerTools.Repository.Tableau_2022_3;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal class ExtractRepository : Repository.ExtractRepository<Extract, BackgroundJob, Datasource, Domain, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>
        , IExtractRepository
	{
		public ExtractRepository(IDbContextRepositoryArgs args) : base(args)
		{
		}
	}
}
