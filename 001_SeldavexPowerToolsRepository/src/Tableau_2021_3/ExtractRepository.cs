/*
 * Binds the generic extract repository to this namespace's entities, Extract first and the other
 * twelve in alphabetical order. Its constructor only forwards its arguments.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
    internal class ExtractRepository : Seldavex.PowerTools.Repository.ExtractRepository<Extract, BackgroundJob, Datasource, Domain, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>, IExtractRepository, ITableauRepository
    {
        public ExtractRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
