/*
 * Holds the totals for one file poll: the source, the bytes and lines read, the total time taken
 * and the part of it spent routing.
 */
using System;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.LogMonitoring;

namespace Seldavex.PowerTools.Server.Agent.LogMonitoring
{
  public class PollFileResult
  {
    public PollFileResult(ILogSource source, ulong bytes, ulong lines, TimeSpan totalTime, TimeSpan routingTime)
    {
      Source = Guard.AgainstNull(source, nameof(source));
      TotalBytesRead = bytes;
      TotalLinesRead = lines;
      TotalTime = totalTime;
      RoutingTime = routingTime;
    }

    public ILogSource Source { get; }

    public ulong TotalBytesRead { get; }

    public ulong TotalLinesRead { get; }

    public TimeSpan TotalTime { get; }

    public TimeSpan RoutingTime { get; set; }

    /// <summary>
    /// Used for polls that read nothing, such as a poll cancelled at the start or a file with no
    /// changes; the counts and routing time are zero.
    /// </summary>
    public static PollFileResult Zero(ILogSource source, TimeSpan totalTime)
    {
      return new PollFileResult(source, 0, 0, totalTime, TimeSpan.Zero);
    }
  }
}
