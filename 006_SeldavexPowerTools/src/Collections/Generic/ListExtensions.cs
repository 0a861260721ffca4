using System;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Collections.Generic;

/// <summary>
/// Helpers for lists.
/// </summary>
public static class ListExtensions
{
    /// <summary>
    /// The sequence as a read-only list: a list that already is one is returned as it is, any other
    /// sequence is copied.
    /// </summary>
    public static IReadOnlyList<T> AsReadOnlyList<T>(this IEnumerable<T> source)
    {
        Guard.AgainstNull(source, nameof(source));

        return source as IReadOnlyList<T> ?? source.ToList().AsReadOnly();
    }

    /// <summary>
    /// The first item that matches, with its position in <paramref name="index"/>; the default value
    /// and -1 when none matches.
    /// </summary>
    public static T FirstOrDefaultWithIndex<T>(this IList<T> source, Func<T, bool> predicate, out int index)
    {
        Guard.AgainstNull(source, nameof(source));
        Guard.AgainstNull(predicate, nameof(predicate));

        for (index = 0; index < source.Count; index++)
        {
            if (predicate(source[index]))
            {
                return source[index];
            }
        }

        index = -1;
        return default;
    }
}
