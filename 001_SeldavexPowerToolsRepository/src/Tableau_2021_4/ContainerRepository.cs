/*
 * Specializes the generic container repository with Container and ContainerContent, tagged
 * ITableauRepository; args pass to base.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_4 {
	class ContainerRepository : Repository.ContainerRepository<Container, ContainerContent>, IContainerRepository
		, ITableauRepository {
		public ContainerRepository( IDbContextRepositoryArgs args ) : base( args ) {
		}
	}
}
