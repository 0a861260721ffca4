/*
 * Creates Site entities with an empty set for each of eight related entity kinds, from background
 * jobs to workbooks. As a result, none of these collections is null on a newly constructed Site.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
#nullable disable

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
