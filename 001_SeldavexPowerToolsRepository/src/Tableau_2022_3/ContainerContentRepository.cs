/*
 * Closes the generic container-content repository over ContainerContent and Container and exposes
 * it as IContainerContentRepository. The constructor passes args straight to the base.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;
using Seldavex.PowerTools.Repository.Tableau_2022_3;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal class ContainerContentRepository : Repository.ContainerContentRepository<ContainerContent, Container>
        , IContainerContentRepository
	{
		public ContainerContentRepository(IDbContextRepositoryArgs args) : base(args)
		{
		}
	}
}
