/*
 * Keeps a running total of extract refresh durations for each workbook or data source in
 * PostgreSQL. Row triggers on extractrefresh (insert and delete) and on tableaubackgroundjob
 * (update) append increment and decrement entries to a journal table.
 * aggregate_extractrefreshsummary later drains a snapshot of that journal and folds the net sum
 * and count into extractrefreshsummary with an upsert. rebuild_extractrefreshsummary recomputes
 * every total from the source tables and empties the journal in the same statement. The upsert
 * depends on the COALESCE expression index created below, because its ON CONFLICT target names
 * exactly those two expressions.
 */
#nullable disable
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    [DbContext(typeof(Data.Postgres.PostgresMasterServiceDbContext))]
    [Migration("20221103003051_ExtractHealthMonitoringMilestoneFour")]
    public partial class ExtractHealthMonitoringMilestoneFour : Migration
    {
        /// <summary>
        /// Builds the tables, constraints and indexes first, then the shared trigger function, then
        /// the triggers that call it, and last the two procedures. Each CREATE TRIGGER names the
        /// function, so the function has to exist before either trigger is created.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Holds one row per content item, with the duration in milliseconds. DurationSum is
            // the total, DurationCount is the number of finished jobs, and DurationAverage is the
            // sum divided by the count. The zero defaults and now() let the procedures insert rows
            // without giving every column.
            migrationBuilder.CreateTable(
                name: "extractrefreshsummary",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false, defaultValueSql: "gen_random_uuid()"),
                    WorkbookId = table.Column<long>(type: "bigint", nullable: true),
                    DataSourceId = table.Column<long>(type: "bigint", nullable: true),
                    DurationSum = table.Column<decimal>(type: "numeric", nullable: false, defaultValue: 0m),
                    DurationCount = table.Column<long>(type: "bigint", nullable: false, defaultValue: 0L),
                    DurationAverage = table.Column<decimal>(type: "numeric", nullable: false, defaultValue: 0m),
                    UpdatedAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: false, defaultValueSql: "now()")
                },
                constraints: table =>
                {
                    // Id comes from gen_random_uuid(), so the SQL inserts in the procedures leave
                    // it out.
                    table.PrimaryKey("PK_extractrefreshsummary", x => x.Id);
                    // The foreign key is nullable because a summary row refers to either a data
                    // source or a workbook, never both; the check below enforces that.
                    table.ForeignKey(
                        name: "FK_extractrefreshsummary_tableaudatasource_DataSourceId",
                        column: x => x.DataSourceId,
                        principalTable: "tableaudatasource",
                        principalColumn: "Id");
                    // The workbook side follows the same nullable pattern as the data source key
                    // above.
                    table.ForeignKey(
                        name: "FK_extractrefreshsummary_tableauworkbook_WorkbookId",
                        column: x => x.WorkbookId,
                        principalTable: "tableauworkbook",
                        principalColumn: "Id");
                });

            // Requires exactly one of the two ids to be set. For example, (5, NULL) passes, but
            // (5, 7) and (NULL, NULL) fail. This is what lets the COALESCE(..., -1) unique index
            // tell content apart: workbook 5 becomes (5, -1) and data source 5 becomes (-1, 5).
            migrationBuilder.AddCheckConstraint(
                name: "CHK_extractrefreshsummary_content_fk_not_null",
                table: "extractrefreshsummary",
                sql: "num_nonnulls(\"WorkbookId\", \"DataSourceId\") = 1",
                schema: "public");

            // Plain index on the data source foreign key, kept alongside the expression index,
            // which serves only COALESCE lookups.
            migrationBuilder.CreateIndex(
                name: "IX_extractrefreshsummary_DataSourceId",
                table: "extractrefreshsummary",
                column: "DataSourceId");

            // Plain index on the workbook foreign key, for the same reason.
            migrationBuilder.CreateIndex(
                name: "IX_extractrefreshsummary_WorkbookId",
                table: "extractrefreshsummary",
                column: "WorkbookId");

            // in order to do a conflict clause inserting by a COALESCE'd value, this needs to be a UNIQUE INDEX instead
            // of a constraint
            migrationBuilder.Sql("CREATE UNIQUE INDEX IX_extractrefreshsummary_content ON public.extractrefreshsummary ( COALESCE(\"WorkbookId\", -1), COALESCE(\"DataSourceId\",-1) );");

            // Append-only log of duration changes waiting to be aggregated. Action 1 adds Duration
            // and one count; Action 2 subtracts them. InsertedAt is used to report how long each
            // entry waited. No foreign keys are declared, so entries are not tied to rows that
            // still exist.
            migrationBuilder.CreateTable(
                name: "tableaubackgroundjobextractrefreshleveljournal",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false, defaultValueSql: "gen_random_uuid()"),
                    WorkbookId = table.Column<long>(type: "bigint", nullable: true),
                    DataSourceId = table.Column<long>(type: "bigint", nullable: true),
                    JobId = table.Column<long>(type: "bigint", nullable: true),
                    Duration = table.Column<TimeSpan>(type: "interval", nullable: false),
                    Action = table.Column<int>(type: "integer", nullable: false),
                    InsertedAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: false, defaultValueSql: "now()")
                },
                constraints: table =>
                {
                    // The aggregate procedure deletes journal rows by this Id, so it removes only
                    // the rows it snapshotted.
                    table.PrimaryKey("PK_tableaubackgroundjobextractrefreshleveljournal", x => x.Id);
                });

            // Applies the same exactly-one rule. The trigger copies the ids straight from
            // extractrefresh, so an extractrefresh row with both or neither id set makes the
            // trigger insert fail, and that fails the statement that fired it.
            migrationBuilder.AddCheckConstraint(
                name: "CHK_tableaubackgroundjobextractrefreshleveljournal",
                table: "tableaubackgroundjobextractrefreshleveljournal",
                sql: "num_nonnulls(\"WorkbookId\", \"DataSourceId\") = 1",
                schema: "public");

            // Index on the journal's data source column.
            migrationBuilder.CreateIndex(
                name: "IX_tableaubackgroundjobextractrefreshleveljournal_DataSourceId",
                table: "tableaubackgroundjobextractrefreshleveljournal",
                column: "DataSourceId");

            // Indexes JobId. The name is shortened with "~" to fit PostgreSQL's 63-byte identifier
            // limit.
            migrationBuilder.CreateIndex(
                name: "IX_tableaubackgroundjobextractrefreshleveljournal_TableauBackg~",
                table: "tableaubackgroundjobextractrefreshleveljournal",
                column: "JobId");

            // Index on the journal's workbook column.
            migrationBuilder.CreateIndex(
                name: "IX_tableaubackgroundjobextractrefreshleveljournal_WorkbookId",
                table: "tableaubackgroundjobextractrefreshleveljournal",
                column: "WorkbookId");

            // Doing the insert all in a function, in stead of a query building expression tree by hand
            migrationBuilder.Sql(@"
CREATE OR REPLACE FUNCTION public.tableaubackgroundjobextractrefreshleveljournal_updatejournal() RETURNS trigger LANGUAGE 'plpgsql' AS
$BODY$
    BEGIN

        /* Deletes are triggered from the ExtractRefresh table and join to TableauBackgroundJob to get 'Duration' */
        IF (TG_OP = 'INSERT' AND TG_TABLE_NAME = 'extractrefresh') THEN
           INSERT INTO tableaubackgroundjobextractrefreshleveljournal (""WorkbookId"", ""DataSourceId"", ""JobId"", ""Duration"", ""Action"")
             SELECT NEW.""WorkbookId"",
                    NEW.""DataSourceId"",
                    NEW.""JobId"", 
                    tbj.""Duration"" * '1 millisecond'::interval, 
                    1 /* Increment */ AS ""Action"" 
               FROM TableauBackgroundJob tbj               
              WHERE tbj.""StartTimestampUtc"" IS NOT NULL
                AND tbj.""EndTimestampUtc"" IS NOT NULL                 
                AND tbj.""Id"" = NEW.""JobId"";           

        /* Deletes are triggered from the ExtractRefresh table and join to TableauBackgroundJob to get 'Duration' */ 
        ELSEIF (TG_OP = 'DELETE' AND TG_TABLE_NAME = 'extractrefresh') THEN            
           INSERT INTO tableaubackgroundjobextractrefreshleveljournal (""WorkbookId"", ""DataSourceId"", ""JobId"", ""Duration"", ""Action"")
             SELECT OLD.""WorkbookId"",
                    OLD.""DataSourceId"",                    
                    OLD.""JobId"", 
                    tbj.""Duration"" * '1 millisecond'::interval, 
                    2 /* Decrement */ AS ""Action"" 
               FROM tableaubackgroundjob tbj
              WHERE tbj.""Id"" = OLD.""JobId""
                AND tbj.""StartTimestampUtc"" IS NOT NULL
                AND tbj.""EndTimestampUtc"" IS NOT NULL;

        /* Updates are triggered from the TableauBackgroundJob table, only matter when the duration is impacted, and join
           to the ExtractRefresh table to get the content information */ 
        ELSEIF (TG_OP = 'UPDATE' AND TG_TABLE_NAME = 'tableaubackgroundjob') AND             
                (OLD.""Duration"" is distinct from NEW.""Duration"") THEN

             INSERT INTO tableaubackgroundjobextractrefreshleveljournal (""WorkbookId"", ""DataSourceId"", ""JobId"", ""Duration"", ""Action"")
             SELECT er.""WorkbookId"", er.""DataSourceId"", er.""JobId"", NEW.""Duration"" * '1 millisecond'::interval, 1 /* Increment */ AS ""Action"" 
               FROM extractrefresh er 
              WHERE NEW.""StartTimestampUtc"" IS NOT NULL
                AND NEW.""EndTimestampUtc"" IS NOT NULL  
                AND er.""JobId"" = NEW.""Id"";                 

             INSERT INTO tableaubackgroundjobextractrefreshleveljournal (""WorkbookId"", ""DataSourceId"", ""JobId"", ""Duration"", ""Action"")
             SELECT er.""WorkbookId"", er.""DataSourceId"", er.""JobId"", OLD.""Duration"" * '1 millisecond'::interval, 2 /* Decrement */ AS ""Action"" 
               FROM extractrefresh er 
              WHERE OLD.""StartTimestampUtc"" IS NOT NULL
                AND OLD.""EndTimestampUtc"" IS NOT NULL  
                AND er.""JobId"" = OLD.""Id"";
        END IF;      

       RETURN NULL;
    END;
$BODY$;
");

            // Fires once per inserted or deleted extractrefresh row, after the change. The
            // function returns NULL, which PostgreSQL ignores for AFTER triggers. A refresh whose
            // job has no start or end timestamp yet writes nothing here; the job's later Duration
            // update logs it instead. For example, if refresh rows for job 10 are inserted while
            // the job is unfinished, nothing is logged. When job 10 then gets both timestamps and
            // Duration 3000, the update trigger adds +3 seconds.
            migrationBuilder.Sql(@"CREATE TRIGGER trg_extractrefresh_extractjournalaftertrigger AFTER INSERT OR DELETE ON public.extractrefresh
    FOR EACH ROW EXECUTE FUNCTION tableaubackgroundjobextractrefreshleveljournal_updatejournal();");
            
            // Acts only when Duration changes. IS DISTINCT FROM also catches a change from or to
            // NULL. The trigger writes an increment for the new value and a decrement for the old
            // one, and each is written only if that version of the job row had both timestamps.
            // For example, 2000 to 5000 on a finished job gives +5s and -2s, a net of +3000 ms
            // with a count change of 0. If the job was unfinished before, only the increment is
            // written, so the count rises by 1.
            migrationBuilder.Sql(@"CREATE TRIGGER trg_tableaubackgroundjob_extractjournalaftertrigger AFTER UPDATE ON public.tableaubackgroundjob
    FOR EACH ROW EXECUTE FUNCTION tableaubackgroundjobextractrefreshleveljournal_updatejournal();");

            // Recomputes every summary row from scratch from extractrefresh joined to its finished
            // job, as the triggers count only jobs with start and end timestamps. In
            // the same statement it empties the journal, because the fresh totals already include
            // those entries and applying them afterwards would count them twice. The job Duration
            // is summed as stored, which is milliseconds given the '1 millisecond' scaling in the
            // trigger function.
            migrationBuilder.Sql(@"CREATE OR REPLACE PROCEDURE public.rebuild_extractrefreshsummary()
LANGUAGE 'plpgsql'
AS $BODY$

BEGIN

    TRUNCATE TABLE extractrefreshsummary;

    WITH tmp_extractrefreshsummary AS (
        SELECT er.""WorkbookId"", 
               er.""DataSourceId"", 
               SUM(tbj.""Duration"") AS DurationSum, 
               AVG(tbj.""Duration"") AS DurationAverage,
               COUNT(1)              AS DurationCount
        FROM ExtractRefresh er
        INNER JOIN TableauBackgroundJob tbj on tbj.""Id"" = er.""JobId""
        WHERE tbj.""StartTimestampUtc"" IS NOT NULL
          AND tbj.""EndTimestampUtc"" IS NOT NULL
        GROUP BY er.""WorkbookId"", er.""DataSourceId""
    ),
     clear_journal_table AS (
         DELETE FROM tableaubackgroundjobextractrefreshleveljournal WHERE TRUE
     )
    INSERT
    INTO extractrefreshsummary AS ers(""WorkbookId"",
                                   ""DataSourceId"",
                                   ""DurationSum"",
                                   ""DurationAverage"",
                                   ""DurationCount"")
    SELECT * FROM tmp_extractrefreshsummary;

END;

$BODY$;");


            // Copies the journal into a temp table, so entries that triggers add during the run
            // stay for the next call; only the snapshotted Ids are deleted. The deleted CTE runs
            // even though nothing reads it. Durations are turned into milliseconds through epoch *
            // 1000, and decrements are negated. Both sets are then summed per content item. New
            // content is inserted with its net values. Existing rows add the net values, are
            // clamped at 0, and get a new average. For example, sum 10000 and count 4, plus
            // journal entries +5000 and -2000, give sum 13000, count 4 and average 3250. The
            // latency output returns one interval for each drained entry.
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
SELECT totalagg.workbookid, totalagg.datasourceid, totalagg.duration, totalagg.count, CASE WHEN totalagg.count = 0 THEN 0 ELSE totalagg.duration / totalagg.count END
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
