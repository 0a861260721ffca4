/*
 * Holds one hist_schedules row. It is a copy of a schedule's timing and priority settings taken
 * when an event happened, and it can link back to the live Schedule.
 */
using System;

#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2021_1
{
    internal partial class HistSchedule
    {
        public int Id { get; set; }
        public int? ScheduleId { get; set; }
        public string Name { get; set; }
        public int? MinuteInterval { get; set; }
        public int? ScheduleType { get; set; }
        public int? StartAtMinute { get; set; }
        public int? EndAtMinute { get; set; }
        public DateTime? EndScheduleAt { get; set; }
        public bool? IsSerial { get; set; }
        public int? DayOfMonthMask { get; set; }
        public int? DayOfWeekMask { get; set; }
        public int? Priority { get; set; }
        public int? ScheduledAction { get; set; }

        /// <summary>
        /// This navigation is filled through ScheduleId. It stays empty when that key has been
        /// cleared after the schedule was deleted.
        /// </summary>
        public virtual Schedule Schedule { get; set; }
    }
}
