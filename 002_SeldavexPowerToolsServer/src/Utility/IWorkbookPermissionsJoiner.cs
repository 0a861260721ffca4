using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Utility
{
    /// <summary>
    /// Fetches workbook permissions through both interfaces and pairs them.
    /// </summary>
    public interface IWorkbookPermissionsJoiner
    {
        Task<IResult<IList<IJoinedWorkbookPermissions>>> FetchByGuids(IEnumerable<Guid> ids, CancellationToken cancel);

        Task<IResult<IJoinedWorkbookPermissions>> FetchByRestWorkbook(Rest.Interfaces.IWorkbook wb, CancellationToken cancel);
    }
}
