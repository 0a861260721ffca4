/*
 * Binds the generic system-user repository to the Tableau_2022_4 entity types and passes its args
 * straight to the base constructor, adding no query logic here.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    internal class SystemUserRepository
        : Seldavex.PowerTools.Repository.SystemUserRepository<SystemUser, BackgroundJob, 
            Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, Task, 
            User, View, Workbook>,
            ISystemUserRepository
    {
        public SystemUserRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }
    }
}
