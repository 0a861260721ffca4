using System;
using System.Security.Cryptography;

namespace Seldavex.PowerTools.Security.Cryptography
{
    /// <summary>
    /// <see cref="ISecureString"/> that keeps the secret encrypted by an <see cref="IDataProtection"/>
    /// and decrypts it each time <see cref="Decrypted"/> is read.
    /// </summary>
    public class ProtectedString : ISecureString
    {
        private readonly IDataProtection _dataProtection;
        private readonly byte[] _encrypted;

        private ProtectedString(byte[] encrypted, bool isOriginalValueEncrypted, IDataProtection dataProtection)
        {
            _encrypted = encrypted;
            _dataProtection = dataProtection;
            IsOriginalValueEncrypted = isOriginalValueEncrypted;
        }

        /// <summary>
        /// Creates an instance from a stored value: text that the protector can decrypt (the Base64 form
        /// of <see cref="Encrypted"/>) is kept as it is; any other text is taken as clear text and encrypted.
        /// </summary>
        public static ProtectedString Create(string value, IDataProtection dataProtection)
        {
            Guard.AgainstNull(value, nameof(value));
            Guard.AgainstNull(dataProtection, nameof(dataProtection));

            var encrypted = TryDecode(value, dataProtection);
            return encrypted != null
                ? new ProtectedString(encrypted, true, dataProtection)
                : FromDecrypted(value, dataProtection);
        }

        /// <summary>
        /// Creates an instance from clear text, which is encrypted at once.
        /// </summary>
        public static ProtectedString FromDecrypted(string decrypted, IDataProtection dataProtection)
        {
            Guard.AgainstNull(decrypted, nameof(decrypted));
            Guard.AgainstNull(dataProtection, nameof(dataProtection));

            return new ProtectedString(dataProtection.EncryptAsBytes(decrypted), false, dataProtection);
        }

        /// <inheritdoc />
        public string Encrypted => Convert.ToBase64String(_encrypted);

        /// <inheritdoc />
        public string Decrypted => _dataProtection.DecryptAsString(_encrypted);

        /// <inheritdoc />
        public bool IsOriginalValueEncrypted { get; }

        private static byte[] TryDecode(string value, IDataProtection dataProtection)
        {
            var buffer = new byte[value.Length];
            if (!Convert.TryFromBase64String(value, buffer, out var length) || length == 0)
            {
                return null;
            }

            var bytes = buffer.AsSpan(0, length).ToArray();
            try
            {
                dataProtection.DecryptAsString(bytes);
                return bytes;
            }
            catch (CryptographicException)
            {
                return null;
            }
        }
    }
}
