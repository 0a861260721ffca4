/*
 * Binds the generic schedule repository to the Tableau_2022_4 entity types and passes its args
 * straight to the base constructor, adding no query logic here.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    internal class ScheduleRepository
        : Seldavex.PowerTools.Repository.ScheduleRepository<Schedule, BackgroundJob, 
                Datasource, Domain, Extract, HistSchedule, Project, Site, SystemUser, 
                Task, User, View, Workbook>,
            IScheduleRepository
    {
        public ScheduleRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }
    }
}
