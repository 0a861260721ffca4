/*
 * Pairs a fixed Tableau site id with an RMT site id that stays null until set.
 */
using System.Collections.Immutable;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

public record TableauSiteIdToRmtSiteIdMapItem
{
    public TableauSiteIdToRmtSiteIdMapItem(int tableauSiteId)
    {
        TableauSiteId = tableauSiteId;
    }

    public int TableauSiteId { get; }
    public long? RmtSiteId { get; set; } = null;
}
