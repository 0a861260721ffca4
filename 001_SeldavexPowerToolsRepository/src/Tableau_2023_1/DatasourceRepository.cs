/*
 * Closes the generic datasource repository over this namespace's entities; type arguments are
 * positional, with Datasource first and the other twelve in alphabetical order. Args pass straight
 * to the base.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal class DatasourceRepository : Seldavex.PowerTools.Repository.DatasourceRepository<Datasource,BackgroundJob,Domain,Extract,HistSchedule,Project,Schedule,Site,SystemUser,Task,User,View,Workbook>, IDatasourceRepository
    {
        public DatasourceRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
