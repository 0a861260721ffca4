/*
 * Maps a requested repository interface type to a new instance of the matching Tableau_2023_2
 * repository class, built with the caller's args. The using directive inside this namespace brings
 * those classes in under their simple names. The checks run in a fixed sequence and the first
 * match wins. When nothing matches, null is returned, which callers must read as the type being
 * unsupported.
 */
using System;
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2023_3
{
    using Seldavex.PowerTools.Repository.Tableau_2023_2;


    internal class TableauRepositoryFactory : ITableauRepositoryFactory
    {

        /// <summary>
        /// IsAssignableFrom is true when repositoryInterfaceType is the interface itself or any
        /// interface or class that implements it, so a request for a sub-interface also matches.
        /// Example: typeof(IUserRepository) fails the first thirteen checks and matches the
        /// fourteenth, giving a new UserRepository. Every call builds a fresh object, and nothing
        /// is cached.
        /// </summary>
        public ITableauRepository GetRepoIfSupported(Type repositoryInterfaceType, IDbContextRepositoryArgs args)
        {
            // If one requested type implements several of these interfaces, only the earliest
            // check in this order is taken, so reordering the checks changes which repository is
            // returned.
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

            // Reached for any type outside these seventeen interfaces, including null, since
            // IsAssignableFrom returns false for a null argument.
            return null;
        }


    }
}
