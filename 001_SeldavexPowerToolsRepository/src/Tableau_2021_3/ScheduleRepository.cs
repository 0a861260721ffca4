/*
 * Binds the generic schedule repository to this namespace's entities, Schedule first and the other
 * twelve in alphabetical order. Its constructor only forwards its arguments.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
    internal class ScheduleRepository : Seldavex.PowerTools.Repository.ScheduleRepository<Schedule, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Site, SystemUser, Task, User, View, Workbook>, IScheduleRepository, ITableauRepository
    {
        public ScheduleRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
