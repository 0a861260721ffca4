/*
 * Closes the generic workbook repository with Workbook first and the remaining twelve entities
 * alphabetically; the constructor forwards args unchanged to the base.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal class WorkbookRepository : Seldavex.PowerTools.Repository.WorkbookRepository<Workbook , BackgroundJob,Datasource,Domain,Extract, HistSchedule,Project,Schedule, Site,SystemUser,Task,User, View>, IWorkbookRepository
    {
        public WorkbookRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
