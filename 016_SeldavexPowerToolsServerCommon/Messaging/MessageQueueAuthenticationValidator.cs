using System;
using System.IO.Abstractions;
using Seldavex.PowerTools.Configuration;

namespace Seldavex.PowerTools.Server.Common.Messaging
{
    public class MessageQueueAuthenticationValidator : IMessageQueueAuthenticationValidator
    {
        private readonly IPowerToolsStartupConfiguration _startupConfig;

        public MessageQueueAuthenticationValidator(IPowerToolsStartupConfiguration startupConfig)
        {
            _startupConfig = startupConfig;
        }

        public void Validate(MessageQueueClientConfiguration mqConfig, IFileSystem fileSystem)
        {
            Guard.AgainstNull(mqConfig, nameof(mqConfig));

            if (string.IsNullOrWhiteSpace(mqConfig.Server))
            {
                throw new InvalidOperationException("The message queue server is not set.");
            }
            if (string.IsNullOrWhiteSpace(mqConfig.Username))
            {
                throw new InvalidOperationException("The message queue user name is not set.");
            }

            switch (mqConfig.Authentication)
            {
                case MessageQueueAuthentication.UsernamePassword:
                    if (string.IsNullOrEmpty(mqConfig.Password?.Decrypted))
                    {
                        throw new InvalidOperationException($"The message queue password of user '{mqConfig.Username}' is not set.");
                    }
                    break;
                case MessageQueueAuthentication.ClientCertificate:
                    if (!mqConfig.EnableTls)
                    {
                        throw new InvalidOperationException("Client certificate authentication to the message queue requires TLS.");
                    }
                    var certificatePath = mqConfig.GetClientCertificateFilePath(_startupConfig);
                    if (certificatePath == null || fileSystem?.File.Exists(certificatePath) != true)
                    {
                        throw new InvalidOperationException($"The message queue client certificate was not found: {certificatePath}");
                    }
                    break;
            }
        }
    }
}
