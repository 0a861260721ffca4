/*
 * Binds the generic extract repository to the Tableau_2022_4 entity types and passes its args
 * straight to the base constructor, adding no query logic here.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    internal class ExtractRepository
        : Seldavex.PowerTools.Repository.ExtractRepository<Extract, BackgroundJob, 
            Datasource, Domain, HistSchedule, Project, Schedule, Site, SystemUser, 
            Task, User, View, Workbook>,
            IExtractRepository
    {
        public ExtractRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }
    }
}
