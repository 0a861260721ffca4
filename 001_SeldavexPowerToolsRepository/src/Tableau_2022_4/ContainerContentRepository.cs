/*
 * Closes the generic container-content repository over this namespace's ContainerContent and
 * Container types and passes its args straight to the base constructor.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    internal class ContainerContentRepository
        : Seldavex.PowerTools.Repository.ContainerContentRepository<ContainerContent,
            Container>,
            IContainerContentRepository
    {
        public ContainerContentRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }
    }
}
