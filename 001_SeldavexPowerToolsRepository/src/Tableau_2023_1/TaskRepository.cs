/*
 * Closes the generic task repository with Task first and the remaining twelve entities
 * alphabetically; the constructor forwards args unchanged to the base.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal class TaskRepository : Seldavex.PowerTools.Repository.TaskRepository<Task,BackgroundJob,Datasource,Domain,Extract,HistSchedule,Project,Schedule, Site,SystemUser,User,View,Workbook>, ITaskRepository
    {
        public TaskRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
