namespace Seldavex.PowerTools.Server.Utility
{
    /// <summary>
    /// Fetches sites through both interfaces and pairs them.
    /// </summary>
    public interface ISiteJoiner : IJoiner<IJoinedSite, WgServer.Interfaces.ISite, Rest.Interfaces.ISite>
    {
    }
}
