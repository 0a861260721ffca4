using Seldavex.PowerTools.Security.Cryptography;

namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// Which certificate to use, by <see cref="CertificateMode" />.
	/// </summary>
	public interface ICertificateConfiguration
	{
		CertificateMode CertificateMode { get; set; }

		/// <summary>File name of the certificate in <see cref="CertificateMode.LocalFileSystem" /> mode.</summary>
		string LocalCertificateName { get; set; }

		/// <summary>Password of the certificate file.</summary>
		ISecureString LocalCertificatePassword { get; set; }

		/// <summary>Thumbprint of the certificate in <see cref="CertificateMode.StoreThumbprint" /> mode.</summary>
		string StoreCertificateThumbprint { get; set; }
	}
}
