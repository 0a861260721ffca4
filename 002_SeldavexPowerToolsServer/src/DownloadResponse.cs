/*
 * Response subtype that also records the path of the file a download was written to. The path can
 * be set in the constructor or in an object initializer.
 */
using System;

using Seldavex.PowerTools.Server.Interfaces;
using System.Net.Http;

namespace Seldavex.PowerTools.Server
{
    internal class DownloadResponse : Response, IDownloadResponse
    {
        public DownloadResponse(HttpResponseMessage httpResponse, string filePath)
           : base(httpResponse)
        {
            FilePath = filePath;
        }
        public DownloadResponse(HttpResponseMessage httpResponse)
            : base(httpResponse)
        {
        }

        public DownloadResponse(Exception exception)
            : base(exception)
        {
        }
        public string FilePath { get; set; }
    }
}
