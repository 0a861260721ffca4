/*
 * Binds the shared task repository to this namespace's Task and related entity types, with the
 * constructor forwarding its arguments to the base.
 */
using Seldavex.PowerTools.Data.EntityFramework;
namespace Seldavex.PowerTools.Repository.Tableau_2022_2
{
    internal class TaskRepository : Seldavex.PowerTools.Repository.TaskRepository<Task, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, User, View, Workbook>, ITaskRepository
    {
        public TaskRepository(IDbContextRepositoryArgs args) : base(args)
        { }
    }
}
