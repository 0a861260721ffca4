using System;

using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server
{
    /// <summary>
    /// Gathers Tableau Server information.
    /// </summary>
    public class ServerInfo
    {
        /// <summary>
        /// Gets the server URL.
        /// </summary>
        public readonly Uri Url;

        /// <summary>
        /// Gets the Tableau Server version.
        /// </summary>
        public readonly SeldavexServerVersion ServerVersion;

        /// <summary>
        /// Gets the Tableau Server REST API version.
        /// </summary>
        public RestApiVersion RestApiVersion { get; set; }

        /// <summary>
        /// Gathers Tableau Server information.
        /// </summary>
        /// <param name="url">The URL of the server to gather information on.</param>
        /// <param name="serverVersion">The server version string to use.</param>
        public ServerInfo(Uri url, SeldavexServerVersion serverVersion)
        {
            // The null check comes first so the validation call below never sees a null URL.
            Url             = url           ?? throw new ArgumentNullException(nameof(url));
            url.AssertValueSeldavexServerUrl();
            ServerVersion   = serverVersion;
            // Starts from the server version's API version; the setter allows it to be replaced
            // afterwards.
            RestApiVersion   = serverVersion.RestApiVersion;
        }

        /// <summary>
        /// Returns a string that represents the server connection info.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // The text holds only the URL and versions, no credentials.
            return $"URL: {Url}, Server  Version: {ServerVersion}, REST API Version: {RestApiVersion}";
        }
    }
}
