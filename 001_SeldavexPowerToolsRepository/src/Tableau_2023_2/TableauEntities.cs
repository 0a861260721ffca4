/*
 * Gives each Tableau repository entity a parameterless constructor. Where an entity has navigation
 * collections, the constructor seeds each one with an empty HashSet, so code that reads or adds to
 * them right after construction never meets null. Entities without collections keep an empty
 * constructor body. Because the sets are HashSets, adding the same element twice leaves one entry,
 * judged by the element type's equality.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository.Tableau_2023_2
{
    internal partial class BackgroundJob
    {
        public BackgroundJob()
        {
        }
    }
}

namespace Seldavex.PowerTools.Repository.Tableau_2023_2
{
    internal partial class Container
    {
        public Container()
        {
            ContainerContents = new HashSet<ContainerContent>();
        }
    }
}

namespace Seldavex.PowerTools.Repository.Tableau_2023_2
{
    internal partial class ContainerContent
    {
        public ContainerContent()
        {
        }
    }
}

namespace Seldavex.PowerTools.Repository.Tableau_2023_2
{
    internal partial class Datasource
    {
        public Datasource()
        {
            Extracts = new HashSet<Extract>();
        }
    }
}

namespace Seldavex.PowerTools.Repository.Tableau_2023_2
{
    internal partial class Domain
    {
        public Domain()
        {
            // SystemUsers starts empty, so a Domain built here has no linked system users until
            // some are added.
            SystemUsers = new HashSet<SystemUser>();
        }
    }
}

namespace Seldavex.PowerTools.Repository.Tableau_2023_2
{
    internal partial class Extract
    {
        public Extract()
        {
        }
    }
}

namespace Seldavex.PowerTools.Repository.Tableau_2023_2
{
    internal partial class HistoricalEvent: IHistoricalEvent
    {
        public HistoricalEvent()
        {
        }
    }
}

namespace Seldavex.PowerTools.Repository.Tableau_2023_2
{
    internal partial class HistSchedule
    {
        public HistSchedule()
        {
        }
    }
}

namespace Seldavex.PowerTools.Repository.Tableau_2023_2
{
    internal partial class HistTask : IHistTask
    {
        public HistTask()
        {
        }
    }
}

namespace Seldavex.PowerTools.Repository.Tableau_2023_2
{
    internal partial class Project
    {
        public Project()
        {
            // This collection holds Project instances, so Project refers to its own type; it
            // starts empty rather than null.
            InverseControllingPermissionsProject = new HashSet<Project>();
        }
    }
}

namespace Seldavex.PowerTools.Repository.Tableau_2023_2
{
    internal partial class Schedule
    {
        public Schedule()
        {
            // In this namespace the simple name Task resolves to the entity class declared below,
            // so Tasks is a set of those entities.
            HistSchedules = new HashSet<HistSchedule>();
            Tasks = new HashSet<Task>();
        }
    }
}

namespace Seldavex.PowerTools.Repository.Tableau_2023_2
{
    internal partial class Site
    {
        public Site()
        {
            // Site seeds eight collections, one per related entity type, and each starts empty.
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
}

namespace Seldavex.PowerTools.Repository.Tableau_2023_2
{
    internal partial class SystemUser
    {
        public SystemUser()
        {
            Users = new HashSet<User>();
        }
    }
}

namespace Seldavex.PowerTools.Repository.Tableau_2023_2
{
    internal partial class Task
    {
        public Task()
        {
        }
    }
}

namespace Seldavex.PowerTools.Repository.Tableau_2023_2
{
    internal partial class User
    {
        public User()
        {
            // Datasource and Workbook each appear in two separate sets, so the two relationships
            // to the same type are tracked independently, and one datasource can sit in both sets
            // without conflict.
            DatasourceModifiedByUsers = new HashSet<Datasource>();
            DatasourceOwners = new HashSet<Datasource>();
            Projects = new HashSet<Project>();
            Views = new HashSet<View>();
            WorkbookModifiedByUsers = new HashSet<Workbook>();
            WorkbookOwners = new HashSet<Workbook>();
        }
    }
}

namespace Seldavex.PowerTools.Repository.Tableau_2023_2
{
    internal partial class View
    {
        public View()
        {
        }
    }
}

namespace Seldavex.PowerTools.Repository.Tableau_2023_2
{
    internal partial class Workbook
    {
        public Workbook()
        {
            Extracts = new HashSet<Extract>();
            Views = new HashSet<View>();
        }
    }
}
