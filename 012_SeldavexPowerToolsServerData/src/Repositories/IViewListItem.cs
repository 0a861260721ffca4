/*
 * Read-only view-list row: session count, view id, name and content URL, with workbook, site and
 * container names and container type.
 */
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public interface IViewListItem
    {
        long NumberOfSessions { get; }
        long ViewId { get; }
        string ViewName { get; }
        string WorkbookName { get; }
        string SiteName { get; }
        TableauContainerType ContainerType { get; }
        string ContainerName { get; }
        string ContentUrl { get; }
    }
}
