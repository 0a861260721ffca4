/*
 * Closes the generic site repository with Site first and the remaining twelve entities
 * alphabetically; the constructor forwards args unchanged to the base.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal class SiteRepository : Seldavex.PowerTools.Repository.SiteRepository<Site , BackgroundJob,Datasource,Domain,Extract, HistSchedule,Project,Schedule, SystemUser,Task,User,View,Workbook>, ISiteRepository
    {
        public SiteRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
