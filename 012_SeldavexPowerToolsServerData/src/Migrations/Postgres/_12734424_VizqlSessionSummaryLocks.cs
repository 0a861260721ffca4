/*
 * Swaps the PostgreSQL procedure rebuild_vizqlsessionsummary between two definitions of the same
 * per-session rollup of gatewayrequest rows. Up installs a version that builds the rollup in a
 * separate shadow table and puts it in place of vizqlsessionsummary by drop and rename only after
 * the fill. Down restores the version that truncates vizqlsessionsummary and refills it in place.
 * Neither direction runs the procedure; each only replaces its body, so the summary data stays as
 * it was until something calls it.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres;

/// <summary>
/// Binds the migration to the Postgres context and gives it the id whose timestamp prefix orders it
/// among the other migrations for that context.
/// </summary>
[DbContext(typeof(PostgresMasterServiceDbContext))]
[Migration("20221229005606_12734424_VizqlSessionSummaryLocks")]
public class _12734424_VizqlSessionSummaryLocks : Migration {
	/// <inheritdoc />
	protected override void Up(MigrationBuilder migrationBuilder) {
		// LIKE copies only column names, types and NOT NULL, not keys, defaults or triggers, so
		// the procedure adds them to the shadow table by hand. The key is named PK_tmp_ because
		// the live table still holds PK_vizqlsessionsummary and the key's index name would clash
		// until the old table is dropped. The trigger is created on the shadow table so it moves
		// with the rename; the old one goes with DROP. The clear_journal_table CTE is never
		// referenced, but PostgreSQL runs data-modifying CTEs anyway, so all journal rows are
		// deleted in the same statement as the fill. Rows with a 410 response code are left out of
		// every aggregate. SessionDuration is last end minus first start in milliseconds: a start
		// at 10:00:00 and an end at 10:00:02.5 give 2.5 s × 1000 = 2500; if either timestamp is
		// null in every row of the group, it becomes 0. A null worst initial load category also
		// becomes 0.
		migrationBuilder.Sql(
			"""

			CREATE OR REPLACE PROCEDURE rebuild_vizqlsessionsummary()
			    LANGUAGE plpgsql
			AS
			$$

			BEGIN

			    DROP TABLE IF EXISTS shadow_vizqlsessionsummary;
			    CREATE TABLE shadow_vizqlsessionsummary
			    (
			        LIKE vizqlsessionsummary
			    );

			    ALTER TABLE shadow_vizqlsessionsummary
			        ADD CONSTRAINT "PK_tmp_vizqlsessionsummary" PRIMARY KEY ("Id"),
			        ALTER COLUMN "RequestCount" SET DEFAULT 0,
			        ALTER COLUMN "RequestDurationSum" SET DEFAULT 0.0,
			        ALTER COLUMN "LongestRequestDuration" SET DEFAULT 0.0,
			        ALTER COLUMN "UpdatedAtUtc" SET DEFAULT NOW();

			    CREATE TRIGGER update_vizqlsessionsummary_updatedatutc
			        BEFORE UPDATE
			        ON public.shadow_vizqlsessionsummary
			        FOR EACH ROW
			    EXECUTE PROCEDURE public.update_updatedatutc_column();

			    WITH tmp_vizqlsessionsummary AS (SELECT g."VizQLSessionId"                  AS "VizQLSessionId",
			                                            SUM(g."Duration")                   AS duration,
			                                            COUNT(*)                            AS count,
			                                            MAX(g."TableauUsername")            AS tableauusername,
			                                            MAX(g."TableauUserDomain")          AS tableauuserdomain,
			                                            MAX(g."EndTimestampUtc")            AS maxendtime,
			                                            MIN(g."StartTimestampUtc")          AS minstarttime,
			                                            MAX(g."StartTimestampUtc")          AS maxstarttime,
			                                            MAX(g."Duration")                   AS maxduration,
			                                            MAX(g."InitialLoadRequestCategory") AS worstinitialload
			                                     FROM gatewayrequest g
			                                     WHERE g."VizQLSessionId" IS NOT NULL
			                                       AND (g."ResponseCode" IS NULL OR g."ResponseCode" != 410) -- HTTP GONE
			                                     GROUP BY g."VizQLSessionId"),
			         clear_journal_table AS (
			             DELETE FROM gatewayrequestsessionleveljournal WHERE TRUE)
			    INSERT
			    INTO shadow_vizqlsessionsummary AS vs("Id",
			                                          "RequestDurationSum",
			                                          "SessionDuration",
			                                          "RequestCount",
			                                          "LatestRequestStartTimestampUtc",
			                                          "LongestRequestDuration",
			                                          "TableauUsername",
			                                          "TableauUserDomain",
			                                          "StartTimestampUtc",
			                                          "EndTimestampUtc",
			                                          "WorstInitialLoadCategory")
			    SELECT "VizQLSessionId",
			           duration,
			           COALESCE(CAST((EXTRACT('epoch' FROM maxendtime) - EXTRACT('epoch' FROM minstarttime)) *
			                         1000 AS bigint), 0)
			               AS sessionDuration,
			           count,
			           maxstarttime,
			           maxduration,
			           tableauusername,
			           tableauuserdomain,
			           minstarttime,
			           maxendtime,
			           COALESCE(worstinitialload, 0)
			    FROM tmp_vizqlsessionsummary;

			    DROP TABLE vizqlsessionsummary;

			    ALTER TABLE shadow_vizqlsessionsummary
			        RENAME TO vizqlsessionsummary;

			    ALTER TABLE vizqlsessionsummary
			        RENAME CONSTRAINT "PK_tmp_vizqlsessionsummary" TO "PK_vizqlsessionsummary";

			END ;

			$$;

			""");
	}

	/// <inheritdoc />
	protected override void Down(MigrationBuilder migrationBuilder) {
		// Restores the earlier body, which empties the live table with TRUNCATE and writes the
		// rollup straight back into it. It fills the same columns with the same aggregates,
		// duration formula, 410 filter and journal-clearing CTE as Up. It relies on the table's
		// existing key, defaults and trigger, since it never recreates them.
		migrationBuilder.Sql("""
									CREATE OR REPLACE PROCEDURE public.rebuild_vizqlsessionsummary(
										)
									LANGUAGE 'plpgsql'
									AS $BODY$
									
									BEGIN
									
									    TRUNCATE TABLE vizqlsessionsummary;
									
									    WITH tmp_vizqlsessionsummary AS (
									        SELECT g."VizQLSessionId"                  AS "VizQLSessionId",
									               SUM(g."Duration")                   AS duration,
									               COUNT(*)                            AS count,
									               MAX(g."TableauUsername")            AS tableauusername,
									               MAX(g."TableauUserDomain")          AS tableauuserdomain,
									               MAX(g."EndTimestampUtc")            AS maxendtime,
									               MIN(g."StartTimestampUtc")          AS minstarttime,
									               MAX(g."StartTimestampUtc")          AS maxstarttime,
									               MAX(g."Duration")                   AS maxduration,
									               MAX(g."InitialLoadRequestCategory") AS worstinitialload
									        FROM gatewayrequest g
									        WHERE g."VizQLSessionId" IS NOT NULL
									        AND (g."ResponseCode" is null OR g."ResponseCode" != 410) -- HTTP GONE
									        GROUP BY g."VizQLSessionId"
									    ),
									     clear_journal_table AS (
									         DELETE FROM gatewayrequestsessionleveljournal WHERE TRUE
									     )
									    INSERT
									    INTO vizqlsessionsummary AS vs("Id",
									                                   "RequestDurationSum",
									                                   "SessionDuration",
									                                   "RequestCount",
									                                   "LatestRequestStartTimestampUtc",
									                                   "LongestRequestDuration",
									                                   "TableauUsername",
									                                   "TableauUserDomain",
									                                   "StartTimestampUtc",
									                                   "EndTimestampUtc",
									                                   "WorstInitialLoadCategory")
									    SELECT "VizQLSessionId",
									           duration,
									           COALESCE(CAST((EXTRACT('epoch' FROM maxendtime) - EXTRACT('epoch' FROM minstarttime)) *
									                1000 AS bigint), 0)
									               AS sessionDuration,
									           count,
									           maxstarttime,
									           maxduration,
									           tableauusername,
									           tableauuserdomain,
									           minstarttime,
									           maxendtime,
									           coalesce(worstinitialload, 0)
									    FROM tmp_vizqlsessionsummary;
									
									END;
									
									$BODY$;
									""");
	}
}
