/*
 * Binds the shared generic background-job repository to the Tableau_2022_4 entity types and hands
 * the constructor's args unchanged to the base class, adding no behavior of its own.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    internal class BackgroundJobRepository
        : Seldavex.PowerTools.Repository.BackgroundJobRepository<BackgroundJob,
            Datasource, Domain, Extract, HistSchedule, Project, Schedule,
            Site, SystemUser, Task, User, View, Workbook>,
            IBackgroundJobRepository
    {
        public BackgroundJobRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }
    }
}
