/*
 * Data source operations on one site, each keyed by a data source Guid. It inherits download,
 * yielding IDataSourceDownloadResult, and extract refresh. It adds tags, permissions, listing,
 * publishing, updating and connection edits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Rest.Serialization;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.SortingFiltering;

namespace Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints
{
    public interface IDataSourcesEndpoint : IDownloadEndpoint<IDataSourceDownloadResult>, IExtractRefreshEndpoint
    {
        /// <summary>
        /// Tags go in as plain strings and come back as ITag objects.
        /// </summary>
        Task<IResult<ITag[]>> AddTagsAsync(Guid dataSourceId, IEnumerable<string> tags, CancellationToken cancel);

        Task<IResult> DeleteTagAsync(Guid dataSourceId, string tag, CancellationToken cancel);

        Task<IResult<IGrantee[]>> AddPermissionsAsync(Guid dataSourceId, IEnumerable<IGrantee> grantees, CancellationToken cancel);

        Task<IResult> DeleteAsync(Guid dataSourceId, CancellationToken cancel);

        Task<IResult<IDataSource>> GetAsync(Guid dataSourceId, CancellationToken cancel);

        Task<IResult<IConnection[]>> GetConnectionsAsync(Guid dataSourceId, CancellationToken cancel);

        /// <summary>
        /// CancellationToken comes first because C# requires optional parameters last. A null
        /// sorter, filter or paging options leaves that choice to the implementation.
        /// </summary>
        Task<IPagedResult<IDataSource>> ListPageAsync(CancellationToken cancel, DataSourcesSorter sortBy = null, DataSourcesFilter filter = null, IPagingOptions paging = null);

        /// <summary>
        /// Returns an array rather than a single page. pageSize defaults to the connection options'
        /// DefaultPageSize when omitted.
        /// </summary>
        Task<IResult<IDataSource[]>> ListAllPagesAsync(CancellationToken cancel, DataSourcesSorter sortBy = null, DataSourcesFilter filter = null, int pageSize = TableauServerConnectionOptions.DefaultPageSize);

        Task<IResult<IPermissions>> GetPermissionsAsync(Guid dataSourceId, CancellationToken cancel);

        /// <summary>
        /// The two publish overloads read content from a stream or from a file path, and both take
        /// the same publish options.
        /// </summary>
        Task<IResult<IDataSource>> PublishAsync(Stream stream, DataSourcePublishOptions options, CancellationToken cancel);

        Task<IResult<IDataSource>> PublishAsync(string filePath, DataSourcePublishOptions options, CancellationToken cancel);

        Task<IResult<IDataSourceUpdate>> UpdateAsync(Guid dataSourceId, DataSourceUpdateOptions options, CancellationToken cancel);

        /// <summary>
        /// This overload names no connection id, unlike the next one, which targets a given
        /// connection on the data source.
        /// </summary>
        Task<IResult<IConnection>> UpdateConnectionAsync(Guid dataSourceId, ConnectionOptions options, CancellationToken cancel);

        Task<IResult<IConnection>> UpdateConnectionAsync(Guid dataSourceId, Guid connectionId, ConnectionOptions options, CancellationToken cancel);
    }
}
