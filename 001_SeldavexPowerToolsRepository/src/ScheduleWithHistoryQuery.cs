using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Npgsql;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data;

namespace Seldavex.PowerTools.Repository
{
    /// <summary>
    /// Reads schedules with their history: the live schedules row and every hist_schedules
    /// snapshot, dated by the earliest historical event that refers to it. With no ScheduleIds
    /// every schedule is read.
    /// </summary>
    public class ScheduleWithHistoryQuery : IDbQuery<List<ScheduleWithHistoryQuery.Schedule>>
    {
        public List<int> ScheduleIds { get; } = new List<int>();

        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            cmd.CommandType = CommandType.Text;
            if (ScheduleIds.Count > 0)
            {
                cmd.Parameters.Add(new NpgsqlParameter("scheduleIds", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.Integer) { Value = ScheduleIds.ToArray() });
            }

            var s = ScheduleIds.Count > 0 ? @"where s.id = any(@scheduleIds)" : string.Empty;
            var h = ScheduleIds.Count > 0 ? @"and hs.schedule_id = any(@scheduleIds)" : string.Empty;

            // Read relies on the order: each schedule's rows together, the live row (source 0)
            // first, then the history rows in time order.
            cmd.CommandText = $@"
with __s as (
    select s.id,
           s.luid,
           s.name,
           s.schedule_type,
           s.day_of_week_mask,
           s.day_of_month_mask,
           s.start_at_minute,
           s.minute_interval,
           s.end_at_minute,
           s.end_schedule_at,
           s.created_at,
           s.updated_at as history_at,
           0 as __source_table
    from public.schedules s
    {s}
    union all
    select hs.schedule_id,
           s.luid,
           hs.name,
           hs.schedule_type,
           hs.day_of_week_mask,
           hs.day_of_month_mask,
           hs.start_at_minute,
           hs.minute_interval,
           hs.end_at_minute,
           hs.end_schedule_at,
           s.created_at,
           min(he.created_at),
           1
    from public.hist_schedules hs
    join public.historical_events he on he.hist_schedule_id = hs.id
    left join public.schedules s on s.id = hs.schedule_id
    where hs.schedule_id is not null
      {h}
    group by hs.id, hs.schedule_id, s.luid, s.created_at
)
select *
from __s
order by id, __source_table, history_at;
";
        }

        public List<Schedule> Read(IDataReader reader)
        {
            var result = new List<Schedule>();
            var current = default(Schedule);

            while (reader.Read())
            {
                var scheduleId = reader.GetInt32("id");
                var fromHistory = reader.GetInt32("__source_table") == 1;

                if (current?.Id != scheduleId)
                {
                    current = new Schedule
                    {
                        Id = scheduleId,
                        Luid = reader.GetNullableGuid("luid"),
                        CreatedAt = reader.GetNullableDateTimeUtc("created_at"),
                        // A schedule whose first row is a history row has no live row left.
                        IsDeleted = fromHistory,
                    };
                    result.Add(current);
                }

                current.History.Add(new HistoricalState
                {
                    CreatedAt = reader.GetNullableDateTimeUtc("history_at"),
                    Name = reader.GetString("name"),
                    ScheduleType = reader.GetNullableInt32("schedule_type"),
                    DayOfWeekMask = reader.GetNullableInt32("day_of_week_mask"),
                    DayOfMonthMask = reader.GetNullableInt32("day_of_month_mask"),
                    StartAtMinute = reader.GetNullableInt32("start_at_minute"),
                    MinuteInterval = reader.GetNullableInt32("minute_interval"),
                    EndAtMinute = reader.GetNullableInt32("end_at_minute"),
                    EndScheduleAt = reader.GetNullableDateTimeUtc("end_schedule_at"),
                });
            }

            return result;
        }

        public record Schedule
        {
            public int Id { get; set; }

            public Guid? Luid { get; set; }

            public DateTime? CreatedAt { get; set; }

            public bool IsDeleted { get; set; }

            /// <summary>
            /// The live state first (unless deleted), then the recorded states in time order.
            /// </summary>
            public List<HistoricalState> History { get; } = new List<HistoricalState>();
        }

        public record HistoricalState
        {
            public DateTime? CreatedAt { get; set; }
            public string Name { get; set; }
            public int? ScheduleType { get; set; }
            public int? DayOfWeekMask { get; set; }
            public int? DayOfMonthMask { get; set; }
            public int? StartAtMinute { get; set; }
            public int? MinuteInterval { get; set; }
            public int? EndAtMinute { get; set; }
            public DateTime? EndScheduleAt { get; set; }
        }
    }
}
