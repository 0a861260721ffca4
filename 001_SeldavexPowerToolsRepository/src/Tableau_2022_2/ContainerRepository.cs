/*
 * Specializes the shared container repository for this namespace's Container and ContainerContent
 * types, forwarding constructor arguments unchanged to the base.
 */
using Seldavex.PowerTools.Data.EntityFramework;
namespace Seldavex.PowerTools.Repository.Tableau_2022_2
{
    internal class ContainerRepository : Seldavex.PowerTools.Repository.ContainerRepository<Container, ContainerContent>, IContainerRepository
    {
        public ContainerRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
