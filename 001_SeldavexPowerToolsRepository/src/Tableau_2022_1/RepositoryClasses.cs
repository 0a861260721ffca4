/*
 * Binds each generic repository base to the Tableau_2022_1 entity classes, with one concrete class
 * per entity. No class adds members, and each constructor hands its IDbContextRepositoryArgs
 * straight to its base, so all query behaviour comes from the generic bases. Every class also
 * implements its own repository interface and ITableauRepository, which lets a factory match a
 * class to a requested interface and return it as ITableauRepository. The thirteen-argument bases
 * take the repository's own entity first and the other twelve entities after it in alphabetical
 * order. The smaller bases take one or two entities.
 */
using System.Data.Common;
using System.Threading.Tasks;

using Microsoft.EntityFrameworkCore;

using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2022_1
{
    /// <summary>
    /// Type arguments bind by position. BackgroundJob comes first as the subject entity, then the
    /// other twelve run alphabetically from Datasource to Workbook, and reordering them would bind
    /// entities to the wrong base parameters. The Tableau_2022_1 prefix keeps each argument on this
    /// namespace's entity even where an imported type shares the name, as Task does with
    /// System.Threading.Tasks.Task.
    /// </summary>
    internal class BackgroundJobRepository: BackgroundJobRepository<
        Tableau_2022_1.BackgroundJob,
        Tableau_2022_1.Datasource,
        Tableau_2022_1.Domain,
        Tableau_2022_1.Extract,
        Tableau_2022_1.HistSchedule,
        Tableau_2022_1.Project,
        Tableau_2022_1.Schedule,
        Tableau_2022_1.Site,
        Tableau_2022_1.SystemUser,
        Tableau_2022_1.Task,
        Tableau_2022_1.User,
        Tableau_2022_1.View,
        Tableau_2022_1.Workbook>, IBackgroundJobRepository, ITableauRepository
    {
        /// <summary>
        /// The args reach the base unchanged, and the class keeps no state of its own.
        /// </summary>
        public BackgroundJobRepository(IDbContextRepositoryArgs args): base(args) {}
    }


    /// <summary>
    /// The container base takes two entities, Container first and ContainerContent second, which
    /// matches the ContainerContents collection the Container entity fills in its constructor.
    /// </summary>
    internal class ContainerRepository: ContainerRepository<Tableau_2022_1.Container, Tableau_2022_1.ContainerContent>, IContainerRepository, ITableauRepository
    {
        public ContainerRepository(IDbContextRepositoryArgs args): base(args) {}
    }


    /// <summary>
    /// This base takes the same two entities in reverse order: the subject ContainerContent comes
    /// first and the related Container second.
    /// </summary>
    internal class ContainerContentRepository: ContainerContentRepository<Tableau_2022_1.ContainerContent, Tableau_2022_1.Container>, IContainerContentRepository, ITableauRepository
    {
        public ContainerContentRepository(IDbContextRepositoryArgs args): base(args) {}
    }


    /// <summary>
    /// Datasource moves to the front here, and BackgroundJob, which led the list above, drops into
    /// the alphabetical remainder. Every thirteen-argument class below repeats this shape with its
    /// own entity first.
    /// </summary>
    internal class DatasourceRepository: DatasourceRepository<
        Tableau_2022_1.Datasource,
        Tableau_2022_1.BackgroundJob,
        Tableau_2022_1.Domain,
        Tableau_2022_1.Extract,
        Tableau_2022_1.HistSchedule,
        Tableau_2022_1.Project,
        Tableau_2022_1.Schedule,
        Tableau_2022_1.Site,
        Tableau_2022_1.SystemUser,
        Tableau_2022_1.Task,
        Tableau_2022_1.User,
        Tableau_2022_1.View,
        Tableau_2022_1.Workbook>, IDatasourceRepository, ITableauRepository
    {
        public DatasourceRepository(IDbContextRepositoryArgs args): base(args) {}
    }


    /// <summary>
    /// Domain leads, and Datasource falls back into its alphabetical slot after BackgroundJob.
    /// </summary>
    internal class DomainRepository: DomainRepository<
        Tableau_2022_1.Domain,
        Tableau_2022_1.BackgroundJob,
        Tableau_2022_1.Datasource,
        Tableau_2022_1.Extract,
        Tableau_2022_1.HistSchedule,
        Tableau_2022_1.Project,
        Tableau_2022_1.Schedule,
        Tableau_2022_1.Site,
        Tableau_2022_1.SystemUser,
        Tableau_2022_1.Task,
        Tableau_2022_1.User,
        Tableau_2022_1.View,
        Tableau_2022_1.Workbook>, IDomainRepository, ITableauRepository
    {
        public DomainRepository(IDbContextRepositoryArgs args): base(args) {}
    }


    internal class ExtractRepository: ExtractRepository<
        Tableau_2022_1.Extract,
        Tableau_2022_1.BackgroundJob,
        Tableau_2022_1.Datasource,
        Tableau_2022_1.Domain,
        Tableau_2022_1.HistSchedule,
        Tableau_2022_1.Project,
        Tableau_2022_1.Schedule,
        Tableau_2022_1.Site,
        Tableau_2022_1.SystemUser,
        Tableau_2022_1.Task,
        Tableau_2022_1.User,
        Tableau_2022_1.View,
        Tableau_2022_1.Workbook>, IExtractRepository, ITableauRepository
    {
        public ExtractRepository(IDbContextRepositoryArgs args): base(args) {}
    }


    internal class HistScheduleRepository: HistScheduleRepository<
        Tableau_2022_1.HistSchedule,
        Tableau_2022_1.BackgroundJob,
        Tableau_2022_1.Datasource,
        Tableau_2022_1.Domain,
        Tableau_2022_1.Extract,
        Tableau_2022_1.Project,
        Tableau_2022_1.Schedule,
        Tableau_2022_1.Site,
        Tableau_2022_1.SystemUser,
        Tableau_2022_1.Task,
        Tableau_2022_1.User,
        Tableau_2022_1.View,
        Tableau_2022_1.Workbook>, IHistScheduleRepository, ITableauRepository
    {
        public HistScheduleRepository(IDbContextRepositoryArgs args): base(args) {}
    }


    /// <summary>
    /// This is a single-entity base: HistoricalEvent is not among the thirteen entities the larger
    /// bases share, so no related types are passed.
    /// </summary>
    internal class HistoricalEventRepository: HistoricalEventRepository<Tableau_2022_1.HistoricalEvent>, IHistoricalEventRepository, ITableauRepository
    {
        public HistoricalEventRepository(IDbContextRepositoryArgs args): base(args) {}
    }


    /// <summary>
    /// HistTask likewise gets a single-entity base, separate from HistSchedule, which belongs to
    /// the thirteen-entity group.
    /// </summary>
    internal class HistTaskRepository: HistTaskRepository<Tableau_2022_1.HistTask>, IHistTaskRepository, ITableauRepository
    {
        public HistTaskRepository(IDbContextRepositoryArgs args): base(args) {}
    }


    internal class ProjectRepository: ProjectRepository<
        Tableau_2022_1.Project,
        Tableau_2022_1.BackgroundJob,
        Tableau_2022_1.Datasource,
        Tableau_2022_1.Domain,
        Tableau_2022_1.Extract,
        Tableau_2022_1.HistSchedule,
        Tableau_2022_1.Schedule,
        Tableau_2022_1.Site,
        Tableau_2022_1.SystemUser,
        Tableau_2022_1.Task,
        Tableau_2022_1.User,
        Tableau_2022_1.View,
        Tableau_2022_1.Workbook>, IProjectRepository, ITableauRepository
    {
        public ProjectRepository(IDbContextRepositoryArgs args): base(args) {}
    }


    internal class ScheduleRepository: ScheduleRepository<
        Tableau_2022_1.Schedule,
        Tableau_2022_1.BackgroundJob,
        Tableau_2022_1.Datasource,
        Tableau_2022_1.Domain,
        Tableau_2022_1.Extract,
        Tableau_2022_1.HistSchedule,
        Tableau_2022_1.Project,
        Tableau_2022_1.Site,
        Tableau_2022_1.SystemUser,
        Tableau_2022_1.Task,
        Tableau_2022_1.User,
        Tableau_2022_1.View,
        Tableau_2022_1.Workbook>, IScheduleRepository, ITableauRepository
    {
        public ScheduleRepository(IDbContextRepositoryArgs args): base(args) {}
    }


    internal class SiteRepository: SiteRepository<
        Tableau_2022_1.Site,
        Tableau_2022_1.BackgroundJob,
        Tableau_2022_1.Datasource,
        Tableau_2022_1.Domain,
        Tableau_2022_1.Extract,
        Tableau_2022_1.HistSchedule,
        Tableau_2022_1.Project,
        Tableau_2022_1.Schedule,
        Tableau_2022_1.SystemUser,
        Tableau_2022_1.Task,
        Tableau_2022_1.User,
        Tableau_2022_1.View,
        Tableau_2022_1.Workbook>, ISiteRepository, ITableauRepository
    {
        public SiteRepository(IDbContextRepositoryArgs args): base(args) {}
    }


    internal class SystemUserRepository: SystemUserRepository<
        Tableau_2022_1.SystemUser,
        Tableau_2022_1.BackgroundJob,
        Tableau_2022_1.Datasource,
        Tableau_2022_1.Domain,
        Tableau_2022_1.Extract,
        Tableau_2022_1.HistSchedule,
        Tableau_2022_1.Project,
        Tableau_2022_1.Schedule,
        Tableau_2022_1.Site,
        Tableau_2022_1.Task,
        Tableau_2022_1.User,
        Tableau_2022_1.View,
        Tableau_2022_1.Workbook>, ISystemUserRepository, ITableauRepository
    {
        public SystemUserRepository(IDbContextRepositoryArgs args): base(args) {}
    }


    /// <summary>
    /// This class and its base share the name TaskRepository and differ only by arity: the base
    /// takes thirteen type parameters and this class takes none. Naming Tableau_2022_1.Task in full
    /// keeps the entity argument apart from System.Threading.Tasks.Task.
    /// </summary>
    internal class TaskRepository: TaskRepository<
        Tableau_2022_1.Task,
        Tableau_2022_1.BackgroundJob,
        Tableau_2022_1.Datasource,
        Tableau_2022_1.Domain,
        Tableau_2022_1.Extract,
        Tableau_2022_1.HistSchedule,
        Tableau_2022_1.Project,
        Tableau_2022_1.Schedule,
        Tableau_2022_1.Site,
        Tableau_2022_1.SystemUser,
        Tableau_2022_1.User,
        Tableau_2022_1.View,
        Tableau_2022_1.Workbook>, ITaskRepository, ITableauRepository
    {
        public TaskRepository(IDbContextRepositoryArgs args): base(args) {}
    }


    internal class UserRepository: UserRepository<
        Tableau_2022_1.User,
        Tableau_2022_1.BackgroundJob,
        Tableau_2022_1.Datasource,
        Tableau_2022_1.Domain,
        Tableau_2022_1.Extract,
        Tableau_2022_1.HistSchedule,
        Tableau_2022_1.Project,
        Tableau_2022_1.Schedule,
        Tableau_2022_1.Site,
        Tableau_2022_1.SystemUser,
        Tableau_2022_1.Task,
        Tableau_2022_1.View,
        Tableau_2022_1.Workbook>, IUserRepository, ITableauRepository
    {
        public UserRepository(IDbContextRepositoryArgs args): base(args) {}
    }


    internal class ViewRepository: ViewRepository<
        Tableau_2022_1.View,
        Tableau_2022_1.BackgroundJob,
        Tableau_2022_1.Datasource,
        Tableau_2022_1.Domain,
        Tableau_2022_1.Extract,
        Tableau_2022_1.HistSchedule,
        Tableau_2022_1.Project,
        Tableau_2022_1.Schedule,
        Tableau_2022_1.Site,
        Tableau_2022_1.SystemUser,
        Tableau_2022_1.Task,
        Tableau_2022_1.User,
        Tableau_2022_1.Workbook>, IViewRepository, ITableauRepository
    {
        public ViewRepository(IDbContextRepositoryArgs args): base(args) {}
    }


    /// <summary>
    /// Workbook sorts last alphabetically, so it is the only thirteen-argument class whose
    /// remaining list ends with View rather than Workbook.
    /// </summary>
    internal class WorkbookRepository: WorkbookRepository<
        Tableau_2022_1.Workbook,
        Tableau_2022_1.BackgroundJob,
        Tableau_2022_1.Datasource,
        Tableau_2022_1.Domain,
        Tableau_2022_1.Extract,
        Tableau_2022_1.HistSchedule,
        Tableau_2022_1.Project,
        Tableau_2022_1.Schedule,
        Tableau_2022_1.Site,
        Tableau_2022_1.SystemUser,
        Tableau_2022_1.Task,
        Tableau_2022_1.User,
        Tableau_2022_1.View>, IWorkbookRepository, ITableauRepository
    {
        /// <summary>
        /// The factory builds this class by calling this constructor directly with the args it was
        /// given, as it does for every other repository here.
        /// </summary>
        public WorkbookRepository(IDbContextRepositoryArgs args): base(args) {}
    }
}
