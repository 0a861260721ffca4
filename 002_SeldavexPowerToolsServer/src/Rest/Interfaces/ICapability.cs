/*
 * One named permission capability, with its Capability kind and whether it is allowed.
 */
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface ICapability
    {
        string Name { get; }
        bool IsAllowed { get; }
        Capability Type { get; }
    }
}
