using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// A user or group with its capabilities on one item.
    /// </summary>
    public interface IGrantee
    {
        int UserOrGroupId { get; }

        string Name { get; }

        string FriendlyName { get; }

        TableauUsername Username { get; }

        bool IsGroup { get; }

        ICapability[] Capabilities { get; }
    }
}
