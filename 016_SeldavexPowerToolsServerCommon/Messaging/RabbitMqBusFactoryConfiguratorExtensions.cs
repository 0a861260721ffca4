using System;
using System.Diagnostics;
using System.IO.Abstractions;
using System.Net.Security;
using System.Security.Authentication;
using MassTransit;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Common.Serialization;

namespace Seldavex.PowerTools.Server.Common.Messaging
{
    public static class RabbitMqBusFactoryConfiguratorExtensions
    {
        /// <summary>
        /// Connects to the broker the configuration names: credentials or client certificate, and TLS with the expected
        /// server name, pinned to the server certificate thumbprint when one is set.
        /// </summary>
        public static void ConfigureHost(this IRabbitMqBusFactoryConfigurator configurator, MessageQueueClientConfiguration mqConfig, IFileSystem fileSystem, ILoggerFactory loggerFactory)
        {
            var logger = loggerFactory?.CreateLogger(typeof(RabbitMqBusFactoryConfiguratorExtensions).FullName);
            logger?.LogInformation("Message queue connection: {connection}", mqConfig.ToConnectionString(fileSystem));

            configurator.Host(mqConfig.Server, (ushort)mqConfig.Port, mqConfig.VirtualHost, host =>
            {
                using (var process = Process.GetCurrentProcess())
                {
                    host.ConnectionName($"{process.ProcessName} ({process.Id})");
                }
                host.Username(mqConfig.Username);
                if (mqConfig.Authentication == MessageQueueAuthentication.UsernamePassword)
                {
                    host.Password(mqConfig.Password?.Decrypted);
                }

                if (!mqConfig.EnableTls)
                {
                    return;
                }
                host.UseSsl(ssl =>
                {
                    ssl.Protocol = SslProtocols.Tls12 | SslProtocols.Tls13;
                    ssl.ServerName = string.IsNullOrWhiteSpace(mqConfig.CertificateHostName) ? mqConfig.Server : mqConfig.CertificateHostName;

                    var certificatePath = mqConfig.GetClientCertificateFilePath(PowerToolsStartupConfiguration.Get());
                    if (certificatePath != null && fileSystem.File.Exists(certificatePath))
                    {
                        ssl.CertificatePath = certificatePath;
                        ssl.CertificatePassphrase = mqConfig.ClientCertificatePassword?.Decrypted;
                        ssl.UseCertificateAsAuthenticationIdentity = mqConfig.Authentication == MessageQueueAuthentication.ClientCertificate;
                    }

                    var thumbprint = mqConfig.ServerCertificateThumbprint?.Replace(" ", string.Empty);
                    if (!string.IsNullOrWhiteSpace(thumbprint))
                    {
                        ssl.CertificateValidationCallback = (sender, certificate, chain, errors) =>
                            errors == SslPolicyErrors.None
                            || string.Equals(certificate?.GetCertHashString(), thumbprint, StringComparison.OrdinalIgnoreCase);
                    }
                });
            });
        }

        /// <summary>
        /// Names the bus's own temporary queue after the machine and process, so it can be told apart on the broker.
        /// </summary>
        public static void SetBusName(this IRabbitMqBusFactoryConfigurator configurator)
        {
            using var process = Process.GetCurrentProcess();
            configurator.OverrideDefaultBusEndpointQueueName($"{Environment.MachineName}_{process.ProcessName}_{process.Id}_bus_{Guid.NewGuid():N}");
        }

        /// <summary>
        /// Lets messages carry values declared by interface.
        /// </summary>
        public static void SetJsonConverters(this IBusFactoryConfigurator configurator)
        {
            configurator.ConfigureJsonSerializerOptions(options =>
            {
                options.Converters.Add(new InterfaceJsonConverter<INetworkAdapterInfo, NetworkAdapterInfo>());
                return options;
            });
        }
    }
}
