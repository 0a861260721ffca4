/*
 * Maps a requested repository interface type to a new repository instance for Tableau_2022_2 by
 * reusing the Tableau_2022_1 repository classes. GetRepoIfSupported tests the requested type
 * against each interface in a fixed order and constructs the first match with the caller's args.
 * Every call builds a fresh instance, and nothing is cached.
 */
using System;
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2022_2
{
    internal class TableauRepositoryFactory : ITableauRepositoryFactory
    {
        /// <summary>
        /// IsAssignableFrom matches when the requested type is the interface itself or any type
        /// implementing it. A type that implements several of these interfaces gets the first one
        /// checked; for example, a type implementing both IDomainRepository and ISiteRepository
        /// yields a DomainRepository. A null type matches nothing, because IsAssignableFrom returns
        /// false for null.
        /// </summary>
        public ITableauRepository GetRepoIfSupported(Type repositoryInterfaceType, IDbContextRepositoryArgs args)
        {
            // Pass back a repository intance of the type that has the interfate that was requested
            if (typeof(IDomainRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                // Each branch passes args to the constructor unchanged. The result converts to
                // ITableauRepository because every repository class declares that interface.
                return new Tableau_2022_1.DomainRepository(args);
            }
            if (typeof(IContainerContentRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new Tableau_2022_1.ContainerContentRepository(args);
            }
            if (typeof(IDatasourceRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new Tableau_2022_1.DatasourceRepository(args);
            }
            if (typeof(ISiteRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new Tableau_2022_1.SiteRepository(args);
            }
            if (typeof(ISystemUserRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new Tableau_2022_1.SystemUserRepository(args);
            }
            if (typeof(IHistoricalEventRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new Tableau_2022_1.HistoricalEventRepository(args);
            }
            if (typeof(IContainerRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new Tableau_2022_1.ContainerRepository(args);
            }
            if (typeof(ITaskRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new Tableau_2022_1.TaskRepository(args);
            }
            if (typeof(IBackgroundJobRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new Tableau_2022_1.BackgroundJobRepository(args);
            }
            if (typeof(IExtractRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new Tableau_2022_1.ExtractRepository(args);
            }
            if (typeof(IScheduleRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new Tableau_2022_1.ScheduleRepository(args);
            }
            if (typeof(IWorkbookRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new Tableau_2022_1.WorkbookRepository(args);
            }
            if (typeof(IHistScheduleRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new Tableau_2022_1.HistScheduleRepository(args);
            }
            if (typeof(IUserRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new Tableau_2022_1.UserRepository(args);
            }
            if (typeof(IHistTaskRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new Tableau_2022_1.HistTaskRepository(args);
            }
            if (typeof(IViewRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new Tableau_2022_1.ViewRepository(args);
            }
            if (typeof(IProjectRepository).IsAssignableFrom(repositoryInterfaceType))
            {
                return new Tableau_2022_1.ProjectRepository(args);
            }

            // This line is reached for any type that none of the seventeen checks accepts,
            // including null, so callers must treat null as not supported by this version.
            return null;
        }
    }
}
