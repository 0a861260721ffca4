/*
 * Specializes the shared container content repository with this namespace's ContainerContent and
 * Container types; the constructor only forwards its arguments to the base.
 */
using Seldavex.PowerTools.Data.EntityFramework;
namespace Seldavex.PowerTools.Repository.Tableau_2022_2
{
    internal class ContainerContentRepository : Seldavex.PowerTools.Repository.ContainerContentRepository<ContainerContent, Container>, IContainerContentRepository
    {
        public ContainerContentRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
