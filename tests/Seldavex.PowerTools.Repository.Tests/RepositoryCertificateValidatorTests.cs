using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Extensions.Logging.Abstractions;

namespace Seldavex.PowerTools.Repository.Tests;

/// <summary>The repository server's TLS certificate check the repository connections use.</summary>
public class RepositoryCertificateValidatorTests
{
    private static X509Certificate2 Certificate()
    {
        using var key = RSA.Create(2048);
        var request = new CertificateRequest("CN=repository", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        return request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(1));
    }

    [Fact]
    public void AConfiguredThumbprintDecidesAloneAndOthersAreRefused()
    {
        using var cert = Certificate();
        var spaced = string.Join(":", cert.Thumbprint.Chunk(2).Select(c => new string(c))).ToLowerInvariant();

        Assert.True(new RepositoryCertificateValidator(spaced, NullLogger.Instance).ValidateRemoteCertificate(this, cert, null, SslPolicyErrors.RemoteCertificateChainErrors));
        Assert.False(new RepositoryCertificateValidator(new string('A', 40), NullLogger.Instance).ValidateRemoteCertificate(this, cert, null, SslPolicyErrors.None));
    }

    [Fact]
    public void WithoutAThumbprintTheUsualChecksDecide()
    {
        using var cert = Certificate();
        var validator = new RepositoryCertificateValidator(null, NullLogger.Instance);

        Assert.True(validator.ValidateRemoteCertificate(this, cert, null, SslPolicyErrors.None));
        Assert.False(validator.ValidateRemoteCertificate(this, cert, null, SslPolicyErrors.RemoteCertificateNameMismatch));
    }
}
