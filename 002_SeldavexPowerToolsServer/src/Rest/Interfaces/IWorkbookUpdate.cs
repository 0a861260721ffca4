/*
 * Workbook fields for an update, including show-tabs and the project and owner ids.
 */
using System;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface IWorkbookUpdate
    {
        Guid Id { get; }

        string Name { get; }

        string ContentUrl { get; }

        bool ShowTabs { get; }

        Guid ProjectId { get; }

        Guid OwnerId { get; }
    }
}
