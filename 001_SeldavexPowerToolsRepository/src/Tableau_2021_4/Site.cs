/*
 * A new Site starts with empty sets for its background jobs, datasources, extracts, projects,
 * tasks, users, views and workbooks, so code can add to or enumerate them without null checks.
 */
#pragma warning disable CS1591

using System.Collections.Generic;

#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2021_4
{
    internal partial class Site
    {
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
}
