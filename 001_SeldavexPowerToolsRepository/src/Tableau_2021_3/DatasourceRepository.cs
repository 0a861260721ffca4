/*
 * Binds the generic datasource repository to this namespace's entities, Datasource first and the
 * other twelve in alphabetical order. Its constructor only forwards its arguments.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
    internal class DatasourceRepository : Seldavex.PowerTools.Repository.DatasourceRepository<Datasource, BackgroundJob, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>, IDatasourceRepository, ITableauRepository
    {
        public DatasourceRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
