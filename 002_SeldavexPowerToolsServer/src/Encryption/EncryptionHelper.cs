/*
 * Encrypts a string in two layers: a symmetric key encrypts the value, and the RSA public key from
 * KeyInfo encrypts that key. SymmetricEncrypt picks AES-256-GCM when KeyInfo lists AES256GCM, and
 * TripleDES otherwise. Both paths return the wrapped key and the cipher text as strings in a
 * SymmetricResult. HexStringToByteArray decodes every hex input: the RSA exponent, the modulus and
 * any caller key.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Linq;
using System.Globalization;
using System.Collections.Generic;
using Seldavex.PowerTools.Server.WgServer.Serialization;
using Seldavex.PowerTools.Text;

namespace Seldavex.PowerTools.Server.Encryption
{
    internal sealed class EncryptionHelper
    {
        const int AES_KEYSIZE = 32;
        const int AES_NONCE_SIZE = 12;
        const int AES_TAG_SIZE = 16;
        const string AES_ALGORITHM_NAME = "AES256GCM";
        /// <summary>
        /// Odd-length input gets a leading zero so digits pair up: "abc" becomes "0abc" and yields
        /// 0x0A, 0xBC. Empty input yields an empty array, and a non-hex pair makes byte.Parse throw
        /// FormatException.
        /// </summary>
        internal static byte[] HexStringToByteArray(string input)
        {
            input = input.Length % 2 != 0 ? input.PadLeft(input.Length + 1, '0') : input;
            byte[] HexAsBytes = new byte[input.Length / 2];
            for (int index = 0; index < input.Length / 2; index++)
            {
                byte newByte = byte.Parse(input.Substring(index * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                HexAsBytes[index] = newByte;
            }

            return HexAsBytes;
        }

        /// <summary>
        /// Encrypts the UTF-8 bytes with PKCS#1 v1.5 padding, since fOAEP is false. Any non-null
        /// algorithmName adds the constant "AES256GCM:" prefix, whatever the argument's text.
        /// </summary>
        internal static string AssymmetricEncrypt(string exponent, string modulus, string value, string algorithmName = null)
        {
            var rsaParameters = new RSAParameters
            {
                Exponent = HexStringToByteArray(exponent),
                Modulus = HexStringToByteArray(modulus)
            };

            var csp = new RSACryptoServiceProvider();
            csp.ImportParameters(rsaParameters);

            if (algorithmName != null)
            {
                value = AES_ALGORITHM_NAME + ":" + value;
            }

            return new HexByteString(csp.Encrypt(Encoding.UTF8.GetBytes(value), false)).ToString();
        }

        internal static SymmetricResult SymmetricEncrypt(KeyInfo keyInfo, string value, string key = null)
        {
            // The split is exact and case-sensitive: "AES256GCM, DES" matches, but "DES,
            // AES256GCM" leaves " AES256GCM" with a space and falls to TripleDES.
            if (!string.IsNullOrEmpty(keyInfo.SupportedSymmetricAlgorithms) && keyInfo.SupportedSymmetricAlgorithms.Split(',').Contains(AES_ALGORITHM_NAME))
            {
                return AES256Encrypt(keyInfo, value, key);
            }
            return DESEncrypt(keyInfo, value, key);
        }
        private static SymmetricResult AES256Encrypt(KeyInfo keyInfo, string value, string key = null)
        {
            byte[] keyBytes;
            // Without a caller key, 32 random bytes form the key, and its string form is what gets
            // wrapped below.
            if (key == null)
            {
                keyBytes = new byte[AES_KEYSIZE];
                using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                {
                    rng.GetBytes(keyBytes);
                }
                key = new HexByteString(keyBytes);
            }
            else
            {
                keyBytes = HexStringToByteArray(key);
            }

            var aesGcm = new AesGcm(keyBytes);

            byte[] rawIv = new byte[AES_NONCE_SIZE];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(rawIv);
            }
            ReadOnlySpan<byte> nonce = rawIv;

            ReadOnlySpan<byte> plaintext = Encoding.UTF8.GetBytes(value);
            Span<byte> ciphertext = new Span<byte>(new byte[plaintext.Length]);
            Span<byte> tag = new Span<byte>(new byte[AES_TAG_SIZE]);
            aesGcm.Encrypt(nonce, plaintext, ciphertext, tag, associatedData: default);

            // The output is the nonce, then the cipher text, then the 16-byte tag. A 5-byte
            // plaintext gives 12 + 5 + 16 = 33 bytes.
            var finalCipherText = new byte[AES_NONCE_SIZE + AES_TAG_SIZE + ciphertext.Length];
            rawIv.CopyTo(finalCipherText, 0);
            ciphertext.CopyTo(new Span<byte>(finalCipherText, AES_NONCE_SIZE, ciphertext.Length));
            tag.CopyTo(new Span<byte>(finalCipherText, AES_NONCE_SIZE + ciphertext.Length, tag.Length));

            // The AES key is wrapped with the AES256GCM: prefix, which sets it apart from the
            // unprefixed TripleDES key.
            SymmetricResult result = new SymmetricResult
            {
                Key = AssymmetricEncrypt(keyInfo.Exponent, keyInfo.Modulus, key, AES_ALGORITHM_NAME),
                Value = new HexByteString(finalCipherText).ToString()
            };
            return result;
        }

        private static SymmetricResult DESEncrypt(KeyInfo keyInfo, string value, string key = null)
        {
            using (TripleDES desAlg = TripleDES.Create())
            {
                // CBC with PKCS7 padding fills whole 8-byte blocks, so 5 bytes encrypt to 8 and 8
                // bytes to 16. The eight-zero-byte IV is not written into the output.
                desAlg.Padding = PaddingMode.PKCS7;
                desAlg.Mode = CipherMode.CBC;
                desAlg.IV = new byte[8];

                if (key == null)
                {
                    desAlg.GenerateKey();
                }
                else
                {
                    desAlg.Key = HexStringToByteArray(key);
                }

                var encryptor = desAlg.CreateEncryptor();

                using (var msEncrypt = new MemoryStream())
                {
                    using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    using (var swEncrypt = new StreamWriter(csEncrypt))
                    {
                        // The writer and the crypto stream are disposed before ToArray, which
                        // flushes the final padded block into msEncrypt.
                        swEncrypt.Write(value);
                    }

                    byte[] encrypted = msEncrypt.ToArray();

                    return new SymmetricResult
                    {
                        Key = AssymmetricEncrypt(keyInfo.Exponent, keyInfo.Modulus, new HexByteString(desAlg.Key).ToString()),
                        Value = new HexByteString(encrypted).ToString()
                    };
                }
            }
        }
    }
}
