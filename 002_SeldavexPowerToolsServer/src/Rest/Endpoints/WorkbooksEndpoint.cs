using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Extensions;
using Seldavex.PowerTools.Server.Features;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints;
using Seldavex.PowerTools.Server.Rest.Serialization;
using static Seldavex.PowerTools.Server.Rest.Serialization.Connections;
using static Seldavex.PowerTools.Server.Rest.Serialization.Permissions;
using static Seldavex.PowerTools.Server.Rest.Serialization.Tags;
using static Seldavex.PowerTools.Server.Rest.Serialization.Workbooks;
using Seldavex.PowerTools.Server.Rest.SortingFiltering;

namespace Seldavex.PowerTools.Server.Rest.Endpoints
{
    /// <summary>
    /// Workbook calls scoped to the current site. Each public call that checks a WorkbookFeatures
    /// flag returns a failed result, rather than throwing, when the server lacks that flag.
    /// </summary>
    internal class WorkbooksEndpoint : RestApiSiteEndpoint, IWorkbooksEndpoint
    {
        /// <summary>
        /// Path segment under the site for all workbook routes.
        /// </summary>
        private const string ENDPOINT = "workbooks";
        /// <summary>
        /// Server error codes that DeleteTagAsync treats as success.
        /// </summary>
        private const string TAG_NOT_FOUND = "404007";
        private const string BAD_REQUEST = "400077";

        internal WorkbooksEndpoint(
            IRestApiConnection serverConnection,
            IRestApiSiteConnection siteConnection,
            IRestHttpClient httpClient)
            : base(serverConnection, siteConnection, httpClient)
        {
        }

        #region Permissions
        /// <summary> 
        /// Add one or more permissions for a workbook </summary> 
        /// <remarks>Required Capabilities: Set Permissions</remarks> 
        /// <param name="workbookId"> The ID for the workbook </param> 
        /// <param name="grantees"> One of the result gets will return an object the client can use to request a list of grantees which can be subsequently added </param> 
        /// <param name="cancel">A cancellation token that can cancel the request.</param>
        /// <returns> Return the IDs of the users or groups who have been granted permissions to work with a workbook resource. </returns> 
        public async Task<IResult<IGrantee[]>> AddPermissionsAsync(Guid workbookId, IEnumerable<IGrantee> grantees, CancellationToken cancel)
        {
            // On an unsupported server, featureCheck already holds the failed result, so it is
            // returned as is.
            if (!VerifyFeature<WorkbookFeatures, IGrantee[]>(
                x => x.Workbooks, WorkbookFeatures.AddWorkbookPermissions,
                out var featureCheck))
                return featureCheck;

            var requestContent = grantees.CreateAddWorkbookPermissionsRequest(workbookId);

            var request = new SiteRequestBuilder(CurrentSite, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Put,
                Endpoint = $"/{ENDPOINT}/{workbookId.ToUrlSegment()}/permissions",
                Content = requestContent
            };

            // The server's reply is read as AddPermissionsResponse, and only its grantees are
            // returned.
            var response = await HttpClient.ExecuteSiteRequestAsync<AddPermissionsResponse>(request, cancel).ConfigureAwait(false);

            return response.Transform(x => x.Permissions.Grantees);
        }

        #endregion

        #region Tags
        //https://help.tableau.com/current/api/rest_api/en-us/REST/rest_api_ref_metadata.htm#tag_methods

        public async Task<IResult<ITag[]>> AddTagsAsync(Guid workbookId, IEnumerable<string> tags, CancellationToken cancel)
        {
            if (!VerifyFeature<WorkbookFeatures, ITag[]>(
                x => x.Workbooks, WorkbookFeatures.AddTagsToWorkbook,
                out var featureCheck))
                return featureCheck;

            var addTagRequest = new TagsRequest
            {
                Tags = new TagsType
                {
                    Tag = tags.Select(x => new TagType { Label = $"\"{x}\"" }).ToArray()
                }
            };

            var request = new SiteRequestBuilder(CurrentSite, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Put,
                Endpoint = $"/{ENDPOINT}/{workbookId.ToUrlSegment()}/tags",
                Content = addTagRequest,
            };

            var response =
                await HttpClient.ExecuteSiteRequestAsync<TagsResponse>(request, cancel).ConfigureAwait(false);

            return response.Transform(x => x.Tags.Tag);
        }

