/*
 * Declares REST workbook view loading in two overloads, one for a sequence of REST workbooks and
 * one for a single workbook. Both return an IWorkbookViewLoaderResult typed to REST workbooks.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Utility
{
    public interface IRestWorkbookViewLoader
    {
        Task<IResult<IWorkbookViewLoaderResult<Rest.Interfaces.IWorkbook>>> LoadViewsAsync(
            IEnumerable<Rest.Interfaces.IWorkbook> workbooks, 
            CancellationToken cancel);

        Task<IResult<IWorkbookViewLoaderResult<Rest.Interfaces.IWorkbook>>> LoadViewsAsync(
            Rest.Interfaces.IWorkbook workbook,
            CancellationToken cancel);
    }
}
