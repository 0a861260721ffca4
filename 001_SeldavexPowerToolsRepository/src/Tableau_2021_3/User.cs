/*
 * Creates User entities with six empty sets. Datasources and workbooks each get two sets, one for
 * owners and one for modified-by users, alongside single sets for projects and views.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
#nullable disable

    internal partial class User
    {
        public User()
        {
            DatasourceModifiedByUsers = new HashSet<Datasource>();
            DatasourceOwners = new HashSet<Datasource>();
            Projects = new HashSet<Project>();
            Views = new HashSet<View>();
            WorkbookModifiedByUsers = new HashSet<Workbook>();
            WorkbookOwners = new HashSet<Workbook>();
        }
    }
}
