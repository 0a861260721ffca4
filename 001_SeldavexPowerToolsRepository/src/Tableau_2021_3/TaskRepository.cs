/*
 * Binds the generic task repository to this namespace's entities, Task first and the other twelve
 * in alphabetical order. Its constructor only forwards its arguments.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
    internal class TaskRepository : Seldavex.PowerTools.Repository.TaskRepository<Task, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, User, View, Workbook>, ITaskRepository, ITableauRepository
    {
        public TaskRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