        public async Task<IResult> DeleteTagAsync(Guid workbookId, string tag, CancellationToken cancel)
        {
            // The non-generic check yields an exception, which is wrapped into a result here.
            if (!VerifyFeature<WorkbookFeatures>(
                x => x.Workbooks, WorkbookFeatures.DeleteTagFromWorkbook,
                out var featureCheck))
                return Result.FromException(featureCheck);

            var request = new SiteRequestBuilder(CurrentSite, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Delete,
                Endpoint = $"/{ENDPOINT}/{workbookId.ToUrlSegment()}/tags/{Uri.EscapeDataString(tag)}/",
            };

            var response = await HttpClient.ExecuteSiteRequestAsync(request, cancel);

            if (response.Success) return response;

            // ignore this requirement
            if (response.Exception.Message.Contains(TAG_NOT_FOUND, StringComparison.Ordinal) ||
                response.Exception.Message.Contains(BAD_REQUEST, StringComparison.Ordinal))
            {
                // A failure whose message contains TAG_NOT_FOUND or BAD_REQUEST is reported as
                // success, so deleting a tag the workbook does not carry does not fail. The match
                // is an ordinal substring test on the message text. Any other failure is passed
                // back unchanged.
                return Result.EmptySuccess;
            }

            return response;
        }

        #endregion Tags


        #region Workbooks

        /// <summary> 
        /// Deletes a workbook on the specified site </summary>
        /// <returns>A task that is completed when the request finishes. Does not return if a background job is initiated.</returns>
        /// <param name="workbookId"> The ID for the workbook to return details for.</param>
        /// <param name="cancel">A cancellation token that can cancel the request.</param>
        public Task<IResult> DeleteAsync(Guid workbookId, CancellationToken cancel)
        {
            // This method is not async. The request's task is returned directly, and a failed
            // check is wrapped in a completed task.
            if (!VerifyFeature<WorkbookFeatures>(x => x.Workbooks, WorkbookFeatures.DeleteWorkbook,
                out var featureCheck))
                return Task.FromResult<IResult>(Result.FromException(featureCheck));

            var request = new SiteRequestBuilder(CurrentSite, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Delete,
                Endpoint = "/" + ENDPOINT + "/" + workbookId.ToUrlSegment()
            };

            return HttpClient.ExecuteSiteRequestAsync(request, cancel);
        }

        /// <summary> 
        /// Downloads a workbook with the specified ID. </summary> 
        /// <param name="workbookId">The identifier of the workbook to download.</param>
        /// <param name="filePath">The file path to write the download content to.</param>
        /// <param name="progress">The method to track download progress with.</param>
        /// <param name="cancel">A cancellation token that can cancel the request.</param>
        /// <returns>The path to the downloaded file. </returns>
        public Task<IWorkbookDownloadResult> DownloadAsync(
            Guid workbookId, string filePath, ProgressDelegate progress, CancellationToken cancel)
        {
            if (!VerifyFeature<WorkbookFeatures>(
                x => x.Workbooks, WorkbookFeatures.DownloadWorkbook,
                out var featureCheck))
                return Task.FromResult<IWorkbookDownloadResult>(
                    WorkbookDownloadResult.FromException(featureCheck));

            // The default download always includes extract data.
            return DownloadAsync(workbookId, true, filePath, progress, cancel);
        }

