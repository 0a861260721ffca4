/*
 * Moves the per-query and per-view totals and averages out of columns on tableaudataquery and
 * tableauview into separate summary tables, and splits the single query-execution journal into a
 * query-level and a view-level journal. It also drops the workbook total columns and creates no
 * replacement table for them. Up drops the old indexes and columns, then runs raw PostgreSQL that
 * builds and fills the new tables, rewrites the journal trigger functions, and installs two
 * procedures that rebuild the summaries from the raw execution and request rows. Down brings back
 * the old schema, but the old totals return only as column defaults. BuildTargetModel records the
 * EF Core model as it stands once Up has run.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Seldavex.PowerTools.Server.Data.Postgres;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// The DbContext attribute ties this migration to PostgresMasterServiceDbContext, so EF Core
    /// applies it only for that context. The Migration attribute supplies the id that EF Core
    /// writes to its history table when Up succeeds. Migrations are applied in id order, so the
    /// numeric prefix of the id sets where this one runs relative to the others.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20200409191005_ReworkAggregationTables")]
    public class ReworkAggregationTables : Migration
    {
        /// <summary>
        /// Runs in three stages: explicit index drops, then column drops through the builder API,
        /// then two raw SQL batches. The first batch creates tableaudataquerysummary,
        /// tableauviewsummary and update_UpdatedAtUtc_column before the second batch defines
        /// procedures that drop, recreate and re-trigger those same tables. Both Sql calls pass
        /// false for suppressTransaction, so they run inside the transaction EF Core opens for the
        /// migration. Because PostgreSQL DDL is transactional, a failure in either batch also rolls
        /// back the column drops made before it.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The three indexes on columns that are about to be dropped are removed explicitly by
            // name, with the schema given as public, while the DropColumn calls below leave the
            // schema unset and use the default. Down recreates exactly these three index names,
            // with the sort order shown there, after it has re-added their columns.
            migrationBuilder.DropIndex("IX_tableaudataquery_LastExecutedTimestampUtc", "tableaudataquery", "public");
            migrationBuilder.DropIndex("IX_tableaudataquery_AvgReturnedRows", "tableaudataquery", "public");
            migrationBuilder.DropIndex("IX_tableaudataquery_AvgExecutionDuration", "tableaudataquery", "public");

            // Drop columns from db
            migrationBuilder.DropColumn("AvgExecutionDuration", "tableaudataquery");
            // The average columns are not migrated by value. Their replacements, DurationAverage
            // and ResultCountAverage in tableaudataquerysummary, are recalculated in the SQL below
            // from tableaudataqueryexecution. So whatever these columns held is lost once they are
            // dropped, and Down restores only a default of 0.
            migrationBuilder.DropColumn("AvgReturnedRows", "tableaudataquery");
            // The last-execution time moves to StartTimestampUtcMax in the summary table, computed
            // as the latest StartTimestampUtc of the query's executions. The SQL below also
            // removes the attribute of the same name from the composite type
            // tableaudataqueryupsert, so that upserttableaudataqueries no longer accepts or writes
            // it.
            migrationBuilder.DropColumn("LastExecutedTimestampUtc", "tableaudataquery");
            // The three total columns are replaced by Count, DurationSum and ResultCountSum in
            // tableaudataquerysummary. Those are sums over tableaudataqueryexecution computed when
            // the summary table is built, not copies of the stored totals.
            migrationBuilder.DropColumn("TotalExecutionDuration", "tableaudataquery");
            migrationBuilder.DropColumn("TotalExecutions", "tableaudataquery");
            migrationBuilder.DropColumn("TotalReturnedRows", "tableaudataquery");

            // The four workbook total columns are dropped without any summary table for workbooks
            // taking their place. Nothing in this migration keeps a workbook-level count or
            // duration after Up.
            migrationBuilder.DropColumn("TotalQueries", "tableauworkbook");
            migrationBuilder.DropColumn("TotalQueryTime", "tableauworkbook");
            migrationBuilder.DropColumn("TotalRequestDuration", "tableauworkbook");
            migrationBuilder.DropColumn("TotalRequests", "tableauworkbook");
            // The four view total columns are rebuilt from raw rows as RequestCount,
            // RequestDurationSum, QueryExecutionCount and QueryExecutionDurationSum in
            // tableauviewsummary. That table starts from every tableauview row, so unlike the
            // query summary it holds a row even for views with no traffic.
            migrationBuilder.DropColumn("TotalQueries", "tableauview");
            migrationBuilder.DropColumn("TotalQueryTime", "tableauview");
            migrationBuilder.DropColumn("TotalRequestDuration", "tableauview");
            migrationBuilder.DropColumn("TotalRequests", "tableauview");

            // The first batch starts by deleting the datamigrationhistory rows for five
            // MigrationId values, which clears their IsCompleted, IsInitialized, IsFinalized and
            // State records. An id with no row is simply matched by nothing, so the statement
            // succeeds whether or not those data migrations ever ran. The statements in this
            // string run top to bottom, and each later one relies on the tables, types and
            // functions created earlier in it.
            migrationBuilder.Sql(
                @"
delete from datamigrationhistory where ""MigrationId"" in ('CalculateQueryAverages', 'ViewQueryDurations', 'ViewRequestDurations', 'WorkbookQueryDurations', 'WorkbookRequestDurations');

select qe.""QueryId"" as ""Id"",
       count(distinct qe.""Id"") as ""Count"",
       coalesce(sum(qe.""Duration""), 0) as ""DurationSum"",
       coalesce(avg(qe.""Duration""), 0) as ""DurationAverage"",
       coalesce(sum(qe.""ResultCount""), 0) as ""ResultCountSum"",
       coalesce(avg(qe.""ResultCount""), 0) as ""ResultCountAverage"",
       max(qe.""StartTimestampUtc"") as ""StartTimestampUtcMax"",
       now() at time zone 'utc' as ""UpdatedAtUtc""
into tableaudataquerysummary
from tableaudataqueryexecution qe
group by qe.""QueryId"";

alter table tableaudataquerysummary
    add constraint ""PK_tableaudataquerysummary"" primary key (""Id""),
    add constraint ""FK_tableaudataquerysummary_tableaudataquery_Id"" foreign key (""Id"") references tableaudataquery (""Id"") on delete cascade,
    alter column ""Id"" set not null,
    alter column ""Count"" set not null,
    alter column ""Count"" set default 0,
    alter column ""DurationSum"" set not null,
    alter column ""DurationSum"" set default 0,
    alter column ""DurationAverage"" set not null,
    alter column ""DurationAverage"" set default 0,
    alter column ""ResultCountSum"" set not null,
    alter column ""ResultCountSum"" set default 0,
    alter column ""ResultCountAverage"" set not null,
    alter column ""ResultCountAverage"" set default 0,
    alter column ""StartTimestampUtcMax"" drop not null,
    alter column ""UpdatedAtUtc"" set not null,
    alter column ""UpdatedAtUtc"" set default (now() at time zone 'utc');

ALTER TYPE public.tableaudataqueryupsert DROP ATTRIBUTE ""LastExecutedTimestampUtc"";

CREATE OR REPLACE FUNCTION public.upserttableaudataqueries(
	newqueries tableaudataqueryupsert[])
    RETURNS SETOF tableaudataquery
    LANGUAGE 'sql'

    COST 100
    VOLATILE
    ROWS 1000
AS $BODY$
select from tableaudataquery
where ""Hash"" in (
	select ""Hash"" from unnest(newqueries)
)
order by ""Hash""
for no key update;

INSERT INTO tableaudataquery (
    ""EnvironmentId"",
    ""DataSourceAttributes"",
    ""ProtocolAttributes"",
    ""QueryText"",
    ""Hash""
)
SELECT
    newquery.""EnvironmentId"",
    newquery.""DataSourceAttributes"",
    newquery.""ProtocolAttributes"",
    newquery.""QueryText"",
    newquery.""Hash""
FROM
    unnest(newqueries)
as newquery
  order by newquery.""Hash""
ON CONFLICT (""Hash"")
    DO
    UPDATE
    SET
		""EnvironmentId"" = COALESCE(EXCLUDED.""EnvironmentId"", tableaudataquery.""EnvironmentId""),
		""DataSourceAttributes"" = COALESCE(EXCLUDED.""DataSourceAttributes"", tableaudataquery.""DataSourceAttributes""),
		""ProtocolAttributes"" = COALESCE(EXCLUDED.""ProtocolAttributes"", tableaudataquery.""ProtocolAttributes""),
		""QueryText"" = COALESCE(EXCLUDED.""QueryText"", tableaudataquery.""QueryText"");

select * from tableaudataquery where ""Hash"" IN ( select x.""Hash""  from unnest(newqueries) as x );

$BODY$;

CREATE OR REPLACE FUNCTION update_UpdatedAtUtc_column()
RETURNS TRIGGER AS $$
BEGIN
    NEW.""UpdatedAtUtc"" = now() at time zone 'utc';
    RETURN NEW;
END;
$$ language 'plpgsql';

CREATE TRIGGER update_tableaudataquerysummary_UpdatedAtUtc BEFORE UPDATE ON tableaudataquerysummary FOR EACH ROW EXECUTE PROCEDURE  update_UpdatedAtUtc_column();

CREATE INDEX ""IX_tableaudataquerysummary_DurationAverage""
    ON public.tableaudataquerysummary USING btree
    (""DurationAverage"" DESC)
    TABLESPACE pg_default;

CREATE INDEX ""IX_tableaudataquerysummary_ResultCountAverage""
    ON public.tableaudataquerysummary USING btree
    (""ResultCountAverage"" DESC)
    TABLESPACE pg_default;

CREATE INDEX ""IX_tableaudataquerysummary_StartTimestampUtcMax""
    ON public.tableaudataquerysummary USING btree
    (""StartTimestampUtcMax"" DESC NULLS FIRST)
    TABLESPACE pg_default;

with queries as (
    select g2.""TableauViewId"",
           count(qe.""Id"") as ""QueryExecutionCount"",
           coalesce(sum(qe.""Duration"") filter (where qe.""Duration"" is not null), 0) as ""QueryExecutionDurationSum""
    from tableaudataqueryexecution qe
    join gatewayrequest g2 on qe.""GatewayRequestId"" = g2.""Id""
    where g2.""TableauViewId"" is not null
    group by g2.""TableauViewId""
),
requests as (
    select g.""TableauViewId"",
           count(g.""Id"") as ""RequestCount"",
           coalesce(sum(g.""Duration"") filter (where g.""Duration"" is not null), 0) as ""RequestDurationSum""
    from gatewayrequest g
    where g.""TableauViewId"" is not null
    group by g.""TableauViewId""
)

select v.""Id"",
       coalesce(max(r.""RequestCount""), 0) as ""RequestCount"",
       coalesce(max(r.""RequestDurationSum""), 0) as ""RequestDurationSum"",
       coalesce(max(q.""QueryExecutionCount""), 0) as ""QueryExecutionCount"",
       coalesce(max(q.""QueryExecutionDurationSum""), 0) as ""QueryExecutionDurationSum"",
       now() at time zone 'utc' as ""UpdatedAtUtc""
into tableauviewsummary
from tableauview v
left join queries q on q.""TableauViewId"" = v.""Id""
left join requests r on r.""TableauViewId"" = v.""Id""
group by v.""Id"";

alter table tableauviewsummary
    add constraint ""PK_tableauviewsummary"" primary key (""Id""),
    add constraint ""FK_tableauviewsummary_tableauview_Id"" foreign key (""Id"") references tableauview (""Id"") on delete cascade,
    alter column ""Id"" set not null,
    alter column ""RequestCount"" set not null,
    alter column ""RequestCount"" set default 0,
    alter column ""RequestDurationSum"" set not null,
    alter column ""RequestDurationSum"" set default 0,
    alter column ""QueryExecutionCount"" set not null,
    alter column ""QueryExecutionCount"" set default 0,
    alter column ""QueryExecutionDurationSum"" set not null,
    alter column ""QueryExecutionDurationSum"" set default 0,
    alter column ""UpdatedAtUtc"" set not null,
    alter column ""UpdatedAtUtc"" set default (now() at time zone 'utc');

CREATE TRIGGER update_tableauviewsummary_UpdatedAtUtc BEFORE UPDATE ON tableauviewsummary FOR EACH ROW EXECUTE PROCEDURE update_UpdatedAtUtc_column();

create table tableaudataqueryexecutionqueryleveljournal (
    ""Id"" bigserial not null
        constraint ""PK_tableaudataqueryexecutionqueryleveljournal"" primary key,
    ""ExecutionId"" bigint not null,
    ""QueryId"" bigint not null,
    ""Action"" int not null,
    ""Duration"" interval not null,
    ""ResultCount"" bigint not null default 0,
    ""StartTimestampUtc"" timestamp not null,
    ""InsertedAtUtc"" timestamp not null default (now() at time zone 'utc')
);
insert into tableaudataqueryexecutionqueryleveljournal (""ExecutionId"", ""QueryId"", ""Action"", ""Duration"", ""ResultCount"", ""StartTimestampUtc"", ""InsertedAtUtc"")
select
    je.""ExecutionId"",
    je.""QueryId"",
    je.""Action"",
    je.""Duration"",
    je.""ReturnedRows"",
    coalesce(qe.""StartTimestampUtc"", '0001-01-01'::timestamp),
    je.""InsertedAtUtc""
from tableaudataqueryexecutionjournalentry je
left join tableaudataqueryexecution qe on je.""ExecutionId"" = qe.""Id"";

create index IX_tableaudataqueryexecutionqueryleveljournal_ExecutionId on tableaudataqueryexecutionqueryleveljournal using btree (""ExecutionId"" asc nulls last);
create index IX_tableaudataqueryexecutionqueryleveljournal_QueryId on tableaudataqueryexecutionqueryleveljournal using btree (""QueryId"" asc nulls last);

create table tableaudataqueryexecutionviewleveljournal (
    ""Id"" bigserial not null
        constraint ""PK_tableaudataqueryexecutionviewleveljournal"" primary key,
    ""ExecutionId"" bigint not null,
    ""ViewId"" bigint null,
    ""Action"" int not null,
    ""Duration"" interval not null,
    ""ResultCount"" bigint not null default 0,
    ""InsertedAtUtc"" timestamp not null default (now() at time zone 'utc')
);
insert into tableaudataqueryexecutionviewleveljournal (""ExecutionId"", ""ViewId"", ""Action"", ""Duration"", ""ResultCount"", ""InsertedAtUtc"")
select
    ""ExecutionId"",
    ""ViewId"",
    ""Action"",
    ""Duration"",
    ""ReturnedRows"",
    ""InsertedAtUtc""
from tableaudataqueryexecutionjournalentry;

create index IX_tableaudataqueryexecutionviewleveljournal_ExecutionId on tableaudataqueryexecutionviewleveljournal using btree (""ExecutionId"" asc nulls last);
create index IX_tableaudataqueryexecutionviewleveljournal_ViewId on tableaudataqueryexecutionviewleveljournal using btree (""ViewId"" asc nulls last);

drop index ix_tableaudataqueryexecutionjournalentry_executionid;
drop table tableaudataqueryexecutionjournalentry;

alter table gatewayrequestjournalentry rename constraint ""PK_gatewayrequestjournalentry"" to ""PK_gatewayrequestviewleveljournal"";
alter table gatewayrequestjournalentry rename to gatewayrequestviewleveljournal;
alter index ix_gatewayrequestjournalentry_gatewayrequestid rename to ix_gatewayrequestviewleveljournal_gatewayrequestid;

alter table gatewayrequestviewleveljournal alter column ""InsertedAtUtc"" set default (now() at time zone 'utc');

CREATE OR REPLACE FUNCTION public.gatewayrequest_journal_increment()
    RETURNS trigger
    LANGUAGE 'plpgsql'
    COST 1
    VOLATILE NOT LEAKPROOF
AS $BODY$

BEGIN

insert into gatewayrequestviewleveljournal(""ViewId"", ""GatewayRequestId"", ""Action"", ""Duration"")  values
(
    new.""TableauViewId"",
    new.""Id"",
    1,
    new.""Duration"" * '1 millisecond'::interval
);

return new;

END
$BODY$;

CREATE OR REPLACE FUNCTION public.gatewayrequest_journal_decrement()
    RETURNS trigger
    LANGUAGE 'plpgsql'
    COST 1
    VOLATILE NOT LEAKPROOF
AS $BODY$

BEGIN

INSERT INTO gatewayrequestviewleveljournal(""ViewId"", ""GatewayRequestId"", ""Action"", ""Duration"")
values(
	    old.""TableauViewId"",
        old.""Id"",
        2,
        old.""Duration"" * '1 millisecond'::interval
    );

insert into
   tableaudataqueryexecutionviewleveljournalentry(""ViewId"", ""Action"", ""Duration"", ""ResultCount"", ""ExecutionId"")
select old.""TableauViewId"", 2, ex.""Duration"" * '1 millisecond'::interval, ex.""ResultCount"", ex.""Id""
from tableaudataqueryexecution ex
where ex.""GatewayRequestId"" = old.""Id"";

return old;

END
$BODY$;

CREATE OR REPLACE FUNCTION public.queryexecution_journal_increment()
    RETURNS trigger
    LANGUAGE 'plpgsql'
    COST 1
    VOLATILE NOT LEAKPROOF
AS $BODY$

DECLARE reqviewid bigint := null;
BEGIN

reqviewid := (
   select
      r.""TableauViewId"" as vid
   from gatewayrequest r
   where new.""GatewayRequestId"" = r.""Id""
);

insert into
   tableaudataqueryexecutionqueryleveljournal(""Action"", ""Duration"", ""ExecutionId"", ""ResultCount"", ""QueryId"", ""StartTimestampUtc"")
values
   (
      1,
      (
         select new.""Duration"" * '1 millisecond'::interval
      ),
      new.""Id"",
      new.""ResultCount"",
      new.""QueryId"",
      new.""StartTimestampUtc""
  );

insert into
   tableaudataqueryexecutionviewleveljournal( ""ViewId"", ""Action"", ""Duration"", ""ExecutionId"", ""ResultCount"")
values
   (
      reqviewid,
      1,
      (
         select new.""Duration"" * '1 millisecond'::interval
      ),
      new.""Id"",
      new.""ResultCount""
  );

return new;

END
$BODY$;

CREATE OR REPLACE FUNCTION public.queryexecution_journal_decrement()
    RETURNS trigger
    LANGUAGE 'plpgsql'
    COST 1
    VOLATILE NOT LEAKPROOF
AS $BODY$

BEGIN

insert into
   tableaudataqueryexecutionqueryleveljournal( ""Action"", ""Duration"", ""ExecutionId"", ""ResultCount"", ""QueryId"", ""StartTimestampUtc"")
select 2, old.""Duration"" * '1 millisecond'::interval, old.""Id"", old.""ResultCount"", old.""QueryId"", old.""StartTimestampUtc""
from gatewayrequest r
where old.""GatewayRequestId"" = r.""Id""
and r.""TableauViewId"" is not null;

insert into
   tableaudataqueryexecutionviewleveljournal( ""ViewId"", ""Action"", ""Duration"", ""ExecutionId"", ""ResultCount"")
select r.""TableauViewId"", 2, old.""Duration"" * '1 millisecond'::interval, old.""Id"", old.""ResultCount""
from gatewayrequest r
where old.""GatewayRequestId"" = r.""Id""
and r.""TableauViewId"" is not null;

return old;

END
$BODY$;
", false);

            // The second batch only defines two procedures; neither is run here, and each has to
            // be invoked with CALL to rebuild its summary table from scratch. Both build the
            // replacement in a tmp_ table and swap it in at the end. The whole swap happens within
            // one procedure call, so an error partway aborts the calling transaction and undoes
            // the statements already run in that call.
            migrationBuilder.Sql(@"
create or replace procedure rebuild_tableaudataquerysummary()
language plpgsql
as $$
begin

-- Recalculate the summary stats into a new table
create table tmp_tableaudataquerysummary as
with deletePendingJournalRows as (
    delete from tableaudataqueryexecutionqueryleveljournal
)
select qe.""QueryId"" as ""Id"",
       count(distinct qe.""Id"") as ""Count"",
       coalesce(sum(qe.""Duration""), 0) as ""DurationSum"",
       coalesce(avg(qe.""Duration""), 0) as ""DurationAverage"",
       coalesce(sum(qe.""ResultCount""), 0) as ""ResultCountSum"",
       coalesce(avg(qe.""ResultCount""), 0) as ""ResultCountAverage"",
       max(qe.""StartTimestampUtc"") as ""StartTimestampUtcMax"",
       now() at time zone 'utc' as ""UpdatedAtUtc""
from tableaudataqueryexecution qe
group by qe.""QueryId"";

alter table tmp_tableaudataquerysummary
    add constraint ""PK_tmp_tableaudataquerysummary"" primary key (""Id""),
    add constraint ""FK_tmp_tableaudataquerysummary_tableaudataquery_Id"" foreign key (""Id"") references tableaudataquery (""Id"") on delete cascade,
    alter column ""Id"" set not null,
    alter column ""Count"" set not null,
    alter column ""Count"" set default 0,
    alter column ""DurationSum"" set not null,
    alter column ""DurationSum"" set default 0,
    alter column ""DurationAverage"" set not null,
    alter column ""DurationAverage"" set default 0,
    alter column ""ResultCountSum"" set not null,
    alter column ""ResultCountSum"" set default 0,
    alter column ""ResultCountAverage"" set not null,
    alter column ""ResultCountAverage"" set default 0,
    alter column ""StartTimestampUtcMax"" drop not null,
    alter column ""UpdatedAtUtc"" set not null,
    alter column ""UpdatedAtUtc"" set default (now() at time zone 'utc');

CREATE INDEX ""IX_tmp_tableaudataquerysummary_DurationAverage""
    ON public.tmp_tableaudataquerysummary USING btree
    (""DurationAverage"" DESC)
    TABLESPACE pg_default;

CREATE INDEX ""IX_tmp_tableaudataquerysummary_ResultCountAverage""
    ON public.tmp_tableaudataquerysummary USING btree
    (""ResultCountAverage"" DESC)
    TABLESPACE pg_default;

CREATE INDEX ""IX_tmp_tableaudataquerysummary_StartTimestampUtcMax""
    ON public.tmp_tableaudataquerysummary USING btree
    (""StartTimestampUtcMax"" DESC NULLS FIRST)
    TABLESPACE pg_default;

-- Drop the old summary table
drop table tableaudataquerysummary;

-- Rename the new table etc. to make final
alter table tmp_tableaudataquerysummary rename to tableaudataquerysummary;
alter index ""IX_tmp_tableaudataquerysummary_DurationAverage"" rename to ""IX_tableaudataquerysummary_DurationAverage"";
alter index ""IX_tmp_tableaudataquerysummary_ResultCountAverage"" rename to ""IX_tableaudataquerysummary_ResultCountAverage"";
alter index ""IX_tmp_tableaudataquerysummary_StartTimestampUtcMax"" rename to ""IX_tableaudataquerysummary_StartTimestampUtcMax"";
alter table tableaudataquerysummary rename constraint ""PK_tmp_tableaudataquerysummary"" to ""PK_tableaudataquerysummary"";
alter table tableaudataquerysummary rename constraint ""FK_tmp_tableaudataquerysummary_tableaudataquery_Id"" to ""FK_tableaudataquerysummary_tableaudataquery_Id"";

-- (Re)create triggers on the replaced table
CREATE TRIGGER update_tableaudataquerysummary_UpdatedAtUtc BEFORE UPDATE ON tableaudataquerysummary FOR EACH ROW EXECUTE PROCEDURE update_UpdatedAtUtc_column();

end;
$$;


create or replace procedure rebuild_tableauviewsummary()
language plpgsql
as $$
begin

-- Calculate the new summary table
create table tmp_tableauviewsummary as
with queries as (
    select g2.""TableauViewId"",
           count(qe.""Id"") as ""QueryExecutionCount"",
           coalesce(sum(qe.""Duration"") filter (where qe.""Duration"" is not null), 0) as ""QueryExecutionDurationSum""
    from tableaudataqueryexecution qe
    join gatewayrequest g2 on qe.""GatewayRequestId"" = g2.""Id""
    where g2.""TableauViewId"" is not null
    group by g2.""TableauViewId""
),
requests as (
    select g.""TableauViewId"",
           count(g.""Id"") as ""RequestCount"",
           coalesce(sum(g.""Duration"") filter (where g.""Duration"" is not null), 0) as ""RequestDurationSum""
    from gatewayrequest g
    where g.""TableauViewId"" is not null
    group by g.""TableauViewId""
),
deletePendingQueryExecJournalRows as (
    delete from tableaudataqueryexecutionviewleveljournal j
    using tableaudataqueryexecution e, gatewayrequest r
    where e.""Id"" = j.""ExecutionId""
      and r.""Id"" = e.""GatewayRequestId""
      and r.""TableauViewId"" is not null
),
deletePendingGatewayRequestJournalRows as (
    delete from gatewayrequestviewleveljournal j
    using gatewayrequest r
    where r.""Id"" = j.""GatewayRequestId""
      and r.""TableauViewId"" is not null
)

select v.""Id"",
       coalesce(max(r.""RequestCount""), 0) as ""RequestCount"",
       coalesce(max(r.""RequestDurationSum""), 0) as ""RequestDurationSum"",
       coalesce(max(q.""QueryExecutionCount""), 0) as ""QueryExecutionCount"",
       coalesce(max(q.""QueryExecutionDurationSum""), 0) as ""QueryExecutionDurationSum"",
       now() at time zone 'utc' as ""UpdatedAtUtc""
from tableauview v
left join queries q on q.""TableauViewId"" = v.""Id""
left join requests r on r.""TableauViewId"" = v.""Id""
group by v.""Id"";

-- Alter to match the final table schema
alter table tmp_tableauviewsummary
    add constraint ""PK_tmp_tableauviewsummary"" primary key (""Id""),
    add constraint ""FK_tmp_tableauviewsummary_tableauview_Id"" foreign key (""Id"") references tableauview (""Id"") on delete cascade,
    alter column ""Id"" set not null,
    alter column ""RequestCount"" set not null,
    alter column ""RequestCount"" set default 0,
    alter column ""RequestDurationSum"" set not null,
    alter column ""RequestDurationSum"" set default 0,
    alter column ""QueryExecutionCount"" set not null,
    alter column ""QueryExecutionCount"" set default 0,
    alter column ""QueryExecutionDurationSum"" set not null,
    alter column ""QueryExecutionDurationSum"" set default 0,
    alter column ""UpdatedAtUtc"" set not null,
    alter column ""UpdatedAtUtc"" set default (now() at time zone 'utc');

-- Drop the old summary table
drop table tableauviewsummary;

-- Rename the new table etc. to make final
alter table tmp_tableauviewsummary rename to tableauviewsummary;
alter table tableauviewsummary rename constraint ""PK_tmp_tableauviewsummary"" to ""PK_tableauviewsummary"";
alter table tableauviewsummary rename constraint ""FK_tmp_tableauviewsummary_tableauview_Id"" to ""FK_tableauviewsummary_tableauview_Id"";

-- (Re)create triggers on the replaced table
CREATE TRIGGER update_tableauviewsummary_UpdatedAtUtc BEFORE UPDATE ON tableauviewsummary FOR EACH ROW EXECUTE PROCEDURE update_UpdatedAtUtc_column();

end;
$$;
", false);
        }

        /// <summary>
        /// Reverses Up in two stages. It first re-adds the dropped columns through the builder,
        /// then raw SQL drops the rebuild procedures, restores the old trigger functions, renames
        /// the gateway journal back, recreates the single execution journal, drops the new journals
        /// and summary tables, and restores the upsert type, function and indexes. No data flows
        /// back: the old totals return as column defaults, and the recreated execution journal
        /// starts empty.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Adding a column with a default makes PostgreSQL fill every existing row with that
            // default. Each workbook, view and query therefore gets 0 or 0.0 rather than its
            // former total. The columns are nullable, so rows written later may also hold null
            // there.
            migrationBuilder.AddColumn<long>("TotalQueries", "tableauworkbook", nullable: true, defaultValueSql: "0");
            migrationBuilder.AddColumn<double>("TotalQueryTime", "tableauworkbook", nullable: true, defaultValueSql: "0.0");
            migrationBuilder.AddColumn<double>("TotalRequestDuration", "tableauworkbook", "bigint", nullable: true, defaultValueSql: "0");
            migrationBuilder.AddColumn<long>("TotalRequests", "tableauworkbook", nullable: true, defaultValueSql: "0");
            migrationBuilder.AddColumn<long>("TotalQueries", "tableauview", nullable: true, defaultValueSql: "0");
            migrationBuilder.AddColumn<double>("TotalQueryTime", "tableauview", nullable: true, defaultValueSql: "0.0");
            migrationBuilder.AddColumn<double>("TotalRequestDuration", "tableauview", nullable: true, defaultValueSql: "0.0");
            migrationBuilder.AddColumn<long>("TotalRequests", "tableauview", nullable: true, defaultValueSql: "0");
            // The AddColumn calls come before the Sql call because the SQL ends by creating
            // indexes on AvgExecutionDuration, AvgReturnedRows and LastExecutedTimestampUtc. It
            // also recreates an upsert function whose SQL body names LastExecutedTimestampUtc.
            // Both statements fail if the column does not exist yet.
            migrationBuilder.AddColumn<double>("AvgExecutionDuration", "tableaudataquery", nullable: true, defaultValueSql: "0");
            migrationBuilder.AddColumn<long>("AvgReturnedRows", "tableaudataquery", nullable: true, defaultValueSql: "0");
            // LastExecutedTimestampUtc has no default, so it is null on every existing query. It
            // stays null until the restored upsert function writes a value through GREATEST, which
            // picks the incoming timestamp when the stored one is null.
            migrationBuilder.AddColumn<DateTime>("LastExecutedTimestampUtc", "tableaudataquery", nullable: true);
            migrationBuilder.AddColumn<double>("TotalExecutionDuration", "tableaudataquery", nullable: true, defaultValueSql: "0");
            migrationBuilder.AddColumn<long>("TotalExecutions", "tableaudataquery", nullable: true, defaultValueSql: "0");
            migrationBuilder.AddColumn<long>("TotalReturnedRows", "tableaudataquery", nullable: true, defaultValueSql: "0");

            // The rebuild procedures are dropped by name without argument lists, which PostgreSQL
            // accepts when the name matches a single routine. There is no IF EXISTS, so the drop
            // fails if either procedure is missing. The four trigger functions are restored next,
            // before the tables they write to are renamed or recreated. PL/pgSQL resolves table
            // names only when a function runs, so it accepts bodies that mention tables that do
            // not exist yet.
            migrationBuilder.Sql(
                @"
drop procedure rebuild_tableauviewsummary;
drop procedure rebuild_tableaudataquerysummary;

CREATE OR REPLACE FUNCTION public.queryexecution_journal_decrement()
    RETURNS trigger
    LANGUAGE 'plpgsql'
    COST 1
    VOLATILE NOT LEAKPROOF
AS $BODY$

BEGIN

insert into
   tableaudataqueryexecutionjournalentry( ""ViewId"", ""Action"", ""Duration"", ""InsertedAtUtc"", ""ExecutionId"", ""ReturnedRows"", ""QueryId"")
select r.""TableauViewId"", 2, old.""Duration"" * '1 millisecond'::interval, current_timestamp at time zone 'utc', old.""Id"", old.""ResultCount"", old.""QueryId""
from gatewayrequest r
where old.""GatewayRequestId"" = r.""Id""
and r.""TableauViewId"" is not null;

return old;

END
$BODY$;

CREATE OR REPLACE FUNCTION public.queryexecution_journal_increment()
    RETURNS trigger
    LANGUAGE 'plpgsql'
    COST 1
    VOLATILE NOT LEAKPROOF
AS $BODY$

DECLARE reqviewid bigint := null;
BEGIN

reqviewid := (
   select
      r.""TableauViewId"" as vid
   from gatewayrequest r
   where new.""GatewayRequestId"" = r.""Id""
);

insert into
   tableaudataqueryexecutionjournalentry( ""ViewId"", ""Action"", ""Duration"", ""InsertedAtUtc"", ""ExecutionId"", ""ReturnedRows"", ""QueryId"")
values
   (
      reqviewid, 1,
      (
         select new.""Duration"" * '1 millisecond'::interval
      ),
      (
         select current_timestamp at time zone 'utc'
      ),
      new.""Id"",
      new.""ResultCount"",
      new.""QueryId""
  );

return new;

END
$BODY$;

CREATE OR REPLACE FUNCTION public.gatewayrequest_journal_decrement()
    RETURNS trigger
    LANGUAGE 'plpgsql'
    COST 1
    VOLATILE NOT LEAKPROOF
AS $BODY$

BEGIN

INSERT INTO gatewayrequestjournalentry(""ViewId"", ""GatewayRequestId"", ""Action"", ""Duration"", ""InsertedAtUtc"")
values(
	    old.""TableauViewId"",
        old.""Id"",
        2,
        old.""Duration"" * '1 millisecond'::interval,
        current_timestamp at time zone 'utc'
    );

insert into
   tableaudataqueryexecutionjournalentry( ""ViewId"", ""Action"", ""Duration"", ""InsertedAtUtc"", ""ExecutionId"")
select old.""TableauViewId"", 2, ex.""Duration"" * '1 millisecond'::interval, current_timestamp at time zone 'utc', ex.""Id""
from tableaudataqueryexecution ex
where ex.""GatewayRequestId"" = old.""Id"";

return old;

END
$BODY$;

CREATE OR REPLACE FUNCTION public.gatewayrequest_journal_increment()
    RETURNS trigger
    LANGUAGE 'plpgsql'
    COST 1
    VOLATILE NOT LEAKPROOF
AS $BODY$

BEGIN

insert into gatewayrequestjournalentry(""ViewId"", ""GatewayRequestId"", ""Action"", ""Duration"", ""InsertedAtUtc"")  values
(
    new.""TableauViewId"",
    new.""Id"",
    1,
    new.""Duration"" * '1 millisecond'::interval,
    current_timestamp at time zone 'utc'
);

return new;

END
$BODY$;

alter table gatewayrequestviewleveljournal alter column ""InsertedAtUtc"" drop default;

alter table gatewayrequestviewleveljournal rename constraint ""PK_gatewayrequestviewleveljournal"" to ""PK_gatewayrequestjournalentry"";
alter table gatewayrequestviewleveljournal rename to gatewayrequestjournalentry;
alter index ix_gatewayrequestviewleveljournal_gatewayrequestid rename to ix_gatewayrequestjournalentry_gatewayrequestid;

create table public.tableaudataqueryexecutionjournalentry
(
	""Id"" bigserial not null
		constraint ""PK_tableaudataqueryexecutionjournalentry""
			primary key,
	""ViewId"" bigint,
	""ExecutionId"" bigint not null,
	""Action"" integer not null,
	""Duration"" interval not null,
	""InsertedAtUtc"" timestamp not null,
	""ReturnedRows"" bigint default 0 not null,
	""QueryId"" bigint default 0 not null
);

CREATE INDEX IF NOT EXISTS IX_tableaudataqueryexecutionjournalentry_ExecutionId
    ON public.tableaudataqueryexecutionjournalentry USING btree
    (""ExecutionId"" ASC NULLS LAST)
    TABLESPACE pg_default;

drop table tableaudataqueryexecutionqueryleveljournal;
drop table tableaudataqueryexecutionviewleveljournal;
drop table tableauviewsummary;
drop table tableaudataquerysummary;

drop function update_UpdatedAtUtc_column;

ALTER TYPE public.tableaudataqueryupsert ADD ATTRIBUTE ""LastExecutedTimestampUtc"" timestamp without time zone;

CREATE OR REPLACE FUNCTION public.upserttableaudataqueries(
	newqueries tableaudataqueryupsert[])
    RETURNS SETOF tableaudataquery
    LANGUAGE 'sql'

    COST 100
    VOLATILE
    ROWS 1000
AS $BODY$
select from tableaudataquery
where ""Hash"" in (
	select ""Hash"" from unnest(newqueries)
)
order by ""Hash""
for no key update;

INSERT INTO tableaudataquery (
    ""EnvironmentId"",
    ""DataSourceAttributes"",
    ""ProtocolAttributes"",
    ""QueryText"",
    ""LastExecutedTimestampUtc"",
    ""Hash""
)
SELECT
    newquery.""EnvironmentId"",
    newquery.""DataSourceAttributes"",
    newquery.""ProtocolAttributes"",
    newquery.""QueryText"",
    newquery.""LastExecutedTimestampUtc"",
    newquery.""Hash""
FROM
    unnest(newqueries)
as newquery
  order by newquery.""Hash""
ON CONFLICT (""Hash"")
    DO
    UPDATE
    SET
		""EnvironmentId"" = COALESCE(EXCLUDED.""EnvironmentId"", tableaudataquery.""EnvironmentId""),
		""DataSourceAttributes"" = COALESCE(EXCLUDED.""DataSourceAttributes"", tableaudataquery.""DataSourceAttributes""),
		""ProtocolAttributes"" = COALESCE(EXCLUDED.""ProtocolAttributes"", tableaudataquery.""ProtocolAttributes""),
		""LastExecutedTimestampUtc"" = GREATEST(EXCLUDED.""LastExecutedTimestampUtc"", tableaudataquery.""LastExecutedTimestampUtc""),
		""QueryText"" = COALESCE(EXCLUDED.""QueryText"", tableaudataquery.""QueryText"");

select * from tableaudataquery where ""Hash"" IN ( select x.""Hash""  from unnest(newqueries) as x );

$BODY$;

CREATE INDEX ""IX_tableaudataquery_AvgExecutionDuration""
    ON public.tableaudataquery USING btree
    (""AvgExecutionDuration"" DESC NULLS LAST)
    TABLESPACE pg_default;

CREATE INDEX ""IX_tableaudataquery_AvgReturnedRows""
    ON public.tableaudataquery USING btree
    (""AvgReturnedRows"" DESC NULLS LAST)
    TABLESPACE pg_default;

CREATE INDEX ""IX_tableaudataquery_LastExecutedTimestampUtc""
    ON public.tableaudataquery USING btree
    (""LastExecutedTimestampUtc"" DESC NULLS FIRST)
    TABLESPACE pg_default;
", false);
        }

        /// <summary>
        /// Describes the whole EF Core model as it stands after Up: every entity, column type,
        /// index, owned type and relationship, keyed by type-name strings rather than CLR types. It
        /// changes nothing in the database. Its entries have to agree with what Up leaves behind,
        /// such as the owned Summary tables, the split journals and the renamed gateway journal.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Identity-by-default is the model-wide value generation for keys, matching the
            // per-key annotations below. 63 is PostgreSQL's identifier length limit, so EF Core
            // shortens generated index and constraint names that would exceed it.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.2")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Agent has a unique index on ServerId, and the relationship section pairs it
            // one-to-one with Server and cascades on delete. A server therefore has at most one
            // agent row, and deleting the server deletes it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("BuildVersion")
                        .HasColumnType("text");

                    b.Property<string>("InfoVersion")
                        .HasColumnType("text");

                    b.Property<bool>("IsConnected")
                        .HasColumnType("boolean");

                    b.Property<Guid>("Key")
                        .HasColumnType("uuid");

                    b.Property<DateTime>("LastCommunicationTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // IsRequired together with HasMaxLength(512) maps Name to a NOT NULL character
                    // varying(512). PostgreSQL rejects a longer value on write instead of
                    // truncating it, unless the excess characters are all spaces.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<string>("ProductVersion")
                        .HasColumnType("text");

                    b.Property<DateTime>("RegisteredTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    b.HasKey("Id");

                    b.HasIndex("ServerId")
                        .IsUnique();

                    b.ToTable("agent");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("Name")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("colorpalette");
                });

            // Each swatch belongs to one palette through a required, cascading ColorPaletteId. The
            // palette exposes its swatches as ColorSwatches, so deleting a palette deletes its
            // swatches.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("Color")
                        .HasColumnType("integer");

                    b.Property<int>("ColorPaletteId")
                        .HasColumnType("integer");

                    // A byte property is stored as smallint because PostgreSQL has no one-byte
                    // integer type. The same mapping applies to Severity, Type, RequestType and
                    // the other byte properties below.
                    b.Property<byte>("Index")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("ColorPaletteId");

                    b.ToTable("colorswatch");
                });

            // Each row holds bigint totals for one TableauProjectId and DateUtc under its own
            // identity key. Only TableauProjectId is indexed, and nothing in the model makes a
            // project and date pair unique, so duplicate pairs are allowed.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("DateUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long>("TableauProjectId")
                        .HasColumnType("bigint");

                    b.Property<long>("TotalExtractDiskSpaceKB")
                        .HasColumnType("bigint");

                    b.Property<long>("TotalExtractQueryDurationMilliseconds")
                        .HasColumnType("bigint");

                    b.Property<long>("TotalExtractRefreshTaskDurationMilliseconds")
                        .HasColumnType("bigint");

                    b.Property<long>("TotalQueryDurationMilliseconds")
                        .HasColumnType("bigint");

                    b.Property<long>("TotalViewRequestDurationMilliseconds")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("TableauProjectId");

                    b.ToTable("dailyaggregate");
                });

            // This is the table from which Up deletes five MigrationId values. Elapsed and
            // EstimatedTimeRemaining map TimeSpan to interval.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DataMigrationHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<TimeSpan>("Elapsed")
                        .HasColumnType("interval");

                    b.Property<decimal>("EstimatedPercentComplete")
                        .HasColumnType("numeric");

                    b.Property<TimeSpan>("EstimatedTimeRemaining")
                        .HasColumnType("interval");

                    b.Property<bool>("IsCompleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsFinalized")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsInitialized")
                        .HasColumnType("boolean");

                    b.Property<DateTime>("LastUpdatedAtUtc")
                        .HasColumnType("timestamp without time zone");

                    // MigrationId is required text with no unique index, so the model allows
                    // several rows with the same id; Up's delete removes all of them.
                    b.Property<string>("MigrationId")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("State")
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.ToTable("datamigrationhistory");
                });

            // Maps the gateway journal under the name Up gives it. GatewayRequestId and ViewId are
            // nullable and have no relationship configured, so the database enforces no foreign
            // key on them. Action holds the 1 or 2 written by the trigger functions.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.GatewayRequestViewLevelJournal", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("Action")
                        .HasColumnType("integer");

                    b.Property<TimeSpan>("Duration")
                        .HasColumnType("interval");

                    b.Property<long?>("GatewayRequestId")
                        .HasColumnType("bigint");

                    // ValueGeneratedOnAddOrUpdate makes EF Core leave this column out of its
                    // inserts and updates and read back the database's value. Here that value
                    // comes from the UTC default Up sets.
                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("ViewId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.ToTable("gatewayrequestviewleveljournal");
                });

            // All three foreign keys are optional. The relationship section gives them no
            // OnDelete, so EF Core's default behaviour for optional relationships applies when a
            // server, environment or process is deleted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ClosedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("Description")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<string>("Details")
                        .HasColumnType("text");

                    // Duration is nullable and marked as generated on add and update, so EF Core
                    // never writes a value set in code and reads back whatever the database holds.
                    b.Property<long?>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int?>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    b.Property<int?>("ServerId")
                        .HasColumnType("integer");

                    b.Property<byte>("Severity")
                        .HasColumnType("smallint");

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int?>("TableauProcessId")
                        .HasColumnType("integer");

                    b.Property<string>("Trigger")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<byte>("Type")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.HasIndex("ServerId");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("incident");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Role", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("Name")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("role");
                });

            // Server requires a ServerEnvironment and cascades from it. Deleting an environment
            // therefore removes its servers and, through further cascades below, each server's
            // agent, tasks, gateway requests, executions and other rows that depend on it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<byte>("ColorPaletteIndex")
                        .HasColumnType("smallint");

                    b.Property<byte>("CurrentTableauPlatform")
                        .HasColumnType("smallint");

                    b.Property<string>("Description")
                        .HasColumnType("character varying(2048)")
                        .HasMaxLength(2048);

                    b.Property<string>("HostName")
                        .IsRequired()
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    // IsInitialNode is stored in a column named IsPrimary, so raw SQL against the
                    // server table has to use the column name, not the property name.
                    b.Property<bool>("IsInitialNode")
                        .HasColumnType("boolean")
                        .HasColumnName("IsPrimary");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<bool>("PendingDeletion")
                        .HasColumnType("boolean");

                    b.Property<int>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("server");
                });

            // GatewayUrl, Identifier and Name are required, while every repository setting,
            // including RepoPort as int?, is optional. The two password properties are stored as
            // bytea, and the model says nothing about their contents.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("ApiUsername")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // decimal(18,2) keeps two fractional digits, so PostgreSQL rounds 1.234 to
                    // 1.23 on write. The column is named CurrentTableauVersion, without the Value
                    // suffix the property has.
                    b.Property<decimal>("CurrentTableauVersionValue")
                        .HasColumnType("decimal(18,2)")
                        .HasColumnName("CurrentTableauVersion");

                    b.Property<byte[]>("EncryptedApiPassword")
                        .HasColumnType("bytea");

                    b.Property<byte[]>("EncryptedRepoPassword")
                        .HasColumnType("bytea");

                    b.Property<string>("GatewayUrl")
                        .IsRequired()
                        .HasColumnType("character varying(2048)")
                        .HasMaxLength(2048);

                    b.Property<string>("Identifier")
                        .IsRequired()
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<bool>("PendingDeletion")
                        .HasColumnType("boolean");

                    b.Property<string>("RepoDatabase")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<int?>("RepoPort")
                        .HasColumnType("integer");

                    b.Property<string>("RepoServer")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<string>("RepoUsername")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("serverenvironment");
                });

            // StartTimestampUtc, EndTimestampUtc and Duration are nullable, and Duration is
            // generated by the database on add and update. The relationship section gives each
            // task a required, cascading link to its Server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("ErrorMessage")
                        .HasColumnType("text");

                    b.Property<string>("Name")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<int>("ProcessIndex")
                        .HasColumnType("integer");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int>("Status")
                        .HasColumnType("integer");

                    b.Property<int>("TableauTaskId")
                        .HasColumnType("integer");

                    b.Property<int>("Type")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("backgroundertask");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long>("ExtractRefreshId")
                        .HasColumnType("bigint");

                    b.Property<long>("IncidentId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("ExtractRefreshId");

                    b.HasIndex("IncidentId");

                    b.ToTable("extractfailureincidentcontext");
                });

            // TaskId has a unique index, and the relationship section makes ExtractRefresh the
            // dependent side of a required one-to-one with BackgrounderTask. Each task therefore
            // has at most one extract refresh. SiteId is optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("SiteId")
                        .HasColumnType("bigint");

                    b.Property<long>("TableauEntityId")
                        .HasColumnType("bigint");

                    b.Property<string>("TableauEntityName")
                        .IsRequired()
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<int>("TableauEntityType")
                        .HasColumnType("integer");

                    b.Property<long>("TableauSiteEntityId")
                        .HasColumnType("bigint");

                    b.Property<long>("TaskId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("SiteId");

                    b.HasIndex("TaskId")
                        .IsUnique();

                    b.ToTable("extractrefresh");
                });

            // Each request row feeds the view summary through TableauViewId. A null there leaves
            // the request out of both summary builds and out of the rebuild's journal deletes. The
            // trigger functions turn Duration into an interval by treating it as milliseconds.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // Duration is a non-nullable bigint that EF Core treats as generated on add
                    // and update. EF Core therefore reads it back after saving instead of sending
                    // the value held in code.
                    b.Property<long>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("bigint");

                    b.Property<DateTime>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("HttpMethod")
                        .IsRequired()
                        .HasColumnType("text");

                    // Properties ending in Value map to the shorter column names IPAddress and
                    // XForwardedForIPAddress. Raw SQL must use those column names.
                    b.Property<byte[]>("IPAddressValue")
                        .HasColumnType("bytea")
                        .HasColumnName("IPAddress");

                    b.Property<DateTime?>("NewestVizQLSessionTimestamp")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int>("Port")
                        .HasColumnType("integer");

                    b.Property<long>("RequestContentLength")
                        .HasColumnType("bigint");

                    b.Property<byte>("RequestType")
                        .HasColumnType("smallint");

                    b.Property<int>("ResponseCode")
                        .HasColumnType("integer");

                    b.Property<long>("ResponseContentLength")
                        .HasColumnType("bigint");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("TableauRequestId")
                        .HasColumnType("character varying(100)")
                        .HasMaxLength(100);

                    b.Property<long?>("TableauSiteId")
                        .HasColumnType("bigint");

                    b.Property<string>("TableauUserDomain")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("TableauUsername")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<long?>("TableauViewId")
                        .HasColumnType("bigint");

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<byte>("ViewRequestType")
                        .HasColumnType("smallint");

                    b.Property<short>("VizQLRequestType")
                        .HasColumnType("smallint");

                    b.Property<long?>("VizQLSessionId")
                        .HasColumnType("bigint");

                    b.Property<byte[]>("XForwardedForIPAddressValue")
                        .HasColumnType("bytea")
                        .HasColumnName("XForwardedForIPAddress");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.HasIndex("TableauSiteId");

                    b.HasIndex("TableauViewId");

                    b.HasIndex("VizQLSessionId");

                    b.ToTable("gatewayrequest");
                });

            // ServerId is required, while the network adapter, process and CPU core are optional.
            // Rows can therefore describe a whole server, one adapter, one process or one core.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int?>("CpuCoreNumber")
                        .HasColumnType("integer");

                    // decimal(18,4) keeps four fractional digits, so 12.34567 is stored as
                    // 12.3457.
                    b.Property<decimal?>("Percentage")
                        .HasColumnType("decimal(18,4)");

                    b.Property<decimal?>("ScalarValue")
                        .HasColumnType("decimal(18,4)");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<int?>("ServerNetworkAdapterId")
                        .HasColumnType("integer");

                    b.Property<int?>("TableauProcessId")
                        .HasColumnType("integer");

                    b.Property<DateTime>("TimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<byte>("Type")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.HasIndex("ServerNetworkAdapterId");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("performancevalue");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("Clock")
                        .HasColumnType("integer");

                    b.Property<int>("Cores")
                        .HasColumnType("integer");

                    b.Property<string>("Name")
                        .HasColumnType("text");

                    b.Property<int>("SystemSpecsId")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("SystemSpecsId");

                    b.ToTable("servercpu");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long>("Bandwidth")
                        .HasColumnType("bigint");

                    b.Property<string>("Name")
                        .HasColumnType("text");

                    b.Property<int>("SystemSpecsId")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("SystemSpecsId");

                    b.ToTable("servernetworkadapter");
                });

            // ServerId is indexed but not unique, so a server can have several specs rows.
            // ServerCpu and ServerNetworkAdapter depend on a specs row through SystemSpecsId and
            // cascade from it, exposed as Cpus and NetworkAdapters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long>("Ram")
                        .HasColumnType("bigint");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("serversystemspecs");
                });

            // Links an Incident to one TableauDataQueryExecution. Both foreign keys are required
            // and cascade, so deleting either end deletes the link row.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long>("IncidentId")
                        .HasColumnType("bigint");

                    b.Property<long>("TableauDataQueryExecutionId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("IncidentId");

                    b.HasIndex("TableauDataQueryExecutionId");

                    b.ToTable("slowqueryincidentcontext");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowViewIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long>("GatewayRequestId")
                        .HasColumnType("bigint");

                    b.Property<long>("IncidentId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("IncidentId");

                    b.ToTable("slowviewincidentcontext");
                });

            // After Up, tableaudataquery keeps only descriptive columns and its figures live in
            // the owned Summary. EnvironmentId is required, while ConnectionId is optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("ConnectionId")
                        .HasColumnType("bigint");

                    b.Property<string>("DataSourceAttributes")
                        .HasColumnType("text");

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    // Hash is at most 32 characters, and it is the column that
                    // upserttableaudataqueries matches incoming rows on through ON CONFLICT.
                    b.Property<string>("Hash")
                        .HasColumnType("character varying(32)")
                        .HasMaxLength(32);

                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("ProtocolAttributes")
                        .HasColumnType("text");

                    b.Property<string>("QueryText")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.HasIndex("ConnectionId");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableaudataquery");

                    // Summary is an owned type stored in its own table. Its Id is both the key and
                    // the foreign key to the owning query, the same shape Up creates in SQL with a
                    // cascading foreign key. EF Core loads owned types together with their owner.
                    // A query with no executions has no summary row, so its Summary is null.
                    b.OwnsOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuerySummary", "Summary", b1 =>
                        {
                            b1.Property<long>("Id")
                                .HasColumnType("bigint");

                            b1.Property<long>("Count")
                                .HasColumnType("bigint");

                            // DurationAverage and DurationSum are numeric because PostgreSQL's sum
                            // and avg over the bigint Duration column return numeric, and the
                            // summary SQL stores those results as they are.
                            b1.Property<decimal>("DurationAverage")
                                .HasColumnType("numeric");

                            b1.Property<decimal>("DurationSum")
                                .HasColumnType("numeric");

                            b1.Property<long>("ResultCountAverage")
                                .HasColumnType("bigint");

                            b1.Property<long>("ResultCountSum")
                                .HasColumnType("bigint");

                            b1.Property<DateTime?>("StartTimestampUtcMax")
                                .HasColumnType("timestamp without time zone");

                            // Marked as generated on add and update because the column default
                            // sets it on insert and update_UpdatedAtUtc_column sets it on every
                            // update. EF Core reads it back rather than writing it.
                            b1.Property<DateTime>("UpdatedAtUtc")
                                .ValueGeneratedOnAddOrUpdate()
                                .HasColumnType("timestamp without time zone");

                            b1.HasKey("Id");

                            b1.ToTable("tableaudataquerysummary");

                            b1.WithOwner()
                                .HasForeignKey("Id");
                        });
                });

            // Each execution feeds both summaries. QueryId groups it into tableaudataquerysummary,
            // and GatewayRequestId leads to the request whose TableauViewId groups it into
            // tableauviewsummary. An execution with no GatewayRequestId counts toward no view
            // summary.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // Duration is the bigint that the query-level and view-level journal functions
                    // convert to an interval, and that the summaries sum and average.
                    b.Property<long>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("bigint");

                    b.Property<DateTime>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // GatewayRequestId is optional, and the relationship section exposes
                    // executions on GatewayRequest as DataQueryExecutions.
                    b.Property<long?>("GatewayRequestId")
                        .HasColumnType("bigint");

                    b.Property<long?>("QueryId")
                        .HasColumnType("bigint");

                    b.Property<long>("ResultCount")
                        .HasColumnType("bigint");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("TableauRequestId")
                        .HasColumnType("character varying(100)")
                        .HasMaxLength(100);

                    b.Property<long?>("VizQLSessionId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("QueryId");

                    b.HasIndex("ServerId");

                    b.HasIndex("VizQLSessionId");

                    b.ToTable("tableaudataqueryexecution");
                });

            // Each row needs a required, cascading Server link, and QueryText is required.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempBeginQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("ProcessId")
                        .HasColumnType("bigint");

                    b.Property<string>("ProtocolId")
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // QueryHash is a bigint, whereas the Hash columns on the other entities are
                    // strings of at most 32 characters.
                    b.Property<long>("QueryHash")
                        .HasColumnType("bigint");

                    b.Property<string>("QueryText")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<DateTime>("TimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tempbeginquery");
                });

            // RunningIncidentId is an optional, indexed link to Incident, with no OnDelete given
            // in the relationship section.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("Hash")
                        .HasColumnType("character varying(32)")
                        .HasMaxLength(32);

                    b.Property<long?>("RunningIncidentId")
                        .HasColumnType("bigint");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<int?>("TableauProcessId")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("TriggerEndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("TriggerHash")
                        .HasColumnType("text");

                    b.Property<DateTime?>("TriggerStartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("RunningIncidentId");

                    b.ToTable("temphardwaretriggerstate");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("DataSourceAttributes")
                        .HasColumnType("text");

                    b.Property<long?>("ProcessId")
                        .HasColumnType("bigint");

                    b.Property<string>("ProtocolAttributes")
                        .HasColumnType("text");

                    b.Property<string>("ProtocolId")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<string>("SessionId")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("TableauRequestId")
                        .HasColumnType("character varying(100)")
                        .HasMaxLength(100);

                    b.Property<long?>("ThreadId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tempprotocolconstruct");
                });

            // ServerEnvironmentId is a required, cascading link, while TableauViewId is an
            // optional, indexed link to TableauView.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("Hash")
                        .HasColumnType("character varying(32)")
                        .HasMaxLength(32);

                    b.Property<bool>("IsUsed")
                        .HasColumnType("boolean");

                    b.Property<int>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    b.Property<string>("SiteContentUrl")
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    b.Property<string>("SiteName")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("TableauRequestId")
                        .HasColumnType("character varying(100)")
                        .HasMaxLength(100);

                    b.Property<long?>("TableauViewId")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("TimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("ViewContentUrl")
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    b.Property<string>("ViewName")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("WorkbookContentUrl")
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.HasIndex("TableauViewId");

                    b.ToTable("temprequestview");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("IsUsed")
                        .HasColumnType("boolean");

                    b.Property<int>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    b.Property<int?>("TableauProcessId")
                        .HasColumnType("integer");

                    b.Property<string>("TableauRequestId")
                        .HasColumnType("character varying(100)")
                        .HasMaxLength(100);

                    b.Property<DateTime>("TimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("VizQLSessionId")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("temprequestvizqlsession");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("IsUsed")
                        .HasColumnType("boolean");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<string>("TableauRequestId")
                        .HasColumnType("character varying(100)")
                        .HasMaxLength(100);

                    b.Property<string>("TableauUserDomain")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("TableauUsername")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<DateTime>("TimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("temptableauusernametableaurequestid");
                });

            // TableauUserDomain and TableauUsername name their columns explicitly with the same
            // names as the properties. EnvironmentId is required, while the initial view, parent
            // session and process links are optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    b.Property<string>("Hash")
                        .HasColumnType("character varying(32)")
                        .HasMaxLength(32);

                    b.Property<DateTime?>("InitialLoadEndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("InitialTableauViewId")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("InsertedAtTimeStampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("IsPopulated")
                        .HasColumnType("boolean");

                    // ParentVizQLSessionId refers back to the same table, so a session can point
                    // at another session. The link is optional and carries no OnDelete.
                    b.Property<long?>("ParentVizQLSessionId")
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int?>("TableauProcessId")
                        .HasColumnType("integer");

                    b.Property<string>("TableauUserDomain")
                        .HasColumnName("TableauUserDomain")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("TableauUsername")
                        .HasColumnName("TableauUsername")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<byte>("Type")
                        .HasColumnType("smallint");

                    b.Property<string>("VizQLSessionId")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.HasIndex("InitialTableauViewId");

                    b.HasIndex("ParentVizQLSessionId");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("vizqlsession");
                });

            // Each connection requires a TableauWorkbook through WorkbookId and cascades from it;
            // the workbook exposes its connections as DataConnections.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("AttributesJson")
                        .HasColumnType("character varying(2048)")
                        .HasMaxLength(2048);

                    b.Property<string>("ConnectionTypeValue")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsPopulated")
                        .HasColumnType("boolean");

                    b.Property<string>("Name")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<long>("WorkbookId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("WorkbookId");

                    b.ToTable("tableaudataconnection");
                });

            // Mirrors the query-level journal created in Up. No relationships are configured, so
            // EF Core adds no foreign keys, and rows may refer to executions that no longer exist,
            // since the decrement function records OLD values.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataQueryExecutionQueryLevelJournal", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("Action")
                        .HasColumnType("integer");

                    b.Property<TimeSpan>("Duration")
                        .HasColumnType("interval");

                    b.Property<long>("ExecutionId")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.Property<long>("QueryId")
                        .HasColumnType("bigint");

                    b.Property<long>("ResultCount")
                        .HasColumnType("bigint");

                    // Backfilled rows whose execution was already gone hold 0001-01-01 here, the
                    // value Up substitutes, which reads into .NET as DateTime.MinValue.
                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.ToTable("tableaudataqueryexecutionqueryleveljournal");
                });

            // Mirrors the view-level journal from Up, again with no relationships configured.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataQueryExecutionViewLevelJournal", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("Action")
                        .HasColumnType("integer");

                    b.Property<TimeSpan>("Duration")
                        .HasColumnType("interval");

                    b.Property<long>("ExecutionId")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.Property<long>("ResultCount")
                        .HasColumnType("bigint");

                    // ViewId is long? to match the nullable column, since the increment function
                    // writes a null view id when an execution's request has no view or cannot be
                    // found.
                    b.Property<long?>("ViewId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.ToTable("tableaudataqueryexecutionviewleveljournal");
                });

            // TableauSiteId is a required, cascading link exposed on the site as DataSources,
            // while ProjectId is optional. TableauDataSourceId and TableauDataSourceLuid are
            // nullable and separate from the bigint key Id.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("ContentUrl")
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    b.Property<DateTime?>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("DataSourceTypeValue")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("Hash")
                        .HasColumnType("character varying(32)")
                        .HasMaxLength(32);

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsPopulated")
                        .HasColumnType("boolean");

                    b.Property<string>("Name")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("OwnerUserDomain")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("OwnerUsername")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<long?>("ProjectId")
                        .HasColumnType("bigint");

                    b.Property<int?>("TableauDataSourceId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("TableauDataSourceLuid")
                        .HasColumnType("uuid");

                    b.Property<long>("TableauSiteId")
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("UpdatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("TableauSiteId");

                    b.ToTable("tableaudatasource");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("Domain")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    b.Property<string>("Hash")
                        .HasColumnType("character varying(32)")
                        .HasMaxLength(32);

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableaudomain");
                });

            // Each process requires a Server and cascades from it. The server exposes its
            // processes as AllTableauProcesses.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<int>("Port")
                        .HasColumnType("integer");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<byte>("Status")
                        .HasColumnType("smallint");

                    // Status is a byte and Type is a short, although both are stored as smallint.
                    // A stored Status outside 0 to 255 cannot be read into a byte, while Type
                    // accepts -32768 to 32767.
                    b.Property<short>("Type")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tableauprocess");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int?>("EndStatusCode")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long>("PID")
                        .HasColumnType("bigint");

                    b.Property<long>("ParentPID")
                        .HasColumnType("bigint");

                    b.Property<int>("ProcessId")
                        .HasColumnType("integer");

                    b.Property<string>("StartArguments")
                        .HasColumnType("text");

                    b.Property<string>("StartCommand")
                        .HasColumnType("character varying(2048)")
                        .HasMaxLength(2048);

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("ProcessId");

                    b.ToTable("tableauprocesshistory");
                });

            // ParentProjectId is an optional link back to tableauproject, exposed on the parent as
            // Projects. Projects therefore form a tree under a required, cascading TableauSite.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("Hash")
                        .HasColumnType("character varying(32)")
                        .HasMaxLength(32);

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsPopulated")
                        .HasColumnType("boolean");

                    b.Property<string>("Name")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<long?>("ParentProjectId")
                        .HasColumnType("bigint");

                    b.Property<long>("SiteId")
                        .HasColumnType("bigint");

                    b.Property<int?>("TableauProjectId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("TableauProjectLuid")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    b.HasIndex("ParentProjectId");

                    b.HasIndex("SiteId");

                    b.ToTable("tableauproject");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("ContentUrl")
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    b.Property<string>("Hash")
                        .HasColumnType("character varying(32)")
                        .HasMaxLength(32);

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsPopulated")
                        .HasColumnType("boolean");

                    b.Property<string>("Name")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<int?>("TableauSiteId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("TableauSiteLuid")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableausite");
                });

            // Up drops tableauview's four total columns, and its per-view figures now come from
            // the owned Summary in tableauviewsummary.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("ContentUrl")
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    b.Property<string>("ContentUrlViewSegment")
                        .HasColumnType("text");

                    b.Property<string>("Hash")
                        .HasColumnType("character varying(32)")
                        .HasMaxLength(32);

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsPopulated")
                        .HasColumnType("boolean");

                    b.Property<string>("Name")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<int?>("TableauViewId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("TableauViewLuid")
                        .HasColumnType("uuid");

                    b.Property<long>("WorkbookId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("WorkbookId");

                    b.ToTable("tableauview");

                    // Same owned-table shape as the query summary: Id is both key and foreign key
                    // to tableauview. Up and rebuild_tableauviewsummary both start from every
                    // tableauview row, so each view that exists at build time has a summary row,
                    // with zeros if it had no traffic. A view added later gets its row the next
                    // time rebuild_tableauviewsummary runs.
                    b.OwnsOne("Tableau.PowerTools.Server.Data.Models.TableauViewSummary", "Summary", b1 =>
                        {
                            b1.Property<long>("Id")
                                .HasColumnType("bigint");

                            b1.Property<long>("QueryExecutionCount")
                                .HasColumnType("bigint");

                            // The duration sums are numeric because sum over a bigint column
                            // returns numeric in PostgreSQL.
                            b1.Property<decimal>("QueryExecutionDurationSum")
                                .HasColumnType("numeric");

                            b1.Property<long>("RequestCount")
                                .HasColumnType("bigint");

                            b1.Property<decimal>("RequestDurationSum")
                                .HasColumnType("numeric");

                            b1.Property<DateTime>("UpdatedAtUtc")
                                .ValueGeneratedOnAddOrUpdate()
                                .HasColumnType("timestamp without time zone");

                            b1.HasKey("Id");

                            b1.ToTable("tableauviewsummary");

                            b1.WithOwner()
                                .HasForeignKey("Id");
                        });
                });

            // TableauWorkbook owns no Summary, unlike TableauView and TableauDataQuery, so no
            // workbook-level totals remain in the model after Up.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("ContentUrl")
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    b.Property<DateTime?>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("Hash")
                        .HasColumnType("character varying(32)")
                        .HasMaxLength(32);

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsPopulated")
                        .HasColumnType("boolean");

                    b.Property<string>("Name")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("OwnerUserDomain")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("OwnerUsername")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<long?>("ProjectId")
                        .HasColumnType("bigint");

                    b.Property<long>("SiteId")
                        .HasColumnType("bigint");

                    b.Property<int?>("TableauWorkbookId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("TableauWorkbookLuid")
                        .HasColumnType("uuid");

                    b.Property<DateTime?>("UpdatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("SiteId");

                    b.ToTable("tableauworkbook");
                });

            // ColorPaletteId is required and cascades, so deleting a palette deletes the users
            // that reference it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("ColorPaletteId")
                        .HasColumnType("integer");

                    b.Property<string>("LoginProvider")
                        .HasColumnType("character varying(2048)")
                        .HasMaxLength(2048);

                    b.Property<string>("LoginProviderDisplayName")
                        .HasColumnType("character varying(2048)")
                        .HasMaxLength(2048);

                    b.Property<string>("LoginProviderKey")
                        .HasColumnType("character varying(2048)")
                        .HasMaxLength(2048);

                    b.Property<string>("PasswordHash")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<bool>("RefreshRoles")
                        .HasColumnType("boolean");

                    b.Property<string>("SecurityStamp")
                        .HasColumnType("character varying(64)")
                        .HasMaxLength(64);

                    b.Property<bool>("ShowDataMigrationCompletedNotification")
                        .HasColumnType("boolean");

                    b.Property<string>("Username")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.HasKey("Id");

                    b.HasIndex("ColorPaletteId");

                    b.ToTable("user");
                });

            // A join entity between User and Role with its own identity key. There is no unique
            // index on the UserId and RoleId pair, so the model allows the same role to be
            // assigned twice.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.UserInRole", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("RoleId")
                        .HasColumnType("integer");

                    b.Property<int>("UserId")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("RoleId");

                    b.HasIndex("UserId");

                    b.ToTable("userinrole");
                });

            // The Queries.Results entities describe result shapes.
            // DataQueryExecutionStatsQueryResult and the VizQLSession stats types configure no
            // HasKey, whereas QueryAggregates does.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Queries.Results.DataQueryExecutionStatsQueryResult", b =>
                {
                    b.Property<long>("ExecutionCount")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("FirstExecutionStartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime>("LastExecutionEndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long>("MaxDuration")
                        .HasColumnType("bigint");

                    b.Property<long>("MaxDurationExecutionId")
                        .HasColumnType("bigint");

                    b.Property<long>("MaxResultCount")
                        .HasColumnType("bigint");

                    b.Property<long>("MaxResultCountExecutionId")
                        .HasColumnType("bigint");

                    b.ToTable("dataqueryexecutionstatsqueryresult");
                });

            // Id and the other columns map to lower-case names. SQL whose results feed this entity
            // must therefore return exactly id, avgduration and avgrowcount.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Queries.Results.QueryAggregates", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasColumnName("id")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<double>("AvgDuration")
                        .HasColumnType("double precision")
                        .HasColumnName("avgduration");

                    b.Property<long>("AvgRowCount")
                        .HasColumnType("bigint")
                        .HasColumnName("avgrowcount");

                    b.HasKey("Id");

                    b.ToTable("queryaggregations");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Queries.Results.VizQLSessionStatsBySessionIdQueryType", b =>
                {
                    b.Property<double>("AvgDuration")
                        .HasColumnType("double precision");

                    b.Property<string>("Category")
                        .HasColumnType("text");

                    b.Property<int>("MaxDuration")
                        .HasColumnType("integer");

                    b.Property<long>("MaxDurationId")
                        .HasColumnType("bigint");

                    b.ToTable("vizqlsessionstatsbysessionidquerytype");
                });

            // Every field here is nullable, including AvgDuration as int?, so a null aggregate
            // maps without error. In the previous result type, AvgDuration, MaxDuration and
            // MaxDurationId are non-nullable, and EF Core fails when a null arrives for one of
            // them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Queries.Results.VizQLSessionStatsByWorkbookIdQueryResultType", b =>
                {
                    b.Property<int?>("AvgDuration")
                        .HasColumnType("integer");

                    b.Property<string>("Category")
                        .HasColumnType("text");

                    b.Property<int?>("MaxDuration")
                        .HasColumnType("integer");

                    b.Property<long?>("MaxDurationId")
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("MaxSessionStartTime")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("MinSessionStartTime")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("TotalSessions")
                        .HasColumnType("bigint");

                    b.ToTable("vizqlsessionstatsbyworkbookidqueryresulttype");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Queries.Results.VizQLSessionStatsResult", b =>
                {
                    b.Property<double?>("MaxQueryDuration")
                        .HasColumnType("double precision");

                    b.Property<long?>("MaxQueryDurationId")
                        .HasColumnType("bigint");

                    b.Property<double?>("MaxRequestDuration")
                        .HasColumnType("double precision");

                    b.Property<long?>("MaxRequestDurationId")
                        .HasColumnType("bigint");

                    b.Property<long?>("TotalQueries")
                        .HasColumnType("bigint");

                    b.Property<double?>("TotalQueryTime")
                        .HasColumnType("double precision");

                    b.Property<double?>("TotalRequestDuration")
                        .HasColumnType("double precision");

                    b.Property<long?>("TotalRequests")
                        .HasColumnType("bigint");

                    b.Property<long>("TotalSessions")
                        .HasColumnType("bigint");

                    b.ToTable("vizqlsessionstatsresult");
                });

            // This second pass configures relationships once every entity has been declared.
            // Required links state Cascade explicitly, matching ON DELETE CASCADE in the database.
            // Optional links give no OnDelete, so EF Core's default for optional relationships
            // applies.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // Because HasForeignKey names Agent's type as well as ServerId, Agent is the
                    // dependent side of the one-to-one and holds the key.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithOne("Agent")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany("ColorSwatches")
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "TableauProject")
                        .WithMany()
                        .HasForeignKey("TableauProjectId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // All three links are optional, so an incident may name no environment, server or
            // process at all.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    // This cascade starts a chain. Deleting a ServerEnvironment deletes its
                    // servers, and deleting a server deletes its agent, backgrounder tasks,
                    // gateway requests, executions, performance values and other rows tied to it
                    // by required links.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany("Servers")
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", "ExtractRefresh")
                        .WithMany()
                        .HasForeignKey("ExtractRefreshId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("ExtractFailureContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany()
                        .HasForeignKey("SiteId");

                    // Deleting a BackgrounderTask deletes its ExtractRefresh. That in turn deletes
                    // any ExtractFailureIncidentContext that points at it, because that link is
                    // required and cascades too.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", "Task")
                        .WithOne("ExtractRefresh")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", "TaskId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // TableauViewId is the optional link that both summary builds group requests by.
            // VizQLSession exposes its requests as Requests.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "TableauSite")
                        .WithMany()
                        .HasForeignKey("TableauSiteId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "TableauView")
                        .WithMany()
                        .HasForeignKey("TableauViewId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                        .WithMany("Requests")
                        .HasForeignKey("VizQLSessionId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", "ServerNetworkAdapter")
                        .WithMany()
                        .HasForeignKey("ServerNetworkAdapterId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("Cpus")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("NetworkAdapters")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", "TableauDataQueryExecution")
                        .WithMany()
                        .HasForeignKey("TableauDataQueryExecutionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("SlowQueryContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowViewIncidentContext", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", "GatewayRequest")
                        .WithMany()
                        .HasForeignKey("GatewayRequestId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("SlowViewContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // EnvironmentId is required and cascades, so deleting an environment deletes its
            // queries. The database foreign key created in Up then deletes their
            // tableaudataquerysummary rows as well.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", "Connection")
                        .WithMany()
                        .HasForeignKey("ConnectionId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // GatewayRequestId, QueryId and VizQLSessionId are optional, and only ServerId is
            // required. An execution therefore always belongs to a server, but it may lack any of
            // the links the summaries group by.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", "GatewayRequest")
                        .WithMany("DataQueryExecutions")
                        .HasForeignKey("GatewayRequestId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", "Query")
                        .WithMany()
                        .HasForeignKey("QueryId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                        .WithMany()
                        .HasForeignKey("VizQLSessionId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempBeginQuery", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "RunningIncident")
                        .WithMany()
                        .HasForeignKey("RunningIncidentId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "TableauView")
                        .WithMany()
                        .HasForeignKey("TableauViewId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "InitialTableauView")
                        .WithMany()
                        .HasForeignKey("InitialTableauViewId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "ParentVizQLSession")
                        .WithMany()
                        .HasForeignKey("ParentVizQLSessionId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("DataConnections")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "Project")
                        .WithMany()
                        .HasForeignKey("ProjectId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "TableauSite")
                        .WithMany("DataSources")
                        .HasForeignKey("TableauSiteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("AllTableauProcesses")
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "Process")
                        .WithMany()
                        .HasForeignKey("ProcessId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Both the parent project and the site expose their children as Projects. Only the
            // site link is required and cascades.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "ParentProject")
                        .WithMany("Projects")
                        .HasForeignKey("ParentProjectId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Projects")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany("Sites")
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Deleting a workbook deletes its views. The cascading foreign key Up puts on
            // tableauviewsummary then deletes their summary rows too.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("Views")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "Project")
                        .WithMany("Workbooks")
                        .HasForeignKey("ProjectId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Workbooks")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The navigation from User to ColorPalette has no inverse collection, so a palette
            // does not list its users.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Both links are required and cascade, so deleting either the role or the user deletes
            // the assignment row.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.UserInRole", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Role", "Role")
                        .WithMany()
                        .HasForeignKey("RoleId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
        }
    }
}
