/*
 * Binds the generic hist-schedule repository to this namespace's HistSchedule entity and twelve
 * related entity types, exposing it as IHistScheduleRepository and ITableauRepository.
 */
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;

namespace Seldavex.PowerTools.Repository.Tableau_2021_2;

internal class HistScheduleRepository(IDbContextRepositoryArgs args)
	: Repository.HistScheduleRepository<HistSchedule,
							BackgroundJob,
							Datasource,
							Domain,
							Extract,
							Project,
							Schedule,
							Site,
							SystemUser,
							Task,
							User,
							View,
							Workbook>(args)
	, IHistScheduleRepository
		, ITableauRepository
{
}
