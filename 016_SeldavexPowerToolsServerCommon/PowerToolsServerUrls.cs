using System;
using System.Linq;

namespace Seldavex.PowerTools.Server.Common
{
    /// <summary>
    /// The URLs of the <c>ServerUrl</c> setting: http and https URLs separated by semicolons,
    /// e.g. <c>http://host:8080;https://host:8443</c>.
    /// </summary>
    public sealed class PowerToolsServerUrls
    {
        public PowerToolsServerUrls(string serverUrl)
        {
            var urls = (serverUrl ?? string.Empty)
                .Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            HttpUrls = urls.Where(u => u.StartsWith(Uri.UriSchemeHttp + "://", StringComparison.OrdinalIgnoreCase)).ToArray();
            HttpsUrls = urls.Where(u => u.StartsWith(Uri.UriSchemeHttps + "://", StringComparison.OrdinalIgnoreCase)).ToArray();
        }

        /// <summary>
        /// The host name URLs use unless one is given: this machine's name.
        /// </summary>
        public static string DefaultHost => Environment.MachineName;

        public string[] HttpUrls { get; }

        public string[] HttpsUrls { get; }

        /// <summary>
        /// An http URL for the host and port, and an https URL when an https port is given.
        /// </summary>
        public static PowerToolsServerUrls Build(string host, ushort httpPort, ushort? httpsPort)
        {
            var urls = $"{Uri.UriSchemeHttp}://{host}:{httpPort}";
            if (httpsPort.HasValue)
            {
                urls += $";{Uri.UriSchemeHttps}://{host}:{httpsPort.Value}";
            }
            return new PowerToolsServerUrls(urls);
        }

        public override string ToString() => string.Join(";", HttpUrls.Concat(HttpsUrls));
    }
}
