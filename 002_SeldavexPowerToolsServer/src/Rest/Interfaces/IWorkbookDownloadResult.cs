/*
 * Download result adding the workbook file kind, Twb or Twbx; the value is nullable.
 */
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface IWorkbookDownloadResult : IDownloadResult, IResult
    {
        WorkbookType? WorkbookType { get; }
    }
}
