using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Abstractions;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration;

namespace Seldavex.PowerTools.Server.Common.Security
{
    /// <summary>
    /// Finds the HTTPS certificate: a PKCS#12 file in the configuration directory's <c>certificates</c> folder, or a
    /// certificate of the local machine's personal store by thumbprint. The default mode has none (the web server's own default applies).
    /// </summary>
    public class CertificateManager : ICertificateManager
    {
        private static readonly string[] LocalCertificateExtensions = { ".pfx", ".p12" };

        private readonly IPowerToolsStartupConfiguration _startupConfig;
        private readonly ICertificateStoreFactory _storeFactory;
        private readonly IFileSystem _fileSystem;
        private readonly ILogger _logger;

        public CertificateManager(IPowerToolsStartupConfiguration startupConfig, ICertificateStoreFactory storeFactory, IFileSystem fileSystem, ILogger<CertificateManager> logger)
        {
            _startupConfig = startupConfig;
            _storeFactory = storeFactory;
            _fileSystem = fileSystem;
            _logger = logger;
        }

        public string LocalCertificatesDirectory => Path.Combine(_startupConfig.ConfigurationDirectory, "certificates");

        public X509Certificate2 GetCertificate(IHttpsConfiguration configuration)
        {
            switch (configuration?.CertificateMode)
            {
                case CertificateMode.LocalFileSystem:
                    var path = Path.Combine(LocalCertificatesDirectory, configuration.LocalCertificateName ?? string.Empty);
                    if (!_fileSystem.File.Exists(path))
                    {
                        _logger.LogError("The HTTPS certificate file {path} does not exist.", path);
                        return null;
                    }
                    return X509CertificateLoader.LoadPkcs12(_fileSystem.File.ReadAllBytes(path), configuration.LocalCertificatePassword?.Decrypted);

                case CertificateMode.StoreThumbprint:
                    var thumbprint = configuration.StoreCertificateThumbprint?.Replace(" ", string.Empty);
                    using (var store = _storeFactory.Open(StoreName.My, StoreLocation.LocalMachine, OpenFlags.ReadOnly))
                    {
                        var certificate = store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint ?? string.Empty, validOnly: false).FirstOrDefault();
                        if (certificate == null)
                        {
                            _logger.LogError("No certificate with thumbprint {thumbprint} is in the local machine's personal store.", thumbprint);
                        }
                        return certificate;
                    }

                default:
                    return null;
            }
        }

        public IEnumerable<string> GetLocalCertificateNames()
        {
            if (!_fileSystem.Directory.Exists(LocalCertificatesDirectory))
            {
                return Array.Empty<string>();
            }
            return _fileSystem.Directory.EnumerateFiles(LocalCertificatesDirectory)
                .Where(f => LocalCertificateExtensions.Contains(Path.GetExtension(f), StringComparer.OrdinalIgnoreCase))
                .Select(Path.GetFileName)
                .OrderBy(n => n, StringComparer.OrdinalIgnoreCase)
                .ToList();
        }
    }
}
