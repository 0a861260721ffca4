/*
 * Binds the generic datasource repository to this namespace's Datasource entity and twelve related
 * entity types, and exposes it as IDatasourceRepository and ITableauRepository.
 */
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;

namespace Seldavex.PowerTools.Repository.Tableau_2021_2;

internal class DatasourceRepository(IDbContextRepositoryArgs args)
	: Repository.DatasourceRepository<Datasource,
							BackgroundJob,
							Domain,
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
	, IDatasourceRepository
	, ITableauRepository
{
}
