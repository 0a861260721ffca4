namespace Seldavex.PowerTools.Server.Utility
{
    /// <summary>
    /// A site as both interfaces see it.
    /// </summary>
    public interface IJoinedSite : IJoined<WgServer.Interfaces.ISite, Rest.Interfaces.ISite>
    {
    }
}
