/*
 * Converts an ISchedule into the create and update request bodies from Schedules. Both builders
 * copy the same scalar fields and share BuildFrequencyDetails, so frequency data is mapped the
 * same way in both. The create body also copies Type, while the update body leaves it at
 * ScheduleType's default.
 */
using System.Linq;
using static Seldavex.PowerTools.Server.Rest.Serialization.Schedules;

namespace Seldavex.PowerTools.Server.Rest.Serialization
{
    internal static class IScheduleExtensions
    {
        internal static CreateRequest ToCreateRequest(this Rest.Interfaces.ISchedule schedule)
        {
            var result = new CreateRequest() { 
                Schedule = new ScheduleType()
                {
                    Name = schedule.Name,
                    Priority = schedule.Priority,
                    Frequency = schedule.Frequency,
                    FrequencyDetails = schedule.BuildFrequencyDetails(),
                    ExecutionOrder = schedule.ExecutionOrder,
                    Type = schedule.Type
                }};

            return result;
        }

        internal static UpdateRequest ToUpdateRequest(this Rest.Interfaces.ISchedule schedule)
        {
            var result = new UpdateRequest
            {
                Schedule = new ScheduleType()
                {
                    Name = schedule.Name,
                    Priority = schedule.Priority,
                    Frequency = schedule.Frequency,
                    FrequencyDetails = schedule.BuildFrequencyDetails(),
                    ExecutionOrder = schedule.ExecutionOrder,
                }
            };

            return result;
        }

        /// <summary>
        /// Copies start and end, then projects each interval into an IntervalType in the same
        /// order, so two intervals in yield a two-element Interval array. FrequencyDetails and its
        /// Intervals must be non-null, because their members and Select are used on them directly.
        /// </summary>
        private static FrequencyDetailsType BuildFrequencyDetails(this Rest.Interfaces.ISchedule schedule)
        {
            var result = new FrequencyDetailsType()
            {
                Start = schedule.FrequencyDetails.Start,
                End = schedule.FrequencyDetails.End,
                Intervals = new FrequencyDetailsType.IntervalsType()
                {
                    Interval = schedule.FrequencyDetails.Intervals
                            .Select(i => new FrequencyDetailsType.IntervalsType.IntervalType()
                            {
                                Hours = i.Hours,
                                Minutes = i.Minutes,
                                DayOfWeek = i.DayOfWeek,
                                DayOfMonth = i.DayOfMonth
                            })
                            .ToArray()
                }
            };

            return result;
        }
    }
}
