/*
 * Maps a requested repository interface type to a newly built repository, or to null when none
 * fits. GetRepoIfSupported tests the type against seventeen repository interfaces in a fixed order
 * and constructs the first match, handing it the same args. Each call builds a fresh object, and
 * the class holds no state between calls.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Data.EntityFramework.Postgres;
using Seldavex.PowerTools.Versioning;
using Seldavex.PowerTools.Server;

namespace Seldavex.PowerTools.Repository.Tableau_2023_2
{
    internal class TableauRepositoryFactory : ITableauRepositoryFactory
    {
        /// <summary>
        /// IsAssignableFrom is true when repositoryInterfaceType is the interface itself or any
        /// type implementing or extending it, so concrete classes and derived interfaces also
        /// match. The first true test wins: a type implementing both IDomainRepository and
        /// IUserRepository yields a DomainRepository, so reordering these checks changes results
        /// for such types.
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
            // Example: passing typeof(ISiteRepository) fails the three tests above and returns
            // here with a new SiteRepository built from args.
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
            // IContainerRepository is tested after IContainerContentRepository, so a type
            // implementing both gets a ContainerContentRepository.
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

            // Reached when no test matches, including for a null type, since
            // IsAssignableFrom(null) returns false; callers must handle the null result.
            return null;
        }
    }
}
