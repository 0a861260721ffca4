/*
 * Repeats an async operation up to a fixed number of tries, waiting a fixed delay between tries.
 * The generic overload wraps a call that produces a result and decides when to stop.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Interfaces;

public static class RetryHelper
{
    /// <summary>
    /// Results that do not implement IDeserializedResult count as having no deserialization error.
    /// </summary>
    private static bool HasDeserializationError(IResult result) => (result as IDeserializedResult)?.ErrorDeserializingData ?? false;

    public static async Task<TResult> RetryAsync<TResult>(Func<Task<TResult>> action, Func<TResult, bool> stop, int maxTries, TimeSpan waitTime, CancellationToken cancel) where TResult: IResult
    {
        TResult result = default;
        await RetryAsync( async () =>
        {
            result = await action().ConfigureAwait(false);
            // A null stop counts as false. The result of the last attempt is returned even if it
            // failed.
            return result.Success || (stop?.Invoke(result) ?? false) || HasDeserializationError(result);

        }, maxTries, waitTime, cancel).ConfigureAwait(false);
        return result;
    }

    public static async Task RetryAsync(Func<Task<bool>> action, int maxTries, TimeSpan waitTime, CancellationToken cancel)
    {
        if (action is null)
            throw new ArgumentNullException(nameof(action));
        if (maxTries < 1)
            throw new ArgumentOutOfRangeException(nameof(maxTries), maxTries, @"maxTries must be greater than or equal to one");

        var tries = 0;
        while (true)
        {
            tries += 1;
            try
            {
                // With maxTries 3 and three false returns, the action runs three times with two
                // waits. An exception on the last try is rethrown.
                if (await action().ConfigureAwait(false) || tries == maxTries)
                    break;
                await Task.Delay(waitTime, cancel).ConfigureAwait(false);
            }
            catch (Exception)
            {
                if (tries == maxTries)
                    throw;
                await Task.Delay(waitTime, cancel).ConfigureAwait(false);
            }
        }
    }
}
