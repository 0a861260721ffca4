/*
 * Pairs each workbook's REST permissions with its permissions from the WG server connection.
 * FetchByGuids resolves each id to a REST workbook and hands it to FetchByRestWorkbook. That
 * method reads REST permissions by id and WG permissions by content URL, then joins them. Any
 * failed call ends the whole operation, and the failure is returned in place of the list.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server.Utility
{
    public class WorkbookPermissionJoiner : IWorkbookPermissionsJoiner
    {
        private readonly IWgServerApiSiteConnection _wgConnection;
        private readonly IRestApiSiteConnection _restConnection;

        public WorkbookPermissionJoiner(IWgServerApiSiteConnection wgConnection, IRestApiSiteConnection restConnection)
        {
            _wgConnection = wgConnection;
            _restConnection = restConnection;
        }

        /// <summary>
        /// Workbooks are handled sequentially, in the order of ids. An empty sequence yields a
        /// successful empty list.
        /// </summary>
        public async Task<IResult<IList<IJoinedWorkbookPermissions>>> FetchByGuids(IEnumerable<Guid> ids,
            CancellationToken cancel)
        {
            var permissionList = new List<IJoinedWorkbookPermissions>();
            foreach (var id in ids)
            {
                var restWbResult = await _restConnection.Workbooks.GetAsync(id, cancel);
                if(!restWbResult.Success)
                    return new Result<IList<IJoinedWorkbookPermissions>>(restWbResult);
                var permissionResult = await FetchByRestWorkbook(restWbResult.Data, cancel);
                if(!permissionResult.Success)
                    return new Result<IList<IJoinedWorkbookPermissions>>(permissionResult);
                permissionList.Add(permissionResult.Data);
            }

            return new Result<IList<IJoinedWorkbookPermissions>>(Result.EmptySuccess, permissionList);
        }

        public async Task<IResult<IJoinedWorkbookPermissions>> FetchByRestWorkbook(Rest.Interfaces.IWorkbook wb,
            CancellationToken cancel)
        {
            // The REST call runs first, so its failure prevents the WG request. Both lookups must
            // succeed before a joined object is built.
            var restPermissions = await _restConnection.Workbooks.GetPermissionsAsync(wb.Id, cancel);
            if (!restPermissions.Success)
                return new Result<IJoinedWorkbookPermissions>(restPermissions);
            var wgResult = await _wgConnection.Workbooks.Permissions(wb.ContentUrl, cancel);
            if (!wgResult.Success)
                return new Result<IJoinedWorkbookPermissions>(wgResult);

            return new Result<IJoinedWorkbookPermissions>(Result.EmptySuccess,
                new JoinedWorkbookPermissions(wgResult.Data, restPermissions.Data));
        }
    }
}
