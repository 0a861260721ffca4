/*
 * Starts each new site with eight empty sets, one per kind of related record, from background jobs
 * to workbooks, so each can be filled without creating it first.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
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
