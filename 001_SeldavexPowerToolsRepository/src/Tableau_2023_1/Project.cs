/*
 * Project's constructor starts all four collections as empty sets; two of them hold Project
 * itself, so a project can link to other projects.
 */
using System.Collections.Generic;
using System.Net.Http.Headers;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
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
