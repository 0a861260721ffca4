using System.Security.Cryptography;
using System.Text;
using Seldavex.PowerTools.Security.Cryptography;
using Seldavex.PowerTools.Text;

namespace Seldavex.PowerTools.Tests;

public class BinaryAndHashTests
{
    [Fact]
    public void BinaryStringFormat_ConvertsBothWays()
    {
        var bytes = new byte[] { 0x0A, 0xFF, 0x00 };

        Assert.Equal("0aff00", BinaryStringFormat.Hex.ConvertToString(bytes));
        Assert.Equal(bytes, BinaryStringFormat.HexString.ConvertFromString("0AFF00"));
        Assert.Equal(bytes, BinaryStringFormat.Base64.ConvertFromString(BinaryStringFormat.Base64.ConvertToString(bytes)));
    }

    [Fact]
    public void SHAHash_HashesUtf16TextAndParsesItsHexForm()
    {
        var hash = SHAHash<SHA256>.GetHash("abc");

        Assert.Equal("SHA256", SHAHash<SHA256>.AlgorithmName);
        Assert.Equal(SHA256.HashData(Encoding.Unicode.GetBytes("abc")), hash.Data);
        Assert.True(hash == new SHAHash<SHA256>(hash.ToString(), BinaryStringFormat.Hex));
        Assert.True(SHAHash<SHA1>.GetHash("").IsEmpty);
    }

    [Fact]
    public void SHAHash_EqualDigestsAreFoundInAHashSet()
    {
        var seen = new HashSet<SHAHash<SHA256>> { SHAHash<SHA256>.GetHash("abc") };

        Assert.Contains(SHAHash<SHA256>.GetHash("abc"), seen);
        Assert.False(seen.Add(SHAHash<SHA256>.GetHash("abc")));
    }
}
