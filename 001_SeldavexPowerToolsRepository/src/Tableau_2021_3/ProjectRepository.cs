/*
 * Binds the generic project repository to this namespace's entities, Project first and the other
 * twelve in alphabetical order. Its constructor only forwards its arguments.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
    internal class ProjectRepository : Seldavex.PowerTools.Repository.ProjectRepository<Project, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Schedule, Site, SystemUser, Task, User, View, Workbook>, IProjectRepository, ITableauRepository
    {
        public ProjectRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
