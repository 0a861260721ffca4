using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// A group found by the legacy API.
    /// </summary>
    public interface IGroup
    {
        int Id { get; }

        string Name { get; }

        TableauUsername Username { get; }
    }
}
