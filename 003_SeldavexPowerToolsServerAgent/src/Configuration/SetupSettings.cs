using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Configuration.ChangeDetection;
using Seldavex.PowerTools.Security.Cryptography;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Diagnostics.Logging;
using Seldavex.PowerTools.Server.Common.Security;

namespace Seldavex.PowerTools.Server.Agent.Configuration
{
    /// <summary>
    /// Agent setup settings. Plain values are read from and written to the store on every access.
    /// The message queue, metrics and HTTPS sections are objects bound to this container.
    /// </summary>
    public class SetupSettings : AgentSettings, ISetupSettings
    {
        public static class Settings
        {
            /// <summary>The current major version of the agent</summary>
            public static readonly IntegerSetting Version = new IntegerSetting("version", default);

            /// <summary>The URL of the agent web service (e.g. https://hostname:port/)</summary>
            public static readonly StringSetting Url = new StringSetting("server:url", null);

            /// <summary>HTTP protocols to enable for Kestrel</summary>
            public static readonly NullableEnumSetting<HttpProtocols> HttpProtocols = new NullableEnumSetting<HttpProtocols>("server:httpProtocols");

            /// <summary>The thumbprint of the certificate the master uses for outbound web requests (authentication/outbox notifier/outbox delivery)</summary>
            public static readonly StringSetting MasterCertificateThumbprint = new StringSetting("server:masterCertificateThumbprint", string.Empty);

            /// <summary>Flag indicating whether the agent should run the background process (for log monitoring, and other non-web features)</summary>
            public static readonly BooleanSetting RunBackgroundProcess = new BooleanSetting("server:background:run", false);

            /// <summary>Log level for the background process (general background logging, not the event logging)</summary>
            public static readonly EnumSetting<LogLevel> BackgroundLogLevel = new EnumSetting<LogLevel>("server:background:logLevel", DEFAULT_LOG_LEVEL);

            /// <summary>Flag indicating whether the agent should run the web process (services APIs)</summary>
            public static readonly BooleanSetting RunWebProcess = new BooleanSetting("server:web:run", false);

            /// <summary>Log level for the web process</summary>
            public static readonly EnumSetting<LogLevel> WebLogLevel = new EnumSetting<LogLevel>("server:web:logLevel", DEFAULT_LOG_LEVEL);

            /// <summary>If not null, indicates whether CSP errors should only be reported, rather than blocking. If null, uses value associated with configured WebLogLevel</summary>
            public static readonly NullableBooleanSetting CspReportOnly = new NullableBooleanSetting("server:web:cspReportOnly", null);

            /// <summary>Log level for the host process</summary>
            public static readonly EnumSetting<LogLevel> HostLogLevel = new EnumSetting<LogLevel>("host:logLevel", DEFAULT_LOG_LEVEL);
        }

        private readonly IPowerToolsStartupConfiguration _startupConfig;

        private readonly IDataProtection _dataProtection;

        private const LogLevel DEFAULT_LOG_LEVEL = LogLevel.Information;

        public SetupSettings(ISettingValueStore store, IPowerToolsStartupConfiguration startupConfig, IDataProtection dataProtection, ITableauServerDirectoryInfoFactory directoryInfoFactory, IBootstrappableLoggerFactory loggerFactory, IConfigChangeEventNotifier configChangeEventNotifier = null)
            : base(store, directoryInfoFactory, loggerFactory, configChangeEventNotifier)
        {
            _startupConfig = startupConfig;
            _dataProtection = dataProtection;

            // The sections are bound to this container so that changes to them persist with the
            // rest of the settings.
            _mq = new MessageQueueClientConfiguration(this, _startupConfig, dataProtection);
            _metrics = new MetricsConfiguration(this);
            _https = new HttpsConfiguration(this, dataProtection);
        }

        public int Version
        {
            get => this.GetValue(Settings.Version);
            set => this.SetValue(Settings.Version, value);
        }

        /// <summary>The URL of the agent web service.</summary>
        public string ServerUrl
        {
            get => this.GetValue(Settings.Url);
            set => this.SetValue(Settings.Url, value);
        }

