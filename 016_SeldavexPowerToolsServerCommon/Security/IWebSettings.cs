using Microsoft.AspNetCore.Server.Kestrel.Core;

namespace Seldavex.PowerTools.Server.Common.Security
{
    /// <summary>
    /// Settings of the application's web server.
    /// </summary>
    public interface IWebSettings
    {
        /// <summary>
        /// The HTTP protocols Kestrel offers; null for its default.
        /// </summary>
        HttpProtocols? HttpProtocols { get; }
    }
}
