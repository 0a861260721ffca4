/*
 * Binds the generic site repository to this namespace's Site entity and twelve related entity
 * types, and exposes it as ISiteRepository and ITableauRepository.
 */
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;

namespace Seldavex.PowerTools.Repository.Tableau_2021_2;

internal class SiteRepository(IDbContextRepositoryArgs args) :
	Repository.SiteRepository<Site,
							BackgroundJob,
							Datasource,
							Domain,
							Extract,
							HistSchedule,
							Project,
							Schedule,
							SystemUser,
							Task,
							User,
							View,
							Workbook>(args)
	, ISiteRepository
	, ITableauRepository
{
}
