/*
 * Specializes the generic container content repository with this namespace's ContainerContent and
 * Container classes and tags it as a Tableau repository.
 */
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;

namespace Seldavex.PowerTools.Repository.Tableau_2021_4 {
	class ContainerContentRepository : Repository.ContainerContentRepository<ContainerContent, Container>, IContainerContentRepository
		, ITableauRepository {
		public ContainerContentRepository( IDbContextRepositoryArgs args ) : base( args ) {
		}
	}
}
