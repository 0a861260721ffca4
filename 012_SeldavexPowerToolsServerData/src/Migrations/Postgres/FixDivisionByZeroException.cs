/*
 * EF Core migration for the PostgreSQL master-service context that replaces the plpgsql procedure
 * public.aggregate_extractrefreshsummary with CREATE OR REPLACE, so no table data changes when it
 * is applied. The procedure moves pending extract-refresh journal rows into running per-workbook
 * and per-data-source totals in extractrefreshsummary, and returns how long each moved row waited.
 * Up installs a body that sets the average to 0 when a new summary row has a net count of 0. Down
 * installs the same body with that average computed as a plain duration / count.
 */
#nullable disable
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using NpgsqlTypes;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <inheritdoc />
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20221229005605_FixDivisionByZeroException")]
    public partial class FixDivisionByZeroException : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.Sql(@"CREATE OR REPLACE PROCEDURE public.aggregate_extractrefreshsummary(
INOUT latency interval[])
LANGUAGE 'plpgsql'

AS $BODY$

BEGIN

-- snapshot of values.
DROP TABLE IF EXISTS valuestoagg;
CREATE TEMP TABLE valuestoagg as   
      SELECT ""Id"",
             ""WorkbookId"",
             ""DataSourceId"",
             ""Action"",
             ""Duration"",                             
             ""InsertedAt""
      FROM tableaubackgroundjobextractrefreshleveljournal j;    

WITH deleted as (
    DELETE FROM tableaubackgroundjobextractrefreshleveljournal j
        WHERE j.""Id"" IN (SELECT ""Id"" FROM valuestoagg)
),
totalsincrement AS (
 SELECT valuestoagg.""WorkbookId""         WorkbookId,
        valuestoagg.""DataSourceId""       DataSourceId,
        (extract(epoch from (sum(valuestoagg.""Duration""))) * 1000) AS duration,
        count(*)                    AS count
 FROM valuestoagg
 where valuestoagg.""Action"" = 1
 GROUP BY valuestoagg.""WorkbookId"",
          valuestoagg.""DataSourceId""
), totalsdecrement AS (
 SELECT valuestoagg.""WorkbookId""         WorkbookId,
        valuestoagg.""DataSourceId""       DataSourceId,
        -(extract(epoch from (sum(valuestoagg.""Duration""))) * 1000)  AS duration,
        -count(*)                          AS count
 FROM valuestoagg
 where valuestoagg.""Action"" = 2
 GROUP BY valuestoagg.""WorkbookId"",
          valuestoagg.""DataSourceId""
 ),
 totalagg AS (
         SELECT t1.WorkbookId, t1.DataSourceId, SUM(t1.duration) AS duration, SUM(t1.count) AS count FROM (
            SELECT WorkbookId, DataSourceId, duration, count from totalsincrement
            UNION ALL
            SELECT WorkbookId, DataSourceId, duration, count from totalsdecrement
         ) t1
        GROUP BY t1.WorkbookId, t1.DataSourceId
 )
INSERT
INTO extractrefreshsummary AS ers (""WorkbookId"", ""DataSourceId"", ""DurationSum"", ""DurationCount"", ""DurationAverage"")
SELECT totalagg.workbookid, totalagg.datasourceid, totalagg.duration, totalagg.count, case when totalagg.count = 0 then 0 else totalagg.duration / totalagg.count end
FROM totalagg
ORDER BY totalagg.workbookid, totalagg.datasourceid
ON CONFLICT (COALESCE(""WorkbookId"", -1), COALESCE(""DataSourceId"", -1))
    DO UPDATE
    SET ""DurationSum"" = GREATEST(ers.""DurationSum"" + excluded.""DurationSum"", 0),
        ""DurationCount""       = GREATEST(ers.""DurationCount"" + excluded.""DurationCount"", 0),
        ""DurationAverage"" =
                CASE
                    WHEN GREATEST(ers.""DurationSum"" + excluded.""DurationSum"", 0) = 0 OR GREATEST(ers.""DurationCount"" + excluded.""DurationCount"", 0) = 0
                        THEN 0
                    ELSE (ers.""DurationSum"" + excluded.""DurationSum"") / (ers.""DurationCount"" + excluded.""DurationCount"")
                    END;

