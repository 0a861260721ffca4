/*
 * Summary of a schedule: id, name, frequency, type, priority, next run time, and creation and
 * update timestamps.
 */
using System;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface IScheduleListItem
    {
        DateTime CreatedTimestampUtc { get; }

        ScheduleFrequencies Frequency { get; }

        Guid Id { get; }

        string Name { get; }

        DateTime NextRunTimestampUtc { get; }

        int Priority { get; }

        ScheduleTypes Type { get; }

        DateTime UpdatedTimestampUtc { get; }
    }
}
