/*
 * Maps a requested repository interface type to a new repository instance for the Tableau_2022_3
 * namespace, built from the Tableau_2022_2 repository classes imported above. GetRepoIfSupported
 * tests the type against each known repository interface in a fixed sequence and constructs the
 * first match, passing the same args to its constructor. Every call creates a fresh instance,
 * since nothing is cached, and a type that matches none of the checks yields null.
 */
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository.Tableau_2022_2;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
    internal class TableauRepositoryFactory : ITableauRepositoryFactory
    {
        /// <summary>
        /// IsAssignableFrom is true when the requested type is the interface itself or a type
        /// derived from it, so asking for typeof(IDomainRepository) returns a DomainRepository at
        /// the first check. A null type fails every check and falls through to the final null.
        /// </summary>
        public ITableauRepository? GetRepoIfSupported(Type repositoryInterfaceType, IDbContextRepositoryArgs args)
        {
            // Order matters: a requested type assignable to several of these interfaces is served
            // by whichever one is checked first here.
            if (typeof(IDomainRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new DomainRepository(args);
            }

            if (typeof(IContainerContentRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new ContainerContentRepository(args);
            }

            if (typeof(IDatasourceRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new DatasourceRepository(args);
            }

            if (typeof(ISiteRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new SiteRepository(args);
            }

            if (typeof(ISystemUserRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new SystemUserRepository(args);
            }
            if (typeof(IHistoricalEventRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new HistoricalEventRepository(args);
            }
            if (typeof(IContainerRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new ContainerRepository(args);
            }
            if (typeof(ITaskRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new TaskRepository(args);
            }
            if (typeof(IBackgroundJobRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new BackgroundJobRepository(args);
            }
            if (typeof(IExtractRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new ExtractRepository(args);
            }
            if (typeof(IScheduleRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new ScheduleRepository(args);
            }
            if (typeof(IWorkbookRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new WorkbookRepository(args);
            }
            if (typeof(IHistScheduleRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new HistScheduleRepository(args);
            }
            if (typeof(IUserRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new UserRepository(args);
            }
            if (typeof(IHistTaskRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new HistTaskRepository(args);
            }
            if (typeof(IViewRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new ViewRepository(args);
            }
            if (typeof(IProjectRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new ProjectRepository(args);
            }

            // Reached for any type not assignable to one of the interfaces checked above.
            return null;
        }
    }
}