        /// <summary>
        /// Downloads a workbook with the specified ID. </summary> <param name="workbookId">The identifier of the workbook to download.</param>
        /// <param name="includeExtract">Whether to include the extract data in the download.</param>
        /// <param name="filePath">The file path to write the download content to.</param>
        /// <param name="progress">The method to track download progress with.</param>
        /// <param name="cancel">A cancellation token that can cancel the request.</param>
        public async Task<IWorkbookDownloadResult> DownloadAsync(
            Guid workbookId, bool includeExtract, string filePath, ProgressDelegate progress, CancellationToken cancel)
        {
            // Only a download without extracts needs its own feature flag. With includeExtract
            // true, this overload checks no feature itself. The path-only overload checks
            // DownloadWorkbook before it forwards here.
            if (!includeExtract)
            {
                if (!VerifyFeature<WorkbookFeatures>(
                    x => x.Workbooks, WorkbookFeatures.DownloadWithoutExtracts,
                    out var featureCheck))
                    return WorkbookDownloadResult.FromException(featureCheck);
            }
            var requestObject = new
            {
                includeExtract = includeExtract
            };

            // Downloads use the Download timeout category rather than Default.
            var request = new SiteRequestBuilder(CurrentSite, RequestTimeoutCategory.Download)
            {
                Method = HttpMethod.Get,
                Endpoint = $"/{ENDPOINT}/{workbookId.ToUrlSegment()}/content",
                Query = new QueryStringBuilder(requestObject)
            };

            // The content is written to filePath, and progress is reported through the delegate.
            var response = await HttpClient.DownloadAsync(filePath, request, progress, cancel).ConfigureAwait(false);
            return new WorkbookDownloadResult(response);
        }

        /// <summary> 
        /// Returns information about a specific workbook. </summary> 
        /// <param name="workbookId"> The ID for the workbook to return details for.</param>
        /// <param name="cancel">A cancellation token that can cancel the request.</param>
        public async Task<IResult<IWorkbook>> GetAsync(Guid workbookId, CancellationToken cancel)
        {
            if (!VerifyFeature<WorkbookFeatures, IWorkbook>(
                x => x.Workbooks, WorkbookFeatures.QueryWorkbook,
                out var featureCheck))
                return featureCheck;

            var request = new SiteRequestBuilder(CurrentSite, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = "/" + ENDPOINT + "/" + workbookId.ToUrlSegment(),
            };

            var response = await HttpClient.ExecuteSiteRequestAsync<WorkbookResponse>(request, cancel).ConfigureAwait(false);

            return response.Transform(x => x.Workbook);
        }

        /// <summary>
        /// This method retrieves a collection of data connections that use the specified workbook. </summary> <remarks> If the current user is not an administ-rator for
        /// site the API will only return connections for items that they own or, if the are in a workgroup environment, they have "Connect" permissions to. </remarks>
        ///  <param name="workbookId">The identifier for the workbook.</param> <param name="cancel">A cancellation token that can cancel the request.</param>
        public async Task<IResult<IWorkbookConnection[]>> GetConnectionsAsync(Guid workbookId, CancellationToken cancel)
        {
            if (!VerifyFeature<WorkbookFeatures, IWorkbookConnection[]>(
                x => x.Workbooks, WorkbookFeatures.QueryWorkbookConnections,
                out var featureCheck))
                return featureCheck;

            var request = new SiteRequestBuilder(CurrentSite, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = $"/{ENDPOINT}/{workbookId.ToUrlSegment()}/connections",
            };

            var response = await HttpClient.ExecuteSiteRequestAsync<Workbooks.ConnectionsResponse>(request, cancel).ConfigureAwait(false);

            return response.Transform(x => x.Connections.Connection);
        }

        /// <summary> Get all pages containing a list of all workbooks for the authenticated user. </summary>
        /// <remarks>If the current user is not an administrator, the API will only return the workbooks that they own.</remarks>
        /// <param name="pageSize">Max number of items to return per-page.</param>
        /// <param name="cancel">A cancellation token that can cancel the request.</param>
        public Task<IResult<IWorkbook[]>> ListAllPagesForUserAsync(CancellationToken cancel, int pageSize = TableauServerConnectionOptions.DefaultPageSize)
        {
            if (!VerifyFeature<WorkbookFeatures, IWorkbook[]>(
                x => x.Workbooks, WorkbookFeatures.QueryWorkbooksForUser,
                out var featureCheck))
                return Task.FromResult(featureCheck);

            // Each page goes through ListPageForUserAsync, so the feature check runs again per
            // page, and so does the non-admin warning.
            return Pager.GetAllAsync(pageSize, ListPageForUserAsync, cancel);
        }

