/*
 * Declares the operations that return joined data source permissions inside an IResult.
 * FetchByGuids takes a set of Guids and returns a list. FetchByRestDataSource takes one REST
 * IDataSource and returns a single joined entry.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Utility
{
    public interface IDataSourcePermissionsJoiner
    {
        Task<IResult<IList<IJoinedDataSourcePermissions>>> FetchByGuids(
            IEnumerable<Guid> ids, CancellationToken cancel);

        Task<IResult<IJoinedDataSourcePermissions>> FetchByRestDataSource(
            IDataSource wb, CancellationToken cancel);
    }
}
