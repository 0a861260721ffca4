/*
 * Binds the generic datasource repository to the Tableau_2022_4 entity types and passes its args
 * straight to the base constructor, adding no query logic here.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    internal class DatasourceRepository
        : Seldavex.PowerTools.Repository.DatasourceRepository<Datasource,
            BackgroundJob, Domain, Extract, HistSchedule, Project, Schedule, Site,
            SystemUser, Task, User, View, Workbook>,
            IDatasourceRepository
    {
        public DatasourceRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }
    }
}
