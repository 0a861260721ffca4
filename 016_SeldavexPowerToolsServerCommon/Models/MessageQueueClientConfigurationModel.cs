using Seldavex.PowerTools.Configuration;

namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// The message queue connection details a form or message carries.
    /// </summary>
    public class MessageQueueClientConfigurationModel
    {
        public MessageQueueClientConfigurationModel()
        {
        }

        public MessageQueueClientConfigurationModel(IMessageQueueClientSettingsGroup settings)
        {
            EnableTls = settings.EnableTls;
            CertificateHostName = settings.CertificateHostName;
        }

        public bool EnableTls { get; set; }

        /// <summary>
        /// The name the broker's certificate is issued to, when it differs from the server name.
        /// </summary>
        public string CertificateHostName { get; set; }
    }
}
