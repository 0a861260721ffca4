/*
 * Binds the generic user repository to this namespace's entities, User first and the other twelve
 * in alphabetical order. Its constructor only forwards its arguments.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
    internal class UserRepository : Seldavex.PowerTools.Repository.UserRepository<User, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, View, Workbook>, IUserRepository, ITableauRepository
    {
        public UserRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
