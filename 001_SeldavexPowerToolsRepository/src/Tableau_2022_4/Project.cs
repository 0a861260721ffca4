/*
 * Starts each new project with four empty sets; two of them hold other projects, one for child
 * projects and one for controlled-permission projects.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    internal partial class Project
    {
        public Project()
        {
            Datasources = new HashSet<Datasource>();
            InverseControllingPermissionsProject = new HashSet<Project>();
            InverseParentProject = new HashSet<Project>();
            Workbooks = new HashSet<Workbook>();
        }
    }
}
