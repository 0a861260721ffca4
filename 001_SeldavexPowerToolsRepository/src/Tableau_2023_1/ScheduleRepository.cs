/*
 * Closes the generic schedule repository with Schedule first and the remaining twelve entities
 * alphabetically; the constructor forwards args unchanged to the base.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal class ScheduleRepository : Seldavex.PowerTools.Repository.ScheduleRepository<Schedule,BackgroundJob,Datasource,Domain,Extract,HistSchedule,Project,Site, SystemUser,Task,User,View,Workbook>, IScheduleRepository
    {
        public ScheduleRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
