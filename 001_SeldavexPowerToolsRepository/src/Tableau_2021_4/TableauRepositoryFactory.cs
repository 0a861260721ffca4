/*
 * Maps a requested repository type to a new repository instance for this namespace, or to null
 * when none of its checks matches. Each check asks whether the given type can be assigned to one
 * repository interface, so the interface itself or any type deriving from or implementing it
 * matches. The checks run in a fixed order and the first match wins, so reordering them changes
 * the result for a type that satisfies several. Every call builds a fresh repository and passes
 * args on unchanged.
 */
using System;
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_4
{
    internal class TableauRepositoryFactory : ITableauRepositoryFactory
    {
        /// <summary>
        /// IsAssignableFrom returns false for a null argument, so a null repositoryInterfaceType
        /// falls through every check and yields null rather than throwing. A concrete class that
        /// implements IWorkbookRepository also matches, not just the interface itself. If that
        /// class also implements IDomainRepository, the Domain check runs first and a
        /// DomainRepository comes back.
        /// </summary>
        public ITableauRepository? GetRepoIfSupported(Type repositoryInterfaceType, IDbContextRepositoryArgs args)
        {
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

            // This line is reached only when no interface above accepts the type, for example
            // typeof(object). Callers then get null instead of an exception and have to test for
            // it.
            return null;
        }
    }
}
