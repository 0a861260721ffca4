/*
 * Replaces a PostgreSQL procedure that purges old session trees so that a root session with no
 * summary row can be selected, and records the EF Core model that stands once the change is
 * applied. Up and Down each send one CREATE OR REPLACE PROCEDURE through migrationBuilder.Sql. The
 * two bodies differ only in how the session table joins its summary table: LEFT in Up, INNER in
 * Down. The procedure gathers whole trees into a temp table, then deletes dependent
 * query-execution rows, gateway-request rows and the sessions in batches of up to 10000 ids,
 * committing after each batch. BuildTargetModel declares the tables, keys, indexes and foreign
 * keys whose delete rules require that order.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// The DbContext attribute binds this migration to the PostgreSQL master-service context, so it
    /// is applied only to that context's database. The Migration attribute supplies the id that EF
    /// Core records in its history table. EF Core also sorts these ids as strings to decide the
    /// order in which migrations run.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20210610203353_DeleteVizQLSessionCleanupNonAggregatedRows")]
    public class DeleteVizQLSessionCleanupNonAggregatedRows : Migration
    {
        /// <summary>
        /// Installs the procedure with a LEFT JOIN from each root session to its summary row, so a
        /// root with no summary row qualifies here, unlike under the INNER JOIN in Down. For such a
        /// root COALESCE gets NULL from the summary side and falls back to InsertedAtTimeStampUtc.
        /// Example: a parentless session inserted before older_than with no summary row is purged
        /// by this body. The stored columns are timestamp without time zone while older_than
        /// carries a zone, so PostgreSQL converts them using the session's TimeZone setting before
        /// comparing. totaldeleted is INOUT and adds to the caller's value, so a caller passing 0
        /// gets the count.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The recursive CTE seeds rs with parentless sessions older than older_than. It then
            // adds each child whose parent id points at a row already in rs, giving the child the
            // root's timestamp, so whole trees go regardless of a child's own age. Example: if
            // root 100 qualifies, 150 points at 100 and 220 at 150, all three land in
            // sessionstodelete. The loop exits at once on an empty table, because max() is then
            // NULL. In each batch, dependent rows go first, sessions pointing into the batch lose
            // their parent link, and only the session DELETE's ROW_COUNT is added to totaldeleted.
            migrationBuilder.Sql(@"
CREATE OR REPLACE PROCEDURE public.delete_vizqltreedata(
	older_than timestamp with time zone,
	INOUT totaldeleted integer)
LANGUAGE 'plpgsql'
AS $BODY$
DECLARE
    DECLARE lastransessionid           bigint := 0;
    DECLARE currentsessionbatch        bigint[];
    DECLARE maxsessionid               bigint := 0;
    DECLARE lastbatchdeleted           int    := 0 ;
BEGIN

    CREATE TEMP TABLE sessionstodelete AS
    WITH RECURSIVE rs (vizid, timestamputc) AS (
        SELECT v.""Id"",
               COALESCE(s.""EndTimestampUtc"",
                       v.""InsertedAtTimeStampUtc"") AS timestamputc
        FROM ""vizqlsession"" v
        LEFT JOIN vizqlsessionsummary s
            on s.""Id""= v.""Id""
        WHERE v.""ParentVizQLSessionId"" IS NULL
          AND COALESCE(s.""EndTimestampUtc"",
                       v.""InsertedAtTimeStampUtc"") < older_than
        UNION ALL
        SELECT ""c"".""Id"",
               ""p"".""timestamputc"" AS timestamputc
        FROM rs p
                 JOIN ""vizqlsession"" c ON ""p"".""vizid"" = ""c"".""ParentVizQLSessionId""
    )
    SELECT *
    FROM rs
    ORDER BY rs.vizid ASC;

    maxsessionid := (SELECT max(vizid) FROM sessionstodelete)::bigint;

    LOOP
        EXIT WHEN lastransessionid >= maxsessionid OR maxsessionid IS NULL;

        currentsessionbatch := ARRAY(
                SELECT vizid::bigint
                FROM sessionstodelete
                WHERE vizid > lastransessionid
                LIMIT 10000)::BIGINT[];

        DELETE
        FROM tableaudataqueryexecution ex
        WHERE ex.""VizQLSessionId"" IN (SELECT * FROM unnest(currentsessionbatch));

        -- GatewayRequest
        DELETE
        FROM gatewayrequest g
        WHERE g.""VizQLSessionId"" IN (SELECT * FROM unnest(currentsessionbatch));

        lastransessionid := (SELECT Max(x) FROM unnest(currentsessionbatch) AS x);

        -- VizQLSessions
        UPDATE vizqlsession SET ""ParentVizQLSessionId"" = NULL WHERE ""ParentVizQLSessionId"" IN (SELECT * FROM unnest(currentsessionbatch));
        DELETE FROM vizqlsession s WHERE s.""Id"" IN (SELECT * FROM unnest(currentsessionbatch));

        GET DIAGNOSTICS lastbatchdeleted = ROW_COUNT;
        totaldeleted = totaldeleted + lastbatchdeleted;

        COMMIT AND CHAIN;

    END LOOP;

END;
$BODY$;

", false);
}

        /// <summary>
        /// Re-creates the procedure with an INNER JOIN to the summary table, so only root sessions
        /// that have a summary row can qualify. A summary whose EndTimestampUtc is NULL still falls
        /// back to InsertedAtTimeStampUtc through COALESCE. Apart from that join the body matches
        /// the one in Up, so rolling back changes which trees are selected, not how they are
        /// deleted. Roots without a summary row, and all their descendants, are left in place by
        /// every call. Both Sql calls pass false for suppressTransaction, so the CREATE OR REPLACE
        /// runs inside the migration's transaction and is undone with it if the migration fails.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Batches advance by id: after each pass lastransessionid becomes the largest id just
            // handled, and the next pass takes only ids above it. Example: if sessionstodelete
            // holds ids 1 to 25000 and the first pass takes 1 to 10000, the next takes ids above
            // 10000, and once a pass ends at 25000, which equals maxsessionid, the loop stops.
            // COMMIT AND CHAIN ends each batch's transaction and opens the next, so finished
            // batches stay deleted if a later one fails. PostgreSQL allows this only when the
            // procedure is run by CALL outside an explicit transaction block.
            migrationBuilder.Sql(@"CREATE OR REPLACE PROCEDURE public.delete_vizqltreedata(
	older_than timestamp with time zone,
	INOUT totaldeleted integer)
LANGUAGE 'plpgsql'
AS $BODY$
DECLARE
    DECLARE lastransessionid           bigint := 0;
    DECLARE currentsessionbatch        bigint[];
    DECLARE maxsessionid               bigint := 0;
    DECLARE lastbatchdeleted           int    := 0 ;
BEGIN

    CREATE TEMP TABLE sessionstodelete AS
    WITH RECURSIVE rs (vizid, timestamputc) AS (
        SELECT v.""Id"",
               COALESCE(s.""EndTimestampUtc"",
                       v.""InsertedAtTimeStampUtc"") AS timestamputc
        FROM ""vizqlsession"" v
        INNER JOIN vizqlsessionsummary s
            on s.""Id""= v.""Id""
        WHERE v.""ParentVizQLSessionId"" IS NULL
          AND COALESCE(s.""EndTimestampUtc"",
                       v.""InsertedAtTimeStampUtc"") < older_than
        UNION ALL
        SELECT ""c"".""Id"",
               ""p"".""timestamputc"" AS timestamputc
        FROM rs p
                 JOIN ""vizqlsession"" c ON ""p"".""vizid"" = ""c"".""ParentVizQLSessionId""
    )
    SELECT *
    FROM rs
    ORDER BY rs.vizid ASC;

    maxsessionid := (SELECT max(vizid) FROM sessionstodelete)::bigint;

    LOOP
        EXIT WHEN lastransessionid >= maxsessionid OR maxsessionid IS NULL;

        currentsessionbatch := ARRAY(
                SELECT vizid::bigint
                FROM sessionstodelete
                WHERE vizid > lastransessionid
                LIMIT 10000)::BIGINT[];

        DELETE
        FROM tableaudataqueryexecution ex
        WHERE ex.""VizQLSessionId"" IN (SELECT * FROM unnest(currentsessionbatch));

        -- GatewayRequest
        DELETE
        FROM gatewayrequest g
        WHERE g.""VizQLSessionId"" IN (SELECT * FROM unnest(currentsessionbatch));

        lastransessionid := (SELECT Max(x) FROM unnest(currentsessionbatch) AS x);

        -- VizQLSessions
        UPDATE vizqlsession SET ""ParentVizQLSessionId"" = NULL WHERE ""ParentVizQLSessionId"" IN (SELECT * FROM unnest(currentsessionbatch));
        DELETE FROM vizqlsession s WHERE s.""Id"" IN (SELECT * FROM unnest(currentsessionbatch));

        GET DIAGNOSTICS lastbatchdeleted = ROW_COUNT;
        totaldeleted = totaldeleted + lastbatchdeleted;

        COMMIT AND CHAIN;

    END LOOP;

END;

$BODY$;", false);
        }

        /// <summary>
        /// Declares the complete entity model as it stands once this migration is applied. EF Core
        /// compares it with the next model change to work out later migrations; nothing here is
        /// sent to the database. Entity types are named by string, so this block does not need the
        /// model classes to compile. The first group of calls sets each entity's columns, key,
        /// indexes and table name. The second group revisits the entities to add their foreign keys
        /// and delete rules.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Identity-by-default lets PostgreSQL assign key values on insert while still
            // accepting explicit ones. A MaxIdentifierLength of 63 matches PostgreSQL's identifier
            // limit, so EF Core shortens any longer constraint or index names it derives.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.9")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Agent rows, each owned by one server. The unique index on ServerId and the
            // one-to-one relationship declared further down allow at most one agent per server, so
            // inserting a second agent for the same server fails.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // Identity key assigned by PostgreSQL on insert. Leaving Id at 0 lets the
                    // database choose the value, and an explicit value is still accepted because
                    // the strategy is identity by default rather than always.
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

                    // Guid maps to the native uuid type, stored as 16 bytes rather than as text.
                    b.Property<Guid>("Key")
                        .HasColumnType("uuid");

                    // timestamp without time zone stores no offset, so the value read back is
                    // exactly the clock reading written. Every writer has to supply UTC for
                    // comparisons across rows to hold.
                    b.Property<DateTime>("LastCommunicationTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // IsRequired makes the column NOT NULL, and the length caps it at 512
                    // characters. Inserting a null or a 513-character name is rejected by the
                    // database.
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

                    b.HasKey("Id");

                    // The unique index makes the database itself refuse a second row with the same
                    // ServerId, whatever checks run in application code.
                    b.HasIndex("ServerId")
                        .IsUnique();

                    b.ToTable("agent");
                });

            // Palette rows holding only an optional name. Their swatches sit in a separate table
            // and are removed with the palette through the cascade declared below.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // Nullable name capped at 512 characters. No index is declared on it.
                    b.Property<string>("Name")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("colorpalette");
                });

            // Swatch rows, each tied to one palette through ColorPaletteId. That column is indexed
            // so a palette's swatches can be found without a full scan.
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

                    // A byte property becomes smallint because PostgreSQL has no one-byte integer
                    // type. The column could hold up to 32767, but a value above 255 written
                    // directly in SQL would not fit the byte property when read back.
                    b.Property<byte>("Index")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("ColorPaletteId");

                    b.ToTable("colorswatch");
                });

            // Per-day totals linked to a project. The index on TableauProjectId serves lookups by
            // project, and the cascade declared below removes a project's totals together with the
            // project.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // DateUtc uses a full timestamp column rather than a date column, so grouping
                    // rows by day has to truncate any time part.
                    b.Property<DateTime>("DateUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long>("TableauProjectId")
                        .HasColumnType("bigint");

                    b.Property<long>("TotalExtractDiskSpaceKB")
                        .HasColumnType("bigint");

                    // Durations are summed as bigint milliseconds. A long tops out near 9.2e18 ms,
                    // roughly 292 million years, so daily sums cannot reach overflow.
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

            // Progress rows for data migrations, each naming its migration through MigrationId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DataMigrationHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // TimeSpan maps to PostgreSQL interval, which keeps microsecond precision. The
                    // 100-nanosecond ticks of a TimeSpan below that are lost on the round trip.
                    b.Property<TimeSpan>("Elapsed")
                        .HasColumnType("interval");

                    // numeric with no precision or scale stores the decimal exactly as written;
                    // for example, 42.125 stays 42.125.
                    b.Property<decimal>("EstimatedPercentComplete")
                        .HasColumnType("numeric");

                    b.Property<TimeSpan>("EstimatedTimeRemaining")
                        .HasColumnType("interval");

                    // Separate flags for initialized, completed and finalized allow combinations
                    // such as initialized but not completed to be stored next to the free-text
                    // State.
                    b.Property<bool>("IsCompleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsFinalized")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsInitialized")
                        .HasColumnType("boolean");

                    b.Property<DateTime>("LastUpdatedAtUtc")
                        .HasColumnType("timestamp without time zone");

                    // MigrationId is required text, with no index or uniqueness rule declared.
                    b.Property<string>("MigrationId")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("State")
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.ToTable("datamigrationhistory");
                });

            // Session-level journal rows. The model declares no foreign key or index for their
            // request and session ids, so nothing ties them to existing rows, and the purge
            // procedure never touches this table.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.GatewayRequestSessionLevelJournal", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("Action")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("GatewayRequestId")
                        .HasColumnType("bigint");

                    // ValueGeneratedOnAddOrUpdate tells EF Core that the database supplies this
                    // value on both insert and update. EF therefore leaves it out of the
                    // statements it writes and reads the stored value back afterwards.
                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    // RequestDuration is an interval here, unlike the bigint millisecond durations
                    // on request and execution rows.
                    b.Property<TimeSpan>("RequestDuration")
                        .HasColumnType("interval");

                    // Both endpoints are nullable, so a journal entry can be stored before its
                    // start or end is known.
                    b.Property<DateTime?>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // The explicit column name equals the property name, which keeps the column
                    // name fixed even if the property is later renamed in code.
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

                    b.Property<long?>("VizQLSessionId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.ToTable("gatewayrequestsessionleveljournal");
                });

            // View-level journal rows. ViewId and GatewayRequestId are nullable, with no foreign
            // keys or indexes, so deleting the rows they name leaves these entries in place.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.GatewayRequestViewLevelJournal", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("Action")
                        .HasColumnType("integer");

                    // Duration is stored as interval, so it does not share a unit with the bigint
                    // Duration columns elsewhere.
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

            // Incident rows with optional links to an environment, a server and a process. Each
            // link is indexed so incidents can be listed per environment, server or process.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // ArchiveInvalidatedTimestampUtc is NOT NULL while ArchivedTimestampUtc is
                    // nullable. An incident without an archive time therefore still carries an
                    // invalidation time.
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

                    // EF Core never writes Duration; the database produces it on each insert and
                    // update, and the column may hold NULL.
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

            // Role names, nullable and capped at 512 characters. Users are linked to roles through
            // the user-role join table declared below.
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

            // Server rows within an environment. HostName and Name are required, and Description
            // allows up to 2048 characters.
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

                    // The IsInitialNode property is stored in a column named IsPrimary.
                    // Hand-written SQL must use IsPrimary, while LINQ queries use the property
                    // name.
                    b.Property<bool>("IsInitialNode")
                        .HasColumnName("IsPrimary")
                        .HasColumnType("boolean");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    // PendingDeletion is a plain flag, and setting it removes nothing. Only
                    // deleting the row triggers the cascades to dependents declared below.
                    b.Property<bool>("PendingDeletion")
                        .HasColumnType("boolean");

                    b.Property<int>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("server");
                });

            // Environment rows with connection details for a repository database plus a gateway
            // URL. Identifier, Name and GatewayUrl are required.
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

                    // The property is stored under the different column name given here, as
                    // decimal(18,2). That keeps two fractional digits, so PostgreSQL rounds 12.345
                    // to 12.35 on write.
                    b.Property<decimal>("CurrentTableauVersionValue")
                        .HasColumnName("CurrentTableauVersion")
                        .HasColumnType("decimal(18,2)");

                    // Both password fields are bytea, holding their bytes exactly as written.
                    // Nothing in this model transforms them.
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

                    // RepoPort is a nullable integer, and NULL means no port is stored for the
                    // environment.
                    b.Property<int?>("RepoPort")
                        .HasColumnType("integer");

                    b.Property<string>("RepoServer")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    // The thumbprint is capped at 64 characters, enough for 32 bytes written as
                    // two hex digits each (32 × 2 = 64).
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

            // Background task rows per server. Duration is produced by the database and nullable,
            // and at most one extract refresh hangs off each task.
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

                    b.Property<long>("ProcessIndex")
                        .HasColumnType("bigint");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // Status and Type are int columns rather than the smallint byte enums used
                    // elsewhere, so they accept any 32-bit value.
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

            // Link rows pairing an incident with an extract refresh. Both foreign keys are
            // required and indexed, and both cascade, so removing either side removes the link.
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

            // Extract refresh rows. The unique index on TaskId allows at most one refresh per
            // background task, matching the one-to-one relationship declared below.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // SiteId is nullable, so a refresh can exist without a site; the site link is
                    // declared optional further down.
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

            // Request rows per server. The indexes on server, site, view and session ids support
            // lookups by each one. The session index also serves the purge procedure's DELETE of
            // gateway requests by session id.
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

                    // Duration is a non-null bigint that the database produces on insert and
                    // update. EF Core neither sends it nor checks it.
                    b.Property<long>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("bigint");

                    b.Property<DateTime>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // HttpMethod and Url are required, unbounded text, so long URLs are stored in
                    // full.
                    b.Property<string>("HttpMethod")
                        .IsRequired()
                        .HasColumnType("text");

                    // Stored as bytea under the column name IPAddress, so raw SQL must use that
                    // name rather than the property name.
                    b.Property<byte[]>("IPAddressValue")
                        .HasColumnName("IPAddress")
                        .HasColumnType("bytea");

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

                    // A short property also maps to smallint, covering -32768 to 32767.
                    b.Property<short>("VizQLRequestType")
                        .HasColumnType("smallint");

                    // Nullable session link. Requests with NULL here are never matched by the
                    // purge procedure, because its IN filter never matches NULL.
                    b.Property<long?>("VizQLSessionId")
                        .HasColumnType("bigint");

                    // Mapped the same way as the address above: bytea under the column name
                    // XForwardedForIPAddress.
                    b.Property<byte[]>("XForwardedForIPAddressValue")
                        .HasColumnName("XForwardedForIPAddress")
                        .HasColumnType("bytea");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.HasIndex("TableauSiteId");

                    b.HasIndex("TableauViewId");

                    b.HasIndex("VizQLSessionId");

                    b.ToTable("gatewayrequest");
                });

            // Measurement rows per server, optionally tied to a network adapter or a process. Each
            // of the three links is indexed.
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

                    // decimal(18,4) keeps four fractional digits and up to 14 before the point, so
                    // 99.12345 is stored as 99.1235.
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

            // CPU rows belonging to one system-specs row. Deleting that specs row cascades to
            // them.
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

            // Network adapter rows belonging to one system-specs row.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // Bandwidth is bigint, so values above 2,147,483,647 fit.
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

            // Hardware and operating-system details for a server. CPU and adapter rows point back
            // to it through SystemSpecsId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("OperatingSystemFriendlyName")
                        .HasColumnType("text");

                    // OperatingSystemID is a nullable int, stored independently of the
                    // friendly-name and version text beside it.
                    b.Property<int?>("OperatingSystemID")
                        .HasColumnType("integer");

                    b.Property<string>("OperatingSystemVersion")
                        .HasColumnType("text");

                    // Ram is bigint, so values above 2,147,483,647 fit.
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

            // Link rows pairing an incident with a query execution. Because the execution side
            // cascades, deleting executions, as the purge procedure does, also removes these
            // links.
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

            // Link rows pairing an incident with a gateway request. The cascade from the request
            // side means the purge procedure's gateway-request DELETE also clears them.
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

            // Query texts per environment. Executions refer to a query through QueryId, and the
            // one-to-one summary row shares this row's key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("ConnectionTypeName")
                        .HasColumnType("text");

                    b.Property<string>("DataSourceAttributes")
                        .HasColumnType("text");

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("ProtocolAttributes")
                        .HasColumnType("text");

                    // QueryText is required, unbounded text, so a query of any length fits; the
                    // column has no index.
                    b.Property<string>("QueryText")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableaudataquery");
                });

            // One row per query execution. It links optionally to a gateway request, a query and a
            // session, and requiredly to a server; all four links are indexed.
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

                    // A non-null duration that the database produces on insert and update, just
                    // like the request row's Duration.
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

                    b.Property<string>("TableauRequestId")
                        .HasColumnType("character varying(100)")
                        .HasMaxLength(100);

                    // Nullable session id. Its index serves the first DELETE in each batch of the
                    // purge procedure, which removes executions by session id before the sessions
                    // are deleted.
                    b.Property<long?>("VizQLSessionId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("QueryId");

                    b.HasIndex("ServerId");

                    b.HasIndex("VizQLSessionId");

                    b.ToTable("tableaudataqueryexecution");
                });

            // Summary row for a query. Id has no value generation because it equals the query's Id
            // through the one-to-one key declared below. It must therefore be set to an existing
            // query id before insert.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuerySummary", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<long>("Count")
                        .HasColumnType("bigint");

                    // The averages and sums here are unconstrained numeric, while
                    // ResultCountAverage is bigint and so cannot hold a fractional part.
                    b.Property<decimal>("DurationAverage")
                        .HasColumnType("numeric");

                    b.Property<decimal>("DurationSum")
                        .HasColumnType("numeric");

                    b.Property<long>("ResultCountAverage")
                        .HasColumnType("bigint");

                    b.Property<long>("ResultCountSum")
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("StartTimestampUtcMax")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime>("UpdatedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.ToTable("tableaudataquerysummary");
                });

            // Staging rows per server holding a required query text, a bigint QueryHash and
            // optional process and protocol ids.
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

            // Trigger state rows, optionally pointing at a running incident through an indexed,
            // nullable id.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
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

            // Staging rows per server with string session and protocol ids of up to 512
            // characters, plus optional process and thread ids.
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

            // Staging rows per environment carrying view, workbook and site names and URLs.
            // Content URLs allow 4000 characters and names 256.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // IsUsed is a non-null boolean, so each row holds true or false and never
                    // NULL.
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

            // Staging rows whose session id is a string of up to 512 characters, unlike the bigint
            // session ids on request and execution rows.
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

            // Staging rows per server that pair a request id with a user name and domain.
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

            // Session rows, which form trees through a nullable parent id. That column is indexed
            // so both the procedure's recursive CTE and its UPDATE that clears parent links can
            // find children by parent.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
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

                    b.Property<long?>("InitialTableauViewId")
                        .HasColumnType("bigint");

                    // Non-nullable, which guarantees the procedure's COALESCE a value. For a root
                    // without a summary row, or whose summary has no end time, this insertion time
                    // decides the root's age.
                    b.Property<DateTime>("InsertedAtTimeStampUtc")
                        .HasColumnType("timestamp without time zone");

                    // NULL marks a root. The procedure's anchor takes only rows with NULL here,
                    // and its loop sets this column to NULL on children whose parent is in the
                    // current batch.
                    b.Property<long?>("ParentVizQLSessionId")
                        .HasColumnType("bigint");

                    b.Property<int?>("TableauProcessId")
                        .HasColumnType("integer");

                    b.Property<byte>("Type")
                        .HasColumnType("smallint");

                    // A string session identifier of up to 512 characters, held beside the bigint
                    // Id. The purge procedure works only with Id.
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

            // Query-level journal of executions. ExecutionId and QueryId are required bigints
            // without foreign keys, so deleting executions leaves these rows in place.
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

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.ToTable("tableaudataqueryexecutionqueryleveljournal");
                });

            // View-level journal of executions with a nullable ViewId. Like the query-level
            // journal, it declares no foreign keys.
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

                    b.Property<long?>("ViewId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.ToTable("tableaudataqueryexecutionviewleveljournal");
                });

            // Data source rows per site, optionally placed in a project. IsPopulated is produced
            // by the database, so EF Core never writes it.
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

                    b.Property<long?>("ProjectId")
                        .HasColumnType("bigint");

                    b.Property<int?>("TableauDataSourceId")
                        .HasColumnType("integer");

                    // A nullable uuid identifier stored beside the nullable integer id, so a row
                    // can carry either, both or neither.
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

            // Domain names per environment, capped at 256 characters.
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

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableaudomain");
                });

            // Process rows per server. The unique index on (ServerId, Type, Index) lets (3, 5, 0)
            // and (3, 5, 1) coexist but refuses a second (3, 5, 0).
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long>("Index")
                        .HasColumnType("bigint");

                    // Deletion here is only a flag, so the row stays and keeps satisfying foreign
                    // keys from history, incident and measurement rows.
                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<short>("Type")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("ServerId", "Type", "Index")
                        .IsUnique();

                    b.ToTable("tableauprocess");
                });

            // Current status per server, process type and port. The composite primary key replaces
            // an identity column, so writing the same triple twice conflicts instead of adding a
            // row.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessCurrentStatus", b =>
                {
                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<short>("Type")
                        .HasColumnType("smallint");

                    b.Property<long>("Port")
                        .HasColumnType("bigint");

                    b.Property<byte>("Status")
                        .HasColumnType("smallint");

                    b.HasKey("ServerId", "Type", "Port");

                    b.ToTable("tableauprocesscurrentstatus");
                });

            // Start and end records of a process. PID and ParentPID are bigints, and EndStatusCode
            // and EndTimestampUtc are nullable.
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

                    // StartCommand is capped at 2048 characters, while StartArguments is unbounded
                    // text.
                    b.Property<string>("StartCommand")
                        .HasColumnType("character varying(2048)")
                        .HasMaxLength(2048);

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("ProcessId");

                    b.ToTable("tableauprocesshistory");
                });

            // Projects per site, nested through a nullable ParentProjectId; a NULL parent marks a
            // project with no parent project.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsPopulated")
                        .ValueGeneratedOnAddOrUpdate()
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

            // Sites per environment. IsPopulated is produced by the database.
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

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsPopulated")
                        .ValueGeneratedOnAddOrUpdate()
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

            // Views that belong to a workbook through the required, indexed WorkbookId.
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

                    // ContentUrlViewSegment is unbounded text, while ContentUrl is capped at 4000
                    // characters.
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

                    b.Property<int?>("TableauViewId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("TableauViewLuid")
                        .HasColumnType("uuid");

                    b.Property<long>("WorkbookId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("WorkbookId");

                    b.ToTable("tableauview");
                });

            // One summary row per view, sharing the view's Id through the one-to-one key, so Id is
            // not generated.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauViewSummary", b =>
                {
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

                    b.ToTable("tableauviewsummary");
                });

            // Workbooks per site, optionally placed in a project, with owner name and domain
            // capped at 256 characters.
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

            // Application users. Each must reference a colour palette, and deleting that palette
            // cascades to the user, as declared below.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("ColorPaletteId")
                        .HasColumnType("integer");

                    // The three login-provider columns allow 2048 characters each and are
                    // nullable.
                    b.Property<string>("LoginProvider")
                        .HasColumnType("character varying(2048)")
                        .HasMaxLength(2048);

                    b.Property<string>("LoginProviderDisplayName")
                        .HasColumnType("character varying(2048)")
                        .HasMaxLength(2048);

                    b.Property<string>("LoginProviderKey")
                        .HasColumnType("character varying(2048)")
                        .HasMaxLength(2048);

                    // PasswordHash is capped at 512 characters and SecurityStamp at 64. Both
                    // columns are nullable.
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

                    // user is a reserved word in PostgreSQL. EF Core quotes the table name, but
                    // hand-written SQL must write it as "user" in double quotes.
                    b.ToTable("user");
                });

            // Join rows between users and roles, each with its own identity key. Both foreign keys
            // are required, indexed and cascading.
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

            // One summary row per session. Id is not generated because it equals the session's Id
            // through the one-to-one key declared below, and the purge procedure joins on that
            // equality.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.VizQLSessionSummary", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    // Nullable, which is why the procedure wraps it in COALESCE. A NULL end time,
                    // or a missing summary row under Up's LEFT JOIN, falls back to the session's
                    // insertion time.
                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("LatestRequestStartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // Durations here are stored as numeric, unlike the bigint millisecond
                    // durations on request rows.
                    b.Property<decimal>("LongestRequestDuration")
                        .HasColumnType("numeric");

                    b.Property<long>("RequestCount")
                        .HasColumnType("bigint");

                    b.Property<decimal>("RequestDurationSum")
                        .HasColumnType("numeric");

                    b.Property<decimal>("SessionDuration")
                        .HasColumnType("numeric");

                    b.Property<DateTime?>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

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

                    b.Property<DateTime>("UpdatedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.ToTable("vizqlsessionsummary");
                });

            // Result shape with no key declared. EF Core cannot track keyless rows, so they are
            // only read through queries and never updated.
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

            // Unlike the other result shapes, this one has a key. HasColumnName fixes the
            // lower-case names id, avgduration and avgrowcount, so unquoted SQL aliases, which
            // PostgreSQL folds to lower case, match them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Queries.Results.QueryAggregates", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id")
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // AvgDuration is double precision while AvgRowCount is bigint, so a fractional
                    // row average cannot be kept.
                    b.Property<double>("AvgDuration")
                        .HasColumnName("avgduration")
                        .HasColumnType("double precision");

                    b.Property<long>("AvgRowCount")
                        .HasColumnName("avgrowcount")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.ToTable("queryaggregations");
                });

            // Keyless result shape. MaxDuration and AvgDuration are non-null, so a query that
            // returns NULL in either column fails when EF Core reads the row.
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

            // Keyless result shape in which every column is nullable, so a row of NULL aggregates
            // is read without error.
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

            // Keyless result shape. Only TotalSessions is non-null; the other totals and maxima
            // accept NULL.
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

            // Each entity is revisited from here on only to declare its foreign keys and delete
            // rules. The agent-to-server link is one-to-one with cascade, so deleting a server
            // deletes its agent row.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithOne("Agent")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Swatches cascade with their palette, and ColorPaletteId is required, so every swatch
            // has a palette.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany("ColorSwatches")
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Daily totals cascade with their project, so deleting a project erases all of its
            // totals.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "TableauProject")
                        .WithMany()
                        .HasForeignKey("TableauProjectId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Incident links are optional and name no delete behavior, so EF Core applies its
            // default for optional links. The database gets no cascade, and only incidents tracked
            // in memory get their id set to NULL. Deleting a server that untracked incidents still
            // reference is therefore refused by the database.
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

            // Servers cascade from their environment. Because requests, executions, measurements,
            // tasks, processes and agents cascade from Server in turn, deleting one environment
            // removes all of those for its servers.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany("Servers")
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Background tasks cascade with their server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Both sides of the extract-failure link cascade. An incident lists these links
            // through its ExtractFailureContexts collection.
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

            // The site link is optional and uses the default rule. The task link is one-to-one and
            // cascades, so deleting a background task also deletes its extract refresh.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany()
                        .HasForeignKey("SiteId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", "Task")
                        .WithOne("ExtractRefresh")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", "TaskId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Requests cascade with their server. The site, view and session links below are
            // optional and do not cascade.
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

                    // This optional session link has no cascade, so the database refuses to delete
                    // a session while requests still point at it. For that reason the purge
                    // procedure deletes gateway requests by session id before deleting the
                    // sessions.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                        .WithMany("Requests")
                        .HasForeignKey("VizQLSessionId");
                });

            // Measurements cascade with their server. Their adapter and process links are
            // optional.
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

            // CPUs cascade with their specs row, and specs cascade with their server below, so one
            // server delete reaches CPUs two steps away.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("Cpus")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Adapters cascade with their specs row, completing the server → specs → adapter
            // chain.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("NetworkAdapters")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Specs rows cascade with their server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // On the incident side, the links listed in the incident's SlowQueryContexts
            // collection are removed together with the incident.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("SlowQueryContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // The execution side cascades too. Deleting an execution, as the purge
                    // procedure does in batches, removes its incident links instead of being
                    // blocked by them.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", "TableauDataQueryExecution")
                        .WithMany()
                        .HasForeignKey("TableauDataQueryExecutionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowViewIncidentContext", b =>
                {
                    // The request side cascades, so the procedure's gateway-request DELETE is not
                    // blocked by these links.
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

            // Query texts cascade with their environment.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
                {
                    // The execution's links to a request, a query and a session are optional and
                    // do not cascade; only the server link cascades.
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

                    // The same no-cascade rule as the request's session link applies here.
                    // Executions must be removed before their session, which is why they are the
                    // first DELETE in each batch of the purge procedure.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                        .WithMany()
                        .HasForeignKey("VizQLSessionId");
                });

            // One-to-one with no navigation on the summary side (null). The summary's Id doubles
            // as the foreign key, and the row cascades with its query.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuerySummary", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", null)
                        .WithOne("Summary")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuerySummary", "Id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Staging rows cascade with their server, so they disappear when the server is
            // deleted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempBeginQuery", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The running-incident link is optional without cascade, so deleting an incident still
            // referenced here is refused by the database rather than clearing the reference.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "RunningIncident")
                        .WithMany()
                        .HasForeignKey("RunningIncidentId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    // Protocol staging rows also cascade with their server.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Staging view rows cascade with their environment. The view link is optional.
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
                    // Username staging rows cascade with their server like the other server-scoped
                    // staging tables.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Sessions cascade with their environment. The view, parent and process links are
            // optional.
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

                    // The self-reference has no cascade, so a parent cannot be deleted while a
                    // child still points at it. The procedure clears the parent id of every row
                    // pointing into the current batch before deleting that batch. This matters
                    // when a child's id is larger than its parent's and so falls in a later batch.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "ParentVizQLSession")
                        .WithMany()
                        .HasForeignKey("ParentVizQLSessionId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");
                });

            // Data sources cascade with their site. The project link is optional, so deleting a
            // project that still has data sources is refused.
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

            // Domains cascade with their environment.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Processes cascade with their server, and history rows cascade in turn from each
            // process.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("AllTableauProcesses")
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Current status rows cascade with their server. ServerId is also the first column of
            // their composite key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessCurrentStatus", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("TableauProcessCurrentStatuses")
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

            // Project nesting is optional without cascade, so a parent project with children
            // cannot be deleted until the children are moved or removed. The site link cascades.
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

            // Sites cascade with their environment, and projects, workbooks and data sources
            // cascade from each site.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany("Sites")
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Views cascade with their workbook.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("Views")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // View summaries cascade with their view and share its Id.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauViewSummary", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", null)
                        .WithOne("Summary")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.TableauViewSummary", "Id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Workbooks cascade with their site. The optional project link blocks deleting a
            // project that still holds workbooks.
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

            // Users cascade from their colour palette, so deleting a palette deletes every user
            // that references it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // User-role rows cascade from both the role and the user.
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

            // Session summaries cascade with their session, so each session row the purge
            // procedure deletes also removes its summary row.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.VizQLSessionSummary", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", null)
                        .WithOne("Summary")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.VizQLSessionSummary", "Id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
        }
    }
}
