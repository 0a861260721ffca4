/*
 * Binds the generic system-user repository to this namespace's SystemUser entity and twelve
 * related entity types, exposing it as ISystemUserRepository and ITableauRepository.
 */
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;

namespace Seldavex.PowerTools.Repository.Tableau_2021_2;

internal class SystemUserRepository(IDbContextRepositoryArgs args)
	: Repository.SystemUserRepository<SystemUser,
							BackgroundJob,
							Datasource,
							Domain,
							Extract,
							HistSchedule,
							Project,
							Schedule,
							Site,
							Task,
							User,
							View,
							Workbook>(args)
	, ISystemUserRepository
	, ITableauRepository
{
}
