using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;

using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common.Security;

namespace Seldavex.PowerTools.Mvc.ViewModels
{
    /// <summary>
    /// Shared form model for certificate selection; derived classes supply the local certificate
    /// list for the drop-down.
    /// </summary>
    public abstract class CertificateConfigurationModel
    {
        private CertificateMode _certificateMode;

        /// <summary>
        /// Gets or sets the certificate mode.
        /// </summary>
        [Display(Name = "Certificate Mode")]
        public CertificateMode CertificateMode
        {
            get { return _certificateMode; }
            set
            {
                // Validate runs before the field is set, so a value it rejects never replaces the
                // stored mode.
                value.Validate();
                _certificateMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the local certificate name to select.
        /// </summary>
        [Display(Name = "Certificate Name")]
        public string LocalCertificateName { get; set; }

        /// <summary>
        /// Gets or sets the local certificate private key password to set and use.
        /// </summary>
        [Display(Name = "Password")]
        public string LocalCertificatePassword { get; set; }

        /// <summary>
        /// Gets or sets the store certificate thumbprint to select.
        /// </summary>
        [Display(Name = "Certificate Thumbprint")]
        public string StoreCertificateThumbprint { get; set; }

        /// <summary>
        /// Gets all local certificates for use.
        /// </summary>
        public abstract SelectList LocalCertificateNames { get; }

        /// <summary>
        /// Gets supported certificate modes.
        /// </summary>
        public readonly EnumSelectList SupportedModes = new EnumSelectList(
            typeof(CertificateMode),
            EnumUtil.GetAll<CertificateMode>().Where(m => !m.IsSupported()).Cast<Enum>().ToArray());

        /// <summary>
        /// Empty constructor for Razor Form posting.
        /// </summary>
        public CertificateConfigurationModel() { }

        /// <summary>
        /// Constructs a view model with certificate configuration.
        /// </summary>
        public CertificateConfigurationModel(
            ICertificateConfiguration config)
        {
            Guard.AgainstNull(config, nameof(config));

            CertificateMode = config.CertificateMode;
            LocalCertificateName = config.LocalCertificateName;
            // The form edits the password as plain text; a missing stored password stays null
            // rather than becoming empty.
            LocalCertificatePassword = config.LocalCertificatePassword?.Decrypted;
            StoreCertificateThumbprint = config.StoreCertificateThumbprint;
        }

        /// <summary>
        /// Validates the client certificate and local certificate selection for the TLS connection.
        /// </summary>
        /// <returns>False if the certificate configuration is invalid.</returns>
        public bool Validate(ModelStateDictionary modelState, string modelPrefix)
        {
            Guard.AgainstNull(modelState, nameof(modelState));
            // Normalize the prefix so keys match the nested field names: "Https" and "Https." both
            // become "Https.", and no prefix leaves bare property names.
            if (!String.IsNullOrEmpty(modelPrefix))
            {
                modelPrefix = modelPrefix.TrimEnd('.') + ".";
            }

            // Only the field the chosen mode needs is checked. The method stops at the first
            // missing one, so at most one error is added.
            if (CertificateMode == CertificateMode.StoreThumbprint &&
                String.IsNullOrWhiteSpace(StoreCertificateThumbprint))
            {
                modelState.AddModelError(
                    modelPrefix + nameof(StoreCertificateThumbprint),
                    "Certificate Thumbprint is required.");
                return false;
            }

            if (CertificateMode == CertificateMode.LocalFileSystem &&
                String.IsNullOrWhiteSpace(LocalCertificateName))
            {
                modelState.AddModelError(
                    modelPrefix + nameof(LocalCertificateName),
                    "Certificate Name is required.");
                return false;
            }

            return true;
        }
    }
}
