/*
 * Site's constructor starts all eight related-entity collections as empty sets. Task resolves to
 * this namespace's entity class, which outranks the imported System.Threading.Tasks.Task in name
 * lookup.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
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
