/*
 * Creates Project entities with four empty sets. Two of these sets hold Project itself and form
 * the inverse sides of the entity's self-references.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
#nullable disable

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