        /// <summary>
        /// <c>s/sites/[site-id]/users/[user-id]/workbooks</c> method. Gets a page listing the workbooks associated with the user.
        /// </summary>
        /// <param name="cancel">A cancellation token that can cancel the request.</param>
        /// <param name="paging">Specifies the page parameters, defaults to the first page with 100 items.</param>
        public Task<IPagedResult<IWorkbook>> ListPageForUserAsync(CancellationToken cancel, IPagingOptions paging = null)
        {
            if (!VerifyFeature<WorkbookFeatures>(
                x => x.Workbooks, WorkbookFeatures.QueryWorkbooksForUser,
                out var featureCheck))
                return Task.FromResult<IPagedResult<IWorkbook>>(PagedResult<IWorkbook>.FromException(featureCheck));

            // Any site role that is not a system admin only logs a warning. The request is still
            // sent and may return fewer workbooks.
            if (CurrentUser.SiteRole.ToAdminType() != AdminType.System)
                HttpClient.Options.Logger.LogWarning(CurrentUser.Name + " does not have permissions to query all workbooks. Some workbooks on the server may not be returned.");

            var request = new SiteRequestBuilder(CurrentSite, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = $"/users/{SiteConnection.CurrentUser.Id.ToUrlSegment()}/workbooks",
            };

            // Each page's workbooks are taken from Workbooks.Workbook in the response.
            return HttpClient.ExecuteSiteRequestAsync<WorkbooksResponse, IWorkbook>(request, paging, (x) => x.Workbooks.Workbook, cancel);
        }

        /// <summary>Returns all the workbooks for the site.</summary>
        /// <param name="cancel">A cancellation token that can cancel the request.</param>
        /// <param name="sortBy">Specifies the return order, defaults to Workbook Name Ascending</param>
        /// <param name="filter">Specifies the includes, defaults to NOT personal workbooks</param>
        /// <param name="paging">Specifies the page parameters, defaults to the first page with 100 items.</param>
        public Task<IPagedResult<IWorkbook>> ListPageForSiteAsync(
            CancellationToken cancel,
            WorkbooksSorter sortBy = null, WorkbooksFilter filter = null, IPagingOptions paging = null)
        {
            if (!VerifyFeature<WorkbookFeatures>(
                x => x.Workbooks, WorkbookFeatures.QueryWorkbooksForSite,
                out var featureCheck))
                return Task.FromResult<IPagedResult<IWorkbook>>(PagedResult<IWorkbook>.FromException(featureCheck));

            var request = new SiteRequestBuilder(CurrentSite, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = "/workbooks"
            };

            // A sort is always sent, even when the caller passes none, so every page of a
            // multi-page listing is requested in the same order.
            sortBy = sortBy ?? WorkbooksSorter.Default();
            request.Query.AddOrUpdate(sortBy.BuildSortExpression(ServerConnection));

            // With a null filter, no filter expression is added to the query here.
            if (filter != null)
                request.Query.AddOrUpdate(filter.BuildFilterExpression(ServerConnection));

            return HttpClient.ExecuteSiteRequestAsync<WorkbooksResponse, IWorkbook>(request, paging, (x) => x.Workbooks.Workbook, cancel);
        }

        /// <summary>
        /// Returns all the workbooks for a site. Automatically pages through the entire list on the server.
        /// </summary>
        /// <param name="cancel">A cancellation token that can cancel the request.</param>
        /// <param name="sortBy">Specifies the return order, defaults to Workbook Name Ascending</param>
        /// <param name="filter">Specifies the includes, defaults to NOT personal workbooks</param>
        /// <param name="pageSize">The max number of items to return per-page.</param>
        public Task<IResult<IWorkbook[]>> ListAllPagesForSiteAsync(
            CancellationToken cancel,
            WorkbooksSorter sortBy = null, WorkbooksFilter filter = null, int pageSize = TableauServerConnectionOptions.DefaultPageSize)
        {
            // No feature check is made at this level. ListPageForSiteAsync checks
            // QueryWorkbooksForSite on every page it fetches.
            return Pager.GetAllAsync(pageSize, (pageCancel, paging) =>
            {
                return ListPageForSiteAsync(pageCancel, sortBy, filter, paging);
            }, cancel);
        }

