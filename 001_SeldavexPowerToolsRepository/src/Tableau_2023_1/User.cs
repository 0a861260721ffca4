/*
 * User's constructor starts six collections as empty sets: two hold Datasource, two hold Workbook,
 * plus Projects and Views, so each relation has a set to add to.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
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
