/*
 * Reads schedules together with their history by building a ScheduleWithHistoryQuery and handing
 * it to ExecuteQueryAsync from DbContextRepository, which returns a list of
 * ScheduleWithHistoryQuery.Schedule. IScheduleRepository declares three read methods. The abstract
 * ScheduleRepository implements each one by filling the query's ScheduleIds collection
 * differently: with one id, with a caller's set, or with nothing. No state is kept between calls,
 * because each call builds and runs a fresh query.
 */
namespace Seldavex.PowerTools.Repository
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Collections.Generic;
    using Data;
    using Data.EntityFramework;
    /// <summary>
    /// Read contract for schedule data; it extends ITableauRepository, and every method takes a
    /// cancellation token that has no default value.
    /// </summary>
    interface IScheduleRepository : ITableauRepository
    {
        Task<ScheduleWithHistoryQuery.Schedule> GetScheduleWithHistoryByIdAsync(int scheduleId, CancellationToken cancel);
        Task<List<ScheduleWithHistoryQuery.Schedule>> GetSchedulesWithHistoryByIdAsync(IEnumerable<int> scheduleIds, CancellationToken cancel);
        Task<List<ScheduleWithHistoryQuery.Schedule>> GetAllSchedulesWithHistoryAsync(CancellationToken cancel);
    }

    /// <summary>
    /// Uses the same entity family as ProjectRepository, with TSchedule as the root type that must
    /// have a parameterless constructor.
    /// </summary>
    abstract class ScheduleRepository<TSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSite, TSystemUser, TTask, TUser, TView, TWorkbook> : DbContextRepository<TSchedule>, IScheduleRepository
        where TSchedule : class, ISchedule<TSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>, new()
        where TBackgroundJob : class, IBackgroundJob<TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TDatasource : class, IDatasource<TDatasource, TBackgroundJob, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TDomain : class, IDomain<TDomain, TBackgroundJob, TDatasource, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TExtract : class, IExtract<TExtract, TBackgroundJob, TDatasource, TDomain, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where THistSchedule : class, IHistSchedule<THistSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TProject : class, IProject<TProject, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TSite : class, ISite<TSite, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TSystemUser : class, ISystemUser<TSystemUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TTask, TUser, TView, TWorkbook>
        where TTask : class, ITask<TTask, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TUser, TView, TWorkbook>
        where TUser : class, IUser<TUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TView, TWorkbook>
        where TView : class, IView<TView, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TWorkbook>
        where TWorkbook : class, IWorkbook<TWorkbook, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView>
    {
        protected ScheduleRepository(IDbContextRepositoryArgs args)
            :
            base (args)
        {
        }

        // Wraps a single-id lookup in the list-based query and unwraps the first row.
        public async Task<ScheduleWithHistoryQuery.Schedule> GetScheduleWithHistoryByIdAsync(int scheduleId, CancellationToken cancel)
        {
            // The collection initializer calls Add on the ScheduleIds instance the query already
            // holds, so that property must be non-null right after construction.
            var query = new ScheduleWithHistoryQuery() { ScheduleIds = { scheduleId } };
            var result = await this.ExecuteQueryAsync<List<ScheduleWithHistoryQuery.Schedule>>(query, cancel);

            // FirstOrDefault yields default, which is null for a reference type, when no schedule
            // has this id, instead of throwing.
            return result.FirstOrDefault();
        }

        // Returns the query's task directly without awaiting it, so errors from ExecuteQueryAsync
        // reach the caller when it awaits the returned task.
        public Task<List<ScheduleWithHistoryQuery.Schedule>> GetSchedulesWithHistoryByIdAsync(IEnumerable<int> scheduleIds, CancellationToken cancel)
        {
            var query = new ScheduleWithHistoryQuery();
            // An empty sequence adds no ids, which makes the query identical to the one
            // GetAllSchedulesWithHistoryAsync sends.
            query.ScheduleIds.AddRange(scheduleIds);
            return this.ExecuteQueryAsync<List<ScheduleWithHistoryQuery.Schedule>>(query, cancel);
        }

        public Task<List<ScheduleWithHistoryQuery.Schedule>> GetAllSchedulesWithHistoryAsync(CancellationToken cancel)
        {
            // Unlike the two id-based methods, this adds nothing to ScheduleIds. How many
            // schedules come back depends on how ScheduleWithHistoryQuery treats an empty id set.
            var query = new ScheduleWithHistoryQuery();
            return this.ExecuteQueryAsync<List<ScheduleWithHistoryQuery.Schedule>>(query, cancel);
        }
    }
}