        /// <summary>
        /// <c>s/sites/[site-id]/workbooks/[workbook-id]/permissions</c> method. This method provides a list of users and/or groups that have permissions to work with a workbook resource.
        /// </summary>
        /// <param name="workbookId">The identifier of the workbook.</param>
        /// <param name="cancel">A cancellation token that can cancel the request.</param>
        /// <returns>The permissions for the workbook.</returns>
        public async Task<IResult<IPermissions>> GetPermissionsAsync(Guid workbookId, CancellationToken cancel)
        {
            if (!VerifyFeature<WorkbookFeatures, IPermissions>(
                x => x.Workbooks, WorkbookFeatures.QueryWorkbookPermissions,
                out var featureCheck))
                return featureCheck;

            var request = new SiteRequestBuilder(CurrentSite, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = $"/{ENDPOINT}/{workbookId.ToUrlSegment()}/permissions",
            };

            var response =
                await HttpClient.ExecuteSiteRequestAsync<PermissionsResponse>(request, cancel).ConfigureAwait(false);

            // The response object itself is returned as the permissions; no inner element is taken
            // from it.
            return response.Transform(x => (IPermissions) x);
        }

        public async Task<IBinaryResult> GetViewImageAsync(Guid workbookId, Guid viewId, CancellationToken cancel)
        {
            if (!VerifyFeature<WorkbookFeatures>(
                x => x.Workbooks, WorkbookFeatures.QueryViewPreviewImage,
                out var featureCheck))
                return BinaryResult.FromException(featureCheck);

            // The preview is requested as PNG and returned as raw bytes.
            var request = new SiteRequestBuilder(CurrentSite, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = $"/{ENDPOINT}/{workbookId.ToUrlSegment()}/views/{viewId.ToUrlSegment()}/previewImage",
                AcceptContentType = "image/png"
            };

            return await HttpClient.ExecuteSiteBinaryRequestAsync(request, cancel).ConfigureAwait(false);
        }
        
        public async Task<IBinaryResult> GetWorkbookPreviewImage(Guid workbookId, CancellationToken cancel)
        {
            if (!VerifyFeature<WorkbookFeatures>(
                x => x.Workbooks, WorkbookFeatures.QueryWorkbookPreviewImage,
                out var featureCheck))
                return BinaryResult.FromException(featureCheck);

            // The preview is requested as PNG and returned as raw bytes, like the per-view
            // preview.
            var request = new SiteRequestBuilder(CurrentSite, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = $"/{ENDPOINT}/{workbookId.ToUrlSegment()}/previewImage",
                AcceptContentType = "image/png"
            };

            return await HttpClient.ExecuteSiteBinaryRequestAsync(request, cancel).ConfigureAwait(false);
        }

        public async Task<IResult<IView[]>> GetViewsForWorkbookAsync(
            Guid workbookId, ViewsSorter sortBy, CancellationToken cancel)
        {
            var request = new SiteRequestBuilder(CurrentSite, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = $"/{ENDPOINT}/{workbookId.ToUrlSegment()}/views"
            };

            // With no sorter given, the default view sort is applied.
            sortBy = sortBy ?? ViewsSorter.Default();
            request.Query.AddOrUpdate(sortBy.BuildSortExpression(ServerConnection));

            var response = await HttpClient.ExecuteSiteRequestAsync<ViewsResponse>(request, cancel)
                               .ConfigureAwait(false);

            return response.Transform(x => x.Views.Views);
        }

