/*
 * Wraps the server's data source REST operations for the site this connection is signed in to.
 * Nearly every public method first calls VerifyFeature against the connection's data source
 * feature set. If the feature is missing, the caller gets a failed result instead of a thrown
 * exception. Otherwise the method fills a SiteRequestBuilder with an HTTP method, a path under
 * "/datasources", and an optional query or body, sends it through HttpClient, and uses Transform
 * to map the deserialized response onto the public interface type. Argument checks that throw
 * always run before the feature check in the methods that have them. Publishing is handed off to
 * SiteConnection.Publisher, and listing all pages is handed off to Pager, which calls back into
 * ListPageAsync.
 */
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Serialization;
using static Seldavex.PowerTools.Server.Rest.Serialization.Connections;
using static Seldavex.PowerTools.Server.Rest.Serialization.DataSources;
using static Seldavex.PowerTools.Server.Rest.Serialization.Permissions;
using Seldavex.PowerTools.Server.Rest.SortingFiltering;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Features;
using Seldavex.PowerTools.Server.Extensions;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints;
using static Seldavex.PowerTools.Server.Rest.Serialization.Tags;

namespace Seldavex.PowerTools.Server.Rest.Endpoints
{
    /// <summary>
    /// Serves as the single implementation behind the data source, download and extract refresh
    /// endpoint interfaces; the server, site and HTTP client objects are stored by the base class.
    /// </summary>
    internal class DataSourcesEndpoint : RestApiSiteEndpoint, IDataSourcesEndpoint, IDownloadEndpoint<IDataSourceDownloadResult>, IExtractRefreshEndpoint
    {
        /// <summary>
        /// Path segment used to build most routes; some methods spell "/datasources" out literally,
        /// and the two forms produce the same path.
        /// </summary>
        const string ENDPOINT = "datasources";
        /// <summary>
        /// Error code that DeleteTagAsync searches for, as an ordinal substring of a failed
        /// response's exception message.
        /// </summary>
        const string TAG_NOT_FOUND = "404007";
        /// <summary>
        /// Second error code that DeleteTagAsync treats as meaning the tag was already absent.
        /// </summary>
        const string BAD_REQUEST = "400077";

        internal DataSourcesEndpoint(IRestApiConnection serverConnection, IRestApiSiteConnection siteConnection, IRestHttpClient httpClient)
            : base(serverConnection, siteConnection, httpClient)
        { }

        public async Task<IResult<IGrantee[]>> AddPermissionsAsync(Guid dataSourceId, IEnumerable<IGrantee> grantees, CancellationToken cancel)
        {
            // The generic overload hands back a failure already typed as IResult<IGrantee[]>, so
            // it can be returned directly without wrapping.
            if (!VerifyFeature<DataSourceFeatures, IGrantee[]>(f => f.DataSources, DataSourceFeatures.AddDataSourcePermissions, out var failure))
                return failure;

            // The grantees are turned into the request body by an extension method; the route is
            // PUT /datasources/{id}/permissions, and only the grantee list from the response is
            // returned.
            var request = grantees.CreateAddDataSourcePermissionsRequest(dataSourceId);
            var builder = new SiteRequestBuilder(CurrentSite, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Put,
                Endpoint = $"/{ENDPOINT}/{dataSourceId.ToUrlSegment()}/permissions",
                Content = request
            };

            var response = await HttpClient.ExecuteSiteRequestAsync<AddPermissionsResponse>(builder, cancel).ConfigureAwait(false);
            return response.Transform(x => x.Permissions.Grantees);
        }

        /// <summary>
        /// Not async: a feature failure is wrapped in a completed task, and otherwise the HTTP task
        /// is returned as is, so the result type and exception behaviour match the async methods.
        /// </summary>
        public Task<IResult> DeleteAsync(Guid dataSourceId, CancellationToken cancel)
        {
            if (!VerifyFeature(f => f.DataSources, DataSourceFeatures.DeleteDataSource, out var exception))
                return Task.FromResult<IResult>(Result.FromException(exception));

            var builder = new SiteRequestBuilder(CurrentSite.Id, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Delete,
                Endpoint = "/datasources/" + dataSourceId.ToUrlSegment()
            };
            return HttpClient.ExecuteSiteRequestAsync(builder, cancel);
        }

