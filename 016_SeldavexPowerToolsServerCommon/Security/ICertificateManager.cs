using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using Seldavex.PowerTools.Configuration;

namespace Seldavex.PowerTools.Server.Common.Security
{
    public interface ICertificateManager
    {
        /// <summary>
        /// The certificate the HTTPS configuration names; null when it names none.
        /// </summary>
        X509Certificate2 GetCertificate(IHttpsConfiguration configuration);

        /// <summary>
        /// The names of the certificate files available in the local certificate folder.
        /// </summary>
        IEnumerable<string> GetLocalCertificateNames();
    }
}
