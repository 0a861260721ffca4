/*
 * Binds the generic system-user repository to this namespace's entities, SystemUser first and the
 * other twelve in alphabetical order. Its constructor only forwards its arguments to the base.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
    internal class SystemUserRepository : Seldavex.PowerTools.Repository.SystemUserRepository<SystemUser, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, Task, User, View, Workbook>, ISystemUserRepository, ITableauRepository
    {
        public SystemUserRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
