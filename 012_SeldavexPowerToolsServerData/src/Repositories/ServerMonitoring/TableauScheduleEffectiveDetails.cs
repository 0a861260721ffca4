using System;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    /// <summary>
    /// The schedule a task of a content ran on over one period (from <see cref="EffectiveAt"/> until
    /// <see cref="EndedAt"/>, open-ended when null).
    /// </summary>
    public class TableauScheduleEffectiveDetails
    {
        public TableauScheduleEffectiveDetails(DateTime effectiveAt, DateTime? endedAt, TableauTaskState taskState,
            TableauScheduleState scheduleState, TableauScheduleType scheduleType, int dayOfWeekMask, int dayOfMonthMask,
            int startAtMinute, int endAtMinute, int minuteInterval, DateTime? endScheduleAt, DateTime? taskCreatedAt, string timeZoneId)
        {
            EffectiveAt = effectiveAt;
            EndedAt = endedAt;
            TaskState = taskState;
            ScheduleState = scheduleState;
            ScheduleType = scheduleType;
            DayOfWeekMask = dayOfWeekMask;
            DayOfMonthMask = dayOfMonthMask;
            StartAtMinute = startAtMinute;
            EndAtMinute = endAtMinute;
            MinuteInterval = minuteInterval;
            EndScheduleAt = endScheduleAt;
            TaskCreatedAt = taskCreatedAt;
            TimeZoneId = timeZoneId;
        }

        public DateTime EffectiveAt { get; }
        public DateTime? EndedAt { get; }
        public TableauTaskState TaskState { get; }
        public TableauScheduleState ScheduleState { get; }
        public TableauScheduleType ScheduleType { get; }
        public int DayOfWeekMask { get; }
        public int DayOfMonthMask { get; }
        public int StartAtMinute { get; }
        public int EndAtMinute { get; }
        public int MinuteInterval { get; }
        public DateTime? EndScheduleAt { get; }
        public DateTime? TaskCreatedAt { get; }
        public string TimeZoneId { get; }
    }
}
