/*
 * Treats two nullable DateTime values as equal when both are null, or when both have values that
 * match after Truncate with the shared resolution of 10.
 */
using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Server.Common;

namespace Seldavex.PowerTools.Server.Data.Queries.Postgres;

public class PostgresDateTimeComparer : IEqualityComparer<DateTime?>
{
    private const int RESOLUTION = 10;
    public bool Equals(DateTime? x, DateTime? y)
    {
        if (!x.HasValue && !y.HasValue)
        {
            return true;
        }

        if (!x.HasValue || !y.HasValue)
        {
            return false; // if one is null but not both
        }

        return x.Value.Truncate(RESOLUTION) == y.Value.Truncate(RESOLUTION);
    }

    /// <summary>
    /// The hash uses the same truncation as Equals, so values this comparer calls equal hash alike;
    /// null hashes to 0.
    /// </summary>
    public int GetHashCode(DateTime? obj)
    {
        return !obj.HasValue ? 0 : obj.Value.Truncate(RESOLUTION).GetHashCode();
    }
}
