/*
 * Binds the shared generic background job repository to this namespace's entity types, passing the
 * constructor arguments unchanged to the base class.
 */
using Seldavex.PowerTools.Data.EntityFramework;
namespace Seldavex.PowerTools.Repository.Tableau_2022_2
{
    internal class BackgroundJobRepository : Seldavex.PowerTools.Repository.BackgroundJobRepository<BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>, IBackgroundJobRepository
    {
        public BackgroundJobRepository(IDbContextRepositoryArgs args) : base(args)
        { }

    }
}
