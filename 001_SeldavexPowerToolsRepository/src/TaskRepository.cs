/*
 * Runs task queries through the base repository's ExecuteQueryAsync, one query object per call.
 * One query loads task id to LUID map items. The other query returns extract refresh tasks with
 * their history and is built fresh in each method. The only difference between those methods is
 * which task ids go into the query's TaskIds collection.
 */
namespace Seldavex.PowerTools.Repository
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using Microsoft.Extensions.Logging;

    using Seldavex.PowerTools.Collections.Generic;
    using Seldavex.PowerTools.Data;
    using Seldavex.PowerTools.Data.EntityFramework;
    using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;
    using Seldavex.PowerTools.Versioning;

    /// <summary>
    /// Uses the same interlocking thirteen-type constraint set as the other repositories, but with
    /// TTask as the entity that needs a parameterless constructor.
    /// </summary>
    internal abstract class TaskRepository<TTask, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TUser, TView, TWorkbook>
        : DbContextRepository<TTask>, ITaskRepository
        where TTask : class, ITask<TTask, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TUser, TView, TWorkbook>, new()
        where TBackgroundJob : class, IBackgroundJob<TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TDatasource : class, IDatasource<TDatasource, TBackgroundJob, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TDomain : class, IDomain<TDomain, TBackgroundJob, TDatasource, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TExtract : class, IExtract<TExtract, TBackgroundJob, TDatasource, TDomain, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where THistSchedule : class, IHistSchedule<THistSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TProject : class, IProject<TProject, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TSchedule : class, ISchedule<TSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TSite : class, ISite<TSite, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TSystemUser : class, ISystemUser<TSystemUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TTask, TUser, TView, TWorkbook>
        where TUser : class, IUser<TUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TView, TWorkbook>
        where TView : class, IView<TView, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TWorkbook>
        where TWorkbook : class, IWorkbook<TWorkbook, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TaskRepository{TTask,TBackgroundJob,TDatasource,TDomain,TExtract,THistSchedule,TProject,TSchedule,TSite,TSystemUser,TUser,TView,TWorkbook}"/> class.
        /// </summary>
        /// <param name="args">Instances needed to operate the repository.</param>
        protected TaskRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }

        /// <inheritdoc />
        public Task LoadTaskLuidMapAsync(IList<TableauTaskIdToLuidMapItem> items, CancellationToken cancel)
        {
            // The map items are handed to the query's constructor unchanged; this method neither
            // checks nor copies them.
            TableauTaskIdToLuidLookupRepositoryQuery query = new(items);
            // Returns the task from ExecuteQueryAsync without awaiting it, so any failure shows up
            // when the caller awaits.
            return this.ExecuteQueryAsync(query, cancel);
        }

        /// <inheritdoc />
        public async Task<ExtractRefreshTasksWithHistoryQuery.Task?> GetExtractRefreshTaskWithHistoryByIdAsync(
            int taskId,
            CancellationToken cancel)
        {
            // Each call builds its own query object, so TaskIds from one call never carry over
            // into another.
            ExtractRefreshTasksWithHistoryQuery query = new();
            // Exactly one id goes into the filter, so the result list is expected to hold at most
            // the matching task.
            query.TaskIds.Add(taskId);

            var task = await this.ExecuteQueryAsync(query, cancel);

            // FirstOrDefault gives null when the list is empty, which is why the return type is
            // nullable; for example, an id with no matching row returns null rather than throwing.
            return task.FirstOrDefault();
        }

        /// <inheritdoc />
        public Task<List<ExtractRefreshTasksWithHistoryQuery.Task>> GetExtractRefreshTasksWithHistoryByIdAsync(
            IEnumerable<int> taskIds,
            CancellationToken cancel)
        {
            ExtractRefreshTasksWithHistoryQuery query = new();
            // AddRange with an empty sequence adds nothing, so the query becomes the same as the
            // one GetAllExtractRefreshTasksWithHistoryAsync builds; for example, passing new
            // int[0] returns what the unfiltered call returns. Duplicate ids are added as given.
            query.TaskIds.AddRange(taskIds);
            return this.ExecuteQueryAsync(query, cancel);
        }

        /// <inheritdoc />
        public Task<List<ExtractRefreshTasksWithHistoryQuery.Task>> GetAllExtractRefreshTasksWithHistoryAsync(
            CancellationToken cancel)
        {
            // No ids are added here, so this query differs from the by-id ones only in its empty
            // TaskIds collection.
            ExtractRefreshTasksWithHistoryQuery query = new();
            return this.ExecuteQueryAsync(query, cancel);
        }
    }
}
