/*
 * Loads the projects of one site, chosen by its URL namespace, as TableauContainer objects. It
 * then links each container to its parent, so callers get a flat list whose items also form a
 * tree. The abstract ProjectRepository class fixes the entity family through thirteen type
 * parameters that refer to one another, and it gets its query source from DbContextRepository.
 * GetTableauProjectsBySiteAsync runs a single database query and then links the parents in memory.
 */
namespace Seldavex.PowerTools.Repository
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using Data;
    using Data.EntityFramework;
    using Microsoft.EntityFrameworkCore;
    using Server.Data.Models;

    /// <summary>
    /// TProject must be a class with a parameterless constructor, and every other parameter is
    /// bound to its matching interface. Concrete subclasses therefore only pick the entity types
    /// and pass the constructor arguments through.
    /// </summary>
    abstract class ProjectRepository<TProject, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook> : DbContextRepository<TProject>, IProjectRepository
        where TProject : class, IProject<TProject, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>, new()
        where TBackgroundJob : class, IBackgroundJob<TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TDatasource : class, IDatasource<TDatasource, TBackgroundJob, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TDomain : class, IDomain<TDomain, TBackgroundJob, TDatasource, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TExtract : class, IExtract<TExtract, TBackgroundJob, TDatasource, TDomain, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where THistSchedule : class, IHistSchedule<THistSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TSchedule : class, ISchedule<TSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TSite : class, ISite<TSite, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TSystemUser : class, ISystemUser<TSystemUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TTask, TUser, TView, TWorkbook>
        where TTask : class, ITask<TTask, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TUser, TView, TWorkbook>
        where TUser : class, IUser<TUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TView, TWorkbook>
        where TView : class, IView<TView, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TWorkbook>
        where TWorkbook : class, IWorkbook<TWorkbook, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView>
    {
        // Passes the arguments unchanged to DbContextRepository, which supplies the BuildQuery
        // source used below.
        protected ProjectRepository(IDbContextRepositoryArgs args)
            :
            base (args)
        {
        }

        // Returns every project of the matching site in one list, children included; a site with
        // no matching projects gives an empty list.
        public async Task<IList<TableauContainer>> GetTableauProjectsBySiteAsync(string siteUrlNamespace, CancellationToken cancellationToken = default)
        {
            // Filtering and projection run in the database; ParentProjectId is carried next to
            // each container only so the loop below can resolve parents once the rows are in
            // memory.
            var tableauProjectList = await this.BuildQuery()
                .Where(x => x.Site.UrlNamespace == siteUrlNamespace)
                .Select(x => new { Project = new TableauContainer { Type = TableauContainerType.Project, Name = x.Name, TableauProjectId = x.Id, TableauContainerLuid = x.Luid }, ParentProjectId = x.ParentProjectId })
                .ToListAsync(cancellationToken);

            foreach (var x in tableauProjectList)
            {
                if (x.ParentProjectId.HasValue)
                {
                    // First scans the loaded list and throws InvalidOperationException if the
                    // parent id is not among this site's rows. Example: rows A (Id 1, no parent)
                    // and B (Id 2, ParentProjectId 1) leave A unchanged and set B's
                    // ParentContainer to A's container object.
                    x.Project.ParentContainer = tableauProjectList.First(x2 => x2.Project.TableauProjectId == x.ParentProjectId.Value).Project;
                }
            }

            return tableauProjectList.Select(r => r.Project).ToList();
        }
    }
}
