namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// One endpoint of the legacy API: its path and whether the site prefix goes in front of it.
    /// </summary>
    public interface IApi
    {
        string Url { get; }

        string Ssl { get; }

        bool IncludeSitePrefix { get; }
    }
}
