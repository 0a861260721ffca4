/*
 * Closes the generic container-content repository over this namespace's ContainerContent and
 * Container entities, exposing it as IContainerContentRepository and ITableauRepository.
 */
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;

namespace Seldavex.PowerTools.Repository.Tableau_2021_2;

internal class ContainerContentRepository(IDbContextRepositoryArgs args)
	: Repository.ContainerContentRepository<ContainerContent, Container>(args)
	, IContainerContentRepository
	, ITableauRepository
{
}