        /// <summary>
        /// Convenience overload that always asks for the extract to be included, which means
        /// DownloadWithoutExtracts is never checked on this path.
        /// </summary>
        public Task<IDataSourceDownloadResult> DownloadAsync(
            Guid dataSourceId,
            string filePath,
            ProgressDelegate progress,
            CancellationToken cancel)
        {
            return DownloadAsync(dataSourceId, true, filePath, progress, cancel);
        }

        public async Task<IDataSourceDownloadResult> DownloadAsync(
            Guid dataSourceId,
            bool includeExtract,
            string filePath,
            ProgressDelegate progress,
            CancellationToken cancel)
        {
            if (!VerifyFeature(f => f.DataSources, DataSourceFeatures.DownloadDataSource, out var exception))
                return DataSourceDownloadResult.FromException(exception);

            // Because of short-circuiting, the extra feature is only required when the caller asks
            // for a download without extracts; with includeExtract true this check is skipped.
            if (!includeExtract && !VerifyFeature(f => f.DataSources, DataSourceFeatures.DownloadWithoutExtracts, out exception))
                return DataSourceDownloadResult.FromException(exception);

            // The anonymous object's includeExtract property supplies the query parameter, so the
            // flag is sent on every download whether it is true or false.
            var query = new QueryStringBuilder(new { includeExtract });

            // Uses the Download timeout category rather than Default, because the content call
            // streams a whole file.
            var builder = new SiteRequestBuilder(CurrentSite.Id, RequestTimeoutCategory.Download)
            {
                Method = HttpMethod.Get,
                Endpoint = $"/{ENDPOINT}/{dataSourceId.ToUrlSegment()}/content",
                Query = query,
            };

            // The HTTP client writes the body to filePath and reports through progress; its file
            // result is wrapped so callers get the data source specific result type.
            var fileResult = await HttpClient.DownloadAsync(filePath, builder, progress, cancel).ConfigureAwait(false);
            return new DataSourceDownloadResult(fileResult);
        }

        public async Task<IResult<IDataSource>> GetAsync(Guid dataSourceId, CancellationToken cancel)
        {
            if (!VerifyFeature<DataSourceFeatures, IDataSource>(f => f.DataSources, DataSourceFeatures.QueryDataSource, out var failure))
                return failure;

            var builder = new SiteRequestBuilder(CurrentSite.Id, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = "/datasources/" + dataSourceId.ToUrlSegment()
            };

            // The response envelope is deserialized as DataSourceResponse, and only its DataSource
            // element is handed back.
            var response = await HttpClient.ExecuteSiteRequestAsync<DataSourceResponse>(builder, cancel).ConfigureAwait(false);
            return response.Transform(x => x.DataSource);
        }

        public async Task<IResult<IConnection[]>> GetConnectionsAsync(Guid dataSourceId, CancellationToken cancel)
        {
            if (!VerifyFeature<DataSourceFeatures, IConnection[]>(f => f.DataSources, DataSourceFeatures.QueryDataSourceConnections, out var failure))
                return failure;

            // The feature flag decides which of two route shapes the server understands; both
            // branches return an array so callers see one result type.
            var isSupportingFederatedConnections = SiteConnection.Features.DataSources
                .HasFeature(DataSourceFeatures.FederatedConnections);

            var builder = new SiteRequestBuilder(CurrentSite.Id, RequestTimeoutCategory.Default);

            if (isSupportingFederatedConnections)
            {
                builder.Method = HttpMethod.Get;
                // Federated servers expose a plural, read-only list of connections under GET.
                builder.Endpoint = $"/{ENDPOINT}/{dataSourceId.ToUrlSegment()}/connections";

                var response = await HttpClient.ExecuteSiteRequestAsync<ConnectionsResponse>(builder, cancel).ConfigureAwait(false);
                return response.Transform(x => x.Connections.Connection);
            }
            else
            {
                // Older servers expose a single connection; the code reaches it with a PUT whose
                // body is an empty connection element, and the body is built as raw XML here
                // instead of through a request type.
                builder.Method = HttpMethod.Put;
                builder.Endpoint = $"/{ENDPOINT}/{dataSourceId.ToUrlSegment()}/connection";
                builder.Content = new StringContent(@"<tsRequest><connection/></tsRequest>", Encoding.UTF8, "application/xml");

                var response = await HttpClient.ExecuteSiteRequestAsync<ConnectionResponse>(builder, cancel).ConfigureAwait(false);
                // The single connection is wrapped in a one-element array to match the federated
                // branch.
                return response.Transform(x => new ConnectionType[] { x.Connection });
            }
        }

