/*
 * Binds the generic domain repository to the Tableau_2022_4 entity types and passes its args
 * straight to the base constructor, adding no query logic here.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    internal class DomainRepository
        : Seldavex.PowerTools.Repository.DomainRepository<Domain, 
            BackgroundJob, Datasource, Extract, HistSchedule, Project, Schedule, 
            Site, SystemUser, Task, User, View, Workbook>,
            IDomainRepository
    {
        public DomainRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }
    }
}
