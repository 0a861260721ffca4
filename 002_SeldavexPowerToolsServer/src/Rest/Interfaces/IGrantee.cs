/*
 * A user or group, told apart by IsGroup, with its granted capabilities.
 */
using System;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface IGrantee
    {
        bool IsGroup { get; }

        Guid UserOrGroupId { get; } 

        ICapability[] Capabilities { get; }
    }
}
