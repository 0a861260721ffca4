namespace Seldavex.PowerTools.Security
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// <see cref="PasswordOptionsExtensions"/> creates extension methods for the <see cref="PasswordOption"/> enumeration.
    /// </summary>
    public static class PasswordOptionsExtensions
    {
        /// <summary>
        /// These values are combinations of the other flags, not single flags, so they are excluded
        /// from the result.
        /// </summary>
        private static readonly List<PasswordOption> CONVENIENCE_FLAGS = new List<PasswordOption> { PasswordOption.None, PasswordOption.AllOptions };

        /// <summary>
        /// Splits flags into an array of <see cref="PasswordOption"/> flags.
        /// </summary>
        /// <returns><see cref="PasswordOption"/> array where each element is a flag.</returns>
        /// <example>
        /// var passwordOptions = PasswordOption.IncludeNumbers | PasswordOption.IncludeLowerCaseLetters;
        /// var unpackedOptions = passwordOptions.SplitFlags();
        /// </example>
        public static PasswordOption[] SplitFlags(this PasswordOption thisOptions)
        {
            var returnValue = new List<PasswordOption>();

            foreach (PasswordOption v in Enum.GetValues(typeof(PasswordOption)))
            {
                // prevent double counting of convenience flags
                if(CONVENIENCE_FLAGS.Contains(v)) { continue; }

                // HasFlag is true for every flag contained in the value, so a combined value
                // returns each of its single flags once.
                if (thisOptions.HasFlag(v))
                {
                    returnValue.Add(v);
                }
            }
            return returnValue.ToArray();
        }
    }
}
