namespace Seldavex.PowerTools.Security
{
    using System;

    /// <summary>
    /// Kinds of characters a generated password may hold.
    /// </summary>
    [Flags]
    public enum PasswordOption
    {
        None = 0,
        IncludeNumbers = 1,
        IncludeLowerCaseLetters = 2,
        IncludeUpperCaseLetters = 4,
        IncludeSymbols = 8,
        AllOptions = IncludeNumbers | IncludeLowerCaseLetters | IncludeUpperCaseLetters | IncludeSymbols
    }
}
