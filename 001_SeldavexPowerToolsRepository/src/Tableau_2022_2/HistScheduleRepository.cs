/*
 * Closes the shared generic HistSchedule repository over this namespace's entity types, with
 * HistSchedule first; the constructor only passes its arguments to the base class.
 */
using Seldavex.PowerTools.Data.EntityFramework;
#nullable disable
namespace Seldavex.PowerTools.Repository.Tableau_2022_2
{
    internal class HistScheduleRepository : Seldavex.PowerTools.Repository.HistScheduleRepository<HistSchedule, BackgroundJob, Datasource, Domain, Extract, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>, IHistScheduleRepository
    {
        public HistScheduleRepository(IDbContextRepositoryArgs args) : base(args)
        { }

    }
}
