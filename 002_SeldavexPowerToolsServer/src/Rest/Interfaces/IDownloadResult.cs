/*
 * Result of a download: the saved file path and whether the file is compressed.
 */
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface IDownloadResult : IResult
    {
        string FilePath { get; }

        bool IsCompressed { get; }
    }
}
