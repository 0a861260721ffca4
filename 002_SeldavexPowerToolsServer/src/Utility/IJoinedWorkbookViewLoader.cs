/*
 * Declares view loading for joined workbooks. It inherits the Wg and REST loaders and adds two
 * LoadViewsAsync overloads for IJoinedWorkbook, one for a sequence and one for a single workbook.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Utility;

public interface IJoinedWorkbookViewLoader : 
    IWgWorkbookViewLoader,
    IRestWorkbookViewLoader
{
    Task<IResult<IWorkbookViewLoaderResult<IJoinedWorkbook>>> LoadViewsAsync(
        IEnumerable<IJoinedWorkbook> workbooks,
        CancellationToken cancel);

    Task<IResult<IWorkbookViewLoaderResult<IJoinedWorkbook>>> LoadViewsAsync(
        IJoinedWorkbook workbook,
        CancellationToken cancel);
}
