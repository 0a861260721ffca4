using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// A user found by the legacy API.
    /// </summary>
    public interface IUser
    {
        int Id { get; }

        string Name { get; }

        TableauUsername Username { get; }
    }
}
