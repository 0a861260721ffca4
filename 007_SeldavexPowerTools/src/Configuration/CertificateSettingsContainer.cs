/*
 * Groups the certificate settings under one parent key. Each setting's key is parentKey plus a
 * fixed path, so parentKey "web" gives "web:certificate:mode" and "web:certificate:local:name".
 */
using Seldavex.PowerTools.Security.Cryptography;

namespace Seldavex.PowerTools.Configuration
{
	public abstract class CertificateSettingsContainer
	{
		internal const CertificateMode DEFAULT_CERTIFICATE_MODE = Seldavex.PowerTools.Configuration.CertificateMode.Default;
		public readonly EnumSetting<CertificateMode> CertificateMode;

		public readonly StringSetting LocalCertificateName;
		public readonly ISecureStringSetting LocalCertificatePassword;

		public readonly StringSetting StoreCertificateThumbprint;

		public CertificateSettingsContainer(string parentKey, IDataProtection dataProtection)
		{
			Guard.AgainstNullEmptyOrWhiteSpace(parentKey, nameof(parentKey));
			Guard.AgainstNull(dataProtection, nameof(dataProtection));

			var certMode = Seldavex.PowerTools.Configuration.CertificateMode.Default;
			CertificateMode = new EnumSetting<CertificateMode>($"{parentKey}:certificate:mode", certMode);

			LocalCertificateName = new StringSetting($"{parentKey}:certificate:local:name", null);
			// The password setting takes the dataProtection instance, which is why the constructor
			// guards against a null one. The name, password and thumbprint settings all default to
			// null.
			LocalCertificatePassword = new ISecureStringSetting($"{parentKey}:certificate:local:password", dataProtection, null);

			StoreCertificateThumbprint = new StringSetting($"{parentKey}:certificate:store:certificateThumbprint", null);
		}
	}
}
