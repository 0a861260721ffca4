/*
 * Binds the generic workbook repository to this namespace's entities, Workbook first and the other
 * twelve in alphabetical order. Its constructor only forwards its arguments.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
    internal class WorkbookRepository : Seldavex.PowerTools.Repository.WorkbookRepository<Workbook, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View>, IWorkbookRepository, ITableauRepository
    {
        public WorkbookRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
