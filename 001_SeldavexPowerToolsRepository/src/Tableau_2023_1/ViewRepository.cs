/*
 * Closes the generic view repository with View first and the remaining twelve entities
 * alphabetically; the constructor forwards args unchanged to the base.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal class ViewRepository : Seldavex.PowerTools.Repository.ViewRepository<View,BackgroundJob,Datasource,Domain,Extract,HistSchedule,Project,Schedule, Site,SystemUser,Task,User,Workbook>, IViewRepository
    {
        public ViewRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
