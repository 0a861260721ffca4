/*
 * Lists the configuration settings that the agent's command line exposes. KnownSettings builds a
 * fresh array on each call. It mixes static setting definitions with settings reached through the
 * HTTPS and message queue sections of the setup settings passed in.
 */
using System.IO.Abstractions;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.CommandLine;
using Seldavex.PowerTools.Server.Common.Diagnostics;

namespace Seldavex.PowerTools.Server.Agent.Background.CommandLine
{
    public static class AgentCliAccessibleConfigSettings
    {
        public static ISetting[] KnownSettings(ISetupSettings settings)
        {
            // settings must not be null, and settings.Https must be an HttpsConfiguration, or the
            // cast throws InvalidCastException before any array is returned. Only the HTTPS and
            // message queue entries depend on the argument; the run-web-process, metrics,
            // retention and host, web and background log level entries come from static members.
            return new ISetting[] {
                        SetupSettings.Settings.RunWebProcess,
                        ((HttpsConfiguration)settings.Https).Settings.Enforce,
                        settings.MessageQueue.Settings.Username,
                        settings.MessageQueue.Settings.Password,
                        settings.MessageQueue.Settings.Server,
                        settings.MessageQueue.Settings.Port,
                        settings.MessageQueue.Settings.VirtualHost,
                        settings.MessageQueue.Settings.ManagementPort,
                        settings.MessageQueue.Settings.ManagementHttps,
                        settings.MessageQueue.Settings.EnableTls,
                        settings.MessageQueue.Settings.CertificateHostName,
                        settings.MessageQueue.Settings.ServerCertificateThumbprint,
                        settings.MessageQueue.Settings.ClientCertificatePassword,
                        settings.MessageQueue.Settings.PublishMandatoryByDefault,

                        OtelMetricsConfiguration.Settings.Enabled,
                        NewRelicMetricsConfiguration.Settings.Enabled,
                        NewRelicMetricsConfiguration.Settings.LogForwardingEnabled,
                        LogFileRetentionConfig.LogFileRetentionDays,

                        // log levels
                        SetupSettings.Settings.HostLogLevel,
                        SetupSettings.Settings.WebLogLevel,
                        SetupSettings.Settings.BackgroundLogLevel,
                        settings.MessageQueue.Settings.LogLevel,
                    };
        }
    }
}
