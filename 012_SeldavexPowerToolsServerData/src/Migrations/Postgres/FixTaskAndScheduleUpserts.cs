using Microsoft.EntityFrameworkCore.Migrations;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// FixTaskAndScheduleUpserts repository-specific migration
    /// </summary>
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(Seldavex.PowerTools.Server.Data.Postgres.PostgresMasterServiceDbContext))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20220705193616_FixTaskAndScheduleUpserts")]
    public partial class FixTaskAndScheduleUpserts : Migration
    {
        /// <summary>
        /// Apply forward change
        /// </summary>
        /// <param name="migrationBuilder">EntityFramework Migration builder</param>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Replaces the schedule upsert function. Records whose LUID is null and cannot be
            // resolved from an existing tableauschedule row are dropped, since the table's
            // conflict key is (EnvironmentId, TableauScheduleLuid). All CTEs run against one
            // snapshot, so relevant_schedules unions the rows returned by the insert with rows
            // read from tableauschedule: rows the insert skipped because nothing changed are not
            // returned by it, yet still need history. Rows the insert created or updated are not
            // visible to the later reads, which is why both the schedule and history steps union
            // their returning output with a plain select.
            migrationBuilder.Sql(@"CREATE OR REPLACE FUNCTION public.upserttableauschedulehistory(records tableauschedulehistoryupsertrecord[])
    RETURNS SETOF tableauschedulehistory
    LANGUAGE 'sql'
    COST 100
    VOLATILE PARALLEL UNSAFE
    ROWS 1000
AS $BODY$

with ordered_records as (
    select distinct
        r.""EnvironmentId"",
        r.""TableauScheduleId"",

        -- LUID may not be known for schedules that no longer exist on Seldavex Server since
        -- the LUID is not stored in the hist_schedules table.
        COALESCE(r.""TableauScheduleLuid"", fallback.""TableauScheduleLuid"") as ""TableauScheduleLuid"",

        r.""ScheduleCreatedAt"",
        r.""ScheduleUpdatedAt"",
        r.""HistoryCreatedAt"",
        r.""Name"",
        r.""State"",
        r.""ScheduleType"",
        r.""DayOfWeekMask"",
        r.""DayOfMonthMask"",
        r.""StartAtMinute"",
        r.""MinuteInterval"",
        r.""EndAtMinute"",
        r.""EndScheduleAt"",
        r.""IsDeleted""
    from unnest(records) r
    left join lateral
    (
        select *
        from tableauschedule s
        where
              -- Short circuit the lateral join when we already know the LUID.
              r.""TableauScheduleLuid"" is null

          and r.""EnvironmentId"" = s.""EnvironmentId""
          and r.""TableauScheduleId"" = s.""TableauScheduleId""

          -- Integer IDs may be reused/duplicated in certain cases so
          -- we use a timestamp filter to help guarantee we match the correct ID.
          -- Use <= because even though it should be an exact match in most cases, it may be an implied creation timestamp
          -- in other cases where we are dealing with historical audit data that may not be complete.
          and s.""CreatedAt"" <= r.""ScheduleCreatedAt""
        order by s.""CreatedAt"" desc
        limit 1
    ) fallback on true

    -- Ignore upsert records for schedules that have been deleted on Seldavex Server
    -- and were unknown to RMT prior to their deletion. Since the schedule LUID is unknown
    -- we don't have enough information to store the schedule history in RMT.
    where COALESCE(r.""TableauScheduleLuid"", fallback.""TableauScheduleLuid"") is not null
    order by r.""EnvironmentId"", COALESCE(r.""TableauScheduleLuid"", fallback.""TableauScheduleLuid"")
),
upsert_schedules as (
    insert into tableauschedule
    (
        ""EnvironmentId"",
        ""TableauScheduleId"",
        ""TableauScheduleLuid"",
        ""CreatedAt"",
        ""UpdatedAt"",
        ""IsDeleted"",
        ""DeletedAt""
    )
    select
        ""EnvironmentId"",
        max(""TableauScheduleId""),
        ""TableauScheduleLuid"",
        min(""ScheduleCreatedAt""),
        max(""ScheduleUpdatedAt""),
        bool_and(""IsDeleted""),
        case when bool_and(""IsDeleted"") then now() else null end
    from ordered_records
    group by ""EnvironmentId"", ""TableauScheduleLuid""
    on conflict (""EnvironmentId"", ""TableauScheduleLuid"")
    do update set
        ""TableauScheduleId"" = COALESCE(EXCLUDED.""TableauScheduleId"", tableauschedule.""TableauScheduleId""),
        ""CreatedAt"" = COALESCE(EXCLUDED.""CreatedAt"", tableauschedule.""CreatedAt""),
        ""UpdatedAt"" = COALESCE(EXCLUDED.""UpdatedAt"", tableauschedule.""UpdatedAt""),
        ""IsDeleted"" = EXCLUDED.""IsDeleted"",
        ""DeletedAt"" = case when EXCLUDED.""IsDeleted"" = false then null
                        -- maintain the previous deletion timestamp if it was already marked as deleted
                        when tableauschedule.""IsDeleted"" = true then tableauschedule.""DeletedAt""
                        else EXCLUDED.""DeletedAt"" end
    where
    (
        tableauschedule.""TableauScheduleId"",
        tableauschedule.""CreatedAt"",
        tableauschedule.""UpdatedAt"",
        tableauschedule.""IsDeleted""
    )
    is distinct from
    (
        COALESCE(EXCLUDED.""TableauScheduleId"", tableauschedule.""TableauScheduleId""),
        COALESCE(EXCLUDED.""CreatedAt"", tableauschedule.""CreatedAt""),
        COALESCE(EXCLUDED.""UpdatedAt"", tableauschedule.""UpdatedAt""),
        EXCLUDED.""IsDeleted""
    ) returning *
),
relevant_schedules as (
    select * from upsert_schedules
    union
    select s.*
    from tableauschedule s
    join ordered_records r on s.""EnvironmentId"" = r.""EnvironmentId"" and s.""TableauScheduleLuid"" = r.""TableauScheduleLuid""
    where s.""Id"" not in (select ""Id"" from upsert_schedules)
),
upsert_history as (
    insert into tableauschedulehistory
    (
        ""ScheduleId"",
        ""CreatedAt"",
        ""Name"",
        ""State"",
        ""ScheduleType"",
        ""DayOfWeekMask"",
        ""DayOfMonthMask"",
        ""StartAtMinute"",
        ""MinuteInterval"",
        ""EndAtMinute"",
        ""EndScheduleAt""
    )
    select
        s.""Id"",
        r.""HistoryCreatedAt"",
        r.""Name"",
        r.""State"",
        r.""ScheduleType"",
        r.""DayOfWeekMask"",
        r.""DayOfMonthMask"",
        r.""StartAtMinute"",
        r.""MinuteInterval"",
        r.""EndAtMinute"",
        r.""EndScheduleAt""
    from ordered_records r
    join relevant_schedules s on s.""EnvironmentId"" = r.""EnvironmentId"" and s.""TableauScheduleLuid"" = r.""TableauScheduleLuid""
    on conflict (""ScheduleId"", ""CreatedAt"")
    do update set
        ""Name"" = COALESCE(EXCLUDED.""Name"", tableauschedulehistory.""Name""),
        ""State"" = COALESCE(EXCLUDED.""State"", tableauschedulehistory.""State""),
        ""ScheduleType"" = COALESCE(EXCLUDED.""ScheduleType"", tableauschedulehistory.""ScheduleType""),
        ""DayOfWeekMask"" = COALESCE(EXCLUDED.""DayOfWeekMask"", tableauschedulehistory.""DayOfWeekMask""),
        ""DayOfMonthMask"" = COALESCE(EXCLUDED.""DayOfMonthMask"", tableauschedulehistory.""DayOfMonthMask""),
        ""StartAtMinute"" = COALESCE(EXCLUDED.""StartAtMinute"", tableauschedulehistory.""StartAtMinute""),
        ""MinuteInterval"" = COALESCE(EXCLUDED.""MinuteInterval"", tableauschedulehistory.""MinuteInterval""),
        ""EndAtMinute"" = COALESCE(EXCLUDED.""EndAtMinute"", tableauschedulehistory.""EndAtMinute""),
        ""EndScheduleAt"" = EXCLUDED.""EndScheduleAt""
    where
    (
        tableauschedulehistory.""Name"",
        tableauschedulehistory.""State"",
        tableauschedulehistory.""ScheduleType"",
        tableauschedulehistory.""DayOfWeekMask"",
        tableauschedulehistory.""DayOfMonthMask"",
        tableauschedulehistory.""StartAtMinute"",
        tableauschedulehistory.""MinuteInterval"",
        tableauschedulehistory.""EndAtMinute"",
        tableauschedulehistory.""EndScheduleAt""
    )
    is distinct from
    (
        COALESCE(EXCLUDED.""Name"", tableauschedulehistory.""Name""),
        COALESCE(EXCLUDED.""State"", tableauschedulehistory.""State""),
        COALESCE(EXCLUDED.""ScheduleType"", tableauschedulehistory.""ScheduleType""),
        COALESCE(EXCLUDED.""DayOfWeekMask"", tableauschedulehistory.""DayOfWeekMask""),
        COALESCE(EXCLUDED.""DayOfMonthMask"", tableauschedulehistory.""DayOfMonthMask""),
        COALESCE(EXCLUDED.""StartAtMinute"", tableauschedulehistory.""StartAtMinute""),
        COALESCE(EXCLUDED.""MinuteInterval"", tableauschedulehistory.""MinuteInterval""),
        COALESCE(EXCLUDED.""EndAtMinute"", tableauschedulehistory.""EndAtMinute""),
        EXCLUDED.""EndScheduleAt""
    ) returning *
)
-- return all history rows for schedules we modified (not just the history rows we upserted)
-- in chronological order grouped by schedule
select distinct sh2.*
from (
       select * from upsert_history
       union
       select * from tableauschedulehistory sh
       where sh.""Id"" not in (select ""Id"" from upsert_history)) sh2
join relevant_schedules s on sh2.""ScheduleId"" = s.""Id""
join ordered_records r on r.""EnvironmentId"" = s.""EnvironmentId"" and r.""TableauScheduleLuid"" = s.""TableauScheduleLuid""
order by sh2.""Id"", sh2.""CreatedAt"";

$BODY$;");

            // Replaces the task upsert function. It follows the same pattern as the schedule
            // function: a task LUID is resolved from the newest tableautask row with the same
            // integer ID created no later than TaskCreatedAt. Records that stay without a LUID are
            // dropped. Site, workbook and data source IDs are looked up by LUID and are never
            // created here, so an unknown LUID leaves the ID null. On conflict, a null keeps the
            // stored value.
            migrationBuilder.Sql(@"CREATE OR REPLACE FUNCTION public.upserttableautaskhistory(records tableautaskhistoryupsertrecord[])
    RETURNS SETOF tableautaskhistory
    LANGUAGE 'sql'
    COST 100
    VOLATILE PARALLEL UNSAFE
    ROWS 1000
AS $BODY$

with schedule_id_map as (
    select r.""TableauScheduleId"", fallback.""Id"" as ""ScheduleId"", r.""EnvironmentId"", r.""HistoryCreatedAt""
    from (select distinct ""TableauScheduleId"", ""EnvironmentId"", ""HistoryCreatedAt"" from unnest(records) where ""TableauScheduleId"" is not null and ""TableauScheduleLuid"" is null) r
    join lateral
    (
        select *
        from tableauschedule s
        where
              r.""EnvironmentId"" = s.""EnvironmentId""
          and r.""TableauScheduleId"" = s.""TableauScheduleId""

          -- Integer IDs may be reused/duplicated in certain cases so
          -- we use a timestamp filter to help guarantee we match the correct ID.
          -- Use <= because even though it should be an exact match in most cases, it may be an implied creation timestamp
          -- in other cases where we are dealing with historical audit data that may not be complete.
          and s.""CreatedAt"" <= r.""HistoryCreatedAt""
        order by s.""CreatedAt"" desc
        limit 1
    ) fallback on true
),
ordered_records as (
    select distinct
        r.""EnvironmentId"",
        r.""TableauTaskId"",

        -- LUID may not be known for tasks that no longer exist on Seldavex Server since
        -- the LUID is not stored in the hist_tasks table.
        COALESCE(r.""TableauTaskLuid"", fallback.""TableauTaskLuid"") as ""TableauTaskLuid"",

        r.""TaskCreatedAt"",
        r.""TaskUpdatedAt"",
        r.""HistoryCreatedAt"",
        r.""TableauScheduleLuid"",
        st.""Id"" as ""SiteId"",
        wb.""Id"" as ""WorkbookId"",
        ds.""Id"" as ""DataSourceId"",
        r.""State"",
        r.""IsDeleted"",
        COALESCE(s.""Id"", schedule_fallback.""ScheduleId"") as ""ScheduleId""
    from unnest(records) r
    left join lateral
    (
        select *
        from tableautask t
        where
              -- Short circuit the lateral join when we already know the LUID.
              r.""TableauTaskLuid"" is null

          and r.""EnvironmentId"" = t.""EnvironmentId""
          and r.""TableauTaskId"" = t.""TableauTaskId""

          -- Integer IDs may be reused/duplicated in certain cases so
          -- we use a timestamp filter to help guarantee we match the correct ID.
          -- Use <= because even though it should be an exact match in most cases, it may be an implied creation timestamp
          -- in other cases where we are dealing with historical audit data that may not be complete.
          and t.""CreatedAt"" <= r.""TaskCreatedAt""
        order by t.""CreatedAt"" desc
        limit 1
    ) fallback on true

    -- Site, workbook, and data source will not be stubbed if they don't exist.
    -- Caller is expected to have already handled ensuring a stub exists for the LUIDs being passed in.
    left join tableausite st on st.""TableauSiteLuid"" = r.""TableauSiteLuid"" and st.""EnvironmentId"" = r.""EnvironmentId""
    left join tableauworkbook wb on wb.""TableauWorkbookLuid"" = r.""TableauWorkbookLuid"" and wb.""SiteId"" = st.""Id""
    left join tableaudatasource ds on ds.""TableauDataSourceLuid"" = r.""TableauDataSourceLuid"" and ds.""TableauSiteId"" = st.""Id""

    -- Schedule will not be stubbed if it doesn't exist.
    -- Caller is expected to have already handled ensuring the schedule exists.
    -- Fallback JOIN supports matching on the Seldavex Schedule integer ID when the LUID was not specified by the caller.
    left join schedule_id_map schedule_fallback on r.""TableauScheduleLuid"" is null and r.""TableauScheduleId"" = schedule_fallback.""TableauScheduleId"" and r.""EnvironmentId"" = schedule_fallback.""EnvironmentId"" and r.""HistoryCreatedAt"" = schedule_fallback.""HistoryCreatedAt""

    -- Schedule JOIN based on the LUID will be preferred when the LUID is available.
    left join tableauschedule s on s.""TableauScheduleLuid"" = r.""TableauScheduleLuid"" and s.""EnvironmentId"" = r.""EnvironmentId""

    -- Ignore upsert records for tasks that have been deleted on Seldavex Server
    -- and were unknown to RMT prior to their deletion.
    where COALESCE(r.""TableauTaskLuid"", fallback.""TableauTaskLuid"") is not null
    order by ""EnvironmentId"", COALESCE(r.""TableauTaskLuid"", fallback.""TableauTaskLuid"")
),
upsert_tasks as (
    insert into tableautask
    (
        ""EnvironmentId"",
        ""TableauTaskId"",
        ""TableauTaskLuid"",
        ""SiteId"",
        ""WorkbookId"",
        ""DataSourceId"",
        ""CreatedAt"",
        ""UpdatedAt"",
        ""IsDeleted"",
        ""DeletedAt""
    )
    select
        ""EnvironmentId"",
        max(""TableauTaskId""),
        ""TableauTaskLuid"",
        max(""SiteId""),
        max(""WorkbookId""),
        max(""DataSourceId""),
        min(""TaskCreatedAt""),
        max(""TaskUpdatedAt""),
        bool_and(""IsDeleted""),
        case when bool_and(""IsDeleted"") then now() else null end
    from ordered_records
    group by ""EnvironmentId"", ""TableauTaskLuid""
    on conflict (""EnvironmentId"", ""TableauTaskLuid"")
    do update set
        ""TableauTaskId"" = COALESCE(EXCLUDED.""TableauTaskId"", tableautask.""TableauTaskId""),
        ""SiteId"" = COALESCE(EXCLUDED.""SiteId"", tableautask.""SiteId""),
        ""WorkbookId"" = COALESCE(EXCLUDED.""WorkbookId"", tableautask.""WorkbookId""),
        ""DataSourceId"" = COALESCE(EXCLUDED.""DataSourceId"", tableautask.""DataSourceId""),
        ""CreatedAt"" = COALESCE(EXCLUDED.""CreatedAt"", tableautask.""CreatedAt""),
        ""UpdatedAt"" = COALESCE(EXCLUDED.""UpdatedAt"", tableautask.""UpdatedAt""),
        ""IsDeleted"" = EXCLUDED.""IsDeleted"",
        ""DeletedAt"" = case when EXCLUDED.""IsDeleted"" = false then null
                        -- maintain the previous deletion timestamp if it was already marked as deleted
                        when tableautask.""IsDeleted"" = true then tableautask.""DeletedAt""
                        else EXCLUDED.""DeletedAt"" end
    where
    (
        tableautask.""TableauTaskId"",
        tableautask.""SiteId"",
        tableautask.""WorkbookId"",
        tableautask.""DataSourceId"",
        tableautask.""CreatedAt"",
        tableautask.""UpdatedAt"",
        tableautask.""IsDeleted""
    )
    is distinct from
    (
        COALESCE(EXCLUDED.""TableauTaskId"", tableautask.""TableauTaskId""),
        COALESCE(EXCLUDED.""SiteId"", tableautask.""SiteId""),
        COALESCE(EXCLUDED.""WorkbookId"", tableautask.""WorkbookId""),
        COALESCE(EXCLUDED.""DataSourceId"", tableautask.""DataSourceId""),
        COALESCE(EXCLUDED.""CreatedAt"", tableautask.""CreatedAt""),
        COALESCE(EXCLUDED.""UpdatedAt"", tableautask.""UpdatedAt""),
        EXCLUDED.""IsDeleted""
    ) returning *
),
relevant_tasks as (
    select * from upsert_tasks
    union
    select t.*
    from tableautask t
    join ordered_records r on t.""EnvironmentId"" = r.""EnvironmentId"" and t.""TableauTaskLuid"" = r.""TableauTaskLuid""
    where t.""Id"" not in (select ""Id"" from upsert_tasks)
),
upsert_history as (
    insert into tableautaskhistory
    (
        ""TaskId"",
        ""CreatedAt"",
        ""State"",
        ""ScheduleId""
    )
    select
        t.""Id"",
        r.""HistoryCreatedAt"",
        r.""State"",
        r.""ScheduleId""
    from ordered_records r
    join relevant_tasks t on t.""EnvironmentId"" = r.""EnvironmentId"" and t.""TableauTaskLuid"" = r.""TableauTaskLuid""
    where r.""ScheduleId"" is not null
    on conflict (""TaskId"", ""CreatedAt"")
    do update set
        ""State"" = COALESCE(EXCLUDED.""State"", tableautaskhistory.""State""),
        ""ScheduleId"" = COALESCE(EXCLUDED.""ScheduleId"", tableautaskhistory.""ScheduleId"")
    where
    (
        tableautaskhistory.""State"",
        tableautaskhistory.""ScheduleId""
    )
    is distinct from
    (
        COALESCE(EXCLUDED.""State"", tableautaskhistory.""State""),
        COALESCE(EXCLUDED.""ScheduleId"", tableautaskhistory.""ScheduleId"")
    ) returning *
)
-- return all history rows for tasks we modified (not just the history rows we upserted)
-- in chronological order grouped by task
select distinct th2.*
from (
        select * from upsert_history
        union
        select * from tableautaskhistory th
        where th.""Id"" not in (select ""Id"" from upsert_history)) th2
join relevant_tasks t on th2.""TaskId"" = t.""Id""
join ordered_records r on r.""EnvironmentId"" = t.""EnvironmentId"" and r.""TableauTaskLuid"" = t.""TableauTaskLuid""
order by th2.""Id"", th2.""CreatedAt""

$BODY$;");
        }
    }
}
