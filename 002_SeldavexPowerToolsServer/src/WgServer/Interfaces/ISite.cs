using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// A site as the legacy API lists it.
    /// </summary>
    public interface ISite
    {
        int Id { get; }

        string Name { get; }

        string UrlNamespace { get; }

        SiteAdminMode AdminMode { get; }
    }
}
