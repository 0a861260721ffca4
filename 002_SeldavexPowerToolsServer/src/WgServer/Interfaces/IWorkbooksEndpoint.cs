using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Utility;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// Workbooks of a site through the legacy API.
    /// </summary>
    public interface IWorkbooksEndpoint
    {
        Task<IResult<IWorkbook>> GetAsync(string contentUrl, CancellationToken cancel);

        Task<IResult<IWorkbook[]>> ListAllPagesAsync(CancellationToken cancel);

        Task<IPagedResult<IWorkbook>> ListPageAsync(CancellationToken cancel, IPagingOptions paging = null);

        Task<IResult<Impersonation>> GetThumbnailUserAsync(string contentUrl, CancellationToken cancel);

        Task<IResult<IWorkbookPermissionsResponse>> Permissions(string contentUrl, CancellationToken cancel);

        Task<IResult<IWorkbook>> ContentMigrationPublishAsync(string filePath, WorkbookPublishOptions options, Guid contentToken, CancellationToken cancel);

        Task<IResult<IWorkbook>> ContentMigrationPublishAsync(Stream stream, WorkbookPublishOptions options, Guid contentToken, CancellationToken cancel);

        Task<IResult<IWorkbook>> PublishAsync(string filePath, WorkbookPublishOptions options, CancellationToken cancel);

        Task<IResult<IWorkbook>> PublishAsync(Stream stream, WorkbookPublishOptions options, CancellationToken cancel);

        Task<IResult<IRefreshExtractsResponse>> RefreshExtractsByUrlAsync(string contentUrl, ExtractRefreshType type, CancellationToken cancel);

        Task<IResult<IRefreshExtractsResponse>> RefreshExtractsByNameAsync(string projectName, string workbookName, ExtractRefreshType type, CancellationToken cancel);

        Task<IResult<IRefreshExtractsResponse>> RefreshExtractsByNameAsync(ProjectPath projectPath, string workbookName, ExtractRefreshType type, CancellationToken cancel);
    }
}
