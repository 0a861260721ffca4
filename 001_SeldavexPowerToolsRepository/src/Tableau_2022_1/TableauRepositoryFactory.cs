/*
 * Maps a requested repository interface type to a newly constructed repository built from the
 * given args, testing the supported interfaces one at a time and returning null when none applies;
 * every successful call creates a fresh instance.
 */
using System;
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2022_1 {
	class TableauRepositoryFactory : ITableauRepositoryFactory {
		/// <summary>
		/// Each test asks whether the requested type is that interface itself or a type assignable
		/// to it, so the first matching check in this order wins: a type implementing both
		/// IDomainRepository and IUserRepository gets a DomainRepository. A null
		/// repositoryInterfaceType fails every IsAssignableFrom check.
		/// </summary>
		public ITableauRepository GetRepoIfSupported( Type repositoryInterfaceType, IDbContextRepositoryArgs args ) {
			if ( typeof( IDomainRepository ).IsAssignableFrom( repositoryInterfaceType ) ) {
				return new DomainRepository( args );
			}

			if ( typeof( IContainerContentRepository ).IsAssignableFrom( repositoryInterfaceType ) ) {
				return new ContainerContentRepository( args );
			}

			if ( typeof( IDatasourceRepository ).IsAssignableFrom( repositoryInterfaceType ) ) {
				return new DatasourceRepository( args );
			}

			if ( typeof( ISiteRepository ).IsAssignableFrom( repositoryInterfaceType ) ) {
				return new SiteRepository( args );
			}

			if ( typeof( ISystemUserRepository ).IsAssignableFrom( repositoryInterfaceType ) ) {
				return new SystemUserRepository( args );
			}

			if ( typeof( IHistoricalEventRepository ).IsAssignableFrom( repositoryInterfaceType ) ) {
				return new HistoricalEventRepository( args );
			}

			if ( typeof( IContainerRepository ).IsAssignableFrom( repositoryInterfaceType ) ) {
				return new ContainerRepository( args );
			}

			if ( typeof( ITaskRepository ).IsAssignableFrom( repositoryInterfaceType ) ) {
				return new TaskRepository( args );
			}

			if ( typeof( IBackgroundJobRepository ).IsAssignableFrom( repositoryInterfaceType ) ) {
				return new BackgroundJobRepository( args );
			}

			if ( typeof( IExtractRepository ).IsAssignableFrom( repositoryInterfaceType ) ) {
				return new ExtractRepository( args );
			}

			if ( typeof( IScheduleRepository ).IsAssignableFrom( repositoryInterfaceType ) ) {
				return new ScheduleRepository( args );
			}

			if ( typeof( IWorkbookRepository ).IsAssignableFrom( repositoryInterfaceType ) ) {
				return new WorkbookRepository( args );
			}

			if ( typeof( IHistScheduleRepository ).IsAssignableFrom( repositoryInterfaceType ) ) {
				return new HistScheduleRepository( args );
			}

			if ( typeof( IUserRepository ).IsAssignableFrom( repositoryInterfaceType ) ) {
				return new UserRepository( args );
			}

			if ( typeof( IHistTaskRepository ).IsAssignableFrom( repositoryInterfaceType ) ) {
				return new HistTaskRepository( args );
			}

			if ( typeof( IViewRepository ).IsAssignableFrom( repositoryInterfaceType ) ) {
				return new ViewRepository( args );
			}

			if ( typeof(IProjectRepository).IsAssignableFrom(repositoryInterfaceType) ) {
				return new ProjectRepository(args);
			}

			// Reached when no listed interface matches, including a null type; null tells the
			// caller that this factory supplies no repository for the request.
			return null;
		}
	}
}