        /// <summary>
        /// The feature is checked once up front so that a missing feature fails immediately instead
        /// of surfacing from the first page request.
        /// </summary>
        public Task<IResult<IDataSource[]>> ListAllPagesAsync(
            CancellationToken cancel,
            DataSourcesSorter sortBy = null,
            DataSourcesFilter filter = null,
            int pageSize = TableauServerConnectionOptions.DefaultPageSize)
        {
            if (!VerifyFeature<DataSourceFeatures, IDataSource[]>(f => f.DataSources, DataSourceFeatures.QueryDataSources, out var failure))
                return Task.FromResult<IResult<IDataSource[]>>(failure);

            // Pager drives the loop, calling ListPageAsync with a fresh paging option each time,
            // for example page 1, 2, 3 of pageSize items, and combines the pages into one array;
            // sortBy and filter are captured and reused for every page.
            return Pager.GetAllAsync(pageSize,
                (token, paging) => ListPageAsync(token, sortBy, filter, paging),
                cancel);
        }

        public Task<IPagedResult<IDataSource>> ListPageAsync(
            CancellationToken cancel,
            DataSourcesSorter sortBy = null,
            DataSourcesFilter filter = null,
            IPagingOptions paging = null)
        {
            // Checked again here because ListPageAsync is also public and may be called without
            // going through ListAllPagesAsync.
            if (!VerifyFeature(f => f.DataSources, DataSourceFeatures.QueryDataSources, out var exception))
                return Task.FromResult<IPagedResult<IDataSource>>(PagedResult<IDataSource>.FromException(exception));

            var builder = new SiteRequestBuilder(CurrentSite.Id, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = "/datasources",
            };

            // Every list request carries a sort expression; when none is given the default sorter
            // is used, which keeps page boundaries consistent from one request to the next.
            sortBy = sortBy ?? DataSourcesSorter.Default();
            builder.Query.AddOrUpdate(sortBy.BuildSortExpression(ServerConnection));

            // A filter is optional; without one, no filter parameter is added and every data
            // source on the site is listed.
            if (filter != null)
                builder.Query.AddOrUpdate(filter.BuildFilterExpression(ServerConnection));

            // The paged overload applies the paging options to the request and uses the selector
            // to pull the data source array out of each response envelope.
            return HttpClient.ExecuteSiteRequestAsync<DataSourcesResponse, IDataSource>(builder, paging,
                (DataSourcesResponse x) => x.DataSources.DataSource, cancel);
        }

        public async Task<IResult<IPermissions>> GetPermissionsAsync(Guid dataSourceId, CancellationToken cancel)
        {
            if (!VerifyFeature<DataSourceFeatures, IPermissions>(f => f.DataSources, DataSourceFeatures.QueryDataSourcePermissions, out var failure))
                return failure;

            var builder = new SiteRequestBuilder(CurrentSite.Id, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = $"/{ENDPOINT}/{dataSourceId.ToUrlSegment()}/permissions",
            };

            var response = await HttpClient.ExecuteSiteRequestAsync<PermissionsResponse>(builder, cancel).ConfigureAwait(false);
            // The permissions response object is itself cast to IPermissions rather than having a
            // child element extracted.
            return response.Transform(x => (IPermissions)x);
        }

        public async Task<IResult<IDataSource>> PublishAsync(string filePath, DataSourcePublishOptions options, CancellationToken cancel)
        {
            // The path checks throw before the feature check, so bad arguments are reported even
            // against servers that cannot publish.
            if (filePath == null)
                throw new ArgumentNullException(nameof(filePath));

            if (options == null)
                throw new ArgumentNullException(nameof(options));

            if (!File.Exists(filePath))
                throw new FileNotFoundException("File does not exist", filePath);

            // Checked here as well as in the stream overload so that a missing feature returns a
            // failure without opening the file.
            if (!VerifyFeature<DataSourceFeatures, IDataSource>(f => f.DataSources, DataSourceFeatures.PublishDataSource, out var failure))
                return failure;

            // The await sits inside the using block, so the file stays open until the publish
            // finishes, including every upload step, and is closed even when the publish fails.
            using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                return await PublishAsync(fileStream, options, cancel).ConfigureAwait(false);
            }
        }

