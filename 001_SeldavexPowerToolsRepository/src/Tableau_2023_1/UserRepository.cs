/*
 * Closes the generic user repository with User first and the remaining twelve entities
 * alphabetically; the constructor forwards args unchanged to the base.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal class UserRepository : Seldavex.PowerTools.Repository.UserRepository<User, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task,View,Workbook>, IUserRepository
    {
        public UserRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
