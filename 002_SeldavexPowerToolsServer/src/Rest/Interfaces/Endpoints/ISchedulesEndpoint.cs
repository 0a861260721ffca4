/*
 * Declares the asynchronous REST operations for schedules. These cover creating, reading,
 * updating, deleting and listing schedules, attaching a data source or workbook to a schedule, and
 * listing the extract refreshes a schedule holds. Listing comes in two forms: one page at a time,
 * or all pages gathered into one array.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints
{
    public interface ISchedulesEndpoint
    {
        /// <summary>
        /// Attaching content to a schedule yields an IExtractRefreshTask rather than the schedule
        /// itself.
        /// </summary>
        Task<IResult<IExtractRefreshTask>> AddDataSourceToScheduleAsync(
            Guid scheduleId, Guid dataSourceId, CancellationToken cancel);

        Task<IResult<IExtractRefreshTask>> AddWorkbookToScheduleAsync(
            Guid scheduleId, Guid workbookId, CancellationToken cancel);

        Task<IResult<ISchedule>> CreateAsync(ISchedule schedule, CancellationToken cancel);

        Task<IResult> DeleteAsync(Guid scheduleId, CancellationToken cancel);

        Task<IResult<ISchedule>> GetAsync(Guid scheduleId, CancellationToken cancel);

        /// <summary>
        /// Unlike the project and user listings, schedule listings take no sorter or filter.
        /// </summary>
        Task<IResult<IScheduleListItem[]>> ListAllPagesAsync(
            CancellationToken cancel,
            int pageSize = TableauServerConnectionOptions.DefaultPageSize);

        Task<IPagedResult<IScheduleListItem>> ListPageAsync(
            CancellationToken cancel,
            IPagingOptions? paging = null);

        /// <summary>
        /// UpdateAsync takes the target Guid separately from the ISchedule carrying the new values.
        /// </summary>
        Task<IResult<ISchedule>> UpdateAsync(
            Guid scheduleId, ISchedule schedule, CancellationToken cancel);

        /// <summary>
        /// The extract refresh listings are scoped to a single schedule Guid.
        /// </summary>
        Task<IResult<IExtractRefreshListItem[]>> ListAllExtractRefreshPagesAsync(
            Guid scheduleId, 
            CancellationToken cancel, 
            int pageSize = TableauServerConnectionOptions.DefaultPageSize);

        Task<IPagedResult<IExtractRefreshListItem>> ListExtractRefreshPageAsync(
            Guid scheduleId,
            CancellationToken cancel,
            IPagingOptions? paging = null);
    }
}
