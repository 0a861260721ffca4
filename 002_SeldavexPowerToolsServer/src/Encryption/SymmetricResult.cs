/*
 * Holds the two strings EncryptionHelper returns: the wrapped key and the cipher text.
 */
namespace Seldavex.PowerTools.Server.Encryption
{
    internal struct SymmetricResult
    {
        public string Key;
        public string Value;
    }
}
