/*
 * Helpers for the Roles enum: splitting a combined value into its set flags, and getting a role's
 * display name and integer id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Globalization;

namespace Seldavex.PowerTools.Server.Data.Models
{
    public static class RolesExtensions
    {
        /// <summary>
        /// A member with value zero, if the enum defines one, is always yielded because HasFlag is
        /// true for zero.
        /// </summary>
        private static IEnumerable<Enum> GetFlags(Enum input)
        {
            foreach (var value in Enum.GetValues(input.GetType() /*because input may actually not be of the source type*/))
                if (value != null && input.HasFlag((Enum) value))
                    yield return (Enum) value;
        }

        public static Roles[] Split(this Roles roles)
            => GetFlags(roles).Cast<Roles>().ToArray();

        public static string ToRoleName(this Roles role)
            => role.DisplayName();

        /// <summary>
        /// Converts through the enum's underlying value, formatted with PTCulture.Default.
        /// </summary>
        public static int ToRoleId(this Roles role)
            => Convert.ToInt32(role, PTCulture.Default);
    }
}
