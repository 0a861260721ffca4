using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// One capability of a grantee; a null IsAllowed means not set.
    /// </summary>
    public interface ICapability
    {
        int Id { get; }

        string Name { get; }

        bool? IsAllowed { get; }

        Capability Type { get; }
    }
}
