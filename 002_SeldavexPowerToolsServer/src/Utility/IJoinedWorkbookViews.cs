/*
 * Holds the outcome of joining a workbook's views: a success flag, the matched view pairs, and the
 * REST and Wg server views left unmatched.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server.Utility;

public interface IJoinedWorkbookViews
{
    bool Success { get; }

    IReadOnlyList<IJoinedView> Views { get; }

    IReadOnlyList<Rest.Interfaces.IView> UnmatchedRestViews { get; }

    IReadOnlyList<Server.WgServer.Interfaces.IView> UnmatchedWgServerViews { get; }
}
