/*
 * Runs a PostgreSQL query that finds, for a set of workbooks and data sources, each time span in
 * which a task used one version of a schedule, and groups the rows by content. SetupDbCommand
 * binds the content ids and the start time as parameters. It builds the SQL text from table and
 * column names quoted by the query helper. Read then walks the rows in the order the SQL sorts
 * them. ContentIds and StartingAt are read only in SetupDbCommand, so they must be set before it
 * is called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using NpgsqlTypes;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    /// <summary>
    /// The result maps each content id to its effective schedule spans, kept in the order the rows
    /// arrive.
    /// </summary>
    public class TableauScheduleEffectiveDetailsByContentQuery : IDbQuery<Dictionary<TableauContentId, List<TableauScheduleEffectiveDetails>>>
    {
        private readonly IQueryHelper _qh;
        
        /// <summary>
        /// Spans that ended at or before this instant are dropped. Spans with no end are always
        /// kept.
        /// </summary>
        public DateTime StartingAt { get; set; }
        /// <summary>
        /// Each id goes into the workbook array if it has a workbook id, and into the data source
        /// array if it has a data source id. An id with neither adds nothing.
        /// </summary>
        public HashSet<TableauContentId> ContentIds { get; } = new HashSet<TableauContentId>();

        public TableauScheduleEffectiveDetailsByContentQuery(IQueryHelper queryHelper)
        {
            _qh = queryHelper;
        }

        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            // An empty array makes the matching "= any" test false, so that column selects no
            // tasks.
            cmd.Parameters.Add(new Npgsql.NpgsqlParameter("workbookIds", NpgsqlDbType.Array | NpgsqlDbType.Bigint) { Value = ContentIds.Where(x => x.WorkbookId.HasValue).Select(x => x.WorkbookId.Value).ToArray() });
            cmd.Parameters.Add(new Npgsql.NpgsqlParameter("dataSourceIds", NpgsqlDbType.Array | NpgsqlDbType.Bigint) { Value = ContentIds.Where(x => x.DataSourceId.HasValue).Select(x => x.DataSourceId.Value).ToArray() });
            cmd.Parameters.Add(new Npgsql.NpgsqlParameter("startingAt", NpgsqlDbType.TimestampTZ) { Value = StartingAt.EnsureUtcKind() });
            // Each task history row ends at the next history row for the same workbook and data
            // source pair, or at the task's deletion, whichever comes first. Each schedule history
            // row ends the same way within its schedule. PostgreSQL's least ignores nulls, so a
            // null end means the row is still open. The final join keeps overlapping pairs and
            // reports their intersection. For example, a task row from 10:00 to 14:00 and a
            // schedule version from 12:00 with no end give a span from 12:00 to 14:00.
            cmd.CommandText = $@"
with tasks as (
    select
        {_qh.QuotedColumnListWithPrefix("t", "WorkbookId", "DataSourceId")},
        {_qh.QuoteColumnWithPrefix("t", "CreatedAt")} as ""TaskCreatedAt"",
        {_qh.QuotedColumnListWithPrefix("th", "ScheduleId", "State", "CreatedAt")},
        least({_qh.QuoteColumnWithPrefix("t", "DeletedAt")}, lead({_qh.QuoteColumnWithPrefix("th", "CreatedAt")}, 1) over (partition by {_qh.QuoteColumnWithPrefix("t", "WorkbookId")}, {_qh.QuoteColumnWithPrefix("t", "DataSourceId")} order by {_qh.QuoteColumnWithPrefix("th", "CreatedAt")})) as ""EndedAt"",
        {_qh.QuotedColumnListWithPrefix("s", "TimeZoneId")} as ""TimeZoneId""
    from {_qh.QuoteTable("TableauTask")} t
    join {_qh.QuoteTable("ServerEnvironment")} s on {_qh.QuoteColumnWithPrefix("s", "Id")} = {_qh.QuoteColumnWithPrefix("t", "EnvironmentId")} 
    join {_qh.QuoteTable("TableauTaskHistory")} th on {_qh.QuoteColumnWithPrefix("th", "TaskId")} = {_qh.QuoteColumnWithPrefix("t", "Id")}
    where ({_qh.QuoteColumnWithPrefix("t", "WorkbookId")} = any(@workbookIds)
           or {_qh.QuoteColumnWithPrefix("t", "DataSourceId")} = any(@dataSourceIds))
),
schedules as (
    select
        {_qh.QuotedColumnListWithPrefix("sh", "ScheduleId", "State", "CreatedAt", "MinuteInterval", "ScheduleType", "EndAtMinute", "StartAtMinute", "EndScheduleAt", "DayOfWeekMask", "DayOfMonthMask")},
        least({_qh.QuoteColumnWithPrefix("s", "DeletedAt")}, lead({_qh.QuoteColumnWithPrefix("sh", "CreatedAt")}, 1) over (partition by {_qh.QuoteColumnWithPrefix("sh", "ScheduleId")} order by {_qh.QuoteColumnWithPrefix("sh", "CreatedAt")})) as ""EndedAt""
    from {_qh.QuoteTable("TableauScheduleHistory")} sh
    join {_qh.QuoteTable("TableauSchedule")} s on {_qh.QuoteColumnWithPrefix("sh", "ScheduleId")} = {_qh.QuoteColumnWithPrefix("s", "Id")}
    where {_qh.QuoteColumnWithPrefix("sh", "ScheduleId")} in (select {_qh.QuoteColumn("ScheduleId")} from tasks)
)
select
        tasks.""WorkbookId"",
        tasks.""DataSourceId"",
        tasks.""State"" as ""TaskState"",
        tasks.""TaskCreatedAt"",        
        schedules.""State"" as ""ScheduleState"",
        greatest(tasks.""CreatedAt"", schedules.""CreatedAt"") as ""CreatedAt"",
        least(tasks.""EndedAt"", schedules.""EndedAt"") as ""EndedAt"",
        schedules.""ScheduleType"",
        schedules.""MinuteInterval"",
        schedules.""StartAtMinute"",
        schedules.""EndAtMinute"",
        schedules.""DayOfWeekMask"",
        schedules.""DayOfMonthMask"",
        schedules.""EndScheduleAt"",
        tasks.""TimeZoneId""
from tasks
join schedules on tasks.""ScheduleId"" = schedules.""ScheduleId"" and tstzrange(tasks.""CreatedAt"", tasks.""EndedAt"") && tstzrange(schedules.""CreatedAt"", schedules.""EndedAt"")
where (least(tasks.""EndedAt"", schedules.""EndedAt"") is null
       or least(tasks.""EndedAt"", schedules.""EndedAt"") > @startingAt)
order by tasks.""WorkbookId"", tasks.""DataSourceId"", greatest(tasks.""CreatedAt"", schedules.""CreatedAt"")
";
        }

        /// <summary>
        /// A content id with no matching row gets no key, and no rows at all give an empty
        /// dictionary. Each list keeps the SQL's ascending start order.
        /// </summary>
        public Dictionary<TableauContentId, List<TableauScheduleEffectiveDetails>> Read(IDataReader reader)
        {
            var result = new Dictionary<TableauContentId, List<TableauScheduleEffectiveDetails>>();

            while (reader.Read())
            {
                // Grouping relies on TableauContentId equality, because rows with equal ids share
                // one list.
                var id = TableauContentId.FromWorkbookOrDataSourceId(reader.GetNullableInt64("WorkbookId"), reader.GetNullableInt64("DataSourceId"));
                if (!result.ContainsKey(id))
                {
                    result.Add(id, new List<TableauScheduleEffectiveDetails>());
                }

                // The column names match the aliases in the SQL. EndedAt and EndScheduleAt can be
                // null, because open spans and open schedules have no end, so they use the
                // nullable readers.
                result[id].Add(new TableauScheduleEffectiveDetails(reader.GetDateTimeUtc("CreatedAt"),
                                                                   reader.GetNullableDateTimeUtc("EndedAt"),
                                                                   reader.GetEnumValue<Models.ServerMonitoring.TableauTaskState>("TaskState"),
                                                                   reader.GetEnumValue<Models.ServerMonitoring.TableauScheduleState>("ScheduleState"),
                                                                   reader.GetEnumValue<Models.ServerMonitoring.TableauScheduleType>("ScheduleType"),
                                                                   reader.GetInt32("DayOfWeekMask"),
                                                                   reader.GetInt32("DayOfMonthMask"),
                                                                   reader.GetInt32("StartAtMinute"),
                                                                   reader.GetInt32("EndAtMinute"),
                                                                   reader.GetInt32("MinuteInterval"),
                                                                   reader.GetNullableDateTimeUtc("EndScheduleAt"),
                                                                   reader.GetNullableDateTimeUtc("TaskCreatedAt"),
                                                                   reader.GetString("TimeZoneId")));
            }

            return result;
        }
    }
}
