/*
 * Closes the generic historical-event repository over this namespace's HistoricalEvent entity,
 * exposed as IHistoricalEventRepository and ITableauRepository.
 */
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;

namespace Seldavex.PowerTools.Repository.Tableau_2021_2;

internal class HistoricalEventRepository(IDbContextRepositoryArgs args)
	: Repository.HistoricalEventRepository<HistoricalEvent>(args)
	, IHistoricalEventRepository
	, ITableauRepository
{
}
