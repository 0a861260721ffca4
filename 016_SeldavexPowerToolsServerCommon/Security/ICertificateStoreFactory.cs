using System.Security.Cryptography.X509Certificates;

namespace Seldavex.PowerTools.Server.Common.Security
{
    public interface ICertificateStoreFactory
    {
        /// <summary>
        /// Opens the certificate store; dispose it when done.
        /// </summary>
        X509Store Open(StoreName name, StoreLocation location, OpenFlags flags);
    }
}
