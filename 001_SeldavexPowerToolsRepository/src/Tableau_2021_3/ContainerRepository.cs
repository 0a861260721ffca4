/*
 * Binds the generic container repository to this namespace's Container and ContainerContent
 * classes and forwards its constructor arguments to the base.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
    internal class ContainerRepository : Seldavex.PowerTools.Repository.ContainerRepository<Container, ContainerContent>, IContainerRepository, ITableauRepository
    {
        public ContainerRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
