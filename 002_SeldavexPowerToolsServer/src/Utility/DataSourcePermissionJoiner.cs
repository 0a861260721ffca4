/*
 * Pairs each data source's REST permissions with its permissions from the WG server connection.
 * FetchByGuids looks up each id over REST and then calls FetchByRestDataSource. That method
 * queries REST permissions by id and WG permissions by content URL, then joins both. The first
 * failure at any step stops the work and is returned in place of the list, so results gathered
 * earlier are discarded.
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
    public class DataSourcePermissionJoiner : IDataSourcePermissionsJoiner
    {
        private readonly IWgServerApiSiteConnection _wgConnection;
        private readonly IRestApiSiteConnection _restConnection;

        public DataSourcePermissionJoiner(IWgServerApiSiteConnection wgConnection, IRestApiSiteConnection restConnection)
        {
            _wgConnection = wgConnection;
            _restConnection = restConnection;
        }

        /// <summary>
        /// Ids are processed one at a time, in order, with each awaited before the next. An empty
        /// sequence gives a successful empty list.
        /// </summary>
        public async Task<IResult<IList<IJoinedDataSourcePermissions>>> FetchByGuids(IEnumerable<Guid> ids,
            CancellationToken cancel)
        {
            var permissionList = new List<IJoinedDataSourcePermissions>();
            foreach (var id in ids)
            {
                var restDataSourceResult = await _restConnection.DataSources.GetAsync(id, cancel);
                if(!restDataSourceResult.Success)
                    return new Result<IList<IJoinedDataSourcePermissions>>(restDataSourceResult);
                var permissionResult = await FetchByRestDataSource(restDataSourceResult.Data, cancel);
                if(!permissionResult.Success)
                    return new Result<IList<IJoinedDataSourcePermissions>>(permissionResult);
                permissionList.Add(permissionResult.Data);
            }

            return new Result<IList<IJoinedDataSourcePermissions>>(Result.EmptySuccess, permissionList);
        }

        public async Task<IResult<IJoinedDataSourcePermissions>> FetchByRestDataSource(Rest.Interfaces.IDataSource wb,
            CancellationToken cancel)
        {
            // REST permissions are fetched first, so a REST failure skips the WG call entirely.
            var restPermissions = await _restConnection.DataSources.GetPermissionsAsync(wb.Id, cancel);
            if (!restPermissions.Success)
                return new Result<IJoinedDataSourcePermissions>(restPermissions);
            var wgResult = await _wgConnection.DataSources.Permissions(wb.ContentUrl, cancel);
            if (!wgResult.Success)
                return new Result<IJoinedDataSourcePermissions>(wgResult);

            // Both sides succeeded here. The WG data goes first and the REST permissions second,
            // which is the constructor's argument order.
            return new Result<IJoinedDataSourcePermissions>(Result.EmptySuccess,
                new JoinedDataSourcePermissions(wgResult.Data, restPermissions.Data));
        }
    }
}
