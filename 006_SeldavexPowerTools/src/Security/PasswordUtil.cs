namespace Seldavex.PowerTools.Security
{
    using System;
    using System.Linq;
    using System.Security.Cryptography;

    /// <summary>
    /// Generates random passwords with a cryptographic random number generator.
    /// </summary>
    public static class PasswordUtil
    {
        private const string Numbers = "0123456789";
        private const string LowerCaseLetters = "abcdefghijklmnopqrstuvwxyz";
        private const string UpperCaseLetters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        private const string Symbols = "!#$%&()*+,-./:;<=>?@[]^_{|}~";

        /// <summary>
        /// Generates a password of <paramref name="length"/> characters drawn from the kinds the options
        /// allow. When the length permits, every allowed kind appears at least once.
        /// </summary>
        public static string GeneratePassword(int length, PasswordOption options)
        {
            Guard.AgainstNumbersLessThanOrEqualToZero(length, nameof(length));

            var characterSets = options.SplitFlags().Select(GetCharacters).ToArray();
            if (characterSets.Length == 0)
            {
                throw new ArgumentException("At least one kind of character must be allowed.", nameof(options));
            }

            var allCharacters = string.Concat(characterSets);
            var password = new char[length];
            for (var i = 0; i < length; i++)
            {
                // The first characters come one from each kind, the rest from all of them.
                var source = i < characterSets.Length ? characterSets[i] : allCharacters;
                password[i] = source[RandomNumberGenerator.GetInt32(source.Length)];
            }

            // Shuffle so the kinds taken first are not always at the start.
            RandomNumberGenerator.Shuffle(password.AsSpan());
            return new string(password);
        }

        private static string GetCharacters(PasswordOption option)
        {
            switch (option)
            {
                case PasswordOption.IncludeNumbers:
                    return Numbers;
                case PasswordOption.IncludeLowerCaseLetters:
                    return LowerCaseLetters;
                case PasswordOption.IncludeUpperCaseLetters:
                    return UpperCaseLetters;
                case PasswordOption.IncludeSymbols:
                    return Symbols;
                default:
                    throw new ArgumentOutOfRangeException(nameof(option), option, null);
            }
        }
    }
}
