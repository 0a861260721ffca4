/*
 * Closes the generic system-user repository with SystemUser first and the remaining twelve
 * entities alphabetically; the constructor forwards args unchanged to the base.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal class SystemUserRepository : Seldavex.PowerTools.Repository.SystemUserRepository<SystemUser,BackgroundJob,Datasource,Domain, Extract,HistSchedule,Project,Schedule, Site,Task,User,View,Workbook>, ISystemUserRepository
    {
        public SystemUserRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
