using System;

using Microsoft.AspNetCore.Mvc.Rendering;

using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Security;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Security.Cryptography;

namespace Seldavex.PowerTools.Mvc.ViewModels
{
    /// <summary>
    /// A model built by the parameterless constructor has an empty certificate list; only the
    /// configuration constructor fills it.
    /// </summary>
    public class HttpsConfigurationModel : CertificateConfigurationModel
    {
        /// <summary>
        /// Gets or sets whether to enforce HTTPS connections.
        /// </summary>
        public bool Enforce { get; set; }

        /// <summary>
        /// Gets all local certificates for use.
        /// </summary>
        public override SelectList LocalCertificateNames { get; } =
            new SelectList(new string[] { });

        /// <summary>
        /// Empty constructor for Razor Form.
        /// </summary>
        public HttpsConfigurationModel() { }

        /// <summary>
        /// Constructs a view model with the HTTPS configuration.
        /// </summary>
        public HttpsConfigurationModel(
            IHttpsConfiguration config,
            ICertificateManager certificateManager) : base(config)
        {
            Guard.AgainstNull(certificateManager, nameof(certificateManager));

            // base(config) has already rejected a null config; an unset Enforce counts as false.
            Enforce = config.Enforce == true;

            LocalCertificateNames = new SelectList(certificateManager.GetLocalCertificateNames());
        }

        /// <summary>
        /// Assigns the form fields to a HTTPS configuration instance.
        /// </summary>
        /// <param name="existingSettings">
        /// The existing settings to base the HTTPS configuration.
        /// </param>
        /// <param name="dataProtection">The data protection instance to use.</param>
        /// <returns>A new <see cref="HttpsConfiguration"/> instance.</returns>
        public HttpsConfiguration ToConfig(
            IRmtApplicationSettings existingSettings,
            IDataProtection dataProtection)
        {
            Guard.AgainstNull(existingSettings, nameof(existingSettings));
            Guard.AgainstNull(dataProtection, nameof(dataProtection));

            // An empty password is stored as null rather than as a protected empty string.
            var securePassword = !String.IsNullOrEmpty(LocalCertificatePassword) ?
                ProtectedString.Create(LocalCertificatePassword, dataProtection) :
                null;

            // Starts from the existing HTTPS settings and overrides only these fields.
            // existingSettings must also implement ISettingValueContainer or the cast throws.
            return new HttpsConfiguration(
                (ISettingValueContainer)existingSettings, dataProtection, existingSettings.Https)
            {
                Enforce = Enforce,
                CertificateMode = CertificateMode,
                LocalCertificateName = LocalCertificateName,
                LocalCertificatePassword = securePassword,
                StoreCertificateThumbprint = StoreCertificateThumbprint,
            };
        }
    }
}
