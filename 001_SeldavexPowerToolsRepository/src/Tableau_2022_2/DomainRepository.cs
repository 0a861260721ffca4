/*
 * Closes the shared generic domain repository over this namespace's Domain and related entity
 * types; construction only hands the arguments to the base class.
 */
using Seldavex.PowerTools.Data.EntityFramework;
#nullable disable
namespace Seldavex.PowerTools.Repository.Tableau_2022_2
{
    internal class DomainRepository : Seldavex.PowerTools.Repository.DomainRepository<Domain, BackgroundJob, Datasource, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>, IDomainRepository
    {
        public DomainRepository(IDbContextRepositoryArgs args) : base(args)
        { }

    }
}
