/*
 * Start offset, optional end and interval entries of a schedule.
 */
using System;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface IScheduleFrequencyDetails
    {
        TimeSpan Start { get; }

        TimeSpan? End { get; }

        IScheduleInterval[] Intervals { get; }
    }
}
