/*
 * Closes the generic hist-task repository over the single HistTask entity and exposes it as
 * IHistTaskRepository. Args go unchanged to the base constructor.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;
using Seldavex.PowerTools.Repository.Tableau_2022_3;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal class HistTaskRepository : Repository.HistTaskRepository<HistTask>
		, IHistTaskRepository
	{
		public HistTaskRepository(IDbContextRepositoryArgs args) : base(args)
		{
		}
	}
}
