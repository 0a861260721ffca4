/*
 * Starts each new user with six empty sets; datasources and workbooks each get two, one for items
 * the user owns and one for items the user last modified.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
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