        /// <summary>
        /// Publish a workbook to Tableau Server. To publish a workbook, you make a multipart request that includes
        /// the .twb or .twbx file and an XML request that describes the workbook. This is the same as
        /// doing a publish in the Tableau UI. Furthermore, all extract data is always included in the
        /// publish payload as it was a full publish in the UI.
        ///
        /// Publishing a workbook with associated Tableau data sources is not supported.
        ///
        /// To support the request payload, the PUT method must include two parts:
        /// Part 1: Request with name x-tableau-auth that describes the workbook in XML format
        /// Part 2: Workbook file (.twb, .twbx, .tde if you are using embedded credentials
        ///
        /// If you are using Tableau Server, please consider the limitations for data extract refresh.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="options"></param>
        /// <param name="cancel">The cancellation token to stop this request.</param>
        /// <returns>The published workbook on the server.</returns>
        public async Task<IResult<IWorkbook>> PublishAsync(
            string filePath, WorkbookPublishOptions options, CancellationToken cancel)
        {
            // Argument errors and a missing file throw exceptions. An unsupported server yields a
            // failed result instead.
            if (filePath == null) throw new ArgumentNullException(nameof(filePath));
            if (options == null) throw new ArgumentNullException(nameof(options));
            if (!File.Exists(filePath)) throw new FileNotFoundException("File does not exist", filePath);

            // The feature is checked before the file is opened, so an unsupported server never
            // opens it. The stream overload checks the same flag again.
            if (!VerifyFeature<WorkbookFeatures, IWorkbook>(
                x => x.Workbooks, WorkbookFeatures.PublishWorkbook,
                out var featureCheck))
                return featureCheck;

            // The publish is awaited inside the using, so the file stays open until the upload
            // completes and is closed after it.
            using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                return await PublishAsync(fileStream, options, cancel).ConfigureAwait(false);
        }

        /// <summary>
        /// Publish a workbook to Tableau Server. To publish a workbook, you make a multipart request that includes
        /// the .twb or .twbx file and an XML request that describes the workbook. This is the same as
        /// doing a publish in the Tableau UI. Furthermore, all extract data is always included in the
        /// publish payload as it was a full publish in the UI.
        ///
        /// Publishing a workbook with associated Tableau data sources is not supported.
        ///
        /// To support the request payload, the PUT method must include two parts:
        /// Part 1: Request with name x-tableau-auth that describes the workbook in XML format
        /// Part 2: Workbook file (.twb, .twbx, .tde if you are using embedded credentials
        ///
        /// If you are using Tableau Server, please consider the limitations for data extract refresh.
        /// </summary>
        /// <param name="stream">The stream containing the workbook content.</param>
        /// <param name="options"></param>
        /// <param name="cancel">The cancellation token to stop this request.</param>
        /// <returns>The published workbook on the server.</returns>
        public async Task<IResult<IWorkbook>> PublishAsync(
            Stream stream, WorkbookPublishOptions options, CancellationToken cancel)
        {
            if (stream == null) throw new ArgumentNullException(nameof(stream));
            if (options == null) throw new ArgumentNullException(nameof(options));
            // Name and ProjectId are required for publishing. A blank name or Guid.Empty as the
            // project ID throws before any request is made.
            if (string.IsNullOrWhiteSpace(options.Name)) throw new ArgumentNullOrWhiteSpaceException("options.Name");
            if (options.ProjectId == default(Guid)) throw new ArgumentDefaultValueException<Guid>("options.ProjectId");

            if (!VerifyFeature<WorkbookFeatures, IWorkbook>(
                x => x.Workbooks, WorkbookFeatures.PublishWorkbook,
                out var featureCheck))
                return featureCheck;

            var requestObject = new PublishRequest
            {
                Workbook = new PublishRequest.WorkbookType
                {
                    Name = options.Name,
                    ShowSheetsAsTabs = options.ShowTabs,
                    Project = new PublishRequest.WorkbookType.ProjectType { Id = options.ProjectId },
                    ConnectionCredentials = options.IsEmpty ? null : new PublishRequest.WorkbookType.ConnectionCredentialsType
                    {
                        Embed = options.EmbedCredentials,
                        Name = options.ConnectionUsername,
                        Password = options.ConnectionPassword,
                        OAuth = options.UseOAuth
                    }
                }
            };

            // The publisher calls this with its upload session ID when it builds the request
            // metadata. For example, a compressed stream with Overwrite true yields workbookType
            // "twbx" and overwrite "true". The bool is lowercased because its ToString gives
            // "True".
            object WorkbookMetadata(string uploadSessionId) => new
            {
                uploadSessionId = uploadSessionId,
                workbookType = (stream.IsCompressed() ? Server.Interfaces.WorkbookType.Twbx : Server.Interfaces.WorkbookType.Twb).ToString().ToLower(), // Setting the value to twbx for single twb file will report an error.
                overwrite = options.Overwrite.ToString().ToLower()
            };

            // The upload itself, including any sessions, is left to the site's publisher. This
            // method only supplies the payload description and metadata.
            var response = await SiteConnection.Publisher.PublishAsync<WorkbookResponse>(
                stream, "/workbooks", requestObject, WorkbookMetadata, cancel)
                .ConfigureAwait(false);

            return response.Transform(x => x.Workbook);
        }

