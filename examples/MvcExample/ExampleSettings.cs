using System.IO;
using System.Security.Cryptography.X509Certificates;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Seldavex.PowerTools;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Security.Cryptography;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Diagnostics.Logging;
using Seldavex.PowerTools.Server.Common.Security;

namespace MvcExample
{
    /// <summary>
    /// The application settings, read from config.json in the configuration directory; without
    /// a message queue server set the web server never learns the system status.
    /// </summary>
    public sealed class ExampleSettings : RootSettingValueContainer, IRmtApplicationSettings, IWebSettings
    {
        public ExampleSettings(IPowerToolsStartupConfiguration startupConfig, IBootstrapLog bootstrapLog, string serverUrl)
            : base(new JsonFileSettingValueStore(startupConfig), new BootstrappableLoggerFactory(bootstrapLog, null))
        {
            var dataProtection = AesDataProtection.LoadOrCreateKeyFile(Path.Combine(startupConfig.DataDirectory, "example.key"));
            ServerUrl = serverUrl;
            Https = new HttpsConfiguration(this, dataProtection);
            MessageQueue = new MessageQueueClientConfiguration(this, startupConfig, dataProtection);
            Metrics = new MetricsConfiguration(this);
        }

        public string ServerUrl { get; set; }

        public bool? CspReportOnly => null;

        public HttpProtocols? HttpProtocols => null;

        public IHttpsConfiguration Https { get; }

        public MessageQueueClientConfiguration MessageQueue { get; }

        public MetricsConfiguration Metrics { get; }

        public X509Certificate2 GetHttpsCertificate(ICertificateManager certificateManager)
            => Guard.AgainstNull(certificateManager, nameof(certificateManager)).GetCertificate(Https);
    }
}
