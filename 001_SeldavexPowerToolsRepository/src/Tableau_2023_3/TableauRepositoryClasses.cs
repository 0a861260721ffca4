using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2023_3
{
    // Each class closes a generic base over the 2023_3 entity types, as in the other versions.
    internal class BackgroundJobRepository : Seldavex.PowerTools.Repository.BackgroundJobRepository<BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>, IBackgroundJobRepository, ITableauRepository
    {
        public BackgroundJobRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }

    internal class ContainerContentRepository : Seldavex.PowerTools.Repository.ContainerContentRepository<ContainerContent, Container>, IContainerContentRepository, ITableauRepository
    {
        public ContainerContentRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }

    internal class ContainerRepository : Seldavex.PowerTools.Repository.ContainerRepository<Container, ContainerContent>, IContainerRepository, ITableauRepository
    {
        public ContainerRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }

    internal class DatasourceRepository : Seldavex.PowerTools.Repository.DatasourceRepository<Datasource, BackgroundJob, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>, IDatasourceRepository, ITableauRepository
    {
        public DatasourceRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }

    internal class DomainRepository : Seldavex.PowerTools.Repository.DomainRepository<Domain, BackgroundJob, Datasource, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>, IDomainRepository, ITableauRepository
    {
        public DomainRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }

    internal class ExtractRepository : Seldavex.PowerTools.Repository.ExtractRepository<Extract, BackgroundJob, Datasource, Domain, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>, IExtractRepository, ITableauRepository
    {
        public ExtractRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }

    internal class HistoricalEventRepository : Seldavex.PowerTools.Repository.HistoricalEventRepository<HistoricalEvent>, IHistoricalEventRepository, ITableauRepository
    {
        public HistoricalEventRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }

    internal class HistScheduleRepository : Seldavex.PowerTools.Repository.HistScheduleRepository<HistSchedule, BackgroundJob, Datasource, Domain, Extract, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>, IHistScheduleRepository, ITableauRepository
    {
        public HistScheduleRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }

    internal class HistTaskRepository : Seldavex.PowerTools.Repository.HistTaskRepository<HistTask>, IHistTaskRepository, ITableauRepository
    {
        public HistTaskRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }

    internal class ProjectRepository : Seldavex.PowerTools.Repository.ProjectRepository<Project, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Schedule, Site, SystemUser, Task, User, View, Workbook>, IProjectRepository, ITableauRepository
    {
        public ProjectRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }

    internal class ScheduleRepository : Seldavex.PowerTools.Repository.ScheduleRepository<Schedule, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Site, SystemUser, Task, User, View, Workbook>, IScheduleRepository, ITableauRepository
    {
        public ScheduleRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }

    internal class SiteRepository : Seldavex.PowerTools.Repository.SiteRepository<Site, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, SystemUser, Task, User, View, Workbook>, ISiteRepository, ITableauRepository
    {
        public SiteRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }

    internal class SystemUserRepository : Seldavex.PowerTools.Repository.SystemUserRepository<SystemUser, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, Task, User, View, Workbook>, ISystemUserRepository, ITableauRepository
    {
        public SystemUserRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }

    internal class TaskRepository : Seldavex.PowerTools.Repository.TaskRepository<Task, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, User, View, Workbook>, ITaskRepository, ITableauRepository
    {
        public TaskRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }

    internal class UserRepository : Seldavex.PowerTools.Repository.UserRepository<User, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, View, Workbook>, IUserRepository, ITableauRepository
    {
        public UserRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }

    internal class ViewRepository : Seldavex.PowerTools.Repository.ViewRepository<View, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, Workbook>, IViewRepository, ITableauRepository
    {
        public ViewRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }

    internal class WorkbookRepository : Seldavex.PowerTools.Repository.WorkbookRepository<Workbook, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View>, IWorkbookRepository, ITableauRepository
    {
        public WorkbookRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
