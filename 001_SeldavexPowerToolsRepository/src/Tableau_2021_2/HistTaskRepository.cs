/*
 * Closes the generic hist-task repository over this namespace's HistTask entity, exposed as
 * IHistTaskRepository and ITableauRepository.
 */
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;

namespace Seldavex.PowerTools.Repository.Tableau_2021_2;

internal class HistTaskRepository(IDbContextRepositoryArgs args)
	: Repository.HistTaskRepository<HistTask>(args)
	, IHistTaskRepository
	, ITableauRepository
{
}
