/*
 * Maps a requested repository interface type to a new concrete repository for the 2023.1 schema,
 * and the concrete classes it builds are the Tableau_2022_4 ones. Each request builds a fresh
 * repository from the given args, with no caching and no state shared between calls. The method
 * tests the requested type against seventeen repository interfaces in a fixed order and returns
 * the first match, or null when none match, so the caller must check for null.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository.Tableau_2022_4;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal class TableauRepositoryFactory
        : ITableauRepositoryFactory
    {
        /// <summary>
        /// Returns a new repository when repositoryInterfaceType is one of the listed interfaces or
        /// a type that implements or derives from one. For example, asking for IViewRepository
        /// fails the sixteen earlier tests and returns a new ViewRepository. A null type fails
        /// every IsAssignableFrom test and so gives null.
        /// </summary>
        public ITableauRepository GetRepoIfSupported(
            Type repositoryInterfaceType,
            IDbContextRepositoryArgs args)
        {
            // Order matters: when a requested type derives from more than one listed interface,
            // the earliest test here decides which repository comes back.
            if (typeof(IDomainRepository).IsAssignableFrom(
                repositoryInterfaceType))
            {
                return new DomainRepository(args);
            }

            if (typeof(IContainerContentRepository).IsAssignableFrom(
                repositoryInterfaceType))
            {
                return new ContainerContentRepository(args);
            }

            if (typeof(IDatasourceRepository).IsAssignableFrom(
                repositoryInterfaceType))
            {
                return new DatasourceRepository(args);
            }

            if (typeof(ISiteRepository).IsAssignableFrom(
                repositoryInterfaceType))
            {
                return new SiteRepository(args);
            }

            if (typeof(ISystemUserRepository).IsAssignableFrom(
                repositoryInterfaceType))
            {
                return new SystemUserRepository(args);
            }

            if (typeof(IHistoricalEventRepository).IsAssignableFrom(
                repositoryInterfaceType))
            {
                return new HistoricalEventRepository(args);
            }

            if (typeof(IContainerRepository).IsAssignableFrom(
                repositoryInterfaceType))
            {
                return new ContainerRepository(args);
            }

            if (typeof(ITaskRepository).IsAssignableFrom(
                repositoryInterfaceType))
            {
                return new TaskRepository(args);
            }

            if (typeof(IBackgroundJobRepository).IsAssignableFrom(
                repositoryInterfaceType))
            {
                return new BackgroundJobRepository(args);
            }

            if (typeof(IExtractRepository).IsAssignableFrom(
                repositoryInterfaceType))
            {
                return new ExtractRepository(args);
            }

            if (typeof(IScheduleRepository).IsAssignableFrom(
                repositoryInterfaceType))
            {
                return new ScheduleRepository(args);
            }

            if (typeof(IWorkbookRepository).IsAssignableFrom(
                repositoryInterfaceType))
            {
                return new WorkbookRepository(args);
            }

            if (typeof(IHistScheduleRepository).IsAssignableFrom(
                repositoryInterfaceType))
            {
                return new HistScheduleRepository(args);
            }

            if (typeof(IUserRepository).IsAssignableFrom(
                repositoryInterfaceType))
            {
                return new UserRepository(args);
            }

            if (typeof(IHistTaskRepository).IsAssignableFrom(
                repositoryInterfaceType))
            {
                return new HistTaskRepository(args);
            }

            if (typeof(IViewRepository).IsAssignableFrom(
                repositoryInterfaceType))
            {
                return new ViewRepository(args);
            }
            
            if (typeof(IProjectRepository).IsAssignableFrom(
                repositoryInterfaceType))
            {
                return new ProjectRepository(args);
            }

            // Null tells the caller that this factory does not support the requested type, so the
            // caller must check for it and look elsewhere.
            return null;
        }
    }
}
