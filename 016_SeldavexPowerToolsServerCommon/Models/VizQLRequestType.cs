using System;

namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// What a VizQL request asks for; flags stored as a short (012 "gatewayrequest"."VizQLRequestType").
    /// </summary>
    [Flags]
    public enum VizQLRequestType : short
    {
        Unknown = 0,
        Initial = 1,
        Rendered = 2,
        Html = 4,
        DashboardOperationChangedSelection = 8,
        CommandAddSheetToDashboard = 16,
        CommandCreateWorksheetComparerGen3 = 32,
        CommandCreateWorksheetComparerGen4 = 64,
        CommandDuplicateSheet = 128,
        CommandMoveSheetToDashboard = 256,
        CommandNewWorksheetFloating = 512,
        CommandRenameSheet = 1024,
        CommandSetDashboardFilter = 2048,
        CommandSetQuickFilterInfo = 4096,

        /// <summary>The four kinds that load or redraw a view.</summary>
        ViewRequests_4 = Initial | Rendered | Html | DashboardOperationChangedSelection,
    }
}
