/*
 * Binds the generic view repository to the Tableau_2022_4 entity types and passes its args
 * straight to the base constructor, adding no logic here.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    internal class ViewRepository
        : Seldavex.PowerTools.Repository.ViewRepository<View, 
            BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, 
            Site, SystemUser, Task, User, Workbook>,
            IViewRepository
    {
        public ViewRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }
    }
}
