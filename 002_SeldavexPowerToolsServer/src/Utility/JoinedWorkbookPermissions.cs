/*
 * Holds a workbook permissions response as WgItem and a permissions object as RestItem, and
 * rejects null for either.
 */
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server.Utility
{
    public class JoinedWorkbookPermissions : Joined<IWorkbookPermissionsResponse, IPermissions>, IJoinedWorkbookPermissions
    {
        public JoinedWorkbookPermissions(IWorkbookPermissionsResponse wgItem, IPermissions restItem)
            : base(wgItem, restItem)
        {
        }
    }
}
