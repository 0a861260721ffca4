using System.Security.Cryptography.X509Certificates;

namespace Seldavex.PowerTools.Server.Common.Security
{
    public sealed class CertificateStoreFactory : ICertificateStoreFactory
    {
        public X509Store Open(StoreName name, StoreLocation location, OpenFlags flags)
        {
            var store = new X509Store(name, location);
            store.Open(flags);
            return store;
        }
    }
}
