/*
 * Wraps a data source download and decides from the response's media type whether the downloaded
 * file is a packaged Tdsx or a plain Tds, and IsCompressed follows from that choice. Results built
 * from an exception, or from an unsuccessful response, keep DataSourceType null, so IsCompressed
 * is false for them.
 */
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using HttpStatusCode = System.Net.HttpStatusCode;

namespace Seldavex.PowerTools.Server.Rest
{
    /// <summary>
    /// Contains information about the data source that was downloaded
    /// </summary>
    internal class DataSourceDownloadResult : DownloadResult, IDataSourceDownloadResult
    {
        public override bool IsCompressed => DataSourceType == Server.Interfaces.DataSourceType.Tdsx;

        public DataSourceType? DataSourceType { get; }

        public DataSourceDownloadResult(
            System.Exception exception,
            HttpStatusCode? statusCode
        ) : base(exception, statusCode)
        {
        }

        public DataSourceDownloadResult(IDownloadResponse response) : base(response)
        {
            if (Success)
            {
                var mediaType = response?.HttpResponse?.Content?.Headers?.ContentType?.MediaType;
                // The media type application/octet-stream maps to Tdsx. Any other value, including
                // a missing Content-Type header that yields null, maps to Tds.
                DataSourceType = mediaType == "application/octet-stream"
                    ? Server.Interfaces.DataSourceType.Tdsx
                    : Server.Interfaces.DataSourceType.Tds;
            }
        }

        /// <summary>
        /// Hides the base FromException so callers get the data source interface back. The result
        /// it builds has no DataSourceType.
        /// </summary>
        public static new IDataSourceDownloadResult FromException(
            System.Exception exception,
            HttpStatusCode? statusCode = default
        ) => new DataSourceDownloadResult(
            exception,
            statusCode
        );
    }
}
