using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Seldavex.PowerTools.Security.Cryptography
{
    /// <summary>
    /// <see cref="IDataProtection"/> with AES-GCM and a 256-bit key. The key is kept apart from the
    /// encrypted data (for instance in a key file next to the settings), so the database alone does not
    /// reveal the secrets. Output layout: 12-byte nonce, 16-byte tag, cipher text.
    /// </summary>
    public class AesDataProtection : IDataProtection
    {
        private const int KeySize = 32;
        private const int NonceSize = 12;
        private const int TagSize = 16;

        private readonly byte[] _key;

        /// <summary>
        /// Creates an instance that encrypts with the given 32-byte key.
        /// </summary>
        public AesDataProtection(byte[] key)
        {
            Guard.AgainstNull(key, nameof(key));
            if (key.Length != KeySize)
            {
                throw new ArgumentException($"The key must be {KeySize} bytes long.", nameof(key));
            }

            _key = (byte[])key.Clone();
        }

        /// <summary>
        /// Reads the key from the file, first writing a new random key there when the file does not exist.
        /// </summary>
        public static AesDataProtection LoadOrCreateKeyFile(string keyFilePath)
        {
            Guard.AgainstNullEmptyOrWhiteSpace(keyFilePath, nameof(keyFilePath));

            if (!File.Exists(keyFilePath))
            {
                var directory = Path.GetDirectoryName(Path.GetFullPath(keyFilePath));
                Directory.CreateDirectory(directory);
                File.WriteAllBytes(keyFilePath, RandomNumberGenerator.GetBytes(KeySize));
            }

            return new AesDataProtection(File.ReadAllBytes(keyFilePath));
        }

        /// <inheritdoc />
        public byte[] EncryptAsBytes(string plainText)
        {
            Guard.AgainstNull(plainText, nameof(plainText));

            var plain = Encoding.UTF8.GetBytes(plainText);
            var output = new byte[NonceSize + TagSize + plain.Length];
            var nonce = output.AsSpan(0, NonceSize);
            RandomNumberGenerator.Fill(nonce);

            using var aes = new AesGcm(_key, TagSize);
            aes.Encrypt(nonce, plain, output.AsSpan(NonceSize + TagSize), output.AsSpan(NonceSize, TagSize));
            return output;
        }

        /// <inheritdoc />
        public string DecryptAsString(byte[] encrypted)
        {
            Guard.AgainstNull(encrypted, nameof(encrypted));
            if (encrypted.Length < NonceSize + TagSize)
            {
                throw new CryptographicException("The data is too short to have been encrypted by this protector.");
            }

            var plain = new byte[encrypted.Length - NonceSize - TagSize];
            using var aes = new AesGcm(_key, TagSize);
            aes.Decrypt(encrypted.AsSpan(0, NonceSize), encrypted.AsSpan(NonceSize + TagSize), encrypted.AsSpan(NonceSize, TagSize), plain);
            return Encoding.UTF8.GetString(plain);
        }
    }
}
