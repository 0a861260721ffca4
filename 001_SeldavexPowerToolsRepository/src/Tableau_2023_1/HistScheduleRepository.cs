/*
 * Closes the generic hist-schedule repository with HistSchedule first and the remaining twelve
 * entities alphabetically; the constructor forwards args unchanged to the base.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal class HistScheduleRepository : Seldavex.PowerTools.Repository.HistScheduleRepository<HistSchedule,BackgroundJob,Datasource,Domain,Extract,Project,Schedule, Site,SystemUser,Task,User,View,Workbook>, IHistScheduleRepository
    {
        public HistScheduleRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
