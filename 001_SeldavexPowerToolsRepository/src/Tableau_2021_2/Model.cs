/*
 * Gives each partial entity class a parameterless constructor. Where a class has collection
 * navigations, the constructor sets each one to an empty HashSet, so a newly created entity can be
 * enumerated or added to without a null check. The remaining constructors do nothing. Nullable
 * analysis is switched off for all of these types.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository.Tableau_2021_2;

#nullable disable

internal partial class BackgroundJob
{
    public BackgroundJob()
    {

    }
}

internal partial class Container
{
    public Container()
    {
        ContainerContents = new HashSet<ContainerContent>();
    }
}

internal partial class ContainerContent
{
    public ContainerContent()
    {
    }
}

internal partial class Datasource
{
    public Datasource()
    {
        Extracts = new HashSet<Extract>();
    }
}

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

internal partial class HistoricalEvent : IHistoricalEvent
{
    public HistoricalEvent(){}
}

internal partial class HistSchedule {
    public HistSchedule(){}
}

internal partial class HistTask : IHistTask
{
    public HistTask()
    {

    }
}

internal partial class Project
{
    public Project()
    {
        Datasources = new HashSet<Datasource>();
        // Both of these sets hold Project, so a project relates to other projects in two separate
        // ways; each set starts empty.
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
    public Site()
    {
        // A new site starts with eight empty sets, one for each related entity type.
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

internal partial class SystemUser
{
    public SystemUser()
    {
        Users = new HashSet<User>();
    }
}

internal partial class Task
{
    public Task()
    {
        
    }
}

internal partial class User
{
    public User()
    {
        // Datasource and Workbook each get two distinct sets here, and each set is created
        // separately, so a new user starts with all six empty.
        DatasourceModifiedByUsers = new HashSet<Datasource>();
        DatasourceOwners = new HashSet<Datasource>();
        Projects = new HashSet<Project>();
        Views = new HashSet<View>();
        WorkbookModifiedByUsers = new HashSet<Workbook>();
        WorkbookOwners = new HashSet<Workbook>();
    }
}

internal partial class View
{
    public View(){}
}

internal partial class Workbook
{
    public Workbook()
    {
        Extracts = new HashSet<Extract>();
        Views = new HashSet<View>();
    }
}
