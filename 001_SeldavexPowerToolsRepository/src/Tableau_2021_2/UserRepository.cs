/*
 * Binds the generic user repository to this namespace's User entity and twelve related entity
 * types, exposing it as IUserRepository and ITableauRepository.
 */
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;

namespace Seldavex.PowerTools.Repository.Tableau_2021_2;

internal class UserRepository(IDbContextRepositoryArgs args)
	: Repository.UserRepository<User,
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
							View,
							Workbook>(args)
	, IUserRepository
	, ITableauRepository
{
}
