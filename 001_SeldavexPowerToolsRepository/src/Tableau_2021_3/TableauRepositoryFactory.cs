/*
 * Maps a requested repository interface type to a new repository built from the Tableau_2021_2
 * classes, or to null when no mapping applies. GetRepoIfSupported tests the candidate interfaces
 * in a fixed order and builds an instance for the first match, passing the same args through
 * unchanged. Nothing is cached, so every successful call returns a newly constructed object.
 */
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository.Tableau_2021_2;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3;

internal class TableauRepositoryFactory : ITableauRepositoryFactory
{
    /// <summary>
    /// Each check passes when repositoryInterfaceType is that interface itself, a type implementing
    /// it, or an interface derived from it. The checks run top to bottom, so a type that satisfies
    /// several of them gets the repository for whichever comes first.
    /// </summary>
    public ITableauRepository? GetRepoIfSupported(Type repositoryInterfaceType,
                                                    IDbContextRepositoryArgs args)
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

        // This is reached when no listed interface is assignable from the requested type, which
        // includes a null type, because IsAssignableFrom returns false for null. Callers must
        // treat the null result as meaning the type is unsupported.
        return null;
    }
}
