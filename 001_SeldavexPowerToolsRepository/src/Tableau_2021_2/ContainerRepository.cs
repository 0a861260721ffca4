/*
 * Closes the generic container repository over this namespace's Container and ContainerContent
 * entities, exposed as IContainerRepository and ITableauRepository.
 */
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;

namespace Seldavex.PowerTools.Repository.Tableau_2021_2;

internal class ContainerRepository(IDbContextRepositoryArgs args)
	: Repository.ContainerRepository<Container, ContainerContent>(args)
	, IContainerRepository
	, ITableauRepository
{
}
