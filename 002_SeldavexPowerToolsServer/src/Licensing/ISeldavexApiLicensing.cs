/*
 * Asks whether a server is licensed and returns a bool. It accepts three ways to authenticate: a
 * connection-info object, a site with username and password, or a site with an auth token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Licensing
{
    public interface ISeldavexApiLicensing
    {
        Task<bool> GetServerLicenseAsync(string url, ISeldavexSiteConnectionInfo connectionInfo, CancellationToken cancel);
        Task<bool> GetServerLicenseAsync(string url, string siteContentUrl, string username, string password, CancellationToken cancel);
        Task<bool> GetServerLicenseAsync(string url, string siteContentUrl, string authToken, CancellationToken cancel);
    }
}
