/*
 * Closes the generic domain repository with Domain first and the remaining twelve entities
 * alphabetically; the constructor forwards args unchanged to the base.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal class DomainRepository : Seldavex.PowerTools.Repository.DomainRepository<Domain,BackgroundJob,Datasource,Extract,HistSchedule,Project,Schedule,Site,SystemUser,Task,User,View,Workbook>, IDomainRepository
    {
        public DomainRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
