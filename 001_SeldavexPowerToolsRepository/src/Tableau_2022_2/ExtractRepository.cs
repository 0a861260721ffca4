/*
 * Binds the shared extract repository to this namespace's Extract and related entity types,
 * forwarding the constructor arguments to the base unchanged.
 */
using Seldavex.PowerTools.Data.EntityFramework;
namespace Seldavex.PowerTools.Repository.Tableau_2022_2
{
    internal class ExtractRepository : Seldavex.PowerTools.Repository.ExtractRepository<Extract,BackgroundJob,Datasource,Domain,HistSchedule,Project,Schedule,Site,SystemUser,Task,User,View,Workbook>, IExtractRepository
    {
        public ExtractRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
