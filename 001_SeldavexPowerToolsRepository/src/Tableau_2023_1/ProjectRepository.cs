/*
 * Closes the generic project repository with Project first and the remaining twelve entities
 * alphabetically; the constructor forwards args unchanged to the base.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal class ProjectRepository : Seldavex.PowerTools.Repository.ProjectRepository<Project,BackgroundJob, Datasource,Domain,Extract,HistSchedule, Schedule,Site,SystemUser,Task,User,View,Workbook>, IProjectRepository
    {
        public ProjectRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
