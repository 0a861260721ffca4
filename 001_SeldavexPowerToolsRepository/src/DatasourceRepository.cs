using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Repository
{
    /// <summary>
    /// Reads the datasources table of one repository version.
    /// </summary>
    internal abstract class DatasourceRepository<TDatasource, TBackgroundJob, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        : DbContextRepository<TDatasource>, IDatasourceRepository
        where TDatasource : class, IDatasource<TDatasource, TBackgroundJob, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>, new()
        where TBackgroundJob : class, IBackgroundJob<TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TDomain : class, IDomain<TDomain, TBackgroundJob, TDatasource, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TExtract : class, IExtract<TExtract, TBackgroundJob, TDatasource, TDomain, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where THistSchedule : class, IHistSchedule<THistSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TProject : class, IProject<TProject, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TSchedule : class, ISchedule<TSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TSite : class, ISite<TSite, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TSystemUser : class, ISystemUser<TSystemUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TTask, TUser, TView, TWorkbook>
        where TTask : class, ITask<TTask, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TUser, TView, TWorkbook>
        where TUser : class, IUser<TUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TView, TWorkbook>
        where TView : class, IView<TView, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TWorkbook>
        where TWorkbook : class, IWorkbook<TWorkbook, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView>
    {
        protected DatasourceRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }

        /// <inheritdoc />
        public async Task<IImmutableList<TableauDataSource>> GetTableauDataSourcesWithContainersBySiteAsync(
            string siteUrlNamespace,
            ISiteContentContainerCache siteContentContainerCache,
            CancellationToken cancel)
        {
            // Versions up to 2022.4 keep the project on the datasource row; later ones read
            // projects_contents.
            var query = new TableauDataSourcesWithContainersBySiteQuery(siteUrlNamespace, siteContentContainerCache)
            {
                UseProjectContentsTable = this is not Tableau_2021_1.DatasourceRepository &&
                                          this is not Tableau_2021_2.DatasourceRepository &&
                                          this is not Tableau_2021_3.DatasourceRepository &&
                                          this is not Tableau_2021_4.DatasourceRepository &&
                                          this is not Tableau_2022_1.DatasourceRepository &&
                                          this is not Tableau_2022_2.DatasourceRepository &&
                                          this is not Tableau_2022_3.DatasourceRepository &&
                                          this is not Tableau_2022_4.DatasourceRepository
            };
            var entities = await ExecuteQueryAsync(query, cancel);
            return entities.ToImmutableList();
        }
    }
}
