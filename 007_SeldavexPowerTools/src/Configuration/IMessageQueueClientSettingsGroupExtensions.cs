/*
 * Extension helpers for message-queue client settings: locating a client certificate file from a
 * user name and copying one settings group into another.
 */
using System.IO;

namespace Seldavex.PowerTools.Configuration;

public static class IMessageQueueClientSettingsGroupExtensions
{
    /// <summary>
    /// Gets client (user) certificate file path in <see cref="IPowerToolsStartupConfiguration.RabbitMQClientCertificatesDirectory"/>,
    /// or null if client certificate is not set.
    /// </summary>
    public static string GetClientCertificateFilePath(
        this IMessageQueueClientSettingsGroup settings,
        IPowerToolsStartupConfiguration startupConfig)
     => GetClientCertificateFilePath(settings.Username, startupConfig?.RabbitMQClientCertificatesDirectory);

    /// <summary>
    /// Returns null when either the user name or the directory is null, empty or whitespace, which
    /// also covers a null startupConfig in the extension above. Otherwise, user "svc" with
    /// directory "/etc/certs" gives "/etc/certs/svc.pfx".
    /// </summary>
    public static string GetClientCertificateFilePath(string username, string clientCertsDirectory)
    {
        if (string.IsNullOrWhiteSpace(username) || string.IsNullOrWhiteSpace(clientCertsDirectory))
        {
            return null;
        }

        return Path.Combine(clientCertsDirectory, username + ".pfx");
    }

    /// <summary>
    /// Assigns thirteen properties one by one, including both passwords; a property not listed here
    /// is left unchanged on the target.
    /// </summary>
    public static void CopyFrom(this IMessageQueueClientSettingsGroup settings, IMessageQueueClientSettingsGroup other)
    {
        settings.Server = other.Server;
        settings.Port = other.Port;
        settings.VirtualHost = other.VirtualHost;
        settings.Authentication = other.Authentication;
        settings.Username = other.Username;
        settings.Password = other.Password;
        settings.ManagementHttps = other.ManagementHttps;
        settings.ManagementPort = other.ManagementPort;
        settings.PublishMandatoryByDefault = other.PublishMandatoryByDefault;
        settings.EnableTls = other.EnableTls;
        settings.CertificateHostName = other.CertificateHostName;
        settings.ServerCertificateThumbprint = other.ServerCertificateThumbprint;
        settings.ClientCertificatePassword = other.ClientCertificatePassword;
    }
}
