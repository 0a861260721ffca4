/*
 * Binds the generic background-job repository to this namespace's entity classes, BackgroundJob
 * first and the other twelve in alphabetical order. Its constructor only forwards its arguments to
 * the base.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
    internal class BackgroundJobRepository : Seldavex.PowerTools.Repository.BackgroundJobRepository<BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>, IBackgroundJobRepository, ITableauRepository
    {
        public BackgroundJobRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
