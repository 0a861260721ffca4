using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Agent.LogMonitoring
{
  /// <summary>
  /// Watches a set of log files and forwards what is written to them until cancelled.
  /// </summary>
  public interface ILogWatcher
  {
    Task StartWatchingAsync(CancellationToken appCancelToken);
  }
}
