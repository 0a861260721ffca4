/*
 * Closes the generic container-content repository over this namespace's ContainerContent and
 * Container types; the constructor only forwards its arguments.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal class ContainerContentRepository : Seldavex.PowerTools.Repository.ContainerContentRepository<ContainerContent, Container>, IContainerContentRepository
    {
        public ContainerContentRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
