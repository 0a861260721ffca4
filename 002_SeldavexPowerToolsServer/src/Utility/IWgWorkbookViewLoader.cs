/*
 * Declares Wg server workbook view loading in two overloads, one for a sequence of workbooks and
 * one for a single workbook. Both return an IWorkbookViewLoaderResult typed to Wg server
 * workbooks.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server.Utility
{
    public interface IWgWorkbookViewLoader
    {
        Task<IResult<IWorkbookViewLoaderResult<IWorkbook>>> LoadViewsAsync(
            IEnumerable<IWorkbook> workbooks, 
            CancellationToken cancel);

        Task<IResult<IWorkbookViewLoaderResult<IWorkbook>>> LoadViewsAsync(
            IWorkbook workbook, CancellationToken cancel);
    }
}
