using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository
{
    /// <summary>
    /// Reads the container_service.containers table of one repository version.
    /// </summary>
    internal abstract class ContainerRepository<TContainer, TContainerContent>
        : DbContextRepository<TContainer>, IContainerRepository
        where TContainer : class, IContainer<TContainer, TContainerContent>, new()
        where TContainerContent : class, IContainerContent<TContainerContent, TContainer>
    {
        protected ContainerRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }
    }
}
