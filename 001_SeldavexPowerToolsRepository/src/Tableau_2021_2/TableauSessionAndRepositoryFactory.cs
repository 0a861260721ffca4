/*
 * Wraps this release's TableauDbContext in a session and hands out the repository that matches a
 * requested repository interface type. A caller asks GetRepoIfSupported for a repository by
 * interface type and gets back a new repository built from the args it passed in, or null when no
 * check matches. The session and the factory do not call each other here; they meet only through
 * the IDbContextRepositoryArgs the caller supplies.
 */
using System;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;

namespace Seldavex.PowerTools.Repository.Tableau_2021_2
{
    /// <summary>
    /// Session for this release, binding the shared session base to the release's own
    /// TableauDbContext.
    /// </summary>
    class TableauSession : DbContextSession<TableauDbContext>
    {
        /// <summary>
        /// Uses a context supplied by the caller, so several sessions can share one
        /// TableauDbContext if given the same instance.
        /// </summary>
        public TableauSession(Seldavex.PowerTools.Data.IDatabaseConnectionInfo connInfo, TableauDbContext context, Microsoft.Extensions.Logging.ILogger logger) : base(connInfo, context, logger)
        {

        }


        /// <summary>
        /// Builds a fresh TableauDbContext with its parameterless constructor, so each session made
        /// this way holds its own context.
        /// </summary>
        public TableauSession(Seldavex.PowerTools.Data.IDatabaseConnectionInfo connInfo, Microsoft.Extensions.Logging.ILogger logger) : base(connInfo, new TableauDbContext(), logger)
        {

        }
    }

    /// <summary>
    /// Maps repository interface types to this release's concrete repositories.
    /// </summary>
    class TableauRepositoryFactory : ITableauRepositoryFactory
    {
        /// <summary>
        /// Tests the type against each repository interface in turn with IsAssignableFrom, so the
        /// interface itself or any type implementing it matches, and the first match wins; a type
        /// implementing several of these interfaces gets the one tested earliest. For example,
        /// typeof(IUserRepository) fails thirteen checks and returns a new UserRepository at the
        /// fourteenth. Every call builds a new repository rather than reusing one.
        /// </summary>
        public ITableauRepository GetRepoIfSupported(Type repositoryInterfaceType, IDbContextRepositoryArgs args)
        {
            // IsAssignableFrom returns false for a null argument, so a null type fails every check
            // and reaches the final return.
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
            // IContainerRepository is tested after IContainerContentRepository, so a type
            // implementing both gets the ContainerContentRepository.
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

            // Null signals that no repository of this release matches the requested type; callers
            // must check for it.
            return null;
        }
    }
}
