/*
 * Binds the generic container-content repository to this namespace's ContainerContent and
 * Container classes. Its constructor only forwards its arguments to the base.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
    internal class ContainerContentRepository : Seldavex.PowerTools.Repository.ContainerContentRepository<ContainerContent, Container>, IContainerContentRepository, ITableauRepository
    {
        public ContainerContentRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
