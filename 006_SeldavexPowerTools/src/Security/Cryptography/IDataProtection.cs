namespace Seldavex.PowerTools.Security.Cryptography
{
    /// <summary>
    /// Encrypts secrets (passwords, tokens, addresses) before they are stored, and decrypts them again.
    /// </summary>
    public interface IDataProtection
    {
        /// <summary>Encrypts the text and returns the encrypted bytes.</summary>
        byte[] EncryptAsBytes(string plainText);

        /// <summary>Decrypts bytes made by <see cref="EncryptAsBytes"/> back to the text.</summary>
        string DecryptAsString(byte[] encrypted);
    }
}
