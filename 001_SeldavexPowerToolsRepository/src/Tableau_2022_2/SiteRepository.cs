/*
 * Binds the shared site repository to this namespace's Site and related entity types, forwarding
 * the constructor arguments unchanged to the base.
 */
using Seldavex.PowerTools.Data.EntityFramework;
namespace Seldavex.PowerTools.Repository.Tableau_2022_2
{
    internal class SiteRepository : Seldavex.PowerTools.Repository.SiteRepository<Site, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, SystemUser, Task, User, View, Workbook>, ISiteRepository
    {
        public SiteRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