        /// <summary>
        /// This method refreshes the specified workbook's folder created using the Data Extract API.
        /// If you are using Tableau Server, please consider the limitations on data extract refresh.
        /// This method can only be performed when called by a server admin or the owner of the data source or workbook.
        /// </summary>
        /// <param name="contentId">The ID for the workbook.</param>
        /// <param name="cancel">The cancellation token to stop this request.</param>
        public async Task<IResult<IJob>> RefreshExtractsAsync(Guid contentId, CancellationToken cancel)
        {
            if (!VerifyFeature<WorkbookFeatures, IJob>(
                x => x.Workbooks, WorkbookFeatures.RefreshExtracts,
                out var featureCheck))
                return featureCheck;

            // POST sends an empty request object as its body rather than no content.
            var request = new SiteRequestBuilder(CurrentSite, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Post,
                Endpoint = $"/{ENDPOINT}/{contentId.ToUrlSegment()}/refresh",
                Content = new EmptyRequest()
            };

            var response =
                await HttpClient.ExecuteSiteRequestAsync<ExtractRefreshJobResponse>(request, cancel).ConfigureAwait(false);

            return response.Transform(x => x.Job);
        }

        /// <summary>
        /// s/sites/[site-id]/workbooks/[workbook-id]</value>
        /// <p>Updates one or more attributes for a specific workbook.</p>
        /// </summary>
        /// <param name="workbookId">The workbook to update</param>
        /// <param name="options">The updated workbook options</param>
        /// <param name="cancel">The cancellation token to stop this request.</param>
        public async Task<IResult<IWorkbookUpdate>> UpdateAsync(Guid workbookId, WorkbookUpdateOptions options, CancellationToken cancel)
        {
            // Sanity check
            if (options.IsEmpty) throw new ArgumentException("options has no values to update");

            // The options are checked for content before the feature check, so empty options throw
            // even on an unsupported server.
            if (!VerifyFeature<WorkbookFeatures, IWorkbookUpdate>(
                x => x.Workbooks, WorkbookFeatures.UpdateWorkbook,
                out var featureCheck))
                return featureCheck;

            var updateRequest = new UpdateRequest
            {
                Workbook = new UpdateRequest.WorkbookType
                {
                    ShowTabs = options.ShowTabs?.ToString(),
                    Project = options.NewProjectId.HasValue ? new UpdateRequest.WorkbookType.ProjectType { Id = options.NewProjectId.Value } : null,
                    Owner = options.NewOwnerId != null ? new UpdateRequest.WorkbookType.UserType { Id = options.NewOwnerId.Value } : null,
                }
            };

            var request = new SiteRequestBuilder(CurrentSite, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Put,
                Endpoint = "/workbooks/" + workbookId.ToUrlSegment(),
                Content = updateRequest
            };

            var response = await HttpClient.ExecuteSiteRequestAsync<UpdateResponse>(
                               request, cancel)
                               .ConfigureAwait(false);

            return response.Transform(x => x.Workbook);
        }

