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
            // resolved from an existing seldavexschedule row are dropped, since the table's
            // conflict key is (EnvironmentId, SeldavexScheduleLuid). All CTEs run against one
            // snapshot, so relevant_schedules unions the rows returned by the insert with rows
            // read from seldavexschedule: rows the insert skipped because nothing changed are not
            // returned by it, yet still need history. Rows the insert created or updated are not
            // visible to the later reads, which is why both the schedule and history steps union
            // their returning output with a plain select.
            migrationBuilder.Sql(@"CREATE OR REPLACE FUNCTION public.upsertseldavexschedulehistory(records seldavexschedulehistoryupsertrecord[])
    RETURNS SETOF seldavexschedulehistory
    LANGUAGE 'sql'
    COST 100
    VOLATILE PARALLEL UNSAFE
    ROWS 1000
AS $BODY$

with ordered_records as (
    select distinct
        r.""EnvironmentId"",
        r.""SeldavexScheduleId"",

        -- LUID may not be known for schedules that no longer exist on Seldavex Server since
        -- the LUID is not stored in the hist_schedules table.
        COALESCE(r.""SeldavexScheduleLuid"", fallback.""SeldavexScheduleLuid"") as ""SeldavexScheduleLuid"",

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
        from seldavexschedule s
        where
              -- Short circuit the lateral join when we already know the LUID.
              r.""SeldavexScheduleLuid"" is null

          and r.""EnvironmentId"" = s.""EnvironmentId""
          and r.""SeldavexScheduleId"" = s.""SeldavexScheduleId""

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
    where COALESCE(r.""SeldavexScheduleLuid"", fallback.""SeldavexScheduleLuid"") is not null
    order by r.""EnvironmentId"", COALESCE(r.""SeldavexScheduleLuid"", fallback.""SeldavexScheduleLuid"")
),
upsert_schedules as (
    insert into seldavexschedule
    (
        ""EnvironmentId"",
        ""SeldavexScheduleId"",
        ""SeldavexScheduleLuid"",
        ""CreatedAt"",
        ""UpdatedAt"",
        ""IsDeleted"",
        ""DeletedAt""
    )
    select
        ""EnvironmentId"",
        max(""SeldavexScheduleId""),
        ""SeldavexScheduleLuid"",
        min(""ScheduleCreatedAt""),
        max(""ScheduleUpdatedAt""),
        bool_and(""IsDeleted""),
        case when bool_and(""IsDeleted"") then now() else null end
    from ordered_records
    group by ""EnvironmentId"", ""SeldavexScheduleLuid""
    on conflict (""EnvironmentId"", ""SeldavexScheduleLuid"")
    do update set
        ""SeldavexScheduleId"" = COALESCE(EXCLUDED.""SeldavexScheduleId"", seldavexschedule.""SeldavexScheduleId""),
        ""CreatedAt"" = COALESCE(EXCLUDED.""CreatedAt"", seldavexschedule.""CreatedAt""),
        ""UpdatedAt"" = COALESCE(EXCLUDED.""UpdatedAt"", seldavexschedule.""UpdatedAt""),
        ""IsDeleted"" = EXCLUDED.""IsDeleted"",
        ""DeletedAt"" = case when EXCLUDED.""IsDeleted"" = false then null
                        -- maintain the previous deletion timestamp if it was already marked as deleted
                        when seldavexschedule.""IsDeleted"" = true then seldavexschedule.""DeletedAt""
                        else EXCLUDED.""DeletedAt"" end
    where
    (
        seldavexschedule.""SeldavexScheduleId"",
        seldavexschedule.""CreatedAt"",
        seldavexschedule.""UpdatedAt"",
        seldavexschedule.""IsDeleted""
    )
    is distinct from
    (
        COALESCE(EXCLUDED.""SeldavexScheduleId"", seldavexschedule.""SeldavexScheduleId""),
        COALESCE(EXCLUDED.""CreatedAt"", seldavexschedule.""CreatedAt""),
        COALESCE(EXCLUDED.""UpdatedAt"", seldavexschedule.""UpdatedAt""),
        EXCLUDED.""IsDeleted""
    ) returning *
),
relevant_schedules as (
    select * from upsert_schedules
    union
    select s.*
    from seldavexschedule s
    join ordered_records r on s.""EnvironmentId"" = r.""EnvironmentId"" and s.""SeldavexScheduleLuid"" = r.""SeldavexScheduleLuid""
    where s.""Id"" not in (select ""Id"" from upsert_schedules)
),
upsert_history as (
    insert into seldavexschedulehistory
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
    join relevant_schedules s on s.""EnvironmentId"" = r.""EnvironmentId"" and s.""SeldavexScheduleLuid"" = r.""SeldavexScheduleLuid""
    on conflict (""ScheduleId"", ""CreatedAt"")
    do update set
        ""Name"" = COALESCE(EXCLUDED.""Name"", seldavexschedulehistory.""Name""),
        ""State"" = COALESCE(EXCLUDED.""State"", seldavexschedulehistory.""State""),
        ""ScheduleType"" = COALESCE(EXCLUDED.""ScheduleType"", seldavexschedulehistory.""ScheduleType""),
        ""DayOfWeekMask"" = COALESCE(EXCLUDED.""DayOfWeekMask"", seldavexschedulehistory.""DayOfWeekMask""),
        ""DayOfMonthMask"" = COALESCE(EXCLUDED.""DayOfMonthMask"", seldavexschedulehistory.""DayOfMonthMask""),
        ""StartAtMinute"" = COALESCE(EXCLUDED.""StartAtMinute"", seldavexschedulehistory.""StartAtMinute""),
        ""MinuteInterval"" = COALESCE(EXCLUDED.""MinuteInterval"", seldavexschedulehistory.""MinuteInterval""),
        ""EndAtMinute"" = COALESCE(EXCLUDED.""EndAtMinute"", seldavexschedulehistory.""EndAtMinute""),
        ""EndScheduleAt"" = EXCLUDED.""EndScheduleAt""
    where
    (
        seldavexschedulehistory.""Name"",
        seldavexschedulehistory.""State"",
        seldavexschedulehistory.""ScheduleType"",
        seldavexschedulehistory.""DayOfWeekMask"",
        seldavexschedulehistory.""DayOfMonthMask"",
        seldavexschedulehistory.""StartAtMinute"",
        seldavexschedulehistory.""MinuteInterval"",
        seldavexschedulehistory.""EndAtMinute"",
        seldavexschedulehistory.""EndScheduleAt""
    )
    is distinct from
    (
        COALESCE(EXCLUDED.""Name"", seldavexschedulehistory.""Name""),
        COALESCE(EXCLUDED.""State"", seldavexschedulehistory.""State""),
        COALESCE(EXCLUDED.""ScheduleType"", seldavexschedulehistory.""ScheduleType""),
        COALESCE(EXCLUDED.""DayOfWeekMask"", seldavexschedulehistory.""DayOfWeekMask""),
        COALESCE(EXCLUDED.""DayOfMonthMask"", seldavexschedulehistory.""DayOfMonthMask""),
        COALESCE(EXCLUDED.""StartAtMinute"", seldavexschedulehistory.""StartAtMinute""),
        COALESCE(EXCLUDED.""MinuteInterval"", seldavexschedulehistory.""MinuteInterval""),
        COALESCE(EXCLUDED.""EndAtMinute"", seldavexschedulehistory.""EndAtMinute""),
        EXCLUDED.""EndScheduleAt""
    ) returning *
)
-- return all history rows for schedules we modified (not just the history rows we upserted)
-- in chronological order grouped by schedule
select distinct sh2.*
from (
       select * from upsert_history
       union
       select * from seldavexschedulehistory sh
       where sh.""Id"" not in (select ""Id"" from upsert_history)) sh2
join relevant_schedules s on sh2.""ScheduleId"" = s.""Id""
join ordered_records r on r.""EnvironmentId"" = s.""EnvironmentId"" and r.""SeldavexScheduleLuid"" = s.""SeldavexScheduleLuid""
order by sh2.""Id"", sh2.""CreatedAt"";

$BODY$;");

            // Replaces the task upsert function. It follows the same pattern as the schedule
            // function: a task LUID is resolved from the newest seldavextask row with the same
            // integer ID created no later than TaskCreatedAt. Records that stay without a LUID are
            // dropped. Site, workbook and data source IDs are looked up by LUID and are never
            // created here, so an unknown LUID leaves the ID null. On conflict, a null keeps the
            // stored value.
            migrationBuilder.Sql(@"CREATE OR REPLACE FUNCTION public.upsertseldavextaskhistory(records seldavextaskhistoryupsertrecord[])
    RETURNS SETOF seldavextaskhistory
    LANGUAGE 'sql'
    COST 100
    VOLATILE PARALLEL UNSAFE
    ROWS 1000
AS $BODY$

with schedule_id_map as (
    select r.""SeldavexScheduleId"", fallback.""Id"" as ""ScheduleId"", r.""EnvironmentId""
    from (select distinct ""SeldavexScheduleId"", ""EnvironmentId"", ""HistoryCreatedAt"" from unnest(records) where ""SeldavexScheduleId"" is not null and ""SeldavexScheduleLuid"" is null) r
    join lateral
    (
        select *
        from seldavexschedule s
        where
              r.""EnvironmentId"" = s.""EnvironmentId""
          and r.""SeldavexScheduleId"" = s.""SeldavexScheduleId""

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
        r.""SeldavexTaskId"",

        -- LUID may not be known for tasks that no longer exist on Seldavex Server since
        -- the LUID is not stored in the hist_tasks table.
        COALESCE(r.""SeldavexTaskLuid"", fallback.""SeldavexTaskLuid"") as ""SeldavexTaskLuid"",

        r.""TaskCreatedAt"",
        r.""TaskUpdatedAt"",
        r.""HistoryCreatedAt"",
        r.""SeldavexScheduleLuid"",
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
        from seldavextask t
        where
              -- Short circuit the lateral join when we already know the LUID.
              r.""SeldavexTaskLuid"" is null

          and r.""EnvironmentId"" = t.""EnvironmentId""
          and r.""SeldavexTaskId"" = t.""SeldavexTaskId""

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
    left join seldavexsite st on st.""SeldavexSiteLuid"" = r.""SeldavexSiteLuid"" and st.""EnvironmentId"" = r.""EnvironmentId""
    left join seldavexworkbook wb on wb.""SeldavexWorkbookLuid"" = r.""SeldavexWorkbookLuid"" and wb.""SiteId"" = st.""Id""
    left join seldavexdatasource ds on ds.""SeldavexDataSourceLuid"" = r.""SeldavexDataSourceLuid"" and ds.""SeldavexSiteId"" = st.""Id""

    -- Schedule will not be stubbed if it doesn't exist.
    -- Caller is expected to have already handled ensuring the schedule exists.
    -- Fallback JOIN supports matching on the Seldavex Schedule integer ID when the LUID was not specified by the caller.
    left join schedule_id_map schedule_fallback on r.""SeldavexScheduleLuid"" is null and r.""SeldavexScheduleId"" = schedule_fallback.""SeldavexScheduleId"" and r.""EnvironmentId"" = schedule_fallback.""EnvironmentId""

    -- Schedule JOIN based on the LUID will be preferred when the LUID is available.
    left join seldavexschedule s on s.""SeldavexScheduleLuid"" = r.""SeldavexScheduleLuid"" and s.""EnvironmentId"" = r.""EnvironmentId""

    -- Ignore upsert records for tasks that have been deleted on Seldavex Server
    -- and were unknown to RMT prior to their deletion.
    where COALESCE(r.""SeldavexTaskLuid"", fallback.""SeldavexTaskLuid"") is not null
    order by ""EnvironmentId"", COALESCE(r.""SeldavexTaskLuid"", fallback.""SeldavexTaskLuid"")
),
upsert_tasks as (
    insert into seldavextask
    (
        ""EnvironmentId"",
        ""SeldavexTaskId"",
        ""SeldavexTaskLuid"",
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
        max(""SeldavexTaskId""),
        ""SeldavexTaskLuid"",
        max(""SiteId""),
        max(""WorkbookId""),
        max(""DataSourceId""),
        min(""TaskCreatedAt""),
        max(""TaskUpdatedAt""),
        bool_and(""IsDeleted""),
        case when bool_and(""IsDeleted"") then now() else null end
    from ordered_records
    group by ""EnvironmentId"", ""SeldavexTaskLuid""
    on conflict (""EnvironmentId"", ""SeldavexTaskLuid"")
    do update set
        ""SeldavexTaskId"" = COALESCE(EXCLUDED.""SeldavexTaskId"", seldavextask.""SeldavexTaskId""),
        ""SiteId"" = COALESCE(EXCLUDED.""SiteId"", seldavextask.""SiteId""),
        ""WorkbookId"" = COALESCE(EXCLUDED.""WorkbookId"", seldavextask.""WorkbookId""),
        ""DataSourceId"" = COALESCE(EXCLUDED.""DataSourceId"", seldavextask.""DataSourceId""),
        ""CreatedAt"" = COALESCE(EXCLUDED.""CreatedAt"", seldavextask.""CreatedAt""),
        ""UpdatedAt"" = COALESCE(EXCLUDED.""UpdatedAt"", seldavextask.""UpdatedAt""),
        ""IsDeleted"" = EXCLUDED.""IsDeleted"",
        ""DeletedAt"" = case when EXCLUDED.""IsDeleted"" = false then null
                        -- maintain the previous deletion timestamp if it was already marked as deleted
                        when seldavextask.""IsDeleted"" = true then seldavextask.""DeletedAt""
                        else EXCLUDED.""DeletedAt"" end
    where
    (
        seldavextask.""SeldavexTaskId"",
        seldavextask.""SiteId"",
        seldavextask.""WorkbookId"",
        seldavextask.""DataSourceId"",
        seldavextask.""CreatedAt"",
        seldavextask.""UpdatedAt"",
        seldavextask.""IsDeleted""
    )
    is distinct from
    (
        COALESCE(EXCLUDED.""SeldavexTaskId"", seldavextask.""SeldavexTaskId""),
        COALESCE(EXCLUDED.""SiteId"", seldavextask.""SiteId""),
        COALESCE(EXCLUDED.""WorkbookId"", seldavextask.""WorkbookId""),
        COALESCE(EXCLUDED.""DataSourceId"", seldavextask.""DataSourceId""),
        COALESCE(EXCLUDED.""CreatedAt"", seldavextask.""CreatedAt""),
        COALESCE(EXCLUDED.""UpdatedAt"", seldavextask.""UpdatedAt""),
        EXCLUDED.""IsDeleted""
    ) returning *
),
relevant_tasks as (
    select * from upsert_tasks
    union
    select t.*
    from seldavextask t
    join ordered_records r on t.""EnvironmentId"" = r.""EnvironmentId"" and t.""SeldavexTaskLuid"" = r.""SeldavexTaskLuid""
    where t.""Id"" not in (select ""Id"" from upsert_tasks)
),
upsert_history as (
    insert into seldavextaskhistory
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
        s.""Id""
    from ordered_records r
    join relevant_tasks t on t.""EnvironmentId"" = r.""EnvironmentId"" and t.""SeldavexTaskLuid"" = r.""SeldavexTaskLuid""
    join seldavexschedule s on s.""EnvironmentId"" = r.""EnvironmentId"" and s.""SeldavexScheduleLuid"" = r.""SeldavexScheduleLuid""
    on conflict (""TaskId"", ""CreatedAt"")
    do update set
        ""State"" = COALESCE(EXCLUDED.""State"", seldavextaskhistory.""State""),
        ""ScheduleId"" = COALESCE(EXCLUDED.""ScheduleId"", seldavextaskhistory.""ScheduleId"")
    where
    (
        seldavextaskhistory.""State"",
        seldavextaskhistory.""ScheduleId""
    )
    is distinct from
    (
        COALESCE(EXCLUDED.""State"", seldavextaskhistory.""State""),
        COALESCE(EXCLUDED.""ScheduleId"", seldavextaskhistory.""ScheduleId"")
    ) returning *
)
-- return all history rows for tasks we modified (not just the history rows we upserted)
-- in chronological order grouped by task
select distinct th2.*
from (
        select * from upsert_history
        union
        select * from seldavextaskhistory th
        where th.""Id"" not in (select ""Id"" from upsert_history)) th2
join relevant_tasks t on th2.""TaskId"" = t.""Id""
join ordered_records r on r.""EnvironmentId"" = t.""EnvironmentId"" and r.""SeldavexTaskLuid"" = t.""SeldavexTaskLuid""
order by th2.""Id"", th2.""CreatedAt""

$BODY$;");
        }
    }
}
