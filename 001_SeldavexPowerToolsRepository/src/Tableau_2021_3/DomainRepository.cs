/*
 * Binds the generic domain repository to this namespace's entities, Domain first and the other
 * twelve in alphabetical order. Its constructor only forwards its arguments.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
    internal class DomainRepository : Seldavex.PowerTools.Repository.DomainRepository<Domain, BackgroundJob, Datasource, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>, IDomainRepository, ITableauRepository
    {
        public DomainRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
