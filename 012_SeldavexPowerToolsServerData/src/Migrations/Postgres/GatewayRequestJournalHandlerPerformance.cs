/*
 * Replaces the PostgreSQL procedure aggregate_gatewayrequestjournalentries_vizqlsessionsummary and
 * records the full entity model that holds once that change is in place. The procedure copies the
 * session-level journal into a temp table and recomputes sessions that have Action 3 entries from
 * gatewayrequest. It then deletes the copied journal rows, adds Action 1 increments into
 * vizqlsessionsummary and overwrites the recomputed sessions. Finally it returns how long each
 * copied row waited. Up and Down install bodies that differ in how the increment's request count
 * and start timestamps are derived. BuildTargetModel hands EF Core's migrations tooling the model
 * of PostgresMasterServiceDbContext as it stands after this migration, as metadata only.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Binds the migration to PostgresMasterServiceDbContext; the Migration id is what EF Core
    /// records in its history table and sorts by to decide the order of application. Both
    /// directions install a procedure that runs two upserts into vizqlsessionsummary in a fixed
    /// order: first the additive Action 1 increments, then the overwrite for sessions with Action 3
    /// entries. Because the overwrite comes second, a session in both groups ends with the values
    /// freshly aggregated from gatewayrequest. It does not end with those values plus this run's
    /// increments, because the later DO UPDATE replaces every column the earlier one summed or
    /// widened.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20220103182748_GatewayRequestJournalHandlerPerformance")]
    public class GatewayRequestJournalHandlerPerformance : Migration
    {
       
        /// <summary>
        /// Installs the Up body in one Sql call. CREATE OR REPLACE with the same name and INOUT
        /// interval[] parameter list replaces the stored procedure instead of adding an overload.
        /// Here every increment column comes from one GROUP BY pass over the copy's Action 1 rows.
        /// COUNT(DISTINCT GatewayRequestId) ignores nulls and repeats, so rows naming requests 7, 7
        /// and null count as 1. Interval sums become milliseconds through EXTRACT(EPOCH) * 1000,
        /// with null durations taken as zero: 1.5 s, null and 0.25 s give 1750. The string is
        /// interpolated, so any literal brace added to the SQL must be doubled.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The body first copies journal rows that carry a session into the valuestoagg temp
            // table, and every later step reads that copy, so the increments, the delete and the
            // returned latencies cover the same rows. Temp tables live until the connection's
            // session ends, hence DROP TABLE IF EXISTS before each CREATE; without it a second
            // call on one connection would fail. The deleted CTE runs although nothing reads it,
            // since PostgreSQL executes data-modifying WITH clauses once, to completion. It
            // deletes by copied Id, so rows journaled after the copy stay for the next call.
            migrationBuilder.Sql($@"
CREATE OR REPLACE PROCEDURE aggregate_gatewayrequestjournalentries_vizqlsessionsummary(INOUT latency interval[])
    LANGUAGE plpgsql
AS
$$
BEGIN
    -- snapshot of values.
    DROP TABLE IF EXISTS valuestoagg;
    CREATE TEMP TABLE valuestoagg AS

    SELECT ""Id"",
           ""VizQLSessionId"",
           ""Action"",
           ""RequestDuration"",
           ""GatewayRequestId"",
           ""InsertedAtUtc"",
           ""SeldavexUsername"",
           ""SeldavexUserDomain"",
           ""StartTimestampUtc"",
           ""EndTimestampUtc"",
           ""WorstInitialLoadCategory""
    FROM gatewayrequestsessionleveljournal vlj
    WHERE ""VizQLSessionId"" IS NOT NULL;

    DROP TABLE IF EXISTS sessionstorecalc;
    CREATE TEMP TABLE sessionstorecalc
    AS (
        SELECT vs.""Id""                                          AS ""VizQLSessionId"",
               SUM(g.""Duration"")                                AS requestDuration,
               COUNT(*)                                         AS requestCount,
               MAX(g.""SeldavexUsername"")                         AS seldavexusername,
               MAX(g.""SeldavexUserDomain"")                       AS seldavexuserdomain,
               MAX(g.""EndTimestampUtc"")                         AS latestEndTimestampUtc,
               MIN(g.""StartTimestampUtc"")                       AS earliestStartTimestampUtc,
               MAX(g.""StartTimestampUtc"")                       AS latestRequestStartTimestampUtc,
               MAX(g.""Duration"")                                AS longestRequestDuration,
               COALESCE(MAX(g.""InitialLoadRequestCategory""), 0) AS worstinitialloadcategory
        FROM gatewayrequest g
                 JOIN vizqlsession vs ON g.""VizQLSessionId"" = vs.""Id""
        WHERE vs.""Id"" IN (SELECT DISTINCT ""VizQLSessionId""
                          FROM gatewayrequestsessionleveljournal vlj
                          WHERE vlj.""Action"" = 3)
        GROUP BY vs.""Id""
    );

    WITH deleted AS (
        DELETE
            FROM gatewayrequestsessionleveljournal j
                WHERE j.""Id"" IN (SELECT ""Id"" FROM valuestoagg)
    ),
         totalsincrement AS (
             SELECT v.""VizQLSessionId""                                      AS ""VizQLSessionId"",
                    EXTRACT(EPOCH FROM (SUM(COALESCE(v.""RequestDuration"", INTERVAL '0 SEC')))) * 1000
                                                                            AS requestDuration,
                    COUNT(DISTINCT ""GatewayRequestId"")                      AS requestCount,
                    MAX(""SeldavexUsername"")                                  AS seldavexusername,
                    MAX(""SeldavexUserDomain"")                                AS seldavexuserdomain,
                    MAX(""EndTimestampUtc"")                                  AS latestEndTimestampUtc,
                    MIN(""StartTimestampUtc"")                                AS earliestStartTimestampUtc,
                    MAX(""StartTimestampUtc"")                                AS latestRequestStartTimestampUtc,
                    (EXTRACT(EPOCH FROM (MAX(v.""RequestDuration""))) * 1000) AS longestRequestDuration,
                    COALESCE(MAX(v.""WorstInitialLoadCategory""), 0)          AS worstinitialloadcategory
             FROM valuestoagg v
             WHERE v.""Action"" = 1
             GROUP BY v.""VizQLSessionId""
         )
    INSERT
    INTO vizqlsessionsummary AS vs(""Id"",
                                   ""RequestDurationSum"",
                                   ""RequestCount"",
                                   ""LatestRequestStartTimestampUtc"",
                                   ""LongestRequestDuration"",
                                   ""SeldavexUsername"",
                                   ""SeldavexUserDomain"",
                                   ""StartTimestampUtc"",
                                   ""EndTimestampUtc"",
                                   ""SessionDuration"",
                                   ""WorstInitialLoadCategory"")
    SELECT ""VizQLSessionId"",
           requestDuration,
           requestCount,
           latestRequestStartTimestampUtc,
           longestRequestDuration,
           seldavexusername,
           seldavexuserdomain,
           earliestStartTimestampUtc,
           latestEndTimestampUtc,
           COALESCE(EXTRACT('epoch' FROM latestEndTimestampUtc) - EXTRACT('epoch' FROM earliestStartTimestampUtc), 0) *
           1000,
           worstinitialloadcategory
    FROM totalsincrement
    ON CONFLICT(""Id"")
        DO UPDATE
        SET ""RequestDurationSum""             = vs.""RequestDurationSum"" + COALESCE(excluded.""RequestDurationSum"", 0),
            ""RequestCount""                   = vs.""RequestCount"" + COALESCE(excluded.""RequestCount"", 0),
            ""LatestRequestStartTimestampUtc"" = GREATEST(vs.""LatestRequestStartTimestampUtc"", excluded.""LatestRequestStartTimestampUtc""),
            ""LongestRequestDuration""         = GREATEST(vs.""LongestRequestDuration"",
                                                        excluded.""LongestRequestDuration""),
            ""SeldavexUsername""                = GREATEST(vs.""SeldavexUsername"", excluded.""SeldavexUsername""),
            ""SeldavexUserDomain""              = GREATEST(vs.""SeldavexUserDomain"", excluded.""SeldavexUserDomain""),
            ""StartTimestampUtc""              = LEAST(vs.""StartTimestampUtc"", excluded.""StartTimestampUtc""),
            ""EndTimestampUtc""                = GREATEST(vs.""EndTimestampUtc"", excluded.""EndTimestampUtc""),
            ""SessionDuration""                =
                COALESCE((
                                 EXTRACT('epoch' FROM
                                         GREATEST(vs.""EndTimestampUtc"", excluded.""EndTimestampUtc""))
                                 -
                                 EXTRACT('epoch' FROM
                                         LEAST(vs.""StartTimestampUtc"", excluded.""StartTimestampUtc""))
                             ) * 1000, 0),
            ""WorstInitialLoadCategory""       = GREATEST(vs.""WorstInitialLoadCategory"",
                                                        excluded.""WorstInitialLoadCategory"");

    INSERT
    INTO vizqlsessionsummary AS vs(""Id"",
                                   ""RequestDurationSum"",
                                   ""RequestCount"",
                                   ""LatestRequestStartTimestampUtc"",
                                   ""LongestRequestDuration"",
                                   ""SeldavexUsername"",
                                   ""SeldavexUserDomain"",
                                   ""StartTimestampUtc"",
                                   ""EndTimestampUtc"",
                                   ""SessionDuration"",
                                   ""WorstInitialLoadCategory"")
    SELECT ""VizQLSessionId"",
           requestDuration,
           requestCount,
           latestRequestStartTimestampUtc,
           longestRequestDuration,
           seldavexusername,
           seldavexuserdomain,
           earliestStartTimestampUtc,
           latestEndTimestampUtc,
           COALESCE(EXTRACT('epoch' FROM latestEndTimestampUtc) - EXTRACT('epoch' FROM earliestStartTimestampUtc), 0) *
           1000,
           worstinitialloadcategory
    FROM sessionstorecalc
    ON CONFLICT(""Id"")
        DO UPDATE
        SET ""RequestDurationSum""             = excluded.""RequestDurationSum"",
            ""RequestCount""                   = excluded.""RequestCount"",
            ""LatestRequestStartTimestampUtc"" = excluded.""LatestRequestStartTimestampUtc"",
            ""LongestRequestDuration""         = excluded.""LongestRequestDuration"",
            ""SeldavexUsername""                = excluded.""SeldavexUsername"",
            ""SeldavexUserDomain""              = excluded.""SeldavexUserDomain"",
            ""StartTimestampUtc""              = excluded.""StartTimestampUtc"",
            ""EndTimestampUtc""                = excluded.""EndTimestampUtc"",
            ""SessionDuration""                =
                COALESCE((
                                 EXTRACT('epoch' FROM excluded.""EndTimestampUtc"")
                                 -
                                 EXTRACT('epoch' FROM excluded.""StartTimestampUtc"")
                             ) * 1000, 0),
            ""WorstInitialLoadCategory""       = excluded.""WorstInitialLoadCategory"";

    latency = ARRAY(SELECT NOW() - ""InsertedAtUtc"" FROM valuestoagg)::interval[];

END
$$;
");
        }

        /// <summary>
        /// Reinstalls the body that Up replaces. Its increment derives the request count and the
        /// earliest and latest start timestamps from correlated subqueries over every copied row of
        /// the same session, whatever its Action. The other columns use only Action 1 rows. So if a
        /// session's copy holds an Action 1 row for request 7 and an Action 3 row for request 9,
        /// this body counts 2 where Up counts 1, and the Action 3 row's start time can move the
        /// bounds. Those subqueries are evaluated for each group of the outer query rather than
        /// within the single grouped pass.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // As in Up, sessionstorecalc finds sessions with Action 3 entries by reading
            // gatewayrequestsessionleveljournal itself rather than the copy, and such a session
            // with no gatewayrequest rows drops out of the inner join and gets no overwrite. On
            // conflict, sums and counts add, while GREATEST and LEAST, which skip nulls in
            // PostgreSQL, keep the wider bounds, larger values and lexically greater names.
            // SessionDuration is rebuilt from the merged bounds, so a stored start of 10:00:00 and
            // a new end of 10:00:04 give 4000. The latency array holds NOW() minus InsertedAtUtc
            // for each copied row, in no set order, and is empty when nothing was copied.
            migrationBuilder.Sql($@"
CREATE OR REPLACE PROCEDURE aggregate_gatewayrequestjournalentries_vizqlsessionsummary(INOUT latency interval[])
    LANGUAGE plpgsql
AS
$$
BEGIN
    -- snapshot of values.
    DROP TABLE IF EXISTS valuestoagg;
    CREATE TEMP TABLE valuestoagg AS

    SELECT ""Id"",
           ""VizQLSessionId"",
           ""Action"",
           ""RequestDuration"",
           ""GatewayRequestId"",
           ""InsertedAtUtc"",
           ""SeldavexUsername"",
           ""SeldavexUserDomain"",
           ""StartTimestampUtc"",
           ""EndTimestampUtc"",
           ""WorstInitialLoadCategory""
    FROM gatewayrequestsessionleveljournal vlj
    WHERE ""VizQLSessionId"" IS NOT NULL;

    DROP TABLE IF EXISTS sessionstorecalc;
    CREATE TEMP TABLE sessionstorecalc
    AS (
        SELECT vs.""Id""                                          AS ""VizQLSessionId"",
               SUM(g.""Duration"")                                AS requestDuration,
               COUNT(*)                                         AS requestCount,
               MAX(g.""SeldavexUsername"")                         AS seldavexusername,
               MAX(g.""SeldavexUserDomain"")                       AS seldavexuserdomain,
               MAX(g.""EndTimestampUtc"")                         AS latestEndTimestampUtc,
               MIN(g.""StartTimestampUtc"")                       AS earliestStartTimestampUtc,
               MAX(g.""StartTimestampUtc"")                       AS latestRequestStartTimestampUtc,
               MAX(g.""Duration"")                                AS longestRequestDuration,
               COALESCE(MAX(g.""InitialLoadRequestCategory""), 0) AS worstinitialloadcategory
        FROM gatewayrequest g
                 JOIN vizqlsession vs ON g.""VizQLSessionId"" = vs.""Id""
        WHERE vs.""Id"" IN (SELECT DISTINCT ""VizQLSessionId""
                          FROM gatewayrequestsessionleveljournal vlj
                          WHERE vlj.""Action"" = 3)
        GROUP BY vs.""Id""
    );

    WITH deleted AS (
        DELETE
            FROM gatewayrequestsessionleveljournal j
                WHERE j.""Id"" IN (SELECT ""Id"" FROM valuestoagg)
    ),
         totalsincrement AS (
             SELECT v.""VizQLSessionId""                                      AS ""VizQLSessionId"",
                    EXTRACT(EPOCH FROM (SUM(COALESCE(v.""RequestDuration"", INTERVAL '0 SEC')))) * 1000
                                                                            AS requestDuration,
                    (SELECT COUNT(DISTINCT vv.""GatewayRequestId"")
                     FROM valuestoagg vv
                     WHERE ""GatewayRequestId"" IS NOT NULL
                       AND vv.""VizQLSessionId"" = v.""VizQLSessionId"")        AS requestCount,
                    MAX(""SeldavexUsername"")                                  AS seldavexusername,
                    MAX(""SeldavexUserDomain"")                                AS seldavexuserdomain,
                    MAX(""EndTimestampUtc"")                                  AS latestEndTimestampUtc,
                    (SELECT MIN(""StartTimestampUtc"")
                     FROM valuestoagg vv
                     WHERE ""StartTimestampUtc"" IS NOT NULL
                       AND vv.""VizQLSessionId"" = v.""VizQLSessionId"")
                                                                            AS earliestStartTimestampUtc,
                    (SELECT MAX(""StartTimestampUtc"")
                     FROM valuestoagg vv
                     WHERE ""StartTimestampUtc"" IS NOT NULL
                       AND vv.""VizQLSessionId"" = v.""VizQLSessionId"")        AS latestRequestStartTimestampUtc,
                    (EXTRACT(EPOCH FROM (MAX(v.""RequestDuration""))) * 1000) AS longestRequestDuration,
                    COALESCE(MAX(v.""WorstInitialLoadCategory""), 0)          AS worstinitialloadcategory
             FROM valuestoagg v
             WHERE v.""Action"" = 1
             GROUP BY v.""VizQLSessionId""
         )
    INSERT
    INTO vizqlsessionsummary AS vs(""Id"",
                                   ""RequestDurationSum"",
                                   ""RequestCount"",
                                   ""LatestRequestStartTimestampUtc"",
                                   ""LongestRequestDuration"",
                                   ""SeldavexUsername"",
                                   ""SeldavexUserDomain"",
                                   ""StartTimestampUtc"",
                                   ""EndTimestampUtc"",
                                   ""SessionDuration"",
                                   ""WorstInitialLoadCategory"")
    SELECT ""VizQLSessionId"",
           requestDuration,
           requestCount,
           latestRequestStartTimestampUtc,
           longestRequestDuration,
           seldavexusername,
           seldavexuserdomain,
           earliestStartTimestampUtc,
           latestEndTimestampUtc,
           COALESCE(EXTRACT('epoch' FROM latestEndTimestampUtc) - EXTRACT('epoch' FROM earliestStartTimestampUtc), 0) *
           1000,
           worstinitialloadcategory
    FROM totalsincrement
    ON CONFLICT(""Id"")
        DO UPDATE
        SET ""RequestDurationSum""             = vs.""RequestDurationSum"" + COALESCE(excluded.""RequestDurationSum"", 0),
            ""RequestCount""                   = vs.""RequestCount"" + COALESCE(excluded.""RequestCount"", 0),
            ""LatestRequestStartTimestampUtc"" = GREATEST(vs.""LatestRequestStartTimestampUtc"", excluded.""LatestRequestStartTimestampUtc""),
            ""LongestRequestDuration""         = GREATEST(vs.""LongestRequestDuration"",
                                                        excluded.""LongestRequestDuration""),
            ""SeldavexUsername""                = GREATEST(vs.""SeldavexUsername"", excluded.""SeldavexUsername""),
            ""SeldavexUserDomain""              = GREATEST(vs.""SeldavexUserDomain"", excluded.""SeldavexUserDomain""),
            ""StartTimestampUtc""              = LEAST(vs.""StartTimestampUtc"", excluded.""StartTimestampUtc""),
            ""EndTimestampUtc""                = GREATEST(vs.""EndTimestampUtc"", excluded.""EndTimestampUtc""),
            ""SessionDuration""                =
                COALESCE((
                                 EXTRACT('epoch' FROM
                                         GREATEST(vs.""EndTimestampUtc"", excluded.""EndTimestampUtc""))
                                 -
                                 EXTRACT('epoch' FROM
                                         LEAST(vs.""StartTimestampUtc"", excluded.""StartTimestampUtc""))
                             ) * 1000, 0),
            ""WorstInitialLoadCategory""       = GREATEST(vs.""WorstInitialLoadCategory"",
                                                        excluded.""WorstInitialLoadCategory"");

    INSERT
    INTO vizqlsessionsummary AS vs(""Id"",
                                   ""RequestDurationSum"",
                                   ""RequestCount"",
                                   ""LatestRequestStartTimestampUtc"",
                                   ""LongestRequestDuration"",
                                   ""SeldavexUsername"",
                                   ""SeldavexUserDomain"",
                                   ""StartTimestampUtc"",
                                   ""EndTimestampUtc"",
                                   ""SessionDuration"",
                                   ""WorstInitialLoadCategory"")
    SELECT ""VizQLSessionId"",
           requestDuration,
           requestCount,
           latestRequestStartTimestampUtc,
           longestRequestDuration,
           seldavexusername,
           seldavexuserdomain,
           earliestStartTimestampUtc,
           latestEndTimestampUtc,
           COALESCE(EXTRACT('epoch' FROM latestEndTimestampUtc) - EXTRACT('epoch' FROM earliestStartTimestampUtc), 0) *
           1000,
           worstinitialloadcategory
    FROM sessionstorecalc
    ON CONFLICT(""Id"")
        DO UPDATE
        SET ""RequestDurationSum""             = excluded.""RequestDurationSum"",
            ""RequestCount""                   = excluded.""RequestCount"",
            ""LatestRequestStartTimestampUtc"" = excluded.""LatestRequestStartTimestampUtc"",
            ""LongestRequestDuration""         = excluded.""LongestRequestDuration"",
            ""SeldavexUsername""                = excluded.""SeldavexUsername"",
            ""SeldavexUserDomain""              = excluded.""SeldavexUserDomain"",
            ""StartTimestampUtc""              = excluded.""StartTimestampUtc"",
            ""EndTimestampUtc""                = excluded.""EndTimestampUtc"",
            ""SessionDuration""                =
                COALESCE((
                                 EXTRACT('epoch' FROM excluded.""EndTimestampUtc"")
                                 -
                                 EXTRACT('epoch' FROM excluded.""StartTimestampUtc"")
                             ) * 1000, 0),
            ""WorstInitialLoadCategory""       = excluded.""WorstInitialLoadCategory"";

    latency = ARRAY(SELECT NOW() - ""InsertedAtUtc"" FROM valuestoagg)::interval[];

END
$$;

");
        }

        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Sets model-wide defaults: integer keys become identity columns generated by default,
            // which still accept an explicitly supplied value, and generated names such as index
            // and key names are kept within PostgreSQL's 63-byte identifier limit.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.20")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Agent rows belong one-to-one to a server: the unique ServerId index here and the
            // WithOne relationship configured later allow at most one agent per server, and
            // deleting the server deletes its agent.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // PostgreSQL assigns this key on insert and EF reads it back, so a new entity
                    // has no usable Id until SaveChanges completes.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // Version strings here are optional, unbounded text, so the model enforces no
                    // format on them; UpgradeHistory keeps the same three version columns as
                    // required values.
                    b.Property<string>("BuildVersion")
                        .HasColumnType("text");

                    b.Property<string>("InfoVersion")
                        .HasColumnType("text");

                    b.Property<bool>("IsConnected")
                        .HasColumnType("boolean");

                    b.Property<Guid>("Key")
                        .HasColumnType("uuid");

                    // timestamp without time zone stores no offset, so the UTC meaning carried by
                    // these column names holds only as long as writers store UTC values.
                    b.Property<DateTime>("LastCommunicationTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // Nullable, unlike LastCommunicationTimestampUtc and RegisteredTimestampUtc,
                    // so an agent row may exist with no credential time recorded.
                    b.Property<DateTime?>("MessageQueueCredentialTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("MessageQueueUsername")
                        .HasColumnType("text");

                    // Required and capped at 512 characters; PostgreSQL rejects a longer value on
                    // insert rather than silently truncating it.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<string>("ProductVersion")
                        .HasColumnType("text");

                    b.Property<DateTime>("RegisteredTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // A non-nullable foreign key, which is what makes the relationship to Server
                    // required rather than optional.
                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    // Unique, so inserting a second agent for the same server fails with a
                    // constraint violation.
                    b.HasIndex("ServerId")
                        .IsUnique();

                    // Table names are lower case, and PostgreSQL folds unquoted identifiers to
                    // lower case, so raw SQL can name these tables without quotes; the mixed-case
                    // columns still need double quotes, as the procedure above shows.
                    b.ToTable("agent");
                });

            // A palette owns its swatches, which cascade away with it, and users point at a
            // palette through a required, cascading key configured further down.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ColorPalette", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // Optional here, unlike Name on Agent and Server, but still limited to 512
                    // characters.
                    b.Property<string>("Name")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("colorpalette");
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("Color")
                        .HasColumnType("integer");

                    b.Property<int>("ColorPaletteId")
                        .HasColumnType("integer");

                    // byte maps to smallint because PostgreSQL has no one-byte integer; the column
                    // itself accepts -32768 to 32767, so the 0 to 255 range is kept only by the
                    // CLR type.
                    b.Property<byte>("Index")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    // Indexes the foreign key for lookups by palette; it is not unique, so a
                    // palette can hold many swatches.
                    b.HasIndex("ColorPaletteId");

                    b.ToTable("colorswatch");
                });

            // Holds totals per container and DateUtc; deleting the container deletes these rows
            // through the cascade configured below.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    // bigint identity allows keys beyond int's upper limit of 2,147,483,647.
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long>("ContainerId")
                        .HasColumnType("bigint");

                    // Stored as a full timestamp rather than a date, so two values for the same
                    // day compare equal only if their time parts also match.
                    b.Property<DateTime>("DateUtc")
                        .HasColumnType("timestamp without time zone");

                    // Every total on this entity is a non-nullable bigint, so each row carries a
                    // number in every column rather than a null.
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

                    b.HasIndex("ContainerId");

                    b.ToTable("dailyaggregate");
                });

            // Tracks progress for a required MigrationId; IsInitialized, IsCompleted and
            // IsFinalized are independent columns, so the schema itself does not force them into
            // any order.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.DataMigrationHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // TimeSpan properties map to PostgreSQL interval, which Npgsql reads back as
                    // TimeSpan.
                    b.Property<TimeSpan>("Elapsed")
                        .HasColumnType("interval");

                    // numeric without precision or scale keeps the value exactly as written, with
                    // no rounding to a fixed number of decimal places.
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

                    // Non-nullable, so every history row carries a last-update time, in the same
                    // zone-less form as the other timestamps.
                    b.Property<DateTime>("LastUpdatedAtUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("MigrationId")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("State")
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.ToTable("datamigrationhistory");
                });

            // A journal with no relationships in this model: GatewayRequestId and ViewId are plain
            // nullable columns without foreign keys, so they can keep values whose rows no longer
            // exist.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.GatewayRequestInitialLoadRequestCategoryJournal", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // Non-nullable here, while GatewayRequest.InitialLoadRequestCategory is
                    // nullable, so each journal row always carries a category.
                    b.Property<byte>("Category")
                        .HasColumnType("smallint");

                    b.Property<long?>("GatewayRequestId")
                        .HasColumnType("bigint");

                    // Spelled GatewayRequestStartTimeUtc here but GatewayRequestStartTimestampUtc
                    // on the history table, so raw SQL must use each table's own spelling.
                    b.Property<DateTime>("GatewayRequestStartTimeUtc")
                        .HasColumnType("timestamp without time zone");

                    // Marked as generated by the database on insert and update, so EF ignores the
                    // entity's value when saving and reads the stored one back.
                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("ViewId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.ToTable("gatewayrequestinitialloadrequestcategoryjournal");
                });

            // Same shape as the category journal but with a required Duration interval instead of
            // a category, and likewise without foreign keys.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.GatewayRequestInitialLoadRequestHistory", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<TimeSpan>("Duration")
                        .HasColumnType("interval");

                    b.Property<long?>("GatewayRequestId")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("GatewayRequestStartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("ViewId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.ToTable("gatewayrequestinitialloadrequesthistory");
                });

            // This is the gatewayrequestsessionleveljournal table the procedure drains: each
            // column the copy takes is defined here. Each row's Action decides whether it feeds
            // the increment or marks its session for the full recompute.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.GatewayRequestSessionLevelJournal", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // Plain integer without a check constraint; only 1 and 3 mean anything to the
                    // procedure, and rows with other values are still copied and deleted,
                    // affecting only the returned latencies under Up.
                    b.Property<int>("Action")
                        .HasColumnType("integer");

                    // Start and end times are nullable and feed MIN and MAX, which skip nulls. If
                    // no row of a session has them, the summary bounds stay null and
                    // SessionDuration falls back to 0.
                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // A row without a request id still adds its duration to the sum, but under Up
                    // it adds nothing to the request count.
                    b.Property<long?>("GatewayRequestId")
                        .HasColumnType("bigint");

                    // Feeds the procedure's latency output as NOW() minus this value, where NOW()
                    // is fixed at the start of the calling transaction.
                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    // Nullable: the procedure treats a null as zero in the sum and ignores it when
                    // taking the longest duration.
                    b.Property<TimeSpan?>("RequestDuration")
                        .HasColumnType("interval");

                    b.Property<DateTime?>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // The explicit column name equals the property name; the procedure quotes this
                    // exact spelling, so a rename here would also have to change there.
                    b.Property<string>("SeldavexUserDomain")
                        .HasColumnName("SeldavexUserDomain")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("SeldavexUsername")
                        .HasColumnName("SeldavexUsername")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    // Rows with a null session are left out of the copy and are therefore never
                    // deleted by the procedure.
                    b.Property<long?>("VizQLSessionId")
                        .HasColumnType("bigint");

                    // Folded with MAX, and with GREATEST when merged into an existing summary, so
                    // increments can raise a summary's category but not lower it; only the
                    // recompute can replace it with a smaller value.
                    b.Property<byte>("WorstInitialLoadCategory")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.ToTable("gatewayrequestsessionleveljournal");
                });

            // A view-level counterpart with a required Duration and a nullable ViewId; the
            // procedure in this migration does not read it.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.GatewayRequestViewLevelJournal", b =>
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

                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("ViewId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.ToTable("gatewayrequestviewleveljournal");
                });

            // An incident may point at an environment, a server and a process, each optional. The
            // four context tables further down attach extra rows to it, and all of them cascade
            // when the incident is deleted.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // Non-nullable, while ArchivedTimestampUtc beside it is nullable, so a row
                    // always carries this time even when ArchivedTimestampUtc is null.
                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ClosedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("Description")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    // Unbounded text, unlike the 512-character Description and Trigger columns.
                    b.Property<string>("Details")
                        .HasColumnType("text");

                    // Written by the database, not by EF, and nullable, so readers must handle an
                    // incident without a duration.
                    b.Property<long?>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int?>("ServerEnvironmentId")
                        .HasColumnType("integer");
                    b.Property<int?>("ServerId")
                        .HasColumnType("integer");

                    // Severity uses the same byte-in-smallint form as
                    // SlackSettings.MinimumSeverity, so the two values can be compared directly.
                    b.Property<byte>("Severity")
                        .HasColumnType("smallint");

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int?>("SeldavexProcessId")
                        .HasColumnType("integer");

                    b.Property<string>("Trigger")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<byte>("Type")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.HasIndex("ServerId");

                    b.HasIndex("SeldavexProcessId");

                    b.ToTable("incident");
                });

            // Tokens belong to an environment through a required, cascading key, and both
            // ExpirationUtc and the unbounded Value are required.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.MessageQueueBootstrapToken", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ExpirationUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    b.Property<string>("Value")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("messagequeuebootstraptoken");
                });

            // Roles reach users only through UserInRole rows; no navigation on Role points at
            // them.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.Role", b =>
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

            // A server belongs to one environment and cascades from it. Deleting a server cascades
            // to its agent, processes, process statuses, performance values, system specs, data
            // query executions and TempBeginQuery and TempProtocolConstruct rows.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // A plain number stored as smallint, not a foreign key to colorpalette.
                    b.Property<byte>("ColorPaletteIndex")
                        .HasColumnType("smallint");

                    b.Property<byte>("CurrentSeldavexPlatform")
                        .HasColumnType("smallint");

                    b.Property<string>("Description")
                        .HasColumnType("character varying(2048)")
                        .HasMaxLength(2048);

                    b.Property<string>("HostName")
                        .IsRequired()
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    // The property is IsInitialNode but the column is IsPrimary, so raw SQL must
                    // use IsPrimary while LINQ queries use the property name.
                    b.Property<bool>("IsInitialNode")
                        .HasColumnName("IsPrimary")
                        .HasColumnType("boolean");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    // A flag column only; the cascades that remove a server's rows are driven by
                    // deleting the server row, not by this value.
                    b.Property<bool>("PendingDeletion")
                        .HasColumnType("boolean");

                    b.Property<int>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("server");
                });

            // Most of the model hangs off this table: servers, sites, data queries, sessions,
            // gateway requests, tasks, tokens, domains, health rows and temporary request views
            // cascade from it. Incidents and SlackSettings refer to it optionally, without
            // cascade.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerEnvironment", b =>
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

                    // The column is CurrentSeldavexVersion, with two decimal places.
                    b.Property<decimal>("CurrentSeldavexVersionValue")
                        .HasColumnName("CurrentSeldavexVersion")
                        .HasColumnType("decimal(18,2)");
                    // Stored as bytea with no length limit and no text encoding; the model applies
                    // no transformation to these bytes.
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

                    // Nullable, so an unset port is stored as null rather than as zero.
                    b.Property<int?>("RepoPort")
                        .HasColumnType("integer");

                    b.Property<string>("RepoServer")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<string>("RepoSslCertificateThumbprint")
                        .HasColumnType("character varying(64)")
                        .HasMaxLength(64);

                    b.Property<byte>("RepoSslMode")
                        .HasColumnType("smallint");

                    b.Property<string>("RepoUsername")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("serverenvironment");
                });

            // Counters per environment from StartTimeUTC onward. The colour totals and
            // TotalInitialLoadRequests are separate columns, so the schema does not require them
            // to add up; note the upper-case UTC in the column name when quoting it.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerHealthAggregation", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    b.Property<DateTime>("StartTimeUTC")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long>("TotalBlackInitialLoadRequests")
                        .HasColumnType("bigint");

                    b.Property<long>("TotalGreenInitialLoadRequests")
                        .HasColumnType("bigint");

                    b.Property<long>("TotalInitialLoadRequests")
                        .HasColumnType("bigint");

                    b.Property<long>("TotalRedInitialLoadRequests")
                        .HasColumnType("bigint");

                    b.Property<long>("TotalYellowInitialLoadRequests")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("serverhealthaggregation");
                });

            // Belongs to an environment through the required EnvironmentId and optionally to a
            // process; an ExtractRefresh can hang off it one-to-one through ExtractRefresh.TaskId.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // Database-produced and nullable, like StartTimestampUtc and EndTimestampUtc
                    // on this entity.
                    b.Property<long?>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    b.Property<string>("ErrorMessage")
                        .HasColumnType("text");

                    // Spelled InsertedAtTimestampUtc here and on GatewayRequest but InsertedAtUtc
                    // on the journal tables, so raw SQL must use each table's own spelling.
                    b.Property<DateTime>("InsertedAtTimestampUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("Name")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<DateTime?>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // Status and Type are plain integers with no constraint; the meaning of each
                    // value lives in the code that writes them.
                    b.Property<int>("Status")
                        .HasColumnType("integer");

                    b.Property<int?>("SeldavexProcessId")
                        .HasColumnType("integer");

                    // Held as uuid here but as a 100-character string on GatewayRequest and the
                    // temporary tables, so comparing them needs a cast.
                    b.Property<Guid?>("SeldavexRequestId")
                        .HasColumnType("uuid");

                    b.Property<int?>("SeldavexTaskId")
                        .HasColumnType("integer");

                    b.Property<int>("Type")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.HasIndex("SeldavexProcessId");

                    b.ToTable("backgroundertask");
                });

            // A link row between an incident and an extract refresh; both keys are required and
            // cascading, so deleting either side removes the link.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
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

            // Each refresh belongs to exactly one task through the unique TaskId index and
            // cascades with it, while SiteId is optional.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("SiteId")
                        .HasColumnType("bigint");

                    b.Property<long>("SeldavexEntityId")
                        .HasColumnType("bigint");

                    // Required and capped at 256 characters, the same limit as the other entity
                    // names in the monitoring tables.
                    b.Property<string>("SeldavexEntityName")
                        .IsRequired()
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<int>("SeldavexEntityType")
                        .HasColumnType("integer");

                    b.Property<long>("SeldavexSiteEntityId")
                        .HasColumnType("bigint");

                    b.Property<long>("TaskId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("SiteId");

                    // The unique index is what makes the Task relationship one-to-one at the
                    // database level.
                    b.HasIndex("TaskId")
                        .IsUnique();

                    b.ToTable("extractrefresh");
                });

            // The source the procedure recomputes sessions from: sessionstorecalc sums Duration,
            // counts rows, and takes MIN and MAX of the timestamps and of
            // InitialLoadRequestCategory for each VizQLSessionId.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // A database-produced bigint that the recompute sums and maxes as stored,
                    // without the interval-to-milliseconds conversion the journal path applies.
                    b.Property<long>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    b.Property<string>("HttpMethod")
                        .HasColumnType("text");

                    // The property carries a Value suffix the column lacks; the address is kept as
                    // raw bytes, as is XForwardedForIPAddress below.
                    b.Property<byte[]>("IPAddressValue")
                        .HasColumnName("IPAddress")
                        .HasColumnType("bytea");

                    b.Property<long?>("InitialLoadRequestBaselineId")
                        .HasColumnType("bigint");

                    // Nullable; the recompute takes MAX over a session and turns an all-null
                    // session into category 0 through COALESCE.
                    b.Property<byte?>("InitialLoadRequestCategory")
                        .HasColumnType("smallint");

                    b.Property<string>("InitialLoadRequestCategoryReason")
                        .HasColumnType("text");

                    b.Property<DateTime>("InsertedAtTimestampUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.Property<int?>("Port")
                        .HasColumnType("integer");

                    b.Property<long?>("RequestContentLength")
                        .HasColumnType("bigint");

                    b.Property<byte>("RequestType")
                        .HasColumnType("smallint");

                    b.Property<int?>("ResponseCode")
                        .HasColumnType("integer");

                    b.Property<long?>("ResponseContentLength")
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int?>("SeldavexProcessId")
                        .HasColumnType("integer");

                    // Up to 100 characters of text, unlike the uuid of the same name on
                    // BackgrounderTask.
                    b.Property<string>("SeldavexRequestId")
                        .HasColumnType("character varying(100)")
                        .HasMaxLength(100);

                    b.Property<long?>("SeldavexSiteId")
                        .HasColumnType("bigint");

                    b.Property<string>("SeldavexUserDomain")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("SeldavexUsername")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<long?>("SeldavexViewId")
                        .HasColumnType("bigint");

                    b.Property<string>("Url")
                        .HasColumnType("text");

                    b.Property<byte>("ViewRequestType")
                        .HasColumnType("smallint");

                    // Declared as short, not byte like the neighbouring type codes, so it can hold
                    // values above 255 and below zero.
                    b.Property<short>("VizQLRequestType")
                        .HasColumnType("smallint");

                    // Optional link to VizQLSession.Id, the bigint key, not to that table's text
                    // VizQLSessionId column; the procedure joins on the same pair.
                    b.Property<long?>("VizQLSessionId")
                        .HasColumnType("bigint");

                    b.Property<byte[]>("XForwardedForIPAddressValue")
                        .HasColumnName("XForwardedForIPAddress")
                        .HasColumnType("bytea");

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.HasIndex("InitialLoadRequestBaselineId");

                    b.HasIndex("SeldavexProcessId");

                    b.HasIndex("SeldavexSiteId");

                    b.HasIndex("SeldavexViewId");

                    // Indexes the session key, which serves lookups of a session's requests, the
                    // procedure's join among them.
                    b.HasIndex("VizQLSessionId");

                    b.ToTable("gatewayrequest");
                });

            // Keyed by a Guid with no identity annotation, unlike the integer keys; it requires
            // both a process and a session and cascades from either.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.HyperQueryExecution", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<long?>("BackgroundTaskId")
                        .HasColumnType("bigint");

                    b.Property<int>("ColumnCount")
                        .HasColumnType("integer");

                    // Database-produced interval, unlike the bigint Duration columns elsewhere, so
                    // the two kinds cannot be added without conversion.
                    b.Property<TimeSpan>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("interval");

                    b.Property<DateTime>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("GatewayRequestId")
                        .HasColumnType("bigint");

                    // decimal(18,4) keeps four fraction digits, so 12.34567 is stored rounded to
                    // 12.3457.
                    b.Property<decimal>("PeakMemory")
                        .HasColumnType("decimal(18,4)");

                    // Required text here, whereas TempBeginQuery.QueryHash is a bigint, so the two
                    // cannot be compared without conversion.
                    b.Property<string>("QueryHash")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<int>("RowCount")
                        .HasColumnType("integer");

                    b.Property<bool>("Spooling")
                        .HasColumnType("boolean");

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int>("SeldavexProcessId")
                        .HasColumnType("integer");

                    b.Property<long>("VizQLSessionId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("BackgroundTaskId");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("SeldavexProcessId");

                    b.HasIndex("VizQLSessionId");

                    b.ToTable("hyperqueryexecution");
                });

            // A link row between an incident and a hyper query execution; both keys are required
            // and cascading.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.HyperSpoolingIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<Guid>("HyperQueryExecutionId")
                        .HasColumnType("uuid");

                    b.Property<long>("IncidentId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("HyperQueryExecutionId");

                    b.HasIndex("IncidentId");

                    b.ToTable("hyperspoolingincidentcontext");
                });

            // Belongs to a view and cascades with it; gateway requests refer to a baseline
            // optionally through InitialLoadRequestBaselineId.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.InitialLoadRequestBaseline", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<TimeSpan>("Baseline")
                        .HasColumnType("interval");

                    // Nullable, while Enabled and DisabledReason are non-nullable, so a row always
                    // carries a reason code even when no disable time is set.
                    b.Property<DateTime?>("DisabledAtUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<byte>("DisabledReason")
                        .HasColumnType("smallint");

                    b.Property<bool>("Enabled")
                        .HasColumnType("boolean");

                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    // The thresholds and the baseline are independent intervals; nothing in the
                    // schema orders them against each other.
                    b.Property<TimeSpan>("RedThreshold")
                        .HasColumnType("interval");

                    b.Property<long>("SeldavexViewId")
                        .HasColumnType("bigint");

                    b.Property<TimeSpan>("YellowThreshold")
                        .HasColumnType("interval");

                    b.HasKey("Id");

                    b.HasIndex("SeldavexViewId");

                    b.ToTable("initialloadrequestbaseline");
                });

            // A sample tied to a server, and optionally to a network adapter and a process;
            // Percentage and ScalarValue are both nullable, so a sample may fill either one.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // Nullable, so a sample not tied to one core stores null rather than a core
                    // number.
                    b.Property<int?>("CpuCoreNumber")
                        .HasColumnType("integer");

                    b.Property<decimal?>("Percentage")
                        .HasColumnType("decimal(18,4)");

                    b.Property<decimal?>("ScalarValue")
                        .HasColumnType("decimal(18,4)");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<int?>("ServerNetworkAdapterId")
                        .HasColumnType("integer");

                    b.Property<int?>("SeldavexProcessId")
                        .HasColumnType("integer");

                    b.Property<DateTime>("TimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<byte>("Type")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.HasIndex("ServerNetworkAdapterId");

                    b.HasIndex("SeldavexProcessId");

                    b.ToTable("performancevalue");
                });

            // Deleting a server cascades to its system specs, and that cascade removes these CPU
            // rows and the network adapters below.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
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

            // Performance values refer to an adapter optionally, with no delete behaviour set, so
            // adapter rows and samples are not removed together.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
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

            // ServerId has a non-unique index, so a server can accumulate several spec rows, each
            // with its own StartTimestampUtc.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("OperatingSystemFriendlyName")
                        .HasColumnType("text");

                    // Spelled with an upper-case ID, which quoted SQL must match exactly.
                    b.Property<int?>("OperatingSystemID")
                        .HasColumnType("integer");

                    b.Property<string>("OperatingSystemVersion")
                        .HasColumnType("text");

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

            // A link row between an incident and a data query execution; both keys are required
            // and cascading.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long>("IncidentId")
                        .HasColumnType("bigint");

                    b.Property<long>("SeldavexDataQueryExecutionId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("IncidentId");

                    b.HasIndex("SeldavexDataQueryExecutionId");

                    b.ToTable("slowqueryincidentcontext");
                });

            // A link row between an incident and a gateway request; both keys are required and
            // cascading.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.SlowViewIncidentContext", b =>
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

            // A data query belongs to an environment and cascades with it; executions refer to it
            // optionally and its summary shares its Id.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.SeldavexDataQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // Computed by the database from the class attribute in DataSourceAttributes,
                    // falling back to ProtocolAttributes when the first yields null. EF never
                    // writes it.
                    b.Property<string>("ConnectionTypeName")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("text")
                        .HasComputedColumnSql("COALESCE([DataSourceAttributes]::json->>'class', [ProtocolAttributes]::json->>'class')");

                    b.Property<string>("DataSourceAttributes")
                        .HasColumnType("text");

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("ProtocolAttributes")
                        .HasColumnType("text");

                    // Required, unbounded text, unlike the optional attribute columns beside it.
                    b.Property<string>("QueryText")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("seldavexdataquery");
                });

            // Each execution belongs to a server through a required, cascading key, and optionally
            // to a gateway request, a query and a session. The gateway request reaches it as
            // DataQueryExecutions.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.SeldavexDataQueryExecution", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // Database-produced bigint, like GatewayRequest.Duration, while
                    // EndTimestampUtc and StartTimestampUtc here are both required.
                    b.Property<long>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("bigint");

                    b.Property<DateTime>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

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

                    b.Property<string>("SeldavexRequestId")
                        .HasColumnType("character varying(100)")
                        .HasMaxLength(100);

                    b.Property<long?>("VizQLSessionId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("QueryId");

                    b.HasIndex("ServerId");

                    b.HasIndex("VizQLSessionId");

                    b.ToTable("seldavexdataqueryexecution");
                });

            // Each average is stored beside its sum and Count, so an average read from this table
            // is whatever was last written, not derived from the sum here.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.SeldavexDataQuerySummary", b =>
                {
                    // Like the other summary tables, the Id is shared with the parent
                    // SeldavexDataQuery and is not generated.
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<long>("Count")
                        .HasColumnType("bigint");

                    b.Property<decimal>("DurationAverage")
                        .HasColumnType("numeric");

                    b.Property<decimal>("DurationSum")
                        .HasColumnType("numeric");

                    // The result-count average is a bigint, so a fractional average cannot be
                    // stored exactly, whereas DurationAverage is numeric.
                    b.Property<long>("ResultCountAverage")
                        .HasColumnType("bigint");

                    b.Property<long>("ResultCountSum")
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("StartTimestampUtcMax")
                        .HasColumnType("timestamp without time zone");

                    // Database-produced on insert and update, so the entity's value is ignored
                    // when saving.
                    b.Property<DateTime>("UpdatedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.ToTable("seldavexdataquerysummary");
                });

            // Rows are tied to a server and cascade with it; ProcessId here is a plain bigint, not
            // a foreign key to seldavexprocess.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.TempBeginQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("ProcessId")
                        .HasColumnType("bigint");

                    // Limited to 50 characters here but 512 on TempProtocolConstruct.ProtocolId.
                    b.Property<string>("ProtocolId")
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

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

            // May reference a running incident optionally; ServerId and SeldavexProcessId are
            // plain columns here, with no relationship configured for them.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("RunningIncidentId")
                        .HasColumnType("bigint");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<int?>("SeldavexProcessId")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("TriggerEndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // Unbounded text with no index; nothing in the model keeps hashes unique.
                    b.Property<string>("TriggerHash")
                        .HasColumnType("text");

                    b.Property<DateTime?>("TriggerStartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("RunningIncidentId");

                    b.ToTable("temphardwaretriggerstate");
                });

            // Tied to a server and cascading with it; ProtocolId and SessionId allow 512
            // characters, and ProcessId and ThreadId are plain bigint columns.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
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

                    b.Property<string>("SeldavexRequestId")
                        .HasColumnType("character varying(100)")
                        .HasMaxLength(100);

                    b.Property<long?>("ThreadId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tempprotocolconstruct");
                });

            // Belongs to an environment, cascading, and optionally to a view; IsUsed is a plain
            // flag with no index.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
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

                    // The content URL columns allow up to 4000 characters, while SiteName and
                    // ViewName stop at 256.
                    b.Property<string>("SiteContentUrl")
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    b.Property<string>("SiteName")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("SeldavexRequestId")
                        .HasColumnType("character varying(100)")
                        .HasMaxLength(100);

                    b.Property<long?>("SeldavexViewId")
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

                    b.HasIndex("SeldavexViewId");

                    b.ToTable("temprequestview");
                });

            // Sessions can nest through the optional ParentVizQLSessionId self-reference; the
            // summary the procedure writes is the one-to-one VizQLSessionSummary keyed by this Id.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("InitialLoadEndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("InitialSeldavexViewId")
                        .HasColumnType("bigint");

                    // Spelled InsertedAtTimeStampUtc, with a capital S, and not marked as
                    // database-generated, so EF writes the entity's value here, unlike
                    // InsertedAtTimestampUtc on other tables.
                    b.Property<DateTime>("InsertedAtTimeStampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("ParentVizQLSessionId")
                        .HasColumnType("bigint");

                    b.Property<int?>("SeldavexProcessId")
                        .HasColumnType("integer");

                    b.Property<byte>("Type")
                        .HasColumnType("smallint");

                    // A text identifier separate from the numeric Id; foreign keys elsewhere and
                    // the procedure's join use Id, not this column.
                    b.Property<string>("VizQLSessionId")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.HasIndex("InitialSeldavexViewId");

                    b.HasIndex("ParentVizQLSessionId");

                    b.HasIndex("SeldavexProcessId");

                    b.ToTable("vizqlsession");
                });

            // ServerEnvironmentId is nullable, so a row need not belong to any environment, and
            // MinimumSeverity is nullable too.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SlackSettings", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // Stored as bytea, with no length limit or text encoding applied by the model.
                    b.Property<byte[]>("EncryptedUrl")
                        .HasColumnType("bytea");

                    b.Property<bool>("IsEnabled")
                        .HasColumnType("boolean");

                    b.Property<byte?>("MinimumSeverity")
                        .HasColumnType("smallint");

                    b.Property<int?>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("slacksettings");
                });

            // Containers nest through ParentContainerId, seen from the parent as Children, and
            // belong to a site that cascades. Workbooks and data sources refer to a container
            // optionally, and daily aggregates do so with cascade.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexContainer", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    // Produced by the database on every insert and update, so setting IsPopulated
                    // on the entity has no effect on what is stored.
                    b.Property<bool>("IsPopulated")
                        .ValueGeneratedOnAddOrUpdate()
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

                    // Nullable, so top-level containers store null here.
                    b.Property<long?>("ParentContainerId")
                        .HasColumnType("bigint");

                    b.Property<long>("SiteId")
                        .HasColumnType("bigint");

                    b.Property<Guid?>("SeldavexContainerLuid")
                        .HasColumnType("uuid");
                    b.Property<int?>("SeldavexProjectId")
                        .HasColumnType("integer");

                    b.Property<byte>("Type")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("ParentContainerId");

                    b.HasIndex("SiteId");

                    b.ToTable("seldavexcontainer");
                });

            // A query-level journal with required ExecutionId and QueryId but no foreign keys, so
            // its rows survive deletion of the execution or query they name.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexDataQueryExecutionQueryLevelJournal", b =>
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

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.ToTable("seldavexdataqueryexecutionqueryleveljournal");
                });

            // Same pattern with a nullable ViewId instead of QueryId, and again without foreign
            // keys.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexDataQueryExecutionViewLevelJournal", b =>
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

                    b.Property<long?>("ViewId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.ToTable("seldavexdataqueryexecutionviewleveljournal");
                });

            // Belongs to a site through a required, cascading key and optionally to a container;
            // the site reaches it as DataSources.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexDataSource", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long?>("ContainerId")
                        .HasColumnType("bigint");

                    b.Property<string>("ContentUrl")
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    b.Property<DateTime?>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("DataSourceTypeValue")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsPopulated")
                        .ValueGeneratedOnAddOrUpdate()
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

                    // The int id here is separate from the bigint key Id, and both may differ;
                    // joins on views and sites follow the same split.
                    b.Property<int?>("SeldavexDataSourceId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("SeldavexDataSourceLuid")
                        .HasColumnType("uuid");

                    b.Property<long>("SeldavexSiteId")
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("UpdatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("ContainerId");

                    b.HasIndex("SeldavexSiteId");

                    b.ToTable("seldavexdatasource");
                });

            // Domain names per environment, capped at 256 characters and removed with their
            // environment.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexDomain", b =>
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

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("seldavexdomain");
                });

            // A process belongs to one server and cascades with it; history rows cascade from the
            // process in turn.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexProcess", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long>("Index")
                        .HasColumnType("bigint");
                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<short>("Type")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    // Unique over ServerId, Type and Index together, so a second row with server
                    // 1, type 2 and index 0 is rejected while server 1, type 2, index 1 is
                    // allowed.
                    b.HasIndex("ServerId", "Type", "Index")
                        .IsUnique();

                    b.ToTable("seldavexprocess");
                });

            // There is no surrogate key: ServerId, Type and Port identify a row, and the only
            // relationship is to Server, not to SeldavexProcess.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexProcessCurrentStatus", b =>
                {
                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<short>("Type")
                        .HasColumnType("smallint");

                    // A bigint here although Port on GatewayRequest is a nullable int.
                    b.Property<long>("Port")
                        .HasColumnType("bigint");

                    b.Property<byte>("Status")
                        .HasColumnType("smallint");

                    b.HasKey("ServerId", "Type", "Port");

                    b.ToTable("seldavexprocesscurrentstatus");
                });

            // PID and ParentPID are plain bigint values, not keys; ProcessId is the required
            // foreign key to seldavexprocess.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexProcessHistory", b =>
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

                    b.ToTable("seldavexprocesshistory");
                });

            // Belongs to an environment through a cascading key; containers, data sources and
            // workbooks cascade from the site.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexSite", b =>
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

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsPopulated")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("boolean");

                    b.Property<string>("Name")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<int?>("SeldavexSiteId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("SeldavexSiteLuid")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("seldavexsite");
                });

            // Belongs to a workbook and cascades with it; its summary and baselines cascade from
            // the view in turn.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexView", b =>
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

                    // Unbounded text, while ContentUrl above is capped at 4000 characters.
                    b.Property<string>("ContentUrlViewSegment")
                        .HasColumnType("text");

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsPopulated")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("boolean");

                    b.Property<string>("Name")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<int?>("SeldavexViewId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("SeldavexViewLuid")
                        .HasColumnType("uuid");

                    b.Property<long>("WorkbookId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("WorkbookId");

                    b.ToTable("seldavexview");
                });

            // Holds counts and sums per view, with RequestDurationAverage stored beside them
            // rather than computed here.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexViewSummary", b =>
                {
                    // The Id is shared one-to-one with SeldavexView and is not generated.
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<long>("QueryExecutionCount")
                        .HasColumnType("bigint");

                    b.Property<decimal>("QueryExecutionDurationSum")
                        .HasColumnType("numeric");

                    b.Property<long>("RequestCount")
                        .HasColumnType("bigint");

                    b.Property<decimal>("RequestDurationAverage")
                        .HasColumnType("numeric");

                    b.Property<decimal>("RequestDurationSum")
                        .HasColumnType("numeric");

                    b.Property<DateTime>("UpdatedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.ToTable("seldavexviewsummary");
                });

            // A workbook sits in a site, required and cascading, and optionally in a container.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexWorkbook", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("ContainerId")
                        .HasColumnType("bigint");

                    b.Property<string>("ContentUrl")
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    b.Property<DateTime?>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsPopulated")
                        .ValueGeneratedOnAddOrUpdate()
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

                    b.Property<long>("SiteId")
                        .HasColumnType("bigint");

                    b.Property<int?>("SeldavexWorkbookId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("SeldavexWorkbookLuid")
                        .HasColumnType("uuid");

                    b.Property<DateTime?>("UpdatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("ContainerId");

                    b.HasIndex("SiteId");

                    b.ToTable("seldavexworkbook");
                });

            // BuildVersion, InfoVersion and ProductVersion are required here, though optional on
            // Agent, and LastStopTimestampUtc is nullable.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.UpgradeHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("BuildVersion")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<DateTime>("FirstStartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("InfoVersion")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<DateTime>("LastStartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("LastStopTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("ProductVersion")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.ToTable("upgradehistory");
                });

            // A user must reference a colour palette, and that key cascades, so deleting a palette
            // deletes each user pointing at it.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.User", b =>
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

                    // Nullable, as are the three LoginProvider columns, so the model allows users
                    // with a hash, a provider, both or neither.
                    b.Property<string>("PasswordHash")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<bool>("RefreshRoles")
                        .HasColumnType("boolean");

                    // Capped at 64 characters; the model generates no value for it.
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

            // A join table with its own identity key; UserId and RoleId each cascade, so deleting
            // a user or a role removes its memberships.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.UserInRole", b =>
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

            // The table the procedure upserts into, one row per session; the key has no value
            // generation, so each insert must supply it, as the procedure does from
            // VizQLSessionId.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.VizQLSessionSummary", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    // Nullable bounds, left null when no copied row or request of the session
                    // carried a timestamp.
                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("LatestRequestStartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // numeric without scale, holding the milliseconds from the journal path or the
                    // raw maximum of GatewayRequest.Duration from the recompute.
                    b.Property<decimal>("LongestRequestDuration")
                        .HasColumnType("numeric");

                    // Grows by each increment's distinct request count and is replaced outright by
                    // the recompute's COUNT(*).
                    b.Property<long>("RequestCount")
                        .HasColumnType("bigint");

                    b.Property<decimal>("RequestDurationSum")
                        .HasColumnType("numeric");

                    // Milliseconds between StartTimestampUtc and EndTimestampUtc as computed by
                    // the procedure; 0, not null, when either bound is missing.
                    b.Property<decimal>("SessionDuration")
                        .HasColumnType("numeric");

                    b.Property<DateTime?>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // Merged with GREATEST on increments, so when two runs see different domains
                    // the lexically greater one stays; the user name follows the same rule.
                    b.Property<string>("SeldavexUserDomain")
                        .HasColumnName("SeldavexUserDomain")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("SeldavexUsername")
                        .HasColumnName("SeldavexUsername")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    // Produced by the database on insert and update; the procedure never names
                    // this column in its column lists.
                    b.Property<DateTime>("UpdatedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    // Non-nullable, which the procedure meets by coalescing a missing category to
                    // 0 on both paths.
                    b.Property<byte>("WorstInitialLoadCategory")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.ToTable("vizqlsessionsummary");
                });

            // Describes a result row of first and last times, maxima and the ids of the executions
            // holding them; no key is configured for it here.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Queries.Results.DataQueryExecutionStatsQueryResult", b =>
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

            // Unlike the other result types it has a key and explicit lower-case column names, and
            // it maps to queryaggregations, a name that differs from the class.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Queries.Results.QueryAggregates", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasColumnName("id")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // A double here, so averages keep their fraction, while AvgRowCount is a
                    // bigint.
                    b.Property<double>("AvgDuration")
                        .HasColumnType("double precision")
                        .HasColumnName("avgduration");

                    b.Property<long>("AvgRowCount")
                        .HasColumnType("bigint")
                        .HasColumnName("avgrowcount");

                    b.HasKey("Id");

                    b.ToTable("queryaggregations");
                });

            // MaxDuration is an int here but a nullable int on the by-workbook type, and
            // AvgDuration is a double here but a nullable int there.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Queries.Results.VizQLSessionStatsBySessionIdQueryType", b =>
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

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Queries.Results.VizQLSessionStatsByWorkbookIdQueryResultType", b =>
                {
                    // A nullable int, so a fractional average cannot be represented in this shape.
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

            // Every column except TotalSessions is nullable, so TotalSessions is the only value a
            // row always carries.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Queries.Results.VizQLSessionStatsResult", b =>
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
#pragma warning restore 612, 618
            // WithOne together with a foreign key on Agent makes Agent the dependent side; Server
            // exposes it as its Agent navigation.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.Agent", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Server", "Server")
                        .WithOne("Agent")
                        .HasForeignKey("Seldavex.PowerTools.Server.Data.Models.Agent", "ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Cascade configures the database key to delete swatches with their palette, and EF
            // applies the same rule to tracked entities.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany("ColorSwatches")
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // WithMany() has no navigation name, so the container has no collection of aggregates
            // and they are reached only from this side.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexContainer", "Container")
                        .WithMany()
                        .HasForeignKey("ContainerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // None of these three relationships sets OnDelete, so EF's default for optional
            // relationships applies instead of cascade, and deleting a server, environment or
            // process does not delete its incidents.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId");
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId");

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexProcess", "SeldavexProcess")
                        .WithMany()
                        .HasForeignKey("SeldavexProcessId");
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.MessageQueueBootstrapToken", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Servers on ServerEnvironment is the inverse collection of this required key.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany("Servers")
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerHealthAggregation", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The environment key cascades while the process key sets no delete behaviour, so
            // removing a process does not remove its tasks.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexProcess", "SeldavexProcess")
                        .WithMany()
                        .HasForeignKey("SeldavexProcessId");
                });

            // Incident reaches these links as ExtractFailureContexts; ExtractRefresh has no
            // inverse navigation to them.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", "ExtractRefresh")
                        .WithMany()
                        .HasForeignKey("ExtractRefreshId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("ExtractFailureContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The task side owns the one-to-one: deleting a BackgrounderTask deletes its
            // ExtractRefresh, which in turn deletes its failure contexts.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexSite", "Site")
                        .WithMany()
                        .HasForeignKey("SiteId");

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", "Task")
                        .WithOne("ExtractRefresh")
                        .HasForeignKey("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", "TaskId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Only the environment key is required and cascading; baseline, process, site, view
            // and session are optional. The session exposes its requests as Requests, the same
            // rows the procedure's recompute joins to.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.InitialLoadRequestBaseline", "InitialLoadRequestBaseline")
                        .WithMany()
                        .HasForeignKey("InitialLoadRequestBaselineId");

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexProcess", "SeldavexProcess")
                        .WithMany()
                        .HasForeignKey("SeldavexProcessId");

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexSite", "SeldavexSite")
                        .WithMany()
                        .HasForeignKey("SeldavexSiteId");

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexView", "SeldavexView")
                        .WithMany()
                        .HasForeignKey("SeldavexViewId");

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                        .WithMany("Requests")
                        .HasForeignKey("VizQLSessionId");
                });

            // Process and session keys are required and cascade, so deleting a session removes its
            // hyper query executions and, through the next block, their spooling contexts.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.HyperQueryExecution", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", "BackgroundTask")
                        .WithMany()
                        .HasForeignKey("BackgroundTaskId");

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", "GatewayRequest")
                        .WithMany()
                        .HasForeignKey("GatewayRequestId");

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexProcess", "SeldavexProcess")
                        .WithMany()
                        .HasForeignKey("SeldavexProcessId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                        .WithMany()
                        .HasForeignKey("VizQLSessionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Incident reaches these rows as HyperSpoolingContexts.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.HyperSpoolingIncidentContext", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.HyperQueryExecution", "HyperQueryExecution")
                        .WithMany()
                        .HasForeignKey("HyperQueryExecutionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("HyperSpoolingContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // SeldavexView reaches these rows as Baselines; deleting a view removes them, while
            // gateway requests point at a baseline only through the optional key above.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.InitialLoadRequestBaseline", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexView", "SeldavexView")
                        .WithMany("Baselines")
                        .HasForeignKey("SeldavexViewId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", "ServerNetworkAdapter")
                        .WithMany()
                        .HasForeignKey("ServerNetworkAdapterId");

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexProcess", "SeldavexProcess")
                        .WithMany()
                        .HasForeignKey("SeldavexProcessId");
                });

            // ServerSystemSpecs reaches these rows as Cpus, and the cascade ties their lifetime to
            // the spec row.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("Cpus")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("NetworkAdapters")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // WithMany() is empty, so Server has no navigation to its spec rows.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Both sides cascade, so deleting a data query execution removes its slow-query links,
            // and deleting the execution's server reaches them through the executions.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("SlowQueryContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.SeldavexDataQueryExecution", "SeldavexDataQueryExecution")
                        .WithMany()
                        .HasForeignKey("SeldavexDataQueryExecutionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Deleting a gateway request removes its slow-view links; Incident reaches them as
            // SlowViewContexts.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.SlowViewIncidentContext", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", "GatewayRequest")
                        .WithMany()
                        .HasForeignKey("GatewayRequestId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("SlowViewContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.SeldavexDataQuery", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Only the server key cascades; the gateway request, query and session keys are
            // optional, so deleting one of those leaves its executions to EF's
            // optional-relationship default.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.SeldavexDataQueryExecution", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", "GatewayRequest")
                        .WithMany("DataQueryExecutions")
                        .HasForeignKey("GatewayRequestId");

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.SeldavexDataQuery", "Query")
                        .WithMany()
                        .HasForeignKey("QueryId");

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                    
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                        .WithMany()
                        .HasForeignKey("VizQLSessionId");
                });

            // The principal side is given without a navigation name (null), so the summary has no
            // property pointing back; the query reaches it as Summary.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.SeldavexDataQuerySummary", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.SeldavexDataQuery", null)
                        .WithOne("Summary")
                        .HasForeignKey("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.SeldavexDataQuerySummary", "Id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.TempBeginQuery", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The only relationship on this entity, with no delete behaviour set, so removing an
            // incident does not cascade here.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Incident", "RunningIncident")
                        .WithMany()
                        .HasForeignKey("RunningIncidentId");
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexView", "SeldavexView")
                        .WithMany()
                        .HasForeignKey("SeldavexViewId");
                });

            // The ParentVizQLSession self-reference has no inverse collection and no cascade.
            // Deleting an environment cascades to its sessions and from them to their summaries
            // and hyper query executions.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexView", "InitialSeldavexView")
                        .WithMany()
                        .HasForeignKey("InitialSeldavexViewId");

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "ParentVizQLSession")
                        .WithMany()
                        .HasForeignKey("ParentVizQLSessionId");

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexProcess", "SeldavexProcess")
                        .WithMany()
                        .HasForeignKey("SeldavexProcessId");
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SlackSettings", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId");
                });

            // Children is the inverse of ParentContainer, which sets no cascade, while deleting
            // the site does cascade to its containers.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexContainer", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexContainer", "ParentContainer")
                        .WithMany("Children")
                        .HasForeignKey("ParentContainerId");

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexSite", "Site")
                        .WithMany("Containers")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexDataSource", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexContainer", "Container")
                        .WithMany()
                        .HasForeignKey("ContainerId");

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexSite", "SeldavexSite")
                        .WithMany("DataSources")
                        .HasForeignKey("SeldavexSiteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexDomain", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Server reaches its processes as AllSeldavexProcesses, and each process's history
            // rows cascade from it below.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexProcess", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("AllSeldavexProcesses")
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Server reaches these rows as SeldavexProcessCurrentStatuses; the ServerId part of
            // the composite key doubles as the foreign key.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexProcessCurrentStatus", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("SeldavexProcessCurrentStatuses")
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexProcessHistory", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexProcess", "Process")
                        .WithMany()
                        .HasForeignKey("ProcessId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Sites on ServerEnvironment is the inverse collection of this key.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexSite", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany("Sites")
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Workbook.Views is the inverse; deleting a workbook deletes its views and, through
            // them, their summaries and baselines.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexView", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexWorkbook", "Workbook")
                        .WithMany("Views")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // As with the query summary, Id is both primary key and foreign key, so a view has at
            // most one summary.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexViewSummary", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexView", null)
                        .WithOne("Summary")
                        .HasForeignKey("Seldavex.PowerTools.Server.Data.Models.SeldavexViewSummary", "Id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // A workbook appears in both Container.Workbooks and Site.Workbooks, and only the site
            // key cascades.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexWorkbook", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexContainer", "Container")
                        .WithMany("Workbooks")
                        .HasForeignKey("ContainerId");

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexSite", "Site")
                        .WithMany("Workbooks")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.User", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Neither side names a collection, so memberships are reached only through UserInRole
            // rows.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.UserInRole", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Role", "Role")
                        .WithMany()
                        .HasForeignKey("RoleId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Id is both primary key and foreign key to vizqlsession, so each summary row needs a
            // matching session and is deleted with it.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.VizQLSessionSummary", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", null)
                        .WithOne("Summary")
                        .HasForeignKey("Seldavex.PowerTools.Server.Data.Models.VizQLSessionSummary", "Id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
        }
    }
}
