/*
 * Read-only workbook details, with its views as IView objects. Placement comes through
 * IContainerContent and the owner through IOwnerId. SizeInMegabytes is a whole-number long.
 */
using System;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface IWorkbook : IContainerContent, IOwnerId
    {
        Guid Id { get; }

        string Name { get; }

        string ContentUrl { get; }

        bool ShowTabs { get; }

        long SizeInMegabytes { get; }

        DateTime CreatedTimestampUtc { get; }

        DateTime UpdatedTimestampUtc { get; }

        string[] Tags { get; }

        IView[] Views { get; }

        string WebpageUrl { get; }

        string Description { get; }
    }
}
