using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Extensions;

/// <summary>
/// Picking the first value that is set.
/// </summary>
public static class FirstNonNullExtensions
{
    /// <summary>The first value that is not null, or null.</summary>
    public static T? FirstNonNull<T>(this IEnumerable<T?> source) where T : struct
        => source.FirstOrDefault(x => x.HasValue);

    /// <summary>The first item that is not null, or null.</summary>
    public static T FirstNonNull<T>(this IEnumerable<T> source) where T : class
        => source.FirstOrDefault(x => x != null);
}
