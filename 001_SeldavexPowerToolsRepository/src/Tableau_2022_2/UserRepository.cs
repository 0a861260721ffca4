/*
 * Closes the shared generic user repository over this namespace's User and related entity types;
 * the constructor only passes its arguments to the base.
 */
using Seldavex.PowerTools.Data.EntityFramework;
#nullable disable
namespace Seldavex.PowerTools.Repository.Tableau_2022_2
{
    internal class UserRepository : Seldavex.PowerTools.Repository.UserRepository<User, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, View, Workbook>, IUserRepository
    {
        public UserRepository(IDbContextRepositoryArgs args) : base(args)
        { }
    }
   
}
