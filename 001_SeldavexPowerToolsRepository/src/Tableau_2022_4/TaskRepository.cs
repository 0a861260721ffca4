/*
 * Binds the generic task repository to the Tableau_2022_4 entity types and passes its args
 * straight to the base constructor, adding no logic here.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    internal class TaskRepository
        : Seldavex.PowerTools.Repository.TaskRepository<Task,
            BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, 
            Site, SystemUser, User, View, Workbook>,
            ITaskRepository
    {
        public TaskRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }
    }
}
