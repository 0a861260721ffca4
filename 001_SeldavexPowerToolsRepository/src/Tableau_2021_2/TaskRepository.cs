/*
 * Binds the generic task repository to this namespace's Task entity and twelve related entity
 * types, and exposes it as ITaskRepository and ITableauRepository.
 */
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;

namespace Seldavex.PowerTools.Repository.Tableau_2021_2;

internal class TaskRepository(IDbContextRepositoryArgs args)
	: Repository.TaskRepository<Task,
							BackgroundJob,
							Datasource,
							Domain,
							Extract,
							HistSchedule,
							Project,
							Schedule,
							Site,
							SystemUser,
							User,
							View,
							Workbook>(args)
	, ITaskRepository
	, ITableauRepository
{
}
