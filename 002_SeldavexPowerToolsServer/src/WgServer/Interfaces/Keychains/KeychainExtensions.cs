/*
 * Keychain helpers: an emptiness test, and encryption of the full, unmasked keychain XML.
 */
#nullable enable

using System.Linq;
using Seldavex.PowerTools.Server.Encryption;
using Seldavex.PowerTools.Server.WgServer.Serialization;
using Seldavex.PowerTools.Server.WgServer.Interfaces.Connections;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces.Keychains
{
    public static class KeychainExtensions
    {
        public static bool IsNullOrEmpty(this IKeychain keychain)
        {
            // Extension methods can be called on a null reference, so a null keychain counts as
            // empty instead of throwing.
            if (keychain == null)
            {
                return true;
            }

            return !keychain.Connections().Any();
        }

        internal static SymmetricResult? Encrypt(this IKeychain keychain, KeyInfo keyInfo)
        {
            if (keychain.IsNullOrEmpty())
            {
                // A null or empty keychain yields no encryption result at all, rather than an
                // encrypted empty string.
                return null;
            }

            // Don't want to mask the sensitive data when encrypting, so masking parameter is false here
            return EncryptionHelper.SymmetricEncrypt(keyInfo, keychain.BuildKeychainXml(maskSensitiveData: false), null);
        }
    }
}
