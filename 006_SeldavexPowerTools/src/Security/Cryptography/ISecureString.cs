namespace Seldavex.PowerTools.Security.Cryptography
{
    /// <summary>
    /// A secret held in encrypted form, readable in clear text only on request.
    /// </summary>
    public interface ISecureString
    {
        /// <summary>The encrypted value, as Base64 text, fit for storing.</summary>
        string Encrypted { get; }

        /// <summary>The clear text value.</summary>
        string Decrypted { get; }

        /// <summary>True when the value this instance was created from was already encrypted.</summary>
        bool IsOriginalValueEncrypted { get; }
    }
}
