/*
 * Download result that adds the data source type, which is nullable and so may be absent.
 */
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface IDataSourceDownloadResult : IDownloadResult, IResult
    {
        DataSourceType? DataSourceType { get; }
    }
}
