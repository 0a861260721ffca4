using System.Security.Cryptography;
using Seldavex.PowerTools.Security;
using Seldavex.PowerTools.Security.Cryptography;

namespace Seldavex.PowerTools.Tests;

public class PasswordTests
{
    private static readonly IDataProtection Protection = new AesDataProtection(RandomNumberGenerator.GetBytes(32));

    [Fact]
    public void GeneratePassword_UsesOnlyAndEveryAllowedKind()
    {
        var password = new PasswordGenerator(Protection)
            .GeneratePassword(16, PasswordOption.IncludeNumbers | PasswordOption.IncludeUpperCaseLetters);

        var text = password.Decrypted;
        Assert.Equal(16, text.Length);
        Assert.All(text, c => Assert.True(char.IsDigit(c) || char.IsAsciiLetterUpper(c)));
        Assert.Contains(text, char.IsDigit);
        Assert.Contains(text, char.IsAsciiLetterUpper);
        Assert.NotEqual(text, password.Encrypted);
    }

    [Fact]
    public void GeneratePassword_WithoutAnyKind_Throws()
    {
        Assert.Throws<ArgumentException>(() => PasswordUtil.GeneratePassword(8, PasswordOption.None));
    }

    [Fact]
    public void ProtectedString_Create_KeepsStoredCipherTextAndEncryptsPlainText()
    {
        var fromPlain = ProtectedString.Create("secret", Protection);
        var fromStored = ProtectedString.Create(fromPlain.Encrypted, Protection);

        Assert.False(fromPlain.IsOriginalValueEncrypted);
        Assert.True(fromStored.IsOriginalValueEncrypted);
        Assert.Equal("secret", fromStored.Decrypted);
        Assert.Throws<AuthenticationTagMismatchException>(() =>
            new AesDataProtection(RandomNumberGenerator.GetBytes(32)).DecryptAsString(Protection.EncryptAsBytes("secret")));
    }
}
