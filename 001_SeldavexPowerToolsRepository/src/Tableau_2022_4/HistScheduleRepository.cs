/*
 * Binds the generic repository for executed schedules to the Tableau_2022_4 entity types and
 * passes its args straight to the base constructor, adding no logic.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    internal class HistScheduleRepository
        : Seldavex.PowerTools.Repository.HistScheduleRepository<HistSchedule,
            BackgroundJob, Datasource, Domain, Extract, Project, Schedule, Site,
            SystemUser, Task, User, View, Workbook>,
            IHistScheduleRepository
    {
        public HistScheduleRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }
    }
}
