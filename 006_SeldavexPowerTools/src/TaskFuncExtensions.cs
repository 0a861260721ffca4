using System;
using System.Threading.Tasks;

namespace Seldavex.PowerTools;

/// <summary>
/// Helpers for asynchronous delegates.
/// </summary>
public static class TaskFuncExtensions
{
    /// <summary>
    /// Turns an action without a result into one that, once it has completed, gives <paramref name="result"/>,
    /// so it can be passed where a <c>Func&lt;T, Task&lt;TResult&gt;&gt;</c> is needed.
    /// </summary>
    public static Func<T, Task<TResult>> WithResult<T, TResult>(this Func<T, Task> action, TResult result)
    {
        Guard.AgainstNull(action, nameof(action));

        return async arg =>
        {
            await action(arg).ConfigureAwait(false);
            return result;
        };
    }
}
