/*
 * Closes the generic extract repository with Extract first and the remaining twelve entities
 * alphabetically; the constructor forwards args unchanged to the base.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal class ExtractRepository : Seldavex.PowerTools.Repository.ExtractRepository<Extract,BackgroundJob,Datasource,Domain,HistSchedule,Project,Schedule,Site,SystemUser,Task,User,View,Workbook>, IExtractRepository
    {
        public ExtractRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
