/*
 * Binds the generic project repository to the Tableau_2022_4 entity types and passes its args
 * straight to the base constructor, adding no logic here.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    internal class ProjectRepository
        : Seldavex.PowerTools.Repository.ProjectRepository<Project, BackgroundJob, Datasource,
            Domain, Extract, HistSchedule, Schedule, Site, SystemUser, Task, User, View, Workbook>,
            IProjectRepository
    {
        public ProjectRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }
    }
}
