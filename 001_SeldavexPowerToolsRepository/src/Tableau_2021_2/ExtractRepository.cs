/*
 * Binds the generic extract repository to this namespace's Extract entity and twelve related
 * entity types, and exposes it as IExtractRepository and ITableauRepository.
 */
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;

namespace Seldavex.PowerTools.Repository.Tableau_2021_2;

internal class  ExtractRepository(IDbContextRepositoryArgs args)
	: Repository.ExtractRepository<Extract,
							BackgroundJob,
							Datasource,
							Domain,
							HistSchedule,
							Project,
							Schedule,
							Site,
							SystemUser,
							Task,
							User,
							View,
							Workbook>(args)
	, IExtractRepository
	, ITableauRepository
{
}
