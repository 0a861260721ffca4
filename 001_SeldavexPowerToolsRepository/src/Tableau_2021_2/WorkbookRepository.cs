/*
 * Binds the generic workbook repository to this namespace's Workbook entity and twelve related
 * entity types, exposing it as IWorkbookRepository and ITableauRepository.
 */
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;

namespace Seldavex.PowerTools.Repository.Tableau_2021_2;

internal class WorkbookRepository(IDbContextRepositoryArgs args)
	: Repository.WorkbookRepository<Workbook,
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
							View>(args)
	, IWorkbookRepository
	, ITableauRepository
{
}
