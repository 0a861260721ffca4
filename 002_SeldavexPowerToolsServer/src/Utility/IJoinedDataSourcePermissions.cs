using Seldavex.PowerTools.Server.Rest.Interfaces;
using static Seldavex.PowerTools.Server.WgServer.Serialization.Permissions;

namespace Seldavex.PowerTools.Server.Utility
{
    /// <summary>
    /// The permissions of one data source as both interfaces see them.
    /// </summary>
    public interface IJoinedDataSourcePermissions : IJoined<IDataSourcePermissionsResponse, IPermissions>
    {
    }
}
