/*
 * Closes the shared generic datasource repository over this namespace's thirteen entity types; the
 * constructor adds no logic and only forwards its arguments to the base.
 */
using Seldavex.PowerTools.Data.EntityFramework;
#nullable disable
namespace Seldavex.PowerTools.Repository.Tableau_2022_2
{
    internal class DatasourceRepository : Seldavex.PowerTools.Repository.DatasourceRepository<Datasource, BackgroundJob, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>, IDatasourceRepository
    {
        public DatasourceRepository(IDbContextRepositoryArgs args) : base(args)
        { }
    }
}
