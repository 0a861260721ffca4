/*
 * Starts each site with eight empty child collections, from background jobs to workbooks, so code
 * can add to or enumerate any of them right after construction.
 */
#nullable disable
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository.Tableau_2022_2;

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