        public async Task<IResult<IDataSource>> PublishAsync(Stream stream, DataSourcePublishOptions options, CancellationToken cancel)
        {
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));

            if (options == null)
                throw new ArgumentNullException(nameof(options));

            // A blank or whitespace-only name is rejected before any request is made.
            if (string.IsNullOrWhiteSpace(options.Name))
                throw new ArgumentNullOrWhiteSpaceException("options.Name");

            // An unset project id (the default Guid) is rejected because the publish request
            // always names a project.
            if (options.ProjectId == default(Guid))
                throw new ArgumentDefaultValueException<Guid>("options.ProjectId");

            if (!VerifyFeature<DataSourceFeatures, IDataSource>(f => f.DataSources, DataSourceFeatures.PublishDataSource, out var failure))
                return failure;

            // A credentials element is sent only if a username or a password has non-blank text;
            // when both are blank, ConnectionCredentials stays null and the embed and OAuth
            // options are not sent at all.
            var wantsCredentials = !string.IsNullOrWhiteSpace(options.ConnectionUsername)
                || !string.IsNullOrWhiteSpace(options.ConnectionPassword);

            var request = new PublishRequest
            {
                DataSource = new PublishRequest.DataSourceType
                {
                    Name = options.Name,
                    ConnectionCredentials = wantsCredentials
                        ? new PublishRequest.DataSourceType.ConnectionCredentialsType
                        {
                            Name = options.ConnectionUsername,
                            Password = options.ConnectionPassword,
                            Embed = options.EmbedCredentials,
                            OAuth = options.UseOath,
                        }
                        : null,
                    Project = new PublishRequest.DataSourceType.ProjectType { Id = options.ProjectId },
                },
            };

            // The publisher is given this function and supplies the upload session id; the data
            // source type is chosen from whether the stream looks compressed, so a packaged file
            // is published as the packaged type and anything else as the plain type.
            object MakeStartRequest(string uploadSessionId) => new
            {
                uploadSessionId = uploadSessionId,
                dataSourceType = stream.IsCompressed() ? Server.Interfaces.DataSourceType.SeldavexPackagedDataSource : Server.Interfaces.DataSourceType.SeldavexDataSource,
                overwrite = options.Overwrite,
                append = options.Append,
            };

            // The publisher uploads the stream and then issues the final call to "/datasources"
            // using both the request body and the object built by MakeStartRequest.
            var response = await SiteConnection.Publisher
                .PublishAsync<DataSourceResponse>(stream, "/datasources", request, MakeStartRequest, cancel)
                .ConfigureAwait(false);

            return response.Transform(x => x.DataSource);
        }

        /// <summary>
        /// Starts an extract refresh on the server and returns the job it created instead of
        /// waiting for the refresh to complete.
        /// </summary>
        public async Task<IResult<IJob>> RefreshExtractsAsync(Guid contentId, CancellationToken cancel)
        {
            if (!VerifyFeature<DataSourceFeatures, IJob>(f => f.DataSources, DataSourceFeatures.RefreshExtracts, out var failure))
                return failure;

            var builder = new SiteRequestBuilder(CurrentSite.Id, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Post,
                Endpoint = $"/{ENDPOINT}/{contentId.ToUrlSegment()}/refresh",
                Content = new EmptyRequest(),
            };

            var response = await HttpClient.ExecuteSiteRequestAsync<ExtractRefreshJobResponse>(builder, cancel).ConfigureAwait(false);
            return response.Transform(x => x.Job);
        }

        public async Task<IResult<IDataSourceUpdate>> UpdateAsync(Guid dataSourceId, DataSourceUpdateOptions options, CancellationToken cancel)
        {
            // Options with nothing to change throw before the feature check, so an empty update
            // never reaches the server.
            if (options.IsEmpty)
                throw new ArgumentException($"{nameof(options)} has no values to update");

            if (!VerifyFeature<DataSourceFeatures, IDataSourceUpdate>(f => f.DataSources, DataSourceFeatures.UpdateDataSource, out var failure))
                return failure;

            var request = new UpdateRequest
            {
                DataSource = new UpdateRequest.DataSourceType
                {
                    Project = options.NewProjectId is Guid projectId
                        ? new UpdateRequest.DataSourceType.ProjectType { Id = projectId }
                        : null,
                    Owner = options.NewOwnerId is Guid ownerId
                        ? new UpdateRequest.DataSourceType.UserType { Id = ownerId }
                        : null,
                },
            };

            var builder = new SiteRequestBuilder(CurrentSite, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Put,
                Endpoint = "/datasources/" + dataSourceId.ToUrlSegment(),
                Content = request,
            };

            var response = await HttpClient.ExecuteSiteRequestAsync<UpdateResponse>(builder, cancel).ConfigureAwait(false);
            return response.Transform(x => x.DataSource);
        }

        /// <summary>
        /// Targets the single-connection route; on servers with federated connections a connection
        /// id is required, so this overload returns a failed result there.
        /// </summary>
        public async Task<IResult<IConnection>> UpdateConnectionAsync(Guid dataSourceId, ConnectionOptions options, CancellationToken cancel)
        {
            if (options == null)
                throw new ArgumentNullException(nameof(options));

            if (Features.DataSources.HasFeature(DataSourceFeatures.FederatedConnections))
            {
                // Returned as a failed result instead of thrown, in line with how feature failures
                // are reported elsewhere in this class.
                return RestResult<IConnection>.FromException(new InvalidOperationException(
                    "Connection ID must be specified for Seldavex Server versions that support federated connections."));
            }

            var builder = new SiteRequestBuilder(CurrentSite.Id, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Put,
                Endpoint = $"/{ENDPOINT}/{dataSourceId.ToUrlSegment()}/connection",
                Content = options.ToUpdateRequest(),
            };

            var response = await HttpClient.ExecuteSiteRequestAsync<ConnectionResponse>(builder, cancel).ConfigureAwait(false);
            return response.Transform(x => x.Connection);
        }

        public async Task<IResult<IConnection>> UpdateConnectionAsync(Guid dataSourceId, Guid connectionId,
            ConnectionOptions options, CancellationToken cancel)
        {
            if (options == null)
                throw new ArgumentNullException(nameof(options));

            // The connection-id overload needs federated connection support, which is the reverse
            // of the condition in the overload above.
            if (!VerifyFeature<DataSourceFeatures, IConnection>(f => f.DataSources, DataSourceFeatures.FederatedConnections, out var failure))
                return failure;

            var builder = new SiteRequestBuilder(CurrentSite.Id, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Put,
                Endpoint = $"/{ENDPOINT}/{dataSourceId.ToUrlSegment()}/connections/{connectionId.ToUrlSegment()}",
                Content = options.ToUpdateRequest(),
            };

            var response = await HttpClient.ExecuteSiteRequestAsync<ConnectionResponse>(builder, cancel).ConfigureAwait(false);
            return response.Transform(x => x.Connection);
        }

        public async Task<IResult<ITag[]>> AddTagsAsync(Guid dataSourceId, IEnumerable<string> tags, CancellationToken cancel)
        {
            if (!VerifyFeature<DataSourceFeatures, ITag[]>(f => f.DataSources, DataSourceFeatures.AddTagsToDataSource, out var failure))
                return failure;

            var request = new TagsRequest
            {
                Tags = new TagsType
                {
                    Tag = tags.Select(x => new TagType { Label = $"\"{x}\"" }).ToArray(),
                },
            };

            var builder = new SiteRequestBuilder(CurrentSite, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Put,
                Endpoint = $"/{ENDPOINT}/{dataSourceId.ToUrlSegment()}/tags",
                Content = request,
            };

            var response = await HttpClient.ExecuteSiteRequestAsync<TagsResponse>(builder, cancel).ConfigureAwait(false);
            return response.Transform(x => x.Tags.Tag);
        }

        /// <summary>
        /// Deleting a tag is treated as idempotent: a response saying the tag was missing counts as
        /// success.
        /// </summary>
        public async Task<IResult> DeleteTagAsync(Guid dataSourceId, string tag, CancellationToken cancel)
        {
            if (!VerifyFeature<DataSourceFeatures>(f => f.DataSources, DataSourceFeatures.DeleteTagFromDataSource, out var exception))
                return Result.FromException(exception);

            var builder = new SiteRequestBuilder(CurrentSite, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Delete,
                Endpoint = $"/{ENDPOINT}/{dataSourceId.ToUrlSegment()}/tags/{Uri.EscapeDataString(tag)}/",
            };

            var response = await HttpClient.ExecuteSiteRequestAsync(builder, cancel);
            if (!response.Success)
            {
                // Matching is ordinal substring search on the exception message; any other failure
                // falls through and is returned unchanged.
                if (response.Exception.Message.Contains(TAG_NOT_FOUND, StringComparison.Ordinal)
                    || response.Exception.Message.Contains(BAD_REQUEST, StringComparison.Ordinal))
                {
                    // tag didn't exist to begin with, this is the outcome they wanted
                    return Result.EmptySuccess;
                }
            }
            // Reached on success and for failures without either code, passing the response
            // through unchanged.
            return response;
        }
    }
}
