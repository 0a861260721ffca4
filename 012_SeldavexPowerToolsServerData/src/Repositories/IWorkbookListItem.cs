/*
 * Read-only workbook-list row: view and session counts, workbook id and name, site name, and
 * container type and name.
 */
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public interface IWorkbookListItem
    {
        long NumberOfViews { get; }
        long NumberOfSessions { get; }
        long WorkbookId { get; }
        string WorkbookName { get; }
        string SiteName { get; }
        TableauContainerType ContainerType { get; }
        string ContainerName { get; }
    }
}
