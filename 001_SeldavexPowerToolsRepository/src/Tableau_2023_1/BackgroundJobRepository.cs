/*
 * Closes the shared generic background-job repository over this namespace's entity classes, with
 * BackgroundJob first and the other twelve in alphabetical order; the constructor only forwards
 * args.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal class BackgroundJobRepository : Seldavex.PowerTools.Repository.BackgroundJobRepository<BackgroundJob,Datasource,Domain,Extract,HistSchedule,Project,Schedule,Site,SystemUser,Task,User,View,Workbook>,IBackgroundJobRepository
    {
        public BackgroundJobRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
