/*
 * Binds the generic HistSchedule repository to this namespace's entities, HistSchedule first and
 * the other twelve in alphabetical order. Its constructor only forwards its arguments to the base.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
    internal class HistScheduleRepository : Seldavex.PowerTools.Repository.HistScheduleRepository<HistSchedule, BackgroundJob, Datasource, Domain, Extract, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>, IHistScheduleRepository, ITableauRepository
    {
        public HistScheduleRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
