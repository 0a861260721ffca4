/*
 * Collects the server setup form: host, HTTP port, message queue client settings and HTTPS
 * settings. The settings constructor fills the nested models from stored settings, while the empty
 * one supplies defaults for form posting. After binding, ValidateMessageQueueTls and ValidateHttps
 * add errors under the nested property names so they show beside the right fields, and SetSettings
 * writes the built server URL back into the settings, reusing the HTTPS port already stored there.
 */
using System;
using System.ComponentModel.DataAnnotations;

using Microsoft.AspNetCore.Mvc.ModelBinding;

using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Common.Security;
using Seldavex.PowerTools.Configuration;

namespace Seldavex.PowerTools.Mvc.ViewModels
{
    public class ServerSetupViewModel
    {
        [Required]
        [MaxLength(253)]
        [RegularExpression(
            @"^([a-zA-Z0-9\-_\.]+)$",
            ErrorMessage = "Host names only allow alphanumeric characters and hyphens, " +
                "and should not contain scheme prefixes like HTTP.")]
        public string Host { get; set; } = PowerToolsServerUrls.DefaultHost;

        [Display(Name = "HTTP Port")]
        public int Port { get; set; } = 80;

        public MessageQueueClientConfigurationModel MessageQueue { get; set; } =
            new MessageQueueClientConfigurationModel();

        public HttpsConfigurationModel Https { get; set; } =
            new HttpsConfigurationModel();

        public ServerSetupViewModel() { }

        public ServerSetupViewModel(
            IRmtApplicationSettings settings,
            ICertificateManager certificateManager) : this()
        {
            Guard.AgainstNull(certificateManager, nameof(certificateManager));

            MessageQueue = new MessageQueueClientConfigurationModel(settings.MessageQueue);
            Https = new HttpsConfigurationModel(settings.Https, certificateManager);
        }

        /// <summary>
        /// Set server URL from host, HTTP port and HTTPS port.
        /// Use existing "https" port from settings.
        /// </summary>
        /// <param name="settings">Our settings.</param>
        /// <param name="listenHttps">Whether to include an HTTPS URL.</param>
        public PowerToolsServerUrls SetSettings(IRmtApplicationSettings settings, bool listenHttps)
        {
            // With HTTPS off a null port is passed to Build; otherwise the stored port is read
            // before ServerUrl is overwritten below.
            ushort? httpsPort = !listenHttps ? null : GetHttpsPort(settings);
            // The cast is unchecked, so a port outside 0 to 65535 wraps, e.g. 65616 becomes 80.
            var urls = PowerToolsServerUrls.Build(Host, (ushort)Port, httpsPort);

            // Overwrites the stored server URL on the passed settings object.
            settings.ServerUrl = urls.ToString();

            return urls;
        }

        private ushort GetHttpsPort(IRmtApplicationSettings settings)
        {
            int? oldHttpsPort = null;
            // Reads the URL still in the settings, which is why SetSettings must compute the port
            // before assigning ServerUrl.
            var existingUrls = new PowerToolsServerUrls(settings.ServerUrl);
            if (existingUrls.HttpsUrls.Length > 0)
            {
                if (Uri.TryCreate(existingUrls.HttpsUrls[0],
                    UriKind.Absolute,
                    out Uri httpsUri))
                {
                    oldHttpsPort = httpsUri.Port;
                }
            }
            // Only the first HTTPS URL counts; with none, or one that is not absolute, 443 is
            // used. A stored HTTPS URL on port 8443 gives 8443.
            return (ushort?)oldHttpsPort ?? 443;
        }

        /// <summary>
        /// Validates that the message queue configuration is suitable. Returns whether the
        /// model state is valid or has errors.
        /// </summary>
        public bool ValidateMessageQueueTls(ModelStateDictionary modelState)
        {
            Guard.AgainstNull(modelState, nameof(modelState));

            if (MessageQueue.EnableTls && string.IsNullOrWhiteSpace(MessageQueue.CertificateHostName))
            {
                modelState.AddModelError(
                    nameof(MessageQueue) + "." + nameof(MessageQueue.CertificateHostName),
                    "Certificate Host Name is required if TLS is enabled.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Validates the server HTTP settings. Returns whether the model state is valid
        /// or has errors.
        /// </summary>
        public bool ValidateHttps(ModelStateDictionary modelState)
        {
            Guard.AgainstNull(modelState, nameof(modelState));

            // Validate appends a dot to "Https", giving keys such as "Https.LocalCertificateName".
            return Https.Validate(modelState, nameof(Https));
        }
    }
}
