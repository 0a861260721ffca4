/*
 * Closes the generic container repository over Container and ContainerContent and exposes it as
 * IContainerRepository. Args are passed unchanged to the base constructor.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;
using Seldavex.PowerTools.Repository.Tableau_2022_3;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal class ContainerRepository : Repository.ContainerRepository<Container, ContainerContent>
		, IContainerRepository
	{
		public ContainerRepository(IDbContextRepositoryArgs args) : base(args)
		{
		}
	}
}
