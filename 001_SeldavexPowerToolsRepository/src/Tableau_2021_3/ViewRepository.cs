/*
 * Binds the generic view repository to this namespace's entities, View first and the other twelve
 * in alphabetical order. Its constructor only forwards its arguments.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
    internal class ViewRepository : Seldavex.PowerTools.Repository.ViewRepository<View, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, Workbook>, IViewRepository, ITableauRepository
    {
        public ViewRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
