/*
 * Content placed in a container, exposing the container's kind, id and name plus the location and
 * project objects.
 */
using System;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface IContainerContent
    {
        LocationType ContainerType { get; }

        Guid ContainerId { get; }

        string ContainerName { get;  }

        ILocationContainer Location { get; }

        IProjectContainer Project { get; }
    }
}
