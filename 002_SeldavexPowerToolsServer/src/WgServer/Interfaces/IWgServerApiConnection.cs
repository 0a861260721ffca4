using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// A connection to the legacy API of a server, before sign-in.
    /// </summary>
    public interface IWgServerApiConnection : IApiConnection
    {
        bool SignedIn { get; }

        string WgSessionId { get; }

        Task<SignInResult<IWgServerApiSiteConnection>> SignInAsync(ISeldavexSiteConnectionInfo connectionInfo, CancellationToken cancel);

        Task<SignInResult<IWgServerApiSiteConnection>> SignInAsync(string siteUrlNamespace, string username, string password, CancellationToken cancel);

        Task<SignInResult<IWgServerApiSiteConnection>> SignInAsync(string siteUrlNamespace, string authToken, CancellationToken cancel);
    }
}
