using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server.Utility
{
    /// <summary>
    /// The permissions of one workbook as both interfaces see them.
    /// </summary>
    public interface IJoinedWorkbookPermissions : IJoined<IWorkbookPermissionsResponse, IPermissions>
    {
    }
}
