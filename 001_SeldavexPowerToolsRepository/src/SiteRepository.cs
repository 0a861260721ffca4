/*
 * Reads site rows through Entity Framework Core and turns them into plain TableauSite records.
 * Concrete subclasses pick the entity types and pass their setup arguments up through the
 * protected constructor. GetTableauSitesAsync starts from the base class's BuildQuery, projects
 * each row and materialises the result in one awaited database call.
 */
namespace Seldavex.PowerTools.Repository
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using Microsoft.EntityFrameworkCore;
    using Microsoft.Extensions.Logging;

    using Seldavex.PowerTools.Data;
    using Seldavex.PowerTools.Data.EntityFramework;
    using Seldavex.PowerTools.Server.Data.Models;
    using Seldavex.PowerTools.Versioning;

    /// <summary>
    /// The thirteen type parameters each stand for one entity type, and each is constrained to an
    /// interface parameterised by the other twelve, so a subclass must supply one matching set of
    /// types; only TSite also needs a parameterless constructor.
    /// </summary>
    internal abstract class SiteRepository<TSite, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSystemUser, TTask, TUser, TView, TWorkbook>
        : DbContextRepository<TSite>, ISiteRepository
        where TSite : class, ISite<TSite, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSystemUser, TTask, TUser, TView, TWorkbook>, new()
        where TBackgroundJob : class, IBackgroundJob<TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TDatasource : class, IDatasource<TDatasource, TBackgroundJob, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TDomain : class, IDomain<TDomain, TBackgroundJob, TDatasource, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TExtract : class, IExtract<TExtract, TBackgroundJob, TDatasource, TDomain, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where THistSchedule : class, IHistSchedule<THistSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TProject : class, IProject<TProject, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TSchedule : class, ISchedule<TSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TSystemUser : class, ISystemUser<TSystemUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TTask, TUser, TView, TWorkbook>
        where TTask : class, ITask<TTask, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TUser, TView, TWorkbook>
        where TUser : class, IUser<TUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TView, TWorkbook>
        where TView : class, IView<TView, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TWorkbook>
        where TWorkbook : class, IWorkbook<TWorkbook, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SiteRepository{TSite,TBackgroundJob,TDatasource,TDomain,TExtract,THistSchedule,TProject,TSchedule,TSystemUser,TTask,TUser,TView,TWorkbook}"/> class.
        /// </summary>
        /// <param name="args">Instances needed to operate the repository.</param>
        protected SiteRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }

        /// <inheritdoc />
        public async Task<IList<TableauSite>> GetTableauSitesAsync(CancellationToken cancellationToken = default)
        {
            // The projection sits inside Select before ToListAsync, so Entity Framework Core turns
            // it into the query and loads only these four columns, not whole site entities;
            // UrlNamespace is renamed to ContentUrl and Id and Luid become the two site
            // identifiers.
            var sites = await this.BuildQuery()
                .Select(x => new TableauSite
                {
                    Name = x.Name,
                    ContentUrl = x.UrlNamespace,
                    TableauSiteId = x.Id,
                    TableauSiteLuid = x.Luid
                }).ToListAsync(cancellationToken);

            // When no rows match, the result is an empty list rather than null, so callers can
            // enumerate it without a null check.
            return sites;
        }
    }
}
