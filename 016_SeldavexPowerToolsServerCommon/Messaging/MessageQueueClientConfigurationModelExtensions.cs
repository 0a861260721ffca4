using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Security.Cryptography;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Common.Messaging
{
    public static class MessageQueueClientConfigurationModelExtensions
    {
        /// <summary>
        /// The message queue settings of <paramref name="parentContainer"/> with the model's TLS settings written over them;
        /// the other connection settings stay as they are.
        /// </summary>
        public static MessageQueueClientConfiguration ToConfig(this MessageQueueClientConfigurationModel model, ISettingValueContainer parentContainer,
            IPowerToolsStartupConfiguration startupConfig, IDataProtection dataProtection)
        {
            Guard.AgainstNull(model, nameof(model));

            return new MessageQueueClientConfiguration(parentContainer, startupConfig, dataProtection)
            {
                EnableTls = model.EnableTls,
                CertificateHostName = model.CertificateHostName,
            };
        }
    }
}
