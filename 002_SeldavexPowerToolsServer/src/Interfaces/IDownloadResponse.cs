/*
 * A response that also carries the path of the downloaded file.
 */
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Interfaces
{
    interface IDownloadResponse : IResponse
    {
        string FilePath { get; set; }
    }
}
