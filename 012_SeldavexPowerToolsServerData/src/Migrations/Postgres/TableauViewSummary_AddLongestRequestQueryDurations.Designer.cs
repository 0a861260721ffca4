using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class TableauViewSummary_AddLongestRequestQueryDurations : Migration
    {
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.Sql(@"
-- PROCEDURE: public.rebuild_tableauviewsummary()

-- DROP PROCEDURE public.rebuild_tableauviewsummary();

CREATE OR REPLACE PROCEDURE public.rebuild_tableauviewsummary(
	)
LANGUAGE 'plpgsql'

AS $BODY$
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
       now() as ""UpdatedAtUtc"",
       CASE
           WHEN coalesce(max(r.""RequestDurationSum""), 0) = 0 OR coalesce(max(r.""RequestCount""), 0) = 0
               THEN 0
           ELSE max(r.""RequestDurationSum"") / max(r.""RequestCount"")
           END
           AS ""RequestDurationAverage""
from tableauview v
left join queries q on q.""TableauViewId"" = v.""Id""
left join requests r on r.""TableauViewId"" = v.""Id""
group by v.""Id"";

-- Alter to match the final table schema
alter table tmp_tableauviewsummary
    add constraint ""PK_tmp_tableauviewsummary"" primary key (""Id""),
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
    alter column ""UpdatedAtUtc"" set default now(),
    alter column ""RequestDurationAverage"" set not null,
    alter column ""RequestDurationAverage"" set default 0;

-- Drop the old summary table
drop table tableauviewsummary;

-- Rename the new table etc. to make final
alter table tmp_tableauviewsummary rename to tableauviewsummary;
alter table tableauviewsummary rename constraint ""PK_tmp_tableauviewsummary"" to ""PK_tableauviewsummary"";

-- (Re)create triggers on the replaced table
CREATE TRIGGER update_tableauviewsummary_UpdatedAtUtc BEFORE UPDATE ON tableauviewsummary FOR EACH ROW EXECUTE PROCEDURE update_UpdatedAtUtc_column();

end;
$BODY$;
", false);
            migrationBuilder.Sql(@"
CREATE OR REPLACE PROCEDURE public.aggregate_queryexecutions_tableauviewsummary(
	INOUT latency interval[])
LANGUAGE 'plpgsql'

AS $BODY$

BEGIN

-- snapshot of values.

CREATE TEMP TABLE valuestoagg as
    SELECT *
    FROM (
             SELECT ""Id"",
                    coalesce(""ViewId"", (SELECT g.""TableauViewId""
                                        FROM tableaudataqueryexecution ex
                                                 JOIN gatewayrequest g ON ex.""GatewayRequestId"" = g.""Id""
                                        WHERE vlj.""ExecutionId"" = ex.""Id"")) AS ""ViewId"",
                    ""Action"",
                    ""Duration"",
                    ""InsertedAtUtc""
             FROM tableaudataqueryexecutionviewleveljournal vlj
         ) entries
    WHERE entries.""ViewId"" IS NOT NULL;

with deleted AS (
     DELETE FROM tableaudataqueryexecutionviewleveljournal j
         WHERE j.""Id"" IN (SELECT ""Id"" FROM valuestoagg)
 ),
 totalsincrement AS (
     SELECT v.""ViewId""        AS viewid,
            (extract(epoch from (sum(v.""Duration""))) * 1000) AS duration,
            count(*)          AS count
     FROM valuestoagg v
     WHERE v.""Action"" = 1
     GROUP BY v.""ViewId""
 ),
 totalsdecrement AS (
     SELECT v.""ViewId""        AS viewid,
            (extract(epoch from (sum(v.""Duration""))) * 1000) AS duration,
            count(*)          AS count
     FROM valuestoagg v
     WHERE v.""Action"" = 2
     GROUP BY v.""ViewId""
 ),
 totalagg AS (
     SELECT coalesce(i.viewid, d.viewid) as viewid,
            coalesce(i.duration, 0) - coalesce(d.duration, 0) AS duration,
            coalesce(i.count, 0) - coalesce(d.count, 0)                           AS count
     FROM totalsIncrement i
     full join totalsdecrement d on i.viewid = d.viewid
 )

INSERT
INTO tableauviewsummary AS vs (""Id"", ""QueryExecutionDurationSum"", ""QueryExecutionCount"")
SELECT totalagg.viewid, totalagg.duration, totalagg.count
FROM totalagg
WHERE exists (select 1 from tableauview where ""Id"" = totalagg.viewid)
ORDER BY viewid
ON CONFLICT (""Id"")
    DO UPDATE
    SET ""QueryExecutionDurationSum"" = GREATEST(vs.""QueryExecutionDurationSum"" + excluded.""QueryExecutionDurationSum"",
                                               0),
        ""QueryExecutionCount""       = GREATEST(vs.""QueryExecutionCount"" + excluded.""QueryExecutionCount"", 0);

latency = ARRAY(select Now() - ""InsertedAtUtc"" from valuestoagg)::interval[];

END

$BODY$;", false);
            migrationBuilder.Sql(@"
            CREATE OR REPLACE PROCEDURE public.aggregate_gatewayrequestjournalentries_tableauviewsummary(
            	INOUT latency interval[])
            LANGUAGE 'plpgsql'

            AS $BODY$

            BEGIN

            -- snapshot of values.

            CREATE TEMP TABLE valuestoagg as
                select * from (
                                  SELECT ""Id"",
                                         coalesce(""ViewId"", (SELECT ""TableauViewId""
                                                             FROM gatewayrequest g
                                                             WHERE g.""Id"" = j.""GatewayRequestId"")) AS ""ViewId"",
                                         ""Action"",
                                         ""Duration"",
                                         ""GatewayRequestId"",
                                         ""InsertedAtUtc""
                                  FROM gatewayrequestviewleveljournal j
                              ) entries
                where entries.""ViewId"" is not null;

            WITH deleted as (
                DELETE FROM gatewayrequestviewleveljournal j
                    WHERE j.""Id"" IN (SELECT ""Id"" FROM valuestoagg)
            ),
            totalsincrement AS (
             SELECT valuestoagg.""ViewId""           viewid,
                    (extract(epoch from (sum(valuestoagg.""Duration""))) * 1000) AS duration,
                    count(*)                    AS count
             FROM valuestoagg
             where valuestoagg.""Action"" = 1
             GROUP BY valuestoagg.""ViewId""
            ),
             totalsdecrement AS (
             SELECT valuestoagg.""ViewId""           viewid,
                    (extract(epoch from (sum(valuestoagg.""Duration""))) * 1000) AS duration,
                    count(*)                    AS count
             FROM valuestoagg
             where valuestoagg.""Action"" = 2
             GROUP BY valuestoagg.""ViewId""
             ),
             totalagg AS (
                 SELECT coalesce(i.viewid, d.viewid) AS viewid,
                       coalesce(i.duration, 0) - coalesce(d.duration, 0)       AS duration,
                       coalesce(i.count, 0) - coalesce(d.count, 0)               AS count
                 FROM totalsincrement i
                      full join totalsdecrement d on i.viewid = d.viewid
             )
            INSERT
            INTO tableauviewsummary AS vs (""Id"", ""RequestDurationSum"", ""RequestCount"", ""RequestDurationAverage"")
            SELECT totalagg.viewid, totalagg.duration, totalagg.count,
                CASE
                    WHEN totalagg.duration < 1 OR totalagg.count < 1
                        THEN 0
                    ELSE
                        totalagg.duration / totalagg.count
                END
            FROM totalagg
            WHERE exists (select 1 from tableauview where ""Id"" = totalagg.viewid)
            ORDER BY viewid
            ON CONFLICT (""Id"")
                DO UPDATE
                SET ""RequestDurationSum"" = GREATEST(vs.""RequestDurationSum"" + excluded.""RequestDurationSum"", 0),
                    ""RequestCount""       = GREATEST(vs.""RequestCount"" + excluded.""RequestCount"", 0),
                    ""RequestDurationAverage"" =
                            CASE
                                WHEN GREATEST(vs.""RequestDurationSum"" + excluded.""RequestDurationSum"", 0) = 0 OR GREATEST(vs.""RequestCount"" + excluded.""RequestCount"", 0) = 0
                                    THEN 0
                                ELSE (vs.""RequestDurationSum"" + excluded.""RequestDurationSum"") / (vs.""RequestCount"" + excluded.""RequestCount"")
                                END;

            latency = ARRAY(select Now() - ""InsertedAtUtc"" from valuestoagg)::interval[];

            END

            $BODY$;
            ", false);

            migrationBuilder.DropColumn(
                name: "LongestRequestDuration",
                table: "tableauviewsummary");

            migrationBuilder.DropColumn(
                name: "LongestRequestDurationId",
                table: "tableauviewsummary");

            migrationBuilder.DropColumn(
                name: "QueryDurationMax",
                table: "tableauviewsummary");

            migrationBuilder.DropColumn(
                name: "QueryDurationMaxId",
                table: "tableauviewsummary");
        }
    }
}
