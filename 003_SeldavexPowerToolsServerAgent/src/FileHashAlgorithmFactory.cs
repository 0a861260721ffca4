using System;
using System.Security.Cryptography;
using Seldavex.PowerTools.Text;

namespace Seldavex.PowerTools.Server.Agent
{
    /// <summary>
    /// Internal factory for the file hashing algorithm used in production between the agent and master.
    /// </summary>
    internal static class FileHashAlgorithmFactory
    {
        /// <summary>
        /// Gets a cryptographic hash algorithm value usable for file hashes.
        /// </summary>
        /// <returns>Cryptographic hash algorithm value.</returns>
        public static HashAlgorithm Create() => MD5.Create();

        /// <summary>
        /// The hex string of the hash of zero bytes, computed once and cached for the process.
        /// </summary>
        public static string EmptyHash => _emptyHash.Value;

        private static readonly Lazy<string> _emptyHash = new Lazy<string>(() =>
        {
            HashAlgorithm h = Create();
            // ComputeHash fills h.Hash, which is read on the next line.
            h.ComputeHash(Array.Empty<byte>());

            // The hash is formatted through HexByteString, so it can be compared as text with
            // other hashes formatted the same way.
            return (string)new HexByteString(h.Hash);
        });
    }
}
