using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Common
{
    public static class TaskHelper
    {
        /// <summary>
        /// Starts every task with a shared token and waits for all; when one faults, the others are cancelled and the fault is rethrown.
        /// </summary>
        public static async Task WhenAllWithPeerCancellationOnFault(IEnumerable<Func<CancellationToken, Task>> taskFactories, CancellationToken cancel)
        {
            using var peers = CancellationTokenSource.CreateLinkedTokenSource(cancel);
            var tasks = taskFactories.Select(factory => Task.Run(() => factory(peers.Token), peers.Token)).ToList();
            foreach (var task in tasks)
            {
                _ = task.ContinueWith(_ => peers.Cancel(), CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.Default);
            }

            try
            {
                await Task.WhenAll(tasks);
            }
            catch (OperationCanceledException) when (!cancel.IsCancellationRequested)
            {
                // A peer was cancelled because another faulted: report the fault, not the cancellation.
                var fault = tasks.FirstOrDefault(t => t.IsFaulted)?.Exception?.InnerException;
                if (fault != null)
                {
                    throw fault;
                }
                throw;
            }
        }
    }
}
