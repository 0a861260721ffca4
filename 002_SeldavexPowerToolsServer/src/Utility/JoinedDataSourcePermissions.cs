/*
 * Holds a data-source permissions response as WgItem and a permissions object as RestItem, and the
 * base constructor throws ArgumentNullException if either is null.
 */
using Seldavex.PowerTools.Server.Rest.Interfaces;
using static Seldavex.PowerTools.Server.WgServer.Serialization.Permissions;

namespace Seldavex.PowerTools.Server.Utility
{
    public class JoinedDataSourcePermissions : Joined<IDataSourcePermissionsResponse, IPermissions>, IJoinedDataSourcePermissions
    {
        public JoinedDataSourcePermissions(IDataSourcePermissionsResponse wgItem, IPermissions restItem)
            : base(wgItem, restItem)
        {
        }
    }
}
