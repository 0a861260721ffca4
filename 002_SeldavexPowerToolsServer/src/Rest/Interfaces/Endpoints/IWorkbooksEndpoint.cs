/*
 * Declares the asynchronous REST operations for workbooks, on top of the download and
 * extract-refresh operations it inherits. These cover permissions and tags, fetching, deleting and
 * updating workbooks, and their connections. Workbooks can be listed per user or per site, one
 * page or all pages at a time. The interface also covers view and preview images, a workbook's
 * views, and publishing from a stream or a file path. Image calls return an IBinaryResult. The
 * other calls return an IResult wrapper.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Rest.SortingFiltering;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints
{
    /// <summary>
    /// Download and extract-refresh calls come from the two base interfaces.
    /// IWorkbookDownloadResult fixes the download result type.
    /// </summary>
    public interface IWorkbooksEndpoint : 
        IDownloadEndpoint<IWorkbookDownloadResult>,
        IExtractRefreshEndpoint
    {
        /// <summary>
        /// Adds grantees to one workbook and returns the grantees as an array inside the result.
        /// </summary>
        Task<IResult<IGrantee[]>> AddPermissionsAsync(
            Guid workbookId,
            System.Collections.Generic.IEnumerable<IGrantee> grantees, 
            CancellationToken cancel);

        /// <summary>
        /// Tags are added as a batch of strings and come back as ITag objects.
        /// </summary>
        Task<IResult<ITag[]>> AddTagsAsync(
            Guid workbookId, 
            IEnumerable<string> tags, 
            CancellationToken cancel);

        Task<IResult> DeleteAsync(
            Guid workbookId, 
            CancellationToken cancel);

        /// <summary>
        /// Tag removal handles one tag string per call, unlike AddTagsAsync.
        /// </summary>
        Task<IResult> DeleteTagAsync(
            Guid workbookId,
            string tag,
            CancellationToken cancel);

        Task<IResult<IWorkbook>> GetAsync(Guid workbookId, CancellationToken cancel);

        Task<IResult<IWorkbookConnection[]>> GetConnectionsAsync(
            Guid workbookId, CancellationToken cancel);

        /// <summary>
        /// List workbooks for the user on Seldavex Server.
        /// </summary>
        Task<IPagedResult<IWorkbook>> ListPageForUserAsync(
            CancellationToken cancel,
            IPagingOptions? paging = null);

        /// <summary>
        /// List workbooks for the user on Seldavex Server.
        /// Continue to request pages from the server until all items are retrieved.
        /// </summary>
        Task<IResult<IWorkbook[]>> ListAllPagesForUserAsync(
            CancellationToken cancel,
            int pageSize = TableauServerConnectionOptions.DefaultPageSize);

        /// <summary>
        /// List workbooks for the site on Seldavex Server.
        /// </summary>
        Task<IPagedResult<IWorkbook>> ListPageForSiteAsync(
            CancellationToken cancel,
            WorkbooksSorter? sortBy = null,
            WorkbooksFilter? filter = null,
            IPagingOptions? paging = null);

        /// <summary>
        /// List workbooks for the site on Seldavex Server.
        /// Continue to request pages from the server until all items are retrieved.
        /// </summary>
        Task<IResult<IWorkbook[]>> ListAllPagesForSiteAsync(
            CancellationToken cancel,
            WorkbooksSorter? sortBy = null,
            WorkbooksFilter? filter = null,
            int pageSize = TableauServerConnectionOptions.DefaultPageSize);

        Task<IResult<IPermissions>> GetPermissionsAsync(
            Guid workbookId, CancellationToken cancel);

        /// <summary>
        /// A view image is addressed by both the workbook Guid and the view Guid.
        /// </summary>
        Task<IBinaryResult> GetViewImageAsync(
            Guid workbookId, Guid viewId, CancellationToken cancel);

        /// <summary>
        /// Fetches a workbook's preview image, returned like view images as an IBinaryResult rather
        /// than an IResult.
        /// </summary>
        Task<IBinaryResult> GetWorkbookPreviewImage(
            Guid workbookId, CancellationToken cancel);

        /// <summary>
        /// sortBy is nullable but has no default, so callers must pass it, even if only as null.
        /// </summary>
        Task<IResult<IView[]>> GetViewsForWorkbookAsync(
            Guid workbookId, ViewsSorter? sortBy, CancellationToken cancel);

        /// <summary>
        /// The two PublishAsync overloads differ only in the content source, a Stream or a file
        /// path. Both take the same WorkbookPublishOptions.
        /// </summary>
        Task<IResult<IWorkbook>> PublishAsync(Stream stream, 
            WorkbookPublishOptions options, CancellationToken cancel);

        Task<IResult<IWorkbook>> PublishAsync(string filePath, 
            WorkbookPublishOptions options, CancellationToken cancel);

        /// <summary>
        /// Updates go through a WorkbookUpdateOptions object and return an IWorkbookUpdate rather
        /// than an IWorkbook.
        /// </summary>
        Task<IResult<IWorkbookUpdate>> UpdateAsync(
            Guid workbookId, WorkbookUpdateOptions options, CancellationToken cancel);

        /// <summary>
        /// This overload takes no connection Guid. The overload below also names the connection to
        /// update.
        /// </summary>
        Task<IResult<IConnection>> UpdateConnectionAsync(
            Guid workbookId, ConnectionOptions options, CancellationToken cancel);

        Task<IResult<IConnection>> UpdateConnectionAsync(
            Guid workbookId, Guid connectionId, ConnectionOptions options, CancellationToken cancel);
    }
}
