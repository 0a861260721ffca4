/*
 * Pairs a Wg server workbook with a REST workbook and adds access to their joined views.
 */
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server.Utility
{
    public interface IJoinedWorkbook : IJoined<WgServer.Interfaces.IWorkbook, Rest.Interfaces.IWorkbook>
    {
        IJoinedWorkbookViews GetJoinedViews();
    }
}
