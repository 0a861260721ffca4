/*
 * Closes the shared generic project repository over this namespace's Project and related entity
 * types; the constructor only forwards its arguments to the base class.
 */
using Seldavex.PowerTools.Data.EntityFramework;
#nullable disable
namespace Seldavex.PowerTools.Repository.Tableau_2022_2
{
    internal class ProjectRepository : Seldavex.PowerTools.Repository.ProjectRepository<Project, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Schedule, Site, SystemUser, Task, User, View, Workbook>, IProjectRepository
    {
        public ProjectRepository(IDbContextRepositoryArgs args) : base(args)
        { }
    }

}
