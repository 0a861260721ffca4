/*
 * Maps a requested repository interface type to the matching Tableau 2021.1 repository
 * implementation and builds it with the given args. Each call creates a new repository instance,
 * and null is returned for any type that matches none of the seventeen interfaces.
 */
using System;
using System.Data.Common;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Repository.Tableau_2021_1
{
    internal class TableauRepositoryFactory : ITableauRepositoryFactory
    {
        /// <summary>
        /// The checks run in order and the first match wins. A type that extends both
        /// ISiteRepository and IUserRepository gets a SiteRepository, so reordering the checks can
        /// change results. A null type matches nothing, because IsAssignableFrom returns false for
        /// null.
        /// </summary>
        public ITableauRepository GetRepoIfSupported(Type repositoryInterfaceType, IDbContextRepositoryArgs args)
        {
            if (typeof(IDomainRepository).IsAssignableFrom(repositoryInterfaceType))
                return new DomainRepository(args);
            if (typeof(IContainerContentRepository).IsAssignableFrom(repositoryInterfaceType))
                return new ContainerContentRepository(args);
            if (typeof(IDatasourceRepository).IsAssignableFrom(repositoryInterfaceType))
                return new DatasourceRepository(args);
            if (typeof(ISiteRepository).IsAssignableFrom(repositoryInterfaceType))
                return new SiteRepository(args);
            if (typeof(ISystemUserRepository).IsAssignableFrom(repositoryInterfaceType))
                return new SystemUserRepository(args);
            if (typeof(IHistoricalEventRepository).IsAssignableFrom(repositoryInterfaceType))
                return new HistoricalEventRepository(args);
            if (typeof(IContainerRepository).IsAssignableFrom(repositoryInterfaceType))
                return new ContainerRepository(args);
            if (typeof(ITaskRepository).IsAssignableFrom(repositoryInterfaceType))
                return new TaskRepository(args);
            if (typeof(IBackgroundJobRepository).IsAssignableFrom(repositoryInterfaceType))
                return new BackgroundJobRepository(args);
            if (typeof(IExtractRepository).IsAssignableFrom(repositoryInterfaceType))
                return new ExtractRepository(args);
            if (typeof(IScheduleRepository).IsAssignableFrom(repositoryInterfaceType))
                return new ScheduleRepository(args);
            if (typeof(IWorkbookRepository).IsAssignableFrom(repositoryInterfaceType))
                return new WorkbookRepository(args);
            if (typeof(IHistScheduleRepository).IsAssignableFrom(repositoryInterfaceType))
                return new HistScheduleRepository(args);
            if (typeof(IUserRepository).IsAssignableFrom(repositoryInterfaceType))
                return new UserRepository(args);
            if (typeof(IHistTaskRepository).IsAssignableFrom(repositoryInterfaceType))
                return new HistTaskRepository(args);
            if (typeof(IViewRepository).IsAssignableFrom(repositoryInterfaceType))
                return new ViewRepository(args);
            if (typeof(IProjectRepository).IsAssignableFrom(repositoryInterfaceType))
                return new ProjectRepository(args);
            // Null means this version has no implementation for the type. It is not an error.
            return null;
        }
    }
}
