/*
 * Implements the data source operations of the server API: fetching one data source, listing them
 * page by page, reading its permissions, publishing a file, and queuing extract refreshes.
 * Publishing runs in stages. The publisher uploads the stream and commits a multipart form built
 * by BuildCommitContent. The created job is then polled through GetJobStatusAsync until it
 * completes or fails. Finally the new data source is looked up by name and project. Lookups that
 * succeed with no data are turned into 404 results, so callers can tell "not found" apart from a
 * transport failure.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Encryption;
using Seldavex.PowerTools.Server.Extensions;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces.Keychains;
using Seldavex.PowerTools.Server.WgServer.Serialization;
using static Seldavex.PowerTools.Server.WgServer.Serialization.DataSources;
using static Seldavex.PowerTools.Server.WgServer.Serialization.Permissions;
using Seldavex.PowerTools.Server.Rest;
using Seldavex.PowerTools.Server.Utility;
namespace Seldavex.PowerTools.Server.WgServer.Endpoints
{
    internal class DataSourcesEndpoint : WgServerApiSiteEndpoint, IDataSourcesEndpoint
    {
        /// <summary>
        /// The not-found code is kept as text because it fills Error.Code; the matching
        /// HttpStatusCode.NotFound is passed to the result separately.
        /// </summary>
        internal const string DS_NOT_FOUND_CODE = "404";
        internal const string DS_NOT_FOUND_MSG = "Data Source not found";

        /// <summary>
        /// Has the same value as DS_NOT_FOUND_CODE but goes with its own message, so a missing job
        /// and a missing data source are reported differently.
        /// </summary>
        internal const string DS_JOB_NOT_FOUND_CODE = "404";
        internal const string DS_JOB_NOT_FOUND_MSG = "Data source publishing job not found";

        /// <summary>
        /// Used as the message for every failed publish job, while the status code and detail come
        /// from the job's own error.
        /// </summary>
        internal const string DS_JOB_FAILED_MSG = "Data source publishing job failed";

        /// <summary>
        /// Holds the connection cast to the publisher interface; the `as` cast leaves this null
        /// when the connection does not implement it.
        /// </summary>
        private readonly IWgServerPublisher _publisher;
        /// <summary>
        /// Supplies the poller that paces the status loop in PublishAsync; a substitute factory can
        /// be injected through the second constructor.
        /// </summary>
        private readonly IJobPollerFactory _jobPollerFactory;

        /// <summary>
        /// Uses the default job poller factory, so callers only need a connection and an HTTP
        /// client.
        /// </summary>
        internal DataSourcesEndpoint(IWgServerApiSiteConnection connection, IWgServerHttpClient httpClient)
            : this(connection, httpClient, JobPollerFactory.Default)
        {
        }

        internal DataSourcesEndpoint(IWgServerApiSiteConnection connection, IWgServerHttpClient httpClient, IJobPollerFactory jobPollerFactory)
            : base(connection, httpClient)
        {
            // Rejects a null factory here, before the base constructor's objects are used further.
            if (jobPollerFactory == null) throw new ArgumentNullException(nameof(jobPollerFactory));

            _publisher = connection as IWgServerPublisher;
            _jobPollerFactory = jobPollerFactory;
        }

        /// <summary>
        /// Fetches a data source by its content URL as XML. A successful response with no body is
        /// mapped to a 404 result carrying the URL.
        /// </summary>
        public async Task<IResult<IDataSource>> GetAsync(string contentUrl, CancellationToken cancel)
        {
            // Asks for XML in the query string as well as through the ".xml" suffix on the
            // endpoint path.
            var query = new QueryStringBuilder(new { format = "xml" });

            // forward slashes in the data source url need to be URL encoded
            contentUrl = SeldavexServerUrlHelper.UrlEncodeWorkbookName(contentUrl);

            // build the web request
            var request = new SiteRequestBuilder(SiteConnection, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = AuthInfo.Api.DSUrl.Url + "/" + contentUrl + ".xml",
                Query = query
            };

            // execute the web request asynchronously
            var result = await HttpClient.ExecuteRequestAsync<Serialization.DataSources.DataSource>(request, cancel).ConfigureAwait(false);

            // if the result was successful but the data is null then the data source was indeed not found
            if (result.Success && result.Data == null)
                return DataSourceUrlNotFoundResult(contentUrl);

            // The serialized DataSource is returned as its interface; failures pass through with
            // their original exception.
            return result.Transform<IDataSource>(x => x);
        }

        /// <summary>
        /// Content-migration publish from a file. The file must exist before it is opened, and the
        /// stream is disposed only after the awaited publish has finished.
        /// </summary>
        public async Task<IResult<IDataSource>> ContentMigrationPublishAsync(string filePath, DataSourcePublishOptions options, Guid contentToken, CancellationToken cancel)
        {
            if (!File.Exists(filePath))
                throw new FileNotFoundException("The data source file does not exist", filePath);

            using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                // The content token is forwarded, so the commit form gets a content_token field
                // unless the token is Guid.Empty.
                return await PublishAsync(fileStream, options, contentToken, AuthInfo.Api.ContentMigrationCreateDatasourceJobUrl.Url, cancel).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Stream variant of the content-migration publish. The caller keeps ownership of the
        /// stream and must keep it open until the task completes.
        /// </summary>
        public async Task<IResult<IDataSource>> ContentMigrationPublishAsync(Stream fileStream, DataSourcePublishOptions options, Guid contentToken, CancellationToken cancel)
        {
            return await PublishAsync(fileStream, options, contentToken, AuthInfo.Api.ContentMigrationCreateDatasourceJobUrl.Url, cancel).ConfigureAwait(false);
        }

        /// <summary>
        /// Normal publish from a file path. It passes Guid.Empty as the token, so no content_token
        /// field is sent.
        /// </summary>
        public async Task<IResult<IDataSource>> PublishAsync(string filePath, DataSourcePublishOptions options, CancellationToken cancel)
        {
            if (!File.Exists(filePath))
                throw new FileNotFoundException("The data source file does not exist", filePath);

            using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                return await PublishAsync(fileStream, options, Guid.Empty, AuthInfo.Api.CreateDatasourceJobUrl.Url, cancel).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Reads a data source's permissions from a fixed vizportal path with the encoded content
        /// URL appended. It uses the plain RequestBuilder rather than the site-scoped builder.
        /// </summary>
        public async Task<IResult<IDataSourcePermissionsResponse>> Permissions(string contentUrl, CancellationToken cancel)
        {
            const string method = "/permissions/";

            // For example, a content URL of "sales" gives
            // "/vizportal/api/clientxml/datasource/permissions/sales", after the same
            // slash-encoding used by GetAsync.
            string permsUrl = $"/vizportal/api/clientxml/datasource" + method + SeldavexServerUrlHelper.UrlEncodeWorkbookName(contentUrl);
            var request = new RequestBuilder(RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = permsUrl
            };

            // The XML is read into DataSourcePermissions and returned through its response
            // interface.
            var result = await HttpClient.ExecuteRequestAsync<DataSourcePermissions>(request, cancel).ConfigureAwait(false);
            return result.Transform<IDataSourcePermissionsResponse>(x => x);
        }

        /// <summary>
        /// Gathers every page by handing ListPageAsync to the pager, which calls it with successive
        /// paging options.
        /// </summary>
        public async Task<IResult<IDataSource[]>> ListAllPagesAsync(CancellationToken cancel)
        {
            return await Pager.GetAllAsync<IDataSource>(ListPageAsync, cancel);
        }

        /// <summary>
        /// Returns one page of published data sources. A null paging argument is passed straight to
        /// the paged request.
        /// </summary>
        public Task<IPagedResult<IDataSource>> ListPageAsync(CancellationToken cancel, IPagingOptions paging = null)
        {
            var query = new QueryStringBuilder(new { format = "xml" });

            var request = new SiteRequestBuilder(SiteConnection, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = $"{AuthInfo.Api.PublishedDSUrl.Url}",
                Query = query
            };

            // The selector pulls the DataSources collection out of each response envelope to form
            // the page items.
            return HttpClient.ExecutePagedRequestAsync<DataSourcesResponse, IDataSource>(request, paging, x => x.DataSources, cancel);
        }

        /// <summary>
        /// Stream publish with no content token, posting to the normal create-job URL.
        /// </summary>
        public async Task<IResult<IDataSource>> PublishAsync(Stream stream, DataSourcePublishOptions options, CancellationToken cancel)
        {
            return await PublishAsync(stream, options, Guid.Empty, AuthInfo.Api.CreateDatasourceJobUrl.Url, cancel);
        }

        /// <summary>
        /// Core publish routine shared by every publish overload. It validates the options, uploads
        /// and commits through the publisher, then polls the resulting job.
        /// </summary>
        public async Task<IResult<IDataSource>> PublishAsync(Stream stream, DataSourcePublishOptions options, Guid contentToken, string publishUrl, CancellationToken cancel)
        {
            if (stream == null) throw new ArgumentNullException(nameof(stream));
            if (options == null) throw new ArgumentNullException(nameof(options));
            // Name is required because it is sent as both caption and name, and it is used again
            // for the final lookup.
            if (string.IsNullOrWhiteSpace(options.Name)) throw new ArgumentNullOrWhiteSpaceException("options.Name");
            if (options.Project == null) throw new ArgumentNullException("options.Project");
            // The project id must be positive. It goes into the form and into the
            // DataSourceExistsAsync query.
            Guard.AgainstNumbersLessThanOrEqualToZero(options.Project.Id, "options.Project.Id");

            // Builds the upload step's body from the session id the publisher supplies, as an
            // anonymous object with a single uploadSessionId member.
            Func<string, dynamic> uploadContentFunc = (uploadSessionId) => new
            {
                uploadSessionId
            };

            // Only builds a delegate. The form is created later, when the publisher calls it with
            // key and auth info, and it reads options at that moment.
            var commitContentFunc = this.BuildCommitContent(options, contentToken);

            // Upload or commit failures are returned at once as a null-data result with the same
            // error.
            var jobResult = await _publisher.PublishAsync<CreatedJob>(stream, publishUrl, commitContentFunc, uploadContentFunc, options.Progress, cancel).ConfigureAwait(false);
            if (!jobResult.Success)
                return jobResult.Transform<IDataSource>(_ => null);
            
            // The poller is created with the job's own polling interval and a one-second TimeSpan,
            // and its current interval sets the wait between status checks.
            var jobPoller = _jobPollerFactory.CreateJobPoller(jobResult.Data.PollingInterval, new TimeSpan(0, 0, 1));

            // Exits only by returning: on a failed status request, on a completed job, or on an
            // unexpected job failure. Cancellation is left to the awaited calls.
            while (true)
            {
                var jobStatusResult = await GetJobStatusAsync(jobResult.Data, cancel);
                if (!jobStatusResult.Success)
                    return jobStatusResult.Transform<IDataSource>(_ => null);

                var jobStatus = jobStatusResult.Data;

                // Both a success flag and 100 percent are required. A successful job at 60 percent
                // keeps polling.
                if (jobStatus.Success && jobStatus.PercentComplete == 100)
                {
                    // The job status does not carry the new data source, so it is fetched by name
                    // and project id.
                    return await DataSourceExistsAsync(options.Name, options.Project.Id, cancel);
                }

                // Failures that match IsExpectedFailedJobStatus skip this branch and fall through
                // to another poll.
                if (!jobStatus.Success && !IsExpectedFailedJobStatus(jobStatus))
                {
                    // A missing error or status code defaults to BadRequest. With a null Error,
                    // the result has code "400" and the detail is just ": ".
                    var errorCode = jobStatus.Error?.StatusCode ?? HttpStatusCode.BadRequest;
                    var exception = new SeldavexServerException(
                        new Error
                        {
                            Code = ((int) errorCode).ToString(),
                            Message = DS_JOB_FAILED_MSG,
                            Detail = jobStatus.Error?.Message + ": " + jobStatus.Error?.Details
                        }
                    );

                    return Result<IDataSource>.FromException(exception, errorCode);
                }

                // The sleep is the last step, so the first status check happens right after the
                // job is created.
                await jobPoller.SleepForCurrentInterval(cancel);
            }
        }

        /// <summary>
        /// Returns the commit-form factory used by the publisher. Options and contentToken are
        /// captured by the closure.
        /// </summary>
        private Func<KeyInfo, IAuthInfo, dynamic> BuildCommitContent(DataSourcePublishOptions options, Guid contentToken)
        {
            return (keyInfo, authInfo) =>
            {
                // Both arguments come from the publisher at commit time, and each is checked on
                // every call.
                if (keyInfo == null) throw new ArgumentNullException(nameof(keyInfo));
                if (authInfo == null) throw new ArgumentNullException(nameof(authInfo));

                // Each tag has its surrounding double quotes trimmed and then re-added. For
                // example, sales and "q1" become "sales","q1". An empty or null tag list gives
                // null.
                var commaDelimitedTags = options.Tags?.Any() == true ? string.Join(",", options.Tags.Select(x => $"\"{x.Trim('"')}\"")) : null;

                var content = new MultipartFormDataContent()
                    .AddContent("authenticity_token", authInfo.AuthenticityToken)
                    .AddContent("key_id", keyInfo.KeyId)
                    .AddContent("caption", options.Name)
                    .AddContent("description", options.Description, !String.IsNullOrEmpty(options.Description))
                    .AddContent("discard_keychain", options.DiscardKeychain)
                    .AddContent("name", options.Name)
                    .AddContent("no-overwrite", !options.Overwrite)
                    .AddContent("project", options.Project.Id)
                    .AddContent("tags", commaDelimitedTags, commaDelimitedTags != null);

                // Guid.Empty, as passed by the normal publish overloads, leaves out content_token.
                if (contentToken != default(Guid))
                {
                    content.AddContent("content_token", contentToken.ToString());
                }

                if (options.Keychain != null)
                {
                    // The keychain is encrypted with the same key info whose KeyId is sent as
                    // key_id.
                    var keychainEncryptedResult = options.Keychain.Encrypt(keyInfo);
                    // When Encrypt returns no value, both keychain fields are left out and the
                    // rest of the form is still sent.
                    if (keychainEncryptedResult.HasValue)
                    {
                        content.AddContent("full_keychain_key", keychainEncryptedResult.Value.Key);
                        // The encrypted value is text, so it is UTF-8 encoded into a binary
                        // octet-stream part named full_keychain.
                        var encryptedContent = new ByteArrayContent(Encoding.UTF8.GetBytes(keychainEncryptedResult.Value.Value));
                        encryptedContent.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                        encryptedContent.Headers.ContentEncoding.Add("binary");
                        content.Add(encryptedContent, "full_keychain", "foo");
                    }
                }

                if (options.Grantees != null)
                {
                    // Doing a content migration
                    AddPermissions(content, options);
                }

                // The remote query agent flag is sent only when enabled, never as false.
                if (options.UseRemoteQuery)
                {
                    content.AddContent("use_remote_query_agent", true);
                }

                return content;
            };
        }

        /// <summary>
        /// Serializes the grantees into permissions XML and adds it as an octet-stream file part.
        /// </summary>
        private void AddPermissions(MultipartFormDataContent content, DataSourcePublishOptions options)
        {
            if (content == null) throw new ArgumentNullException(nameof(content));
            if (options == null) throw new ArgumentNullException(nameof(options));

            // Any exception from building this part is written to the console and swallowed, so
            // the commit goes ahead without a permissions part.
            try
            {
                var permXml = new DataSourcePermissions.DataSourcePermissionPermissions(options.Grantees).ToXml();

                var fileContent = new StringContent(permXml);
                fileContent.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                fileContent.Headers.ContentEncoding.Add("binary");
                content.Add(fileContent, "permissions", "foo");
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        /// <summary>
        /// Name-based overload: it checks the project name, then turns it into a ProjectPath for
        /// the main overload.
        /// </summary>
        public Task<IResult<IRefreshExtractsResponse>> RefreshExtractsByNameAsync(string projectName, string dataSourceName, ExtractRefreshType type, CancellationToken cancel)
        {
            Guard.AgainstNullOrEmpty(projectName, nameof(projectName));
            return RefreshExtractsByNameAsync(ProjectPath.FromProjectName(projectName), dataSourceName, type, cancel);
        }

        /// <summary>
        /// Queues an extract refresh for a data source chosen by project path and name. A
        /// duplicate-job failure is reported as a successful DuplicateJobAlreadyQueued response.
        /// </summary>
        public async Task<IResult<IRefreshExtractsResponse>> RefreshExtractsByNameAsync(ProjectPath projectPath, string dataSourceName, ExtractRefreshType type, CancellationToken cancel)
        {
            Guard.AgainstNull(projectPath, nameof(projectPath));
            if (string.IsNullOrEmpty(dataSourceName)) throw new ArgumentNullOrEmptyException(nameof(dataSourceName));

            // The form must carry the current authenticity token, so a missing session fails here,
            // before any request is sent.
            string authenticityToken = SiteConnection?.AuthInfo?.AuthenticityToken;
            if (string.IsNullOrEmpty(authenticityToken)) throw new InvalidOperationException("AuthenticityToken is null or empty");

            // The multipart boundary is a fresh GUID in "N" format: 32 hex digits with no hyphens.
            var boundaryGuid = Guid.NewGuid();
            var content = new MultipartFormDataContent(boundaryGuid.ToString("N"))
                .AddContent("language", "en")
                .AddContent("format", "xml")
                .AddContent("authenticity_token", authenticityToken)
                .AddContent("synchronous", "false")
                .AddContent("name", dataSourceName)
                .AddContent("project", projectPath.ProjectName());
            // A top-level project is named only by "project". A nested one also sends its parent
            // path.
            if (!projectPath.IsTopLevelProject())
            {
                content = content.AddContent("parent_project_path", projectPath.ApiParentPath());
            }
            switch (type)
            {
                case ExtractRefreshType.FullRefresh:
                    //this member will only exist on the content when the refresh is incremental
                    break;
                case ExtractRefreshType.IncrementalRefresh:
                    content = content.AddContent("incremental", true);
                    break;
                default:
                    // Only the two known refresh kinds are accepted. Any other enum value throws
                    // before a request is made.
                    throw new ArgumentException($"{nameof(ExtractRefreshType)} not supported.\nType: {type}", nameof(type));
            }


            var request = new SiteRequestBuilder(SiteConnection, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Post,
                Endpoint = AuthInfo.Api.RefreshDataSourceExtractUrl.Url,
                Content = content
            };
            //will return a JobStatus if job was scheduled, or a JobCreation exception if duplicate job exists
            var result = await HttpClient.ExecuteRequestAsync<JobStatus>(request, cancel);
            // On success the scheduled job status is wrapped with the JobScheduled type.
            if (result.Success)
            {
                return Result<IRefreshExtractsResponse>.FromSuccessData(new RefreshExtractsResponse(RefreshExtractsResponseType.JobScheduled, result.Data));
            }
            else
            {
                // A failed request whose server exception detail contains "=80031"
                // (case-insensitive) is treated as a duplicate queued job rather than an error.
                if ((result.Exception as SeldavexServerException)?.Detail?.IndexOf("=80031", StringComparison.OrdinalIgnoreCase) > -1)
                {
                    return Result<IRefreshExtractsResponse>.FromSuccessData(new RefreshExtractsResponse(RefreshExtractsResponseType.DuplicateJobAlreadyQueued, null));
                }
            }
            // Every other failure keeps its original error, with null data.
            return result.Transform<IRefreshExtractsResponse>(_ => null);
        }

        /// <summary>
        /// Matches a "failed" status with zero id, zero percent, and no error status code.
        /// PublishAsync treats this shape as "poll again" rather than as a failure.
        /// </summary>
        private static bool IsExpectedFailedJobStatus(IJobStatus jobStatus)
        {
            // Unfortunately, the VizPortal publish service fails to return a valid job and returns us a 200 response with empty data at times.
            // Until this is sorted (it's not normal behavior) we convert it back to a poll again.

            return
                !jobStatus.Success &&
                jobStatus.Id == 0 &&
                jobStatus.PercentComplete == 0
                && (jobStatus.Error == null ||
                !jobStatus.Error.StatusCode.HasValue);
        }

        /// <summary>
        /// Queries the status of an async job by its LUID.
        /// </summary>
        private async Task<IResult<IJobStatus>> GetJobStatusAsync(ICreatedJob createdJob, CancellationToken cancel)
        {
            var query = new QueryStringBuilder();
            // The "D" format sends the hyphenated 36-character form of the GUID.
            query.AddOrUpdate("job_luid", createdJob.Luid.ToString("D"));
            query.AddOrUpdate("job_type", "async_job");

            // build the web request
            var request = new SiteRequestBuilder(SiteConnection, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = AuthInfo.Api.GetJobStatusUrl.Url,
                Query = query
            };

            var result = await HttpClient.ExecuteRequestAsync<JobStatus>(request, cancel);

            // Any result without data, including a failed request, is replaced by a 404
            // job-not-found result, so the original error is not returned.
            if (result.Data == null) // bad luid
            {
                return Result<IJobStatus>.FromException(
                    new SeldavexServerException(
                        new Error
                        {
                            Code = DS_JOB_NOT_FOUND_CODE,
                            Message = DS_JOB_NOT_FOUND_MSG,
                            Detail = $"Job with LUID \"{createdJob.Luid}\" could not be found."
                        }
                    ), HttpStatusCode.NotFound
                );
            }

            return result.Transform<IJobStatus>(x => x);
        }

        /// <summary>
        /// Looks up a data source by name within a project id. PublishAsync uses it to return the
        /// data source it just published.
        /// </summary>
        private async Task<IResult<IDataSource>> DataSourceExistsAsync(string dataSourceName, int projectId, CancellationToken cancel)
        {
            var query = new QueryStringBuilder();
            query.AddOrUpdate("name", dataSourceName);
            query.AddOrUpdate("project_id", projectId);

            // build the web request
            var request = new SiteRequestBuilder(SiteConnection, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = AuthInfo.Api.DSExistsUrl.Url,
                Query = query
            };

            // The response is read into the same DataSource type as in GetAsync, so both lookups
            // share the not-found handling.
            var result = await HttpClient.ExecuteRequestAsync<Serialization.DataSources.DataSource>(request, cancel);

            // if the result was successful but the data is null then the data source was indeed not found
            if (result.Success && result.Data == null)
                return DataSourceNameNotFoundResult(dataSourceName);

            return result.Transform<IDataSource>(x => x);
        }

        /// <summary>
        /// Builds the not-found result used by GetAsync, naming the URL in its encoded form.
        /// </summary>
        private static IResult<IDataSource> DataSourceUrlNotFoundResult(string dataSourceUrl)
        {
            return DataSourceNotFoundResult("Data Source with URL \"" + dataSourceUrl + "\" could not be found.");
        }

        /// <summary>
        /// Builds the not-found result used after publishing, naming the data source.
        /// </summary>
        private static IResult<IDataSource> DataSourceNameNotFoundResult(string dataSourceName)
        {
            return DataSourceNotFoundResult("Data Source with name \"" + dataSourceName + "\" could not be found.");
        }

        /// <summary>
        /// Shared builder for both not-found results: code "404", the fixed message, the given
        /// detail, and HttpStatusCode.NotFound.
        /// </summary>
        private static IResult<IDataSource> DataSourceNotFoundResult(string detail)
        {
            // Create a new 404 exception and return it
            return Result<IDataSource>.FromException(
                new SeldavexServerException(
                    new Error
                    {
                        Code = DS_NOT_FOUND_CODE,
                        Message = DS_NOT_FOUND_MSG,
                        Detail = detail,
                    }
                ), HttpStatusCode.NotFound);
        }
    }
}
