/*
 * Closes the shared generic system user repository over this namespace's SystemUser and related
 * entity types; construction only hands the arguments to the base class.
 */
using Seldavex.PowerTools.Data.EntityFramework;
#nullable disable
namespace Seldavex.PowerTools.Repository.Tableau_2022_2
{
    internal class SystemUserRepository : Seldavex.PowerTools.Repository.SystemUserRepository<SystemUser, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, Task, User, View, Workbook>, ISystemUserRepository
    {
        public SystemUserRepository(IDbContextRepositoryArgs args) : base(args)
        { }
    }
}
