/*
 * Binds the shared view repository to this namespace's View and related entity types, forwarding
 * the constructor arguments unchanged to the base class.
 */
using Seldavex.PowerTools.Data.EntityFramework;
#nullable disable
namespace Seldavex.PowerTools.Repository.Tableau_2022_2
{
    internal class ViewRepository : Seldavex.PowerTools.Repository.ViewRepository<View, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, Workbook>, IViewRepository
    {
        public ViewRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
