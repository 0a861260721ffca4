using System;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Common
{
    /// <summary>
    /// Runs a long-lived task and runs it again whenever it fails, until cancelled.
    /// </summary>
    public interface IImportunateTaskRunner
    {
        Task ExecuteAsync(string name, Func<Task> action, CancellationToken cancel);
    }
}
