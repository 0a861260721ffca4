using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools;

/// <summary>
/// Helpers for sequences and collections.
/// </summary>
public static class IEnumerableExtensions
{
    /// <summary>True when the sequence is null or has no items.</summary>
    public static bool IsNullOrEmpty<T>(this IEnumerable<T> source) => source == null || !source.Any();

    /// <summary>The items that are not null.</summary>
    public static IEnumerable<T> ExceptNulls<T>(this IEnumerable<T> source) => source.Where(x => x != null);

    /// <summary>The values of the items that are not null.</summary>
    public static IEnumerable<T> ExceptNulls<T>(this IEnumerable<T?> source) where T : struct
        => source.Where(x => x.HasValue).Select(x => x.Value);

    /// <summary>Adds every item to the collection.</summary>
    public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
    {
        Guard.AgainstNull(collection, nameof(collection));
        Guard.AgainstNull(items, nameof(items));

        foreach (var item in items)
        {
            collection.Add(item);
        }
    }

    /// <summary>
    /// Runs the action on consecutive batches of at most <paramref name="batchSize"/> items, one batch
    /// after the other.
    /// </summary>
    public static async Task BatchAsync<T>(this IEnumerable<T> source, int batchSize, Func<IReadOnlyList<T>, Task> action, CancellationToken cancel = default)
    {
        Guard.AgainstNull(source, nameof(source));
        Guard.AgainstNumbersLessThanOrEqualToZero(batchSize, nameof(batchSize));
        Guard.AgainstNull(action, nameof(action));

        foreach (var batch in source.Chunk(batchSize))
        {
            cancel.ThrowIfCancellationRequested();
            await action(batch).ConfigureAwait(false);
        }
    }

    /// <summary>
    /// Sorts the numbers, drops repeats and groups runs of consecutive numbers into ranges:
    /// {1, 2, 3, 7, 9, 10} gives (1, 3), (7, 7), (9, 10).
    /// </summary>
    public static IEnumerable<(long start, long end)> SortAndGroupIntoContiguousRanges(this IEnumerable<long> source)
    {
        Guard.AgainstNull(source, nameof(source));

        long? start = null;
        long end = 0;
        foreach (var value in source.Distinct().OrderBy(x => x))
        {
            if (start.HasValue && value == end + 1)
            {
                end = value;
                continue;
            }

            if (start.HasValue)
            {
                yield return (start.Value, end);
            }

            start = value;
            end = value;
        }

        if (start.HasValue)
        {
            yield return (start.Value, end);
        }
    }

    /// <summary>The first string that is not null or empty, or null.</summary>
    public static string FirstNonEmptyOrDefault(this IEnumerable<string> source)
        => source.FirstOrDefault(x => !string.IsNullOrEmpty(x));
}
