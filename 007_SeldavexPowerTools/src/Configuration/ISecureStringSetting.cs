using Seldavex.PowerTools.Security.Cryptography;

namespace Seldavex.PowerTools.Configuration
{
    /// <summary>
    /// A strongly-typed setting that holds a secure string.
    /// </summary>
    public class ISecureStringSetting : Setting<ISecureString>
    {
        /// <summary>
        /// Kept so Parse and Serialize protect values with the same protector given at
        /// construction.
        /// </summary>
        private readonly IDataProtection _dataProtection;

        /// <summary>
        /// Initializes a new instance of the <see cref="ISecureStringSetting"/> class.
        /// </summary>
        /// <param name="key">The setting key.</param>
        /// <param name="dataProtection">The data protector to use when storing values.</param>
        /// <param name="defaultValue">The default setting value.</param>
        public ISecureStringSetting(string key, IDataProtection dataProtection, string defaultValue = null)
            : base(key, !string.IsNullOrEmpty(defaultValue) ? ProtectedString.Create(defaultValue, dataProtection) : null)
        {
            // Protect against a null data protector.
            Guard.AgainstNull(dataProtection, nameof(dataProtection));
                
            _dataProtection = dataProtection;
        }

        /// <inheritdoc />
        protected override ISecureString Parse(string text)
        {
            // Blank or whitespace text reads as no password rather than an empty protected value.
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }

            return ProtectedString.Create(text, _dataProtection);
        }

        /// <inheritdoc />
        public override object Serialize(object value)
        {
            // Plain strings are encrypted before storing, so a raw password never reaches the
            // store in clear text.
            switch (value)
            {
                case null:
                    return null;
                // An empty string is stored as null, matching how Parse treats blank text.
                case string stringValue when string.IsNullOrEmpty(stringValue):
                    return null;
                case string stringValue:
                    // Encrypt the string value
                    return this.Serialize(ProtectedString.Create(stringValue, _dataProtection));
                case ISecureString secureString:
                    return this.Serialize(secureString);
                default:
                    // Unsupported types are dropped and stored as null rather than throwing.
                    return null; // Unknown object type
            }
        }

        /// <inheritdoc />
        public override object Serialize(ISecureString value)
            => value?.Encrypted;
    }
}
