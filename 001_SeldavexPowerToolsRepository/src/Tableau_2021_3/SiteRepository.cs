/*
 * Binds the generic site repository to this namespace's entities, Site first and the other twelve
 * in alphabetical order. Its constructor only forwards its arguments.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
    internal class SiteRepository : Seldavex.PowerTools.Repository.SiteRepository<Site, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, SystemUser, Task, User, View, Workbook>, ISiteRepository, ITableauRepository
    {
        public SiteRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
