/*
 * Extends site sign-in details with a server URL, a full URL, and display and navigation forms.
 */
namespace Seldavex.PowerTools.Server.Interfaces
{
    public interface ISeldavexServerConnectionInfo : ISeldavexSiteConnectionInfo
    {
        string Url { get; }
        string FullUrl { get; }

        string GetDisplayUrl();
        string GetNavigationUrl();
    }
}
