using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Utility;
using static Seldavex.PowerTools.Server.WgServer.Serialization.Permissions;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// Data sources of a site through the legacy API.
    /// </summary>
    public interface IDataSourcesEndpoint
    {
        Task<IResult<IDataSource>> GetAsync(string contentUrl, CancellationToken cancel);

        Task<IResult<IDataSource>> ContentMigrationPublishAsync(string filePath, DataSourcePublishOptions options, Guid contentToken, CancellationToken cancel);

        Task<IResult<IDataSource>> ContentMigrationPublishAsync(Stream fileStream, DataSourcePublishOptions options, Guid contentToken, CancellationToken cancel);

        Task<IResult<IDataSource>> PublishAsync(string filePath, DataSourcePublishOptions options, CancellationToken cancel);

        Task<IResult<IDataSource>> PublishAsync(Stream stream, DataSourcePublishOptions options, CancellationToken cancel);

        Task<IResult<IDataSource>> PublishAsync(Stream stream, DataSourcePublishOptions options, Guid contentToken, string publishUrl, CancellationToken cancel);

        Task<IResult<IDataSourcePermissionsResponse>> Permissions(string contentUrl, CancellationToken cancel);

        Task<IResult<IDataSource[]>> ListAllPagesAsync(CancellationToken cancel);

        Task<IPagedResult<IDataSource>> ListPageAsync(CancellationToken cancel, IPagingOptions paging = null);

        Task<IResult<IRefreshExtractsResponse>> RefreshExtractsByNameAsync(string projectName, string dataSourceName, ExtractRefreshType type, CancellationToken cancel);

        Task<IResult<IRefreshExtractsResponse>> RefreshExtractsByNameAsync(ProjectPath projectPath, string dataSourceName, ExtractRefreshType type, CancellationToken cancel);
    }
}
