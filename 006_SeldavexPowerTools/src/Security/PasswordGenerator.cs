namespace Seldavex.PowerTools.Security
{
    using Seldavex.PowerTools.Security.Cryptography;

    /// <summary>
    /// <see cref="PasswordGenerator"/> Generates passwords as <see cref="ISecureString"/> instances.
    /// </summary>
    public class PasswordGenerator : IPasswordGenerator
    {
        /// <summary>
        /// Default length of a generated password.
        /// </summary>
        public const int DefaultPasswordLength = 32;
        private readonly IDataProtection _dataProtection;

        /// <summary>
        /// Creates a new instance of the password generator.
        /// </summary>
        /// <param name="dataProtection"><see cref="IDataProtection"/> instance used to encrypt the generated password.</param>
        public PasswordGenerator(IDataProtection dataProtection)
        {
            this._dataProtection = Guard.AgainstNull(dataProtection, nameof(dataProtection));
        }

        /// <summary>
        /// Generates a password.
        /// </summary>
        /// <param name="length">Optional: Length of the generate password. Default is <see cref="DefaultPasswordLength"/>.</param>
        /// <param name="options"><see cref="PasswordOption"/> flags that indicate what type of characters should
        /// be allowed to be used when creating the password.
        /// </param>
        /// <returns>A generated password as an instance of <see cref="ProtectedString"/>.</returns>
        public ISecureString GeneratePassword(int length = DefaultPasswordLength, PasswordOption options = PasswordOption.AllOptions)
        {
            // The plain password is encrypted by the data protection instance as soon as it is
            // created, and only the protected wrapper is returned.
            return ProtectedString.FromDecrypted(PasswordUtil.GeneratePassword(length, options), this._dataProtection);
        }
    }
}
