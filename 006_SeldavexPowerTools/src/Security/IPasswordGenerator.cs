namespace Seldavex.PowerTools.Security
{
    using Seldavex.PowerTools.Security.Cryptography;

    /// <summary>
    /// Generates random passwords.
    /// </summary>
    public interface IPasswordGenerator
    {
        /// <summary>Generates a password of the given length from the kinds of characters the options allow.</summary>
        ISecureString GeneratePassword(int length = PasswordGenerator.DefaultPasswordLength, PasswordOption options = PasswordOption.AllOptions);
    }
}
