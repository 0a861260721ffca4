/*
 * Wraps the REST schedule resources: attaching data sources or workbooks to a schedule as extract
 * refresh tasks, creating, reading, updating and deleting schedules, and paging through schedules
 * and through the extract refreshes of one schedule. The attach methods and the extract listing
 * are site-scoped, built with SiteRequestBuilder against CurrentSite, while the other calls use
 * plain RequestBuilder paths under /schedules. Each method builds a request, hands it to the
 * shared HttpClient and turns the deserialized response into an IResult with Transform. Only the
 * two attach methods run a feature check first.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Features;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Extensions;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints;
using Seldavex.PowerTools.Server.Rest.Serialization;
using static Seldavex.PowerTools.Server.Rest.Serialization.Schedules;

namespace Seldavex.PowerTools.Server.Rest.Endpoints
{
    internal class SchedulesEndpoint : RestApiSiteEndpoint, ISchedulesEndpoint
    {
        /// <summary>
        /// Path segment used by the attach, extract-listing and schedule-listing routes; the
        /// create, get, update and delete routes spell /schedules out directly.
        /// </summary>
        const string ENDPOINT = "schedules";

        internal SchedulesEndpoint(IRestApiConnection serverConnection, IRestApiSiteConnection siteConnection, IRestHttpClient httpClient) : base(serverConnection, siteConnection, httpClient)
        {

        }

        /// <summary>
        /// Attaches a data source by a PUT to /schedules/{id}/datasources whose body carries only
        /// the data source id, nested as Task.ExtractRefresh.DataSource.Id. The value is the
        /// created extract refresh task, or null when the response has no Task element, because of
        /// the null-conditional in Transform.
        /// </summary>
        public async Task<IResult<IExtractRefreshTask>> AddDataSourceToScheduleAsync(Guid scheduleId, Guid dataSourceId, CancellationToken cancel)
        {
            // When VerifyFeature reports AddDataSourceToSchedule as unavailable, the method stops
            // here and returns its exception as a failed result, so no HTTP call is made.
            if (!VerifyFeature<ScheduleFeatures>(x => x.Schedules, ScheduleFeatures.AddDataSourceToSchedule, out Exception exception))
            {
                return Result<IExtractRefreshTask>.FromException(exception);
            }

            var requestContent = new AddDataSourceRequest
            {
                Task = new AddRequest<DataSourceExtractRefreshType>.TaskType
                {
                    ExtractRefresh = new DataSourceExtractRefreshType
                    {
                        DataSource = new DataSourceExtractRefreshType.DataSourceType
                        {
                            Id = dataSourceId
                        }
                    }
                }
            };

            var request = new SiteRequestBuilder(CurrentSite, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Put,
                Endpoint = $"/{ENDPOINT}/{scheduleId.ToUrlSegment()}/datasources",
                Content = requestContent
            };

            return (await HttpClient.ExecuteSiteRequestAsync<AddExtractRefreshResponse>(request, cancel)).Transform(r => r.Task?.ExtractRefresh);
        }

        /// <summary>
        /// Same flow as the data source variant, but the PUT goes to /schedules/{id}/workbooks with
        /// the id in Task.ExtractRefresh.Workbook.Id, and the feature checked is
        /// AddWorkbookToSchedule.
        /// </summary>
        public async Task<IResult<IExtractRefreshTask>> AddWorkbookToScheduleAsync(Guid scheduleId, Guid workbookId, CancellationToken cancel)
        {
            if (!VerifyFeature<ScheduleFeatures>(x => x.Schedules, ScheduleFeatures.AddWorkbookToSchedule, out Exception exception))
            {
                return Result<IExtractRefreshTask>.FromException(exception);
            }

            var requestContent = new AddWorkbookRequest
            {
                Task = new AddRequest<WorkbookExtractRefreshType>.TaskType
                {
                    ExtractRefresh = new WorkbookExtractRefreshType
                    {
                        Workbook = new WorkbookExtractRefreshType.WorkbookType
                        {
                            Id = workbookId
                        }
                    }
                }
            };

            var request = new SiteRequestBuilder(CurrentSite, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Put,
                Endpoint = $"/{ENDPOINT}/{scheduleId.ToUrlSegment()}/workbooks",
                Content = requestContent
            };

            return (await HttpClient.ExecuteSiteRequestAsync<AddExtractRefreshResponse>(request, cancel)).Transform(r => r.Task?.ExtractRefresh);
        }

        /// <summary>
        /// Posts the body from schedule.ToCreateRequest to the server-level /schedules path without
        /// a feature check and returns the Schedule element of the response.
        /// </summary>
        public async Task<IResult<ISchedule>> CreateAsync(ISchedule schedule, CancellationToken cancel)
                {
            var request = new RequestBuilder(RequestTimeoutCategory.Default)
                {
                    Method = HttpMethod.Post,
                    Endpoint = "/schedules",
                    Content = schedule.ToCreateRequest()
                };

            return (await HttpClient.ExecuteRequestAsync<CreateResponse>(request, cancel).ConfigureAwait(false))
                                    .Transform(x => x.Schedule);
        }

        /// <summary>
        /// Reads one schedule by sending a PUT to /schedules/{id} whose body is an empty schedule
        /// element, then takes Schedule from the response parsed as an UpdateResponse.
        /// </summary>
        public async Task<IResult<ISchedule>> GetAsync(Guid scheduleId, CancellationToken cancel)
                {
            var request = new RequestBuilder(RequestTimeoutCategory.Default)
                {
                    Method = HttpMethod.Put,                   
                    Endpoint = $"/schedules/{scheduleId.ToUrlSegment()}",
                    Content = "<tsRequest><schedule /></tsRequest>"
                };

            return (await HttpClient.ExecuteRequestAsync<UpdateResponse>(request, cancel).ConfigureAwait(false))
                                    .Transform(x => x.Schedule);

        }

        /// <summary>
        /// Server-level DELETE of /schedules/{id}; the result reports success or failure and
        /// carries no value.
        /// </summary>
        public async Task<IResult> DeleteAsync(Guid scheduleId, CancellationToken cancel)
                {
            var request = new RequestBuilder(RequestTimeoutCategory.Default)
                {
                    Method = HttpMethod.Delete,
                    Endpoint = $"/schedules/{scheduleId.ToUrlSegment()}"
                };

            return await HttpClient.ExecuteRequestAsync(request, cancel);

        }

        /// <summary>
        /// Pager.GetAllAsync calls ListPageAsync with its own paging options and token for each
        /// page and gathers the items into one array.
        /// </summary>
        public async Task<IResult<IScheduleListItem[]>> ListAllPagesAsync(CancellationToken cancel, int pageSize = TableauServerConnectionOptions.DefaultPageSize)
        {
            return await Pager.GetAllAsync(pageSize, (pageCancel, paging) => ListPageAsync(pageCancel, paging), cancel);
        }

        public async Task<IPagedResult<IScheduleListItem>> ListPageAsync(CancellationToken cancel, IPagingOptions paging = null)
        {
            var request = new RequestBuilder(RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = $"/{ENDPOINT}"
            };

            // The selector x => x.Schedules.Schedule tells the client where the page items sit in
            // the response; a null paging argument is passed on unchanged.
            return await HttpClient.ExecuteRequestAsync<SchedulesResponse, IScheduleListItem>(request, paging, x => x.Schedules.Schedule, cancel);
        }

        /// <summary>
        /// Captures scheduleId in the lambda, so every page request the pager makes targets the
        /// same schedule.
        /// </summary>
        public async Task<IResult<IExtractRefreshListItem[]>> ListAllExtractRefreshPagesAsync(Guid scheduleId, CancellationToken cancel, int pageSize = TableauServerConnectionOptions.DefaultPageSize)
        {
            return await Pager.GetAllAsync(pageSize, (pageCancel, paging) => ListExtractRefreshPageAsync(scheduleId, pageCancel, paging), cancel);
        }

        public async Task<IPagedResult<IExtractRefreshListItem>> ListExtractRefreshPageAsync(Guid scheduleId, CancellationToken cancel, IPagingOptions paging = null)
        {
            var request = new SiteRequestBuilder(CurrentSite, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = $"/{ENDPOINT}/{scheduleId.ToUrlSegment()}/extracts"
            };

            // Site-scoped GET of /schedules/{id}/extracts; page items are read from
            // Extracts.Extract.
            return await HttpClient.ExecuteSiteRequestAsync<ExtractRefreshesResponse, IExtractRefreshListItem>
                (request, paging, x => x.Extracts.Extract, cancel);
        }

        /// <summary>
        /// PUTs schedule.ToUpdateRequest to /schedules/{id}, where the scheduleId argument, not the
        /// schedule object, chooses the path.
        /// </summary>
        public async Task<IResult<ISchedule>> UpdateAsync(Guid scheduleId, ISchedule schedule, CancellationToken cancel)
        {
            var request = new RequestBuilder(RequestTimeoutCategory.Default)
                {
                    Method = HttpMethod.Put,                   
                    Endpoint = $"/schedules/{scheduleId.ToUrlSegment()}",
                    Content = schedule.ToUpdateRequest()     
                };

            return (await HttpClient.ExecuteRequestAsync<UpdateResponse>(request, cancel).ConfigureAwait(false))
                                    .Transform(x => x.Schedule);
        }
    }
}
