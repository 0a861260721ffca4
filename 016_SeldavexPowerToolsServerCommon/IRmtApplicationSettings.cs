using System.Security.Cryptography.X509Certificates;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common.Security;

namespace Seldavex.PowerTools.Server.Common
{
    /// <summary>
    /// The settings every application of the product has.
    /// </summary>
    public interface IRmtApplicationSettings
    {
        /// <summary>
        /// The URLs the web server listens on, separated by semicolons (e.g. <c>http://host:8080;https://host:8443</c>).
        /// </summary>
        string ServerUrl { get; set; }

        /// <summary>
        /// Whether Content-Security-Policy violations are only reported rather than blocked; null for the default.
        /// </summary>
        bool? CspReportOnly { get; }

        IHttpsConfiguration Https { get; }

        MessageQueueClientConfiguration MessageQueue { get; }

        MetricsConfiguration Metrics { get; }

        /// <summary>
        /// The certificate the web server uses for HTTPS.
        /// </summary>
        X509Certificate2 GetHttpsCertificate(ICertificateManager certificateManager);
    }
}
