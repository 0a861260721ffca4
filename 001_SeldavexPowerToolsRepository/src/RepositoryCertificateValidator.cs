using System;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Repository
{
    /// <summary>
    /// Checks the repository server's TLS certificate. With a configured thumbprint the
    /// certificate must carry that thumbprint; without one the usual chain and name checks apply.
    /// </summary>
    public class RepositoryCertificateValidator
    {
        private readonly string _thumbprint;
        private readonly ILogger _log;

        public RepositoryCertificateValidator(string thumbprint, ILogger log)
        {
            _thumbprint = thumbprint;
            _log = log;
        }

        public bool ValidateRemoteCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (string.IsNullOrWhiteSpace(_thumbprint))
            {
                if (sslPolicyErrors != SslPolicyErrors.None)
                {
                    _log.LogWarning("The repository server's certificate was rejected: {SslPolicyErrors}", sslPolicyErrors);
                }

                return sslPolicyErrors == SslPolicyErrors.None;
            }

            if (certificate == null)
            {
                _log.LogWarning("The repository server presented no certificate; expected thumbprint {Thumbprint}.", _thumbprint);
                return false;
            }

            using var cert = new X509Certificate2(certificate);
            var expected = _thumbprint.Replace(" ", string.Empty).Replace(":", string.Empty);
            if (string.Equals(cert.Thumbprint, expected, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            _log.LogWarning("The repository server's certificate thumbprint {Actual} does not match the configured {Thumbprint}.", cert.Thumbprint, _thumbprint);
            return false;
        }
    }
}
