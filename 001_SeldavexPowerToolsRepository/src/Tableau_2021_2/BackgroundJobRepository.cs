/*
 * Binds the generic background-job repository to this namespace's entity classes and exposes it as
 * IBackgroundJobRepository and ITableauRepository, so the factory can hand it out.
 */
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;

namespace Seldavex.PowerTools.Repository.Tableau_2021_2;

internal class BackgroundJobRepository(IDbContextRepositoryArgs args)
	: Repository.BackgroundJobRepository<BackgroundJob,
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
							View,
							Workbook>(args)
	, IBackgroundJobRepository
	, ITableauRepository
{
}
