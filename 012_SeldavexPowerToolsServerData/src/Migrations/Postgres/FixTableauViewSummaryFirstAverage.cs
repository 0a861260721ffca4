/*
 * Replaces the PostgreSQL procedure aggregate_gatewayrequestjournalentries_tableauviewsummary,
 * which drains view-level gateway journal rows into per-view totals in tableauviewsummary. Up
 * installs a body whose INSERT also writes RequestDurationAverage when a view's summary row is
 * first created. Down installs a body that is the same except that its INSERT leaves that column
 * out. Both use CREATE OR REPLACE with the same INOUT latency interval[] signature, so either
 * direction overwrites whatever body is present. The attributes bind the migration to
 * PostgresMasterServiceDbContext.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20201007140623_FixTableauViewSummaryFirstAverage")]
    public partial class FixTableauViewSummaryFirstAverage : Migration
    {
        /// <summary>
        /// Installs the new body in one Sql call. The CASE guards the division: a view whose net
        /// duration is under 1 ms or whose net count is under 1 gets average 0. On conflict,
        /// GREATEST clamps sum and count at 0 before the same check. Journal rows for views missing
        /// from tableauview are deleted without being summed, because the exists filter applies
        /// only to the insert.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The temp table fixes which rows are processed, falling back from ViewId to
            // gatewayrequest.TableauViewId. The unreferenced deleted CTE still runs, since
            // PostgreSQL always executes data-modifying WITH parts. For example, two Action 1 rows
            // of 1.5 s and one Action 2 row of 1 s give duration 2000 and count 1, so a new row
            // gets average 2000. Against an existing sum 1000 and count 1, the update gives 3000,
            // 2 and 1500.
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
");
        }

        /// <summary>
        /// Reinstalls the procedure with the body below in one Sql call, replacing the one Up
        /// wrote. No other schema step is involved.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Differs from Up only in the INSERT, whose column list and SELECT carry Id,
            // RequestDurationSum and RequestCount. A view's first summary row therefore gets no
            // average from this statement; with Up's example it would get sum 2000 and count 1.
            // The ON CONFLICT branch still recomputes RequestDurationAverage exactly as in Up.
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
INTO tableauviewsummary AS vs (""Id"", ""RequestDurationSum"", ""RequestCount"")
SELECT totalagg.viewid, totalagg.duration, totalagg.count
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
");
        }
    }
}
