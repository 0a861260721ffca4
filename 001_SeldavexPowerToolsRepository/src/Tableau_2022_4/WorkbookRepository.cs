/*
 * Binds the generic workbook repository to the Tableau_2022_4 entity types and passes its args
 * straight to the base constructor, adding no query logic here.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    internal class WorkbookRepository
        : Seldavex.PowerTools.Repository.WorkbookRepository<Workbook, BackgroundJob, 
            Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, 
            SystemUser, Task, User, View>,
            IWorkbookRepository
    {
        public WorkbookRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }
    }
}
