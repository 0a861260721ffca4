/*
 * Read-only view of a published data source. It also carries container placement and an owner id
 * through its two base interfaces.
 */
using System;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface IDataSource : IContainerContent, IOwnerId
    {
        Guid Id { get; }

        string Name { get; }

        string ContentUrl { get; }

        string ConnectionType { get; }

        DateTime CreatedTimestampUtc { get; }

        DateTime UpdatedTimestampUtc { get; }

        string[] Tags { get; }

        string WebpageUrl { get; }

        string Description { get; }
    }
}
