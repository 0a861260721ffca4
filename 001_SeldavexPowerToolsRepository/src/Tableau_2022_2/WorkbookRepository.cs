/*
 * Closes the shared generic workbook repository over this namespace's Workbook and related entity
 * types; the constructor adds nothing beyond forwarding its arguments to the base.
 */
using Seldavex.PowerTools.Data.EntityFramework;
#nullable disable
namespace Seldavex.PowerTools.Repository.Tableau_2022_2
{
    internal class WorkbookRepository : Seldavex.PowerTools.Repository.WorkbookRepository<Workbook, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View>, IWorkbookRepository
    {
        public WorkbookRepository(IDbContextRepositoryArgs args) : base(args)
        { }
    }
}
