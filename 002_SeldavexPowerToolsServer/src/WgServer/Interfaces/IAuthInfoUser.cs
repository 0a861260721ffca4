using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// The signed-in user and site of an auth info or login reply.
    /// </summary>
    public interface IAuthInfoUser
    {
        string SiteUrlNamespace { get; }

        string SitePrefix { get; }

        string SiteDisplayName { get; }

        AdminType AdminType { get; }
    }
}
