/*
 * Binds the generic project repository to this namespace's Project entity and twelve related
 * entity types, and exposes it as IProjectRepository and ITableauRepository.
 */
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;

namespace Seldavex.PowerTools.Repository.Tableau_2021_2;

internal class ProjectRepository(IDbContextRepositoryArgs args)
	: Repository.ProjectRepository<Project,
							BackgroundJob,
							Datasource,
							Domain,
							Extract,
							HistSchedule,
							Schedule,
							Site,
							SystemUser,
							Task,
							User,
							View,
							Workbook>(args)
	, IProjectRepository
	, ITableauRepository
{
}
