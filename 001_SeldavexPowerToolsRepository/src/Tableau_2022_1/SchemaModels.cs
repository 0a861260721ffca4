using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository.Tableau_2022_1
{
    /// <summary>
    /// <para>A set of background jobs that are currently scheduled.</para>
    /// </summary>
    internal partial class BackgroundJob
    {
        public BackgroundJob() {}
    }

    /// <summary>
    /// <para>A container that can store one other type of content (such as project) or up to four types of content (such as workbooks, data sources, and views) with a specified ID. These container IDs are not exposed in the Tableau CLI or REST API, and these containers do not appear in the UI.</para>
    /// </summary>
    internal partial class Container
    {
        /// <summary>
        /// Navigation collections start empty, never null, so callers can add to or enumerate them
        /// without a null check.
        /// </summary>
        public Container()
        {
            ContainerContents = new HashSet<ContainerContent>();
        }
    }

    /// <summary>
    /// No collections to set up; the empty constructor keeps a parameterless one for Entity
    /// Framework.
    /// </summary>
    internal partial class ContainerContent {
        public ContainerContent() {}
    }

    internal partial class Datasource
    {
        public Datasource()
        {
            Extracts = new HashSet<Extract>();
        }
    }

    /// <summary>
    /// <para>Contains domain entries that make up the set of available domains for a Tableau single server installation.</para>
    /// </summary>
    internal partial class Domain
    {
        public Domain()
        {
            SystemUsers = new HashSet<SystemUser>();
        }
    }

    internal partial class Extract
    {
        public Extract() {}
    }

    internal partial class HistoricalEvent: IHistoricalEvent {
        public HistoricalEvent() {}
    }

    /// <summary>
    /// <para>Records schedules that were run or executed, along with timing information and success or failure details.</para>
    /// </summary>
    internal partial class HistSchedule
    {
        public HistSchedule() {}
    }

    /// <summary>
    /// <para>Records tasks that were run or executed, along with timing and success or failure details.</para>
    /// </summary>
    internal partial class HistTask: IHistTask {
        public HistTask() {}
    }

    /// <summary>
    /// <para>A collection of projects and their metadata.</para>
    /// </summary>
    internal partial class Project
    {
        /// <summary>
        /// Project refers to itself twice, through its parent and through the project that controls
        /// its permissions, so each has its own inverse set.
        /// </summary>
        public Project()
        {
            Datasources = new HashSet<Datasource>();
            InverseControllingPermissionsProject = new HashSet<Project>();
            InverseParentProject = new HashSet<Project>();
            Workbooks = new HashSet<Workbook>();
        }
    }

    internal partial class Schedule
    {
        public Schedule()
        {
            HistSchedules = new HashSet<HistSchedule>();
            Tasks = new HashSet<Task>();
        }
    }

    internal partial class Site
    {
        /// <summary>
        /// Every collection of site-scoped content begins empty; a new Site has no child rows until
        /// they are added or loaded.
        /// </summary>
        public Site()
        {
            BackgroundJobs     = new HashSet<BackgroundJob>();
            Datasources        = new HashSet<Datasource>();
            Extracts           = new HashSet<Extract>();
            Projects           = new HashSet<Project>();
            Tasks              = new HashSet<Task>();
            Users              = new HashSet<User>();
            Views              = new HashSet<View>();
            Workbooks          = new HashSet<Workbook>();
        }
    }

    /// <summary>
    /// <para>Contains server user entries for a Tableau single server installation.</para>
    /// </summary>
    internal partial class SystemUser
    {
        public SystemUser()
        {
            Users = new HashSet<User>();
        }
    }

    /// <summary>
    /// <para>Stores tasks.</para>
    /// </summary>
    internal partial class Task
    {
        public Task() {}
    }

    /// <summary>
    /// <para>Contains user entries that make up the set of available users for a Tableau single server installation.</para>
    /// </summary>
    internal partial class User
    {
        /// <summary>
        /// A user can appear as owner and as last modifier of the same workbook or data source,
        /// which is why each role has its own set.
        /// </summary>
        public User()
        {
            DatasourceModifiedByUsers = new HashSet<Datasource>();
            DatasourceOwners          = new HashSet<Datasource>();
            Projects                  = new HashSet<Project>();
            Views                     = new HashSet<View>();
            WorkbookModifiedByUsers   = new HashSet<Workbook>();
            WorkbookOwners            = new HashSet<Workbook>();
        }
    }

    /// <summary>
    /// <para>A collection of views and their metadata.</para>
    /// </summary>
    internal partial class View
    {
        public View() {}
    }

    /// <summary>
    /// <para>A collection of workbooks and their metadata.</para>
    /// </summary>
    internal partial class Workbook
    {
        public Workbook()
        {
            Extracts = new HashSet<Extract>();
            Views    = new HashSet<View>();
        }
    }
}
