using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace Seldavex.PowerTools;

/// <summary>
/// Extensions for Exceptions
/// </summary>
public static class ExceptionExtensions
{
    /// <summary>
    /// Gets the specified data from the chain of exceptions
    /// </summary>
    /// <param name="exception">The exception the start gathering the data from</param>
    /// <param name="key">The key to get the data from</param>
    public static T GetDataFromChain<T>(this Exception exception, object key)
        where T : struct
    {
        if (key == null)
        {
            // Returns default rather than querying Data with a null key.
            return default;
        }

        for (Exception? ex = exception; ex != null; ex = ex.InnerException)
        {
            if (ex.Data.Contains(key))
            {
                // The search stops at the first exception that holds the key. A value of another
                // type yields default instead of searching deeper inner exceptions.
                if (ex.Data[key] is T t)
                {
                    return t;
                }

                return default;
            }
        }

        return default;
    }

    /// <summary>
    /// Gets a string of messages from all the exceptions.
    /// </summary>
    /// <param name="exception">The exception to retrieve the messages from</param>
    public static string? GetAllMessages(this Exception exception)
    {
        if (exception == null)
        {
            return null;
        }

        StringBuilder msg = new();

        WriteAllMessages(exception, 0, msg);

        // remove trailing blank line
        return msg.ToString().TrimEnd();
    }

    private static void WriteAllMessages(Exception exception, int level, StringBuilder msg)
    {
        if (exception == null)
        {
            throw new ArgumentNullException(nameof(exception));
        }

        if (level < 0)
        {
            throw new ArgumentOutOfRangeException(nameof(level), level, "Must be greater than or equal to zero.");
        }

        if (msg == null)
        {
            throw new ArgumentNullException(nameof(msg));
        }

        // Indent grows with depth: level 0 "", level 1 "> ", level 2 " > ", level 3 "  > ".
        var indent = string.Empty;
        if (level == 1)
        {
            indent = "> ";
        }
        else if (level > 1)
        {
            indent = new string(' ', level - 1) + "> ";
        }

        // Each line of a multi-line message gets the indent, not only the first.
        msg.AppendLine(exception.Message.PrefixEachLine(indent));

        // Loader exceptions are nested one level below the type-load message. Null entries in the
        // array are skipped.
        if (exception is ReflectionTypeLoadException loadException &&
            loadException.LoaderExceptions != null)
        {
            foreach (var layered in loadException.LoaderExceptions)
            {
                if (layered == null)
                {
                    continue;
                }

                WriteAllMessages(layered, level + 1, msg);
            }
        }

        foreach (var layered in exception.InnerExceptions())
        {
            WriteAllMessages(layered, level + 1, msg);
        }
    }

    /// <summary>
    /// Get All Inner Exceptions
    /// </summary>
    /// <param name="exception">The Exception</param>
    public static IEnumerable<Exception> InnerExceptions(this Exception exception)
    {
        if (exception == null)
        {
            yield break;
        }

        // For an AggregateException only its InnerExceptions are listed. Its InnerException is the
        // first of these, so including it as well would report that exception twice. Null entries
        // are skipped.
        if (exception is AggregateException aggregateException)
        {
            foreach (var ex in aggregateException.InnerExceptions)
            {
                if (ex != null)
                {
                    yield return ex;
                }
            }

            yield break;
        }

        if (exception.InnerException != null)
        {
            yield return exception.InnerException;
        }
    }
}
