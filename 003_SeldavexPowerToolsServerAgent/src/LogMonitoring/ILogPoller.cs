using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Agent.LogTracking;
using Seldavex.PowerTools.Server.Common.LogMonitoring;

namespace Seldavex.PowerTools.Server.Agent.LogMonitoring
{
  /// <summary>
  /// Reads a log file from where its tracker transaction left off, and parses and routes what it reads.
  /// </summary>
  public interface ILogPoller
  {
    Task<PollFileResult> PollFileAsync(ILogSource source, ILogFileTrackerTransaction trackerTransaction, CancellationToken cancel);
  }
}