latency = ARRAY(select Now() - ""InsertedAt"" from valuestoagg)::interval[];
                
END

$BODY$;
");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // This restores the same procedure body, except that the average for a newly inserted
            // summary row is totalagg.duration / totalagg.count with no case for a count of 0. The
            // conflict branch keeps its zero guard.
            migrationBuilder.Sql(@"CREATE OR REPLACE PROCEDURE public.aggregate_extractrefreshsummary(
INOUT latency interval[])
LANGUAGE 'plpgsql'

AS $BODY$

BEGIN

-- snapshot of values.
DROP TABLE IF EXISTS valuestoagg;
CREATE TEMP TABLE valuestoagg as   
      SELECT ""Id"",
             ""WorkbookId"",
             ""DataSourceId"",
             ""Action"",
             ""Duration"",                             
             ""InsertedAt""
      FROM tableaubackgroundjobextractrefreshleveljournal j;    

WITH deleted as (
    DELETE FROM tableaubackgroundjobextractrefreshleveljournal j
        WHERE j.""Id"" IN (SELECT ""Id"" FROM valuestoagg)
),
totalsincrement AS (
 SELECT valuestoagg.""WorkbookId""         WorkbookId,
        valuestoagg.""DataSourceId""       DataSourceId,
        (extract(epoch from (sum(valuestoagg.""Duration""))) * 1000) AS duration,
        count(*)                    AS count
 FROM valuestoagg
 where valuestoagg.""Action"" = 1
 GROUP BY valuestoagg.""WorkbookId"",
          valuestoagg.""DataSourceId""
), totalsdecrement AS (
 SELECT valuestoagg.""WorkbookId""         WorkbookId,
        valuestoagg.""DataSourceId""       DataSourceId,
        -(extract(epoch from (sum(valuestoagg.""Duration""))) * 1000)  AS duration,
        -count(*)                          AS count
 FROM valuestoagg
 where valuestoagg.""Action"" = 2
 GROUP BY valuestoagg.""WorkbookId"",
          valuestoagg.""DataSourceId""
 ),
 totalagg AS (
         SELECT t1.WorkbookId, t1.DataSourceId, SUM(t1.duration) AS duration, SUM(t1.count) AS count FROM (
            SELECT WorkbookId, DataSourceId, duration, count from totalsincrement
            UNION ALL
            SELECT WorkbookId, DataSourceId, duration, count from totalsdecrement
         ) t1
        GROUP BY t1.WorkbookId, t1.DataSourceId
 )
INSERT
INTO extractrefreshsummary AS ers (""WorkbookId"", ""DataSourceId"", ""DurationSum"", ""DurationCount"", ""DurationAverage"")
SELECT totalagg.workbookid, totalagg.datasourceid, totalagg.duration, totalagg.count, totalagg.duration / totalagg.count
FROM totalagg
ORDER BY totalagg.workbookid, totalagg.datasourceid
ON CONFLICT (COALESCE(""WorkbookId"", -1), COALESCE(""DataSourceId"", -1))
    DO UPDATE
    SET ""DurationSum"" = GREATEST(ers.""DurationSum"" + excluded.""DurationSum"", 0),
        ""DurationCount""       = GREATEST(ers.""DurationCount"" + excluded.""DurationCount"", 0),
        ""DurationAverage"" =
                CASE
                    WHEN GREATEST(ers.""DurationSum"" + excluded.""DurationSum"", 0) = 0 OR GREATEST(ers.""DurationCount"" + excluded.""DurationCount"", 0) = 0
                        THEN 0
                    ELSE (ers.""DurationSum"" + excluded.""DurationSum"") / (ers.""DurationCount"" + excluded.""DurationCount"")
                    END;

latency = ARRAY(select Now() - ""InsertedAt"" from valuestoagg)::interval[];
                
END

$BODY$;
");
        }
    }
}
