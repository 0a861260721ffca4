/*
 * Small Guid helpers that format a Guid for URLs and treat the all-zero Guid the same as null.
 */
using System;

namespace Seldavex.PowerTools.Server.Extensions
{
    public static class GuidExtensions
    {
        public static string ToUrlSegment(this Guid guid)
        {
            // "D" gives 32 hex digits in hyphenated groups, without braces.
            return guid.ToString("D");
        }

        public static bool IsEmpty(this Guid guid)
        {
            return guid == Guid.Empty;
        }

        public static bool IsNullOrEmpty(this Guid? guid)
        {
            // Null short-circuits the check, so .Value is read only when a value is present.
            return guid == null || guid.Value.IsEmpty();
        }
    }
}
