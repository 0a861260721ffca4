using System;
using System.Threading.Tasks;

namespace Seldavex.PowerTools;

/// <summary>
/// Extension helpers that adapt delegates: wrapping a void action as a function, or running it on
/// the thread pool.
/// </summary>
public static class ActionExtensions
{
    /// <summary>Converts an void Action to a TResult Func</summary>
    /// <typeparam name="TResult">The type of the new result.</typeparam>
    /// <param name="action">An Action.</param>
    /// <param name="result">The result value.</param>
    /// <returns>A Func that encapsulates the Action.</returns>
    public static Func<TResult> ToFunc<TResult>(this Action action, TResult result)
    {
        Guard.AgainstNull(action, nameof(action));
        // The result is captured once, so every call returns the same value; a reference-type
        // result is the same instance each time.
        return () => { action(); return result; };
    }

    /// <summary>Converts an void Action to a TResult Func</summary>
    /// <typeparam name="T">The type of the parameters accepted by the action.</typeparam>
    /// <typeparam name="TResult">The type of the new result.</typeparam>
    /// <param name="action">An Action.</param>
    /// <param name="result">The result value.</param>
    /// <returns>A Func that encapsulates the Action with one parameter.</returns>
    public static Func<T, TResult> ToFunc<T, TResult>(this Action<T> action, TResult result)
    {
        Guard.AgainstNull(action, nameof(action));
        return t => { action(t); return result; };
    }

    /// <summary>
    /// Processes a delegate asynchronously on a threadpool thread.
    /// </summary>
    /// <param name="action">The action to perform asynchronously</param>
    public static Task InvokeAsync(this Action action)
    {
        Guard.AgainstNull(action, nameof(action));
        // An exception thrown by the action is not raised here; it surfaces on the returned task.
        return Task.Run(action);
    }
}
