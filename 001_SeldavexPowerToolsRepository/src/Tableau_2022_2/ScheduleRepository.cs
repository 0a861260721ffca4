/*
 * Binds the shared generic schedule repository to this namespace's Schedule and related entity
 * types, passing the constructor arguments unchanged to the base class.
 */
using Seldavex.PowerTools.Data.EntityFramework;
#nullable disable
namespace Seldavex.PowerTools.Repository.Tableau_2022_2
{
    internal class ScheduleRepository : Seldavex.PowerTools.Repository.ScheduleRepository<Schedule, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Site, SystemUser, Task, User, View, Workbook>, IScheduleRepository
    {
        public ScheduleRepository(IDbContextRepositoryArgs args) : base(args)
        { }
    }
}
