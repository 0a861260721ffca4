/*
 * Download result that records the workbook type on success. A media type of
 * "application/octet-stream" means Twbx, and any other or missing type means Twb. IsCompressed is
 * true only for Twbx, and on failure WorkbookType stays null, so IsCompressed is false.
 */
using System;
using System.Net;
using System.Net.Http;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;

namespace Seldavex.PowerTools.Server.Rest
{
    internal class WorkbookDownloadResult : DownloadResult, IWorkbookDownloadResult
    {
        public WorkbookDownloadResult(Exception exception, HttpStatusCode? statusCode) : base(exception, statusCode)
        {
        }

        public WorkbookDownloadResult(IDownloadResponse response) : base(response)
        {
            if (this.Success)
            {
                var fileContentType = response?.HttpResponse?.Content?.Headers?.ContentType?.MediaType;
                WorkbookType = fileContentType == "application/octet-stream" ? Server.Interfaces.WorkbookType.Twbx : Server.Interfaces.WorkbookType.Twb;
            }
        }

        public override bool IsCompressed => WorkbookType == Server.Interfaces.WorkbookType.Twbx;

        public WorkbookType? WorkbookType { get; }

        public new static IWorkbookDownloadResult FromException(Exception exception, HttpStatusCode? statusCode = default)
        {
            return new WorkbookDownloadResult(exception, statusCode);
        }
    }
}
