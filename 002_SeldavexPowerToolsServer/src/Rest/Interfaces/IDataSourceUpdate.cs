/*
 * Fields returned for an updated data source, including its project and owner ids.
 */
using System;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface IDataSourceUpdate
    {
        Guid Id { get; }

        string Name { get; }

        string Type { get; }

        Guid ProjectId { get; }

        Guid OwnerId { get; }
    }
}
