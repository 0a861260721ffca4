/*
 * A new User starts with six empty sets, two of datasources, two of workbooks, plus projects and
 * views, so none of these collections is null after construction.
 */
#pragma warning disable CS1591

using System.Collections.Generic;

#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2021_4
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
