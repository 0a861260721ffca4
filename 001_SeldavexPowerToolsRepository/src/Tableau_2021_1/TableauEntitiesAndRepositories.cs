/*
 * Supplies the database entity types with parameterless constructors and builds one repository per
 * entity type on top of the shared generic repositories. Each constructor that sets any collection
 * gives every collection property it sets an empty HashSet, so related collections on a freshly
 * created entity can be read or added to without a null check. Each repository class only closes a
 * generic base repository over these entity types and passes the IDbContextRepositoryArgs it
 * receives straight to that base. No repository here adds members of its own, so all query
 * behaviour comes from the generic bases.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository;

namespace Seldavex.PowerTools.Repository.Tableau_2021_1
{
	partial class BackgroundJob
	{
		/// <summary>
		/// Left empty because a BackgroundJob holds no collection property to set up here.
		/// </summary>
		public BackgroundJob()
		{
		}
	}

	partial class Container
	{
		/// <summary>
		/// A new Container starts with an empty, non-null ContainerContents set, so contents can be
		/// added before it is saved.
		/// </summary>
		public Container()
		{
			ContainerContents = new HashSet<ContainerContent>();
		}
	}

	partial class ContainerContent
	{
		public ContainerContent()
		{
		}
	}

	partial class Datasource
	{
		public Datasource()
		{
			Extracts = new HashSet<Extract>();
		}
	}

	partial class Domain
	{
		public Domain()
		{
			SystemUsers = new HashSet<SystemUser>();
		}
	}

	partial class Extract
	{
		public Extract()
		{
		}
	}

	partial class HistoricalEvent : IHistoricalEvent
	{
		/// <summary>
		/// Through the IHistoricalEvent interface the entity can be handled by code that works on
		/// that interface rather than on this release's concrete type.
		/// </summary>
		public HistoricalEvent()
		{
		}
	}

	partial class HistSchedule
	{
		public HistSchedule()
		{
		}
	}

	partial class HistTask : IHistTask
	{
		/// <summary>
		/// Implements IHistTask so the generic HistTaskRepository below can work with this
		/// release's HistTask through that interface.
		/// </summary>
		public HistTask()
		{
		}
	}

	partial class Project
	{
		/// <summary>
		/// Project relates to itself twice, once through a parent project and once through a
		/// controlling-permissions project, so each relation gets its own inverse set of child
		/// projects.
		/// </summary>
		public Project()
		{
			Datasources = new HashSet<Datasource>();
			InverseControllingPermissionsProject = new HashSet<Project>();
			InverseParentProject = new HashSet<Project>();
			Workbooks = new HashSet<Workbook>();
		}
	}

	partial class Schedule
	{
		public Schedule()
		{
			HistSchedules = new HashSet<HistSchedule>();
			Tasks = new HashSet<Task>();
		}
	}

	partial class Site
	{
		/// <summary>
		/// Site has the most collections, eight, one for each kind of entity it holds; all start
		/// empty.
		/// </summary>
		public Site()
		{
			BackgroundJobs = new HashSet<BackgroundJob>();
			Datasources = new HashSet<Datasource>();
			Extracts = new HashSet<Extract>();
			Projects = new HashSet<Project>();
			Tasks = new HashSet<Task>();
			Users = new HashSet<User>();
			Views = new HashSet<View>();
			Workbooks = new HashSet<Workbook>();
		}
	}

	partial class SystemUser
	{
		public SystemUser()
		{
			Users = new HashSet<User>();
		}
	}

	partial class Task
	{
		public Task()
		{
		}
	}

	partial class User
	{
		/// <summary>
		/// User has two sets each for datasources and workbooks, one for items it owns and one for
		/// items it last modified, so the two roles stay apart.
		/// </summary>
		public User()
		{
			DatasourceModifiedByUsers = new HashSet<Datasource>();
			DatasourceOwners = new HashSet<Datasource>();
			Projects = new HashSet<Project>();
			Views = new HashSet<View>();
			WorkbookModifiedByUsers = new HashSet<Workbook>();
			WorkbookOwners = new HashSet<Workbook>();
		}
	}

	partial class View
	{
		public View()
		{
		}
	}

	partial class Workbook
	{
		public Workbook()
		{
			Extracts = new HashSet<Extract>();
			Views = new HashSet<View>();
		}
	}

	/// <summary>
	/// The two container repositories are closed over the pair ContainerContent and Container, in
	/// opposite orders, as their bases take them.
	/// </summary>
	class ContainerContentRepository : Seldavex.PowerTools.Repository.ContainerContentRepository<ContainerContent, Container>, Seldavex.PowerTools.Repository.IContainerContentRepository
	{
		public ContainerContentRepository(IDbContextRepositoryArgs args)
			: base(args)
		{
		}
	}

	class ContainerRepository : Seldavex.PowerTools.Repository.ContainerRepository<Container, ContainerContent>, Seldavex.PowerTools.Repository.IContainerRepository
	{
		public ContainerRepository(IDbContextRepositoryArgs args)
			: base(args)
		{
		}
	}

	/// <summary>
	/// The entity-specific bases take thirteen type arguments: the repository's own entity first,
	/// then the other twelve in alphabetical order; since generic arguments bind by position, this
	/// order must match the base's parameters when an entity type is added or renamed.
	/// </summary>
	class BackgroundJobRepository : Seldavex.PowerTools.Repository.BackgroundJobRepository<BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>, Seldavex.PowerTools.Repository.IBackgroundJobRepository
	{
		public BackgroundJobRepository(IDbContextRepositoryArgs args)
			: base(args)
		{
		}
	}

	/// <summary>
	/// HistTask and HistoricalEvent repositories need only their own entity type, unlike the
	/// thirteen-argument bases.
	/// </summary>
	class HistTaskRepository : Seldavex.PowerTools.Repository.HistTaskRepository<HistTask>, Seldavex.PowerTools.Repository.IHistTaskRepository
	{
		public HistTaskRepository(IDbContextRepositoryArgs args)
			: base(args)
		{
		}
	}

	class HistScheduleRepository : Seldavex.PowerTools.Repository.HistScheduleRepository<HistSchedule, BackgroundJob, Datasource, Domain, Extract, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>, Seldavex.PowerTools.Repository.IHistScheduleRepository
	{
		public HistScheduleRepository(IDbContextRepositoryArgs args)
			: base(args)
		{
		}
	}

	class ScheduleRepository : Seldavex.PowerTools.Repository.ScheduleRepository<Schedule, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Site, SystemUser, Task, User, View, Workbook>, Seldavex.PowerTools.Repository.IScheduleRepository
	{
		public ScheduleRepository(IDbContextRepositoryArgs args)
			: base(args)
		{
		}
	}

	class UserRepository : Seldavex.PowerTools.Repository.UserRepository<User, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, View, Workbook>, Seldavex.PowerTools.Repository.IUserRepository
	{
		public UserRepository(IDbContextRepositoryArgs args)
			: base(args)
		{
		}
	}

	class ExtractRepository : Seldavex.PowerTools.Repository.ExtractRepository<Extract, BackgroundJob, Datasource, Domain, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>, Seldavex.PowerTools.Repository.IExtractRepository
	{
		public ExtractRepository(IDbContextRepositoryArgs args)
			: base(args)
		{
		}
	}

	class TaskRepository : Seldavex.PowerTools.Repository.TaskRepository<Task, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, User, View, Workbook>, Seldavex.PowerTools.Repository.ITaskRepository
	{
		public TaskRepository(IDbContextRepositoryArgs args)
			: base(args)
		{
		}
	}

	class DomainRepository : Seldavex.PowerTools.Repository.DomainRepository<Domain, BackgroundJob, Datasource, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>, Seldavex.PowerTools.Repository.IDomainRepository
	{
		public DomainRepository(IDbContextRepositoryArgs args)
			: base(args)
		{
		}
	}

	class SystemUserRepository : Seldavex.PowerTools.Repository.SystemUserRepository<SystemUser, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, Task, User, View, Workbook>, Seldavex.PowerTools.Repository.ISystemUserRepository
	{
		public SystemUserRepository(IDbContextRepositoryArgs args)
			: base(args)
		{
		}
	}

	class SiteRepository : Seldavex.PowerTools.Repository.SiteRepository<Site, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, SystemUser, Task, User, View, Workbook>, Seldavex.PowerTools.Repository.ISiteRepository
	{
		public SiteRepository(IDbContextRepositoryArgs args)
			: base(args)
		{
		}
	}

	class DatasourceRepository : Seldavex.PowerTools.Repository.DatasourceRepository<Datasource, BackgroundJob, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>, Seldavex.PowerTools.Repository.IDatasourceRepository
	{
		public DatasourceRepository(IDbContextRepositoryArgs args)
			: base(args)
		{
		}
	}

	class ViewRepository : Seldavex.PowerTools.Repository.ViewRepository<View, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, Workbook>, Seldavex.PowerTools.Repository.IViewRepository
	{
		public ViewRepository(IDbContextRepositoryArgs args)
			: base(args)
		{
		}
	}

	/// <summary>
	/// Closed over HistoricalEvent alone, which implements IHistoricalEvent above.
	/// </summary>
	class HistoricalEventRepository : Seldavex.PowerTools.Repository.HistoricalEventRepository<HistoricalEvent>, Seldavex.PowerTools.Repository.IHistoricalEventRepository
	{
		public HistoricalEventRepository(IDbContextRepositoryArgs args)
			: base(args)
		{
		}
	}

	class WorkbookRepository : Seldavex.PowerTools.Repository.WorkbookRepository<Workbook, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View>, Seldavex.PowerTools.Repository.IWorkbookRepository
	{
		public WorkbookRepository(IDbContextRepositoryArgs args)
			: base(args)
		{
		}
	}

	/// <summary>
	/// Like the others, only forwards args; the base decides how the context is used.
	/// </summary>
	class ProjectRepository : Seldavex.PowerTools.Repository.ProjectRepository<Project, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Schedule, Site, SystemUser, Task, User, View, Workbook>, Seldavex.PowerTools.Repository.IProjectRepository
    {
		public ProjectRepository(IDbContextRepositoryArgs args)
			: base(args)
		{
		}
	}
}
