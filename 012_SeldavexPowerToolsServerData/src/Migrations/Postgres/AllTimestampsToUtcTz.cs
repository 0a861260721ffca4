/*
 * Converts the timestamp columns named in the tables dictionary (table name mapped to column
 * names) and three composite-type attributes between timestamp without and with time zone on
 * PostgreSQL. Up and Down each build one script and send it in a single Sql call. The script sets
 * the session zone to UTC, saves and drops user triggers, and drops the generated IsPopulated
 * columns. It then changes every column type, re-creates IsPopulated and replays the saved
 * triggers. The columns are dropped first because their expressions read the timestamp columns
 * being altered.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

// ReSharper disable RedundantNameQualifier

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
	public partial class AllTimestampsToUtcTz : Migration
	{
		/// <summary>
		/// Copies the CREATE statement of every non-internal trigger into a session temp table,
		/// then drops each trigger by quoted name. Dropping any leftover temp table first means a
		/// rerun in the same session starts from an empty copy.
		/// </summary>
		private const string SaveAsideAndDropTriggers = @"
DO $$
DECLARE
    triggerName record;
BEGIN
    DROP TABLE IF EXISTS tmp_trigger_defs;
	CREATE TEMP TABLE tmp_trigger_defs AS
        SELECT pg_get_triggerdef(oid) from pg_trigger WHERE tgisinternal = false;
    for triggerName in
	    SELECT r.tgname, t.relname from pg_trigger AS r, pg_class AS t
		WHERE tgisinternal = false
        AND r.tgrelid = t.oid
    loop
	    EXECUTE 'DROP TRIGGER ' || quote_ident(triggerName.tgname) || ' ON ' || quote_ident(triggerName.relname);
	end loop;
END $$;";

		/// <summary>
		/// Re-executes each saved trigger definition and drops the temp table. It needs
		/// SaveAsideAndDropTriggers to have run earlier in the same session, or the table does not
		/// exist.
		/// </summary>
		private const string RestoreTriggers = @"
DO $$
DECLARE
	triggerDef text;
BEGIN
	for triggerDef in SELECT * FROM tmp_trigger_defs
	loop
	    EXECUTE triggerDef;
	end loop;
    DROP TABLE tmp_trigger_defs;
END $$;";

		protected override void Up(MigrationBuilder migrationBuilder)
		{
			// Existing naive values are read in the session zone when cast to timestamptz, so UTC
			// keeps the stored instants unchanged.
			var sql = "SET TimeZone='UTC';";

			sql += SaveAsideAndDropTriggers;

			// PostgreSQL will not change the type of a column that a generated column's expression
			// uses.
			sql += @"
ALTER TABLE public.tableauworkbook DROP COLUMN ""IsPopulated"";
ALTER TABLE public.tableaudatasource DROP COLUMN ""IsPopulated"";
";

            foreach (var table in tables)
            {
                foreach (var column in table.Value)
                {
                    // Names are double-quoted to keep their case; tables are unqualified, so
                    // search_path decides the schema.
                    sql += $"ALTER TABLE \"{table.Key}\" ALTER COLUMN \"{column}\" TYPE timestamp with time zone;\n";
                }
            }

            // Composite types are not covered by the ALTER TABLE loop, so their timestamp
            // attributes are changed here.
            sql += @"ALTER TYPE public.gatewayrequestupsertstub
ALTER ATTRIBUTE ""EndTimestampUtc"" TYPE timestamp with time zone,
ALTER ATTRIBUTE ""StartTimestampUtc"" TYPE timestamp with time zone,
ALTER ATTRIBUTE ""UpdateHintStartTimestampUtc"" TYPE timestamp with time zone;";
            sql += @"ALTER TYPE public.backgroundertaskupsertstub
ALTER ATTRIBUTE ""EndTimestampUtc"" TYPE timestamp with time zone,
ALTER ATTRIBUTE ""StartTimestampUtc"" TYPE timestamp with time zone;";
            sql += @"ALTER TYPE public.temprequestviewupsert
ALTER ATTRIBUTE ""TimestampUtc"" TYPE timestamp with time zone;";

			// Replace makes the expression test ContainerId, so a row with a null ContainerId or
			// an empty Name gets FALSE.
			sql += @"
ALTER TABLE public.tableaudatasource
    ADD COLUMN ""IsPopulated"" boolean GENERATED ALWAYS AS (CASE
           WHEN ""ProjectId"" IS NULL OR
                length(coalesce(""ContentUrl"", '')) = 0 OR
                length(coalesce(""Name"", '')) = 0 OR
                ""TableauDataSourceLuid"" IS NULL OR
                ""TableauDataSourceId"" IS NULL OR
                ""CreatedTimestampUtc"" IS NULL OR
                ""UpdatedTimestampUtc"" IS NULL
               THEN FALSE
           ELSE TRUE
           END) STORED;".Replace("ProjectId", "ContainerId", StringComparison.Ordinal);

			// With ContainerId rewritten, a workbook whose ContainerId is 0 or null, or whose
			// OwnerUsername is empty, evaluates to false.
			sql += @"
alter table tableauworkbook
    add column ""IsPopulated"" boolean not null generated always as
        (coalesce(""ProjectId"", 0) > 0 and
        length(coalesce(""Name"", '')) > 0 and
        length(coalesce(""ContentUrl"", '')) > 0 and
        length(coalesce(""OwnerUsername"", '')) > 0 and
        ""TableauWorkbookLuid"" is not null and
        coalesce(""TableauWorkbookId"", 0) > 0 and
        ""CreatedTimestampUtc"" is not null and
        ""UpdatedTimestampUtc"" is not null
        ) stored;".Replace("ProjectId", "ContainerId", StringComparison.Ordinal);

			// Triggers come back only after both generated columns exist again.
			sql += RestoreTriggers;

			migrationBuilder.Sql(sql);
		}

		/// <summary>
		/// Mirrors Up in the same order but casts back to timestamp without time zone; under the
		/// UTC session zone, the stored values become UTC wall-clock times.
		/// </summary>
		protected override void Down(MigrationBuilder migrationBuilder)
		{
			var sql = "SET TimeZone='UTC';";

			sql += SaveAsideAndDropTriggers;

			sql += @"
ALTER TABLE public.tableauworkbook DROP COLUMN ""IsPopulated"";
ALTER TABLE public.tableaudatasource DROP COLUMN ""IsPopulated"";
";

            foreach (var table in tables)
            {
                foreach (var column in table.Value)
                {
                    sql += $"ALTER TABLE \"{table.Key}\" ALTER COLUMN \"{column}\" TYPE timestamp without time zone;\n";
                }
            }

            sql += @"ALTER TYPE public.gatewayrequestupsertstub
ALTER ATTRIBUTE ""EndTimestampUtc"" TYPE timestamp without time zone,
ALTER ATTRIBUTE ""StartTimestampUtc"" TYPE timestamp without time zone,
ALTER ATTRIBUTE ""UpdateHintStartTimestampUtc"" TYPE timestamp without time zone;";
            sql += @"ALTER TYPE public.backgroundertaskupsertstub
ALTER ATTRIBUTE ""EndTimestampUtc"" TYPE timestamp without time zone,
ALTER ATTRIBUTE ""StartTimestampUtc"" TYPE timestamp without time zone;";
            sql += @"ALTER TYPE public.temprequestviewupsert
ALTER ATTRIBUTE ""TimestampUtc"" TYPE timestamp without time zone;";

			sql += @"
ALTER TABLE public.tableaudatasource
    ADD COLUMN ""IsPopulated"" boolean GENERATED ALWAYS AS (CASE
           WHEN ""ProjectId"" IS NULL OR
                length(coalesce(""ContentUrl"", '')) = 0 OR
                length(coalesce(""Name"", '')) = 0 OR
                ""TableauDataSourceLuid"" IS NULL OR
                ""TableauDataSourceId"" IS NULL OR
                ""CreatedTimestampUtc"" IS NULL OR
                ""UpdatedTimestampUtc"" IS NULL
               THEN FALSE
           ELSE TRUE
           END) STORED;".Replace("ProjectId", "ContainerId", StringComparison.Ordinal);

			sql += @"
alter table tableauworkbook
    add column ""IsPopulated"" boolean not null generated always as
        (coalesce(""ProjectId"", 0) > 0 and
        length(coalesce(""Name"", '')) > 0 and
        length(coalesce(""ContentUrl"", '')) > 0 and
        length(coalesce(""OwnerUsername"", '')) > 0 and
        ""TableauWorkbookLuid"" is not null and
        coalesce(""TableauWorkbookId"", 0) > 0 and
        ""CreatedTimestampUtc"" is not null and
        ""UpdatedTimestampUtc"" is not null
        ) stored;".Replace("ProjectId", "ContainerId", StringComparison.Ordinal);

			sql += RestoreTriggers;

			migrationBuilder.Sql(sql);
		}
	}
}
