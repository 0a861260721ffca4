/*
 * Binds the generic domain repository to this namespace's Domain entity and twelve related entity
 * types, exposing it as IDomainRepository and ITableauRepository.
 */
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;

namespace Seldavex.PowerTools.Repository.Tableau_2021_2;

internal class DomainRepository(IDbContextRepositoryArgs args)
	: Repository.DomainRepository<Domain,
							BackgroundJob,
							Datasource,
							Extract,
							HistSchedule,
							Project,
							Schedule,
							Site,
							SystemUser,
							Task,
							User,
							View,
							Workbook>(args)
	, IDomainRepository
	, ITableauRepository
{
}