        /// <summary>
        /// s/sites/[site-id]/workbooks/[workbook-id]/connection</value>
        /// <p>Update the connection for an existing workbook. This method currently updates only one connection used by the workbook.
        /// In the future, multiple connections may be supported.</p>
        /// <p>This will overwrite the server address, server port, username, password for all connections in a workbook.</p>
        /// <p>It is recommended to query for the connection using GetConnections and, calling UpdateConnection with the specific connection id.</p>
        /// </summary>
        /// <param name="workbookId">The workbook with the connection to update.</param>
        /// <param name="options">The updates connection options.</param>
        /// <param name="cancel">The cancellation token to stop this request.</param>
        /// <returns>The connection properties for the connection that was updated.</returns>
        public async Task<IResult<IConnection>> UpdateConnectionAsync(
            Guid workbookId, ConnectionOptions options, CancellationToken cancel)
        {
            // A null options object throws before any feature check.
            if (options == null) throw new ArgumentNullException(nameof(options));

            if (!VerifyFeature<WorkbookFeatures, IConnection>(
                x => x.Workbooks, WorkbookFeatures.UpdateWorkbookConnection,
                out var featureCheck))
                return featureCheck;

            // On servers that support federated connections, this overload is refused and the
            // caller must pass a connection ID to the other overload. The UpdateWorkbookConnection
            // check still runs first, so an older server fails on that flag instead.
            if (SiteConnection.Features.Workbooks.HasFeature(WorkbookFeatures.FederatedConnections))
                return RestResult<IConnection>
                    .FromException(new NotSupportedException("Connection ID must be specified for Tableau Server versions that support federated connections."));

            var request = new SiteRequestBuilder(CurrentSite, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Put,
                Endpoint = $"/{ENDPOINT}/{workbookId.ToUrlSegment()}/connection",
                Content = options.ToUpdateRequest()
            };

            var response = await HttpClient.ExecuteSiteRequestAsync<Workbooks.ConnectionResponse>(
                               request, cancel)
                               .ConfigureAwait(false);

            return response.Transform(x => x.Connection);
        }

        /// <summary>
        /// <c>s/sites/[site-id]/workbooks/[workbook-id]/connections/[connection-id]</c> method.
        /// Update the connection for an existing workbook. This method currently updates only one connection used by the workbook.
        /// In the future, multiple connections may be supported. Updates one or more attributes for the connection.
        /// This will overwrite the server address, server port, username, password for the connection.
        /// </summary>
        /// <param name="workbookId">The workbook with the connection to update.</param>
        /// <param name="connectionId">The connection to update</param>
        /// <param name="options">The updates connection options.</param>
        /// <param name="cancel">The cancellation token to stop this request.</param>
        /// <returns>The updated connection properties. </returns>
        public async Task<IResult<IConnection>> UpdateConnectionAsync(
            Guid workbookId, Guid connectionId, ConnectionOptions options, CancellationToken cancel)
        {
            // A null options object throws before any feature check.
            if (options == null) throw new ArgumentNullException(nameof(options));

            // The two UpdateConnectionAsync overloads split on this flag. This one runs only where
            // FederatedConnections is supported, and the one without an ID runs only where it is
            // not.
            if (!VerifyFeature<WorkbookFeatures, IConnection>(
                x => x.Workbooks, WorkbookFeatures.FederatedConnections,
                out var featureCheck))
                return featureCheck;

            var request = new SiteRequestBuilder(CurrentSite, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Put,
                Endpoint = $"/{ENDPOINT}/{workbookId.ToUrlSegment()}/connections/{connectionId.ToUrlSegment()}",
                Content = options.ToUpdateRequest()
            };

            var response = await HttpClient.ExecuteSiteRequestAsync<Workbooks.ConnectionResponse>(
                               request, cancel)
                               .ConfigureAwait(false);

            return response.Transform(x => x.Connection);
        }

        #endregion
    }
}
