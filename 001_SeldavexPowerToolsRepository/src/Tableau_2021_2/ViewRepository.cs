/*
 * Binds the generic view repository to this namespace's View entity and twelve related entity
 * types, and exposes it as IViewRepository and ITableauRepository.
 */
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;

namespace Seldavex.PowerTools.Repository.Tableau_2021_2;

internal class ViewRepository(IDbContextRepositoryArgs args)
	: Repository.ViewRepository<View,
							BackgroundJob,
							Datasource,
							Domain,
							Extract,
							HistSchedule,
							Project,
							Schedule,
							Site,
							SystemUser,
							Task,
							User,
							Workbook>(args)
	, IViewRepository
	, ITableauRepository
{
}
