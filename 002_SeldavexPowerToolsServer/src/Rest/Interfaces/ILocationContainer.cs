/*
 * A container's id, LocationType and name, used as a content item's location.
 */
using System;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface ILocationContainer
    {
        Guid Id { get; }

        LocationType Type { get; }

        string Name { get; }
    }
}
