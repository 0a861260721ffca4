/*
 * Holds what all download results share: the path the response was saved to, and an IsCompressed
 * flag that each derived type must decide. Results built through the exception constructor leave
 * FilePath null.
 */
using System.Net;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;

namespace Seldavex.PowerTools.Server.Rest
{
    /// <summary>
    /// Base Result for all download Results
    /// </summary>
    internal abstract class DownloadResult : RestResult, IDownloadResult
    {

        public abstract bool IsCompressed { get; }

        public string FilePath { get; }

        protected DownloadResult(
            System.Exception exception,
            HttpStatusCode? statusCode
        ) : base(exception, statusCode)
        {
        }
        
        public DownloadResult(IDownloadResponse response) : base(response)
        {
            FilePath = response.FilePath;
        }
    }
}
