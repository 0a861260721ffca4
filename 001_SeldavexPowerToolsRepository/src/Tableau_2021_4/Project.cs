/*
 * A new Project starts with four empty sets, for datasources, workbooks and two collections of
 * other Project instances, so none is null after construction.
 */
#pragma warning disable CS1591

using System.Collections.Generic;

#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2021_4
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