        /// <summary>HTTP protocols to enable</summary>
        public HttpProtocols? HttpProtocols
        {
            get => this.GetValue(Settings.HttpProtocols);
            set => this.SetValue(Settings.HttpProtocols, value);
        }

        /// <summary>Thumbprint of the certificate used to authenticate with the master (authorization processor/agent notifier)</summary>
        public string MasterCertificateThumbprint
        {
            get => this.GetValue(Settings.MasterCertificateThumbprint);
            set => this.SetValue(Settings.MasterCertificateThumbprint, value);
        }

        /// <summary>Whether the agent should run the background process.</summary>
        public bool RunBackgroundProcess
        {
            get => this.GetValue(Settings.RunBackgroundProcess);
            set => this.SetValue(Settings.RunBackgroundProcess, value);
        }

        /// <summary>log level to use in the background process (for general log output)</summary>
        public LogLevel BackgroundLogLevel
        {
            get => GetValue(Settings.BackgroundLogLevel);
            set => SetValue(Settings.BackgroundLogLevel, value);
        }

        /// <summary>Whether the agent should run the web process.</summary>
        public bool RunWebProcess
        {
            get => this.GetValue(Settings.RunWebProcess);
            set => this.SetValue(Settings.RunWebProcess, value);
        }

        /// <summary>log level to use in the web process</summary>
        public LogLevel WebLogLevel
        {
            get => GetValue(Settings.WebLogLevel);
            set => SetValue(Settings.WebLogLevel, value);
        }

        /// <summary>Indicates whether CSP errors should only be reported, rather than blocking.</summary>
        public bool? CspReportOnly
        {
            get => this.GetValue(Settings.CspReportOnly);
            set => this.SetValue(Settings.CspReportOnly, value);
        }

        public LogLevel HostLogLevel
        {
            get => GetValue(Settings.HostLogLevel);
            set => SetValue(Settings.HostLogLevel, value);
        }

        public int LogFileRetentionDays
        {
            get => GetValue(LogFileRetentionConfig.LogFileRetentionDays);
            set => SetValue(LogFileRetentionConfig.LogFileRetentionDays, value);
        }

        private MessageQueueClientConfiguration _mq;

        public MessageQueueClientConfiguration MessageQueue
        {
            get => _mq;
            // The assigned value is never stored as is. It is copied into a new instance bound to
            // this container, so later changes to the caller's object have no effect here.
            set => _mq = new MessageQueueClientConfiguration(this, _startupConfig, _dataProtection, value);
        }

        private MetricsConfiguration _metrics;

        public MetricsConfiguration Metrics
        {
            get => _metrics;
            // The same rebinding applies: the value is copied into a new section tied to this
            // container.
            set => _metrics = new MetricsConfiguration(this, value);
        }

        private HttpsConfiguration _https;

        public IHttpsConfiguration Https
        {
            get => _https;
            // The setter binds a copy to this container together with the data protection
            // instance.
            set => _https = new HttpsConfiguration(this, _dataProtection, value);
        }

        /// <summary>Encrypts any sensitive values as necessary.</summary>
        public async Task EncryptIfNecessaryAsync(CancellationToken cancel)
        {
            // Both Encrypt calls must run before the check. Combining them with || would skip the
            // second call whenever the first returned true.
            bool localDatabasePasswordEncryptStatus = MessageQueue.Encrypt();
            var httpsCertificatePasswordEncryptStatus = Https.Encrypt();

            // The store is saved only when something was newly encrypted, so an unchanged
            // configuration does not cause a write.
            if (localDatabasePasswordEncryptStatus || httpsCertificatePasswordEncryptStatus)
            {
                await base.SaveAsync(cancel, false);
            }
        }

        /// <summary>Gets the current https certificate from the certificate store.</summary>
        public System.Security.Cryptography.X509Certificates.X509Certificate2 GetHttpsCertificate(ICertificateManager certificateManager)
        {
            Guard.AgainstNull(certificateManager, nameof(certificateManager));
            return certificateManager.GetCertificate(Https);
        }
    }
}
