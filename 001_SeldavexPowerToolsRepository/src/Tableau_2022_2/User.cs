/*
 * Starts each user with six empty sets, keeping separate owner and modified-by collections for
 * both datasources and workbooks, plus sets for projects and views.
 */
#nullable disable
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository.Tableau_2022_2;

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
