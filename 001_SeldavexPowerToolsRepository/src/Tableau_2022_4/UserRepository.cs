/*
 * Binds the generic user repository to the Tableau_2022_4 entity types and passes its args
 * straight to the base constructor, adding no logic here.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    internal class UserRepository
        : Seldavex.PowerTools.Repository.UserRepository<User, 
            BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, 
            Site, SystemUser, Task, View, Workbook>,
            IUserRepository
    {
        public UserRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }
    }
}
