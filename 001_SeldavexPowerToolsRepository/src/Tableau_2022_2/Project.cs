/*
 * Starts each project with four empty sets, two of them holding other Project objects, so every
 * collection is non-null right after construction.
 */
namespace Seldavex.PowerTools.Repository.Tableau_2022_2;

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
