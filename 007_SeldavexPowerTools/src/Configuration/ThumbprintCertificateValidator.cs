using System;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// Accepts a remote certificate only when its thumbprint is the configured one, whatever the
	/// chain says. Used to pin a connection to one known server.
	/// </summary>
	public class ThumbprintCertificateValidator
	{
		private readonly string _thumbprint;
		private readonly ILogger _logger;
		private readonly string _thumbprintSource;

		/// <param name="thumbprint">Expected thumbprint (hex; spaces and colons are ignored). With none, every certificate is refused.</param>
		/// <param name="logger">Logger for refusals.</param>
		/// <param name="thumbprintSource">Where the thumbprint comes from, for the log.</param>
		public ThumbprintCertificateValidator(string thumbprint, ILogger logger, string thumbprintSource)
		{
			_thumbprint = Normalize(thumbprint);
			_logger = Guard.AgainstNull(logger, nameof(logger));
			_thumbprintSource = thumbprintSource;
		}

		/// <summary>
		/// A <see cref="RemoteCertificateValidationCallback" />.
		/// </summary>
		public bool ValidateCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
		{
			if (certificate == null)
			{
				_logger.LogWarning("No certificate was presented; expected the {source} certificate.", _thumbprintSource);
				return false;
			}

			if (string.IsNullOrEmpty(_thumbprint))
			{
				_logger.LogWarning("No thumbprint is configured for the {source} certificate; the certificate {subject} is refused.", _thumbprintSource, certificate.Subject);
				return false;
			}

			var actual = Normalize(certificate.GetCertHashString());
			if (string.Equals(actual, _thumbprint, StringComparison.OrdinalIgnoreCase))
			{
				return true;
			}

			_logger.LogWarning("The certificate {subject} with thumbprint {actual} does not match the {source} thumbprint {expected}.", certificate.Subject, actual, _thumbprintSource, _thumbprint);
			return false;
		}

		private static string Normalize(string thumbprint)
			=> thumbprint?.Replace(" ", string.Empty).Replace(":", string.Empty).Trim();
	}
}
