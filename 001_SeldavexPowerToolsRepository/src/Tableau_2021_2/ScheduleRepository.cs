/*
 * Binds the generic schedule repository to this namespace's Schedule entity and twelve related
 * entity types, exposing it as IScheduleRepository and ITableauRepository.
 */
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;

namespace Seldavex.PowerTools.Repository.Tableau_2021_2;

internal class ScheduleRepository(IDbContextRepositoryArgs args)
	: Repository.ScheduleRepository<Schedule,
							BackgroundJob,
							Datasource,
							Domain,
							Extract,
							HistSchedule,
							Project,
							Site,
							SystemUser,
							Task,
							User,
							View,
							Workbook>(args)
	, IScheduleRepository
	, ITableauRepository
{
}
