/*
 * Binds the generic site repository to the Tableau_2022_4 entity types and passes its args
 * straight to the base constructor, adding no query logic here.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    internal class SiteRepository
        : Seldavex.PowerTools.Repository.SiteRepository<Site, BackgroundJob, Datasource, 
                Domain, Extract, HistSchedule, Project, Schedule, SystemUser, Task, User, 
                View, Workbook>,
            ISiteRepository
    {
        public SiteRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }
    }
}
