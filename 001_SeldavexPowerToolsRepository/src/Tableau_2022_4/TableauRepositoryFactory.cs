/*
 * Maps a requested repository type to a newly created concrete repository that shares the caller's
 * args. The requested type is tested against seventeen repository interfaces in a fixed order, and
 * the first one it is assignable to decides which class is built. If nothing matches, the method
 * returns null, so callers must treat null as "not supported by this factory" rather than as an
 * error. The factory keeps no state, and each call builds a fresh instance.
 */
using System;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    internal class TableauRepositoryFactory : ITableauRepositoryFactory
    {
        /// <summary>
        /// Each check asks whether the requested type can be assigned to the interface. For
        /// example, typeof(IViewRepository) fails the first fifteen checks and matches the
        /// sixteenth, returning a ViewRepository. If the type implements several of these
        /// interfaces, whichever is tested first wins, so reordering the checks can change the
        /// result.
        /// </summary>
        public ITableauRepository GetRepoIfSupported(Type repositoryInterfaceType, IDbContextRepositoryArgs args)
        {

            // Type.IsAssignableFrom returns false for a null argument, so a null
            // repositoryInterfaceType falls through every check and ends in null.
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
            // This also covers ITableauRepository types that match none of the seventeen
            // interfaces.
            return null;
        }
    }
}
