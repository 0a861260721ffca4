/*
 * Closes the generic container repository over this namespace's Container and ContainerContent
 * types and passes its args straight to the base constructor.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    internal class ContainerRepository
        : Seldavex.PowerTools.Repository.ContainerRepository<Container,
                ContainerContent>,
            IContainerRepository
    {
        public ContainerRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }
    }
}
