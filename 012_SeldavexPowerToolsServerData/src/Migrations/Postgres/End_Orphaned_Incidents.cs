/*
 * Ends incidents of five chosen types that are still open and no longer named by any hardware
 * trigger row, then records the entity model the PostgreSQL master service context has once this
 * step is applied. Up runs one raw SQL UPDATE against the incident table and reads
 * temphardwaretriggerstate to decide which incidents are still in progress. Down makes no change.
 * BuildTargetModel declares each entity's columns, keys and indexes first, then declares the
 * relationships between them in a second pass. EF Core reads that description as this migration's
 * target model; it does not run against the database.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// DbContext binds this migration to PostgresMasterServiceDbContext, so it is only applied when
    /// that context is migrated. Migration gives the id string that EF Core sorts migrations by.
    /// Once Up succeeds, that id is written to the migrations history table, and the migrator then
    /// skips this class on later runs. Because of this, the UPDATE runs once per database through
    /// the migrator rather than on every start.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20210802214615_End_Orphaned_Incidents")]
    public class End_Orphaned_Incidents : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <summary>
        /// Up changes data only and adds, drops or alters no table or column. An incident is ended
        /// only if three things hold together: its EndTimestampUtc is null, its Type is one of the
        /// five listed IncidentType members, and no temphardwaretriggerstate row has it as
        /// RunningIncidentId. Worked case: the trigger table holds running ids 7 and null, and
        /// incident 42 is open and of a listed type. The null is filtered out, 42 not in (7) is
        /// true, so incident 42 gets the current UTC time, while incident 7 stays open.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The verbatim interpolated string doubles each quote, so PostgreSQL receives quoted
            // identifiers such as "EndTimestampUtc". Without quotes, those mixed-case column names
            // would be folded to lower case and not found. Each {(int)IncidentType...} hole
            // becomes the enum's integer on the C# side, so the IN list holds numeric literals
            // matched against the smallint Type column. The is not null filter is required: NOT IN
            // over a set holding a null evaluates to unknown for every row, and the UPDATE would
            // change nothing. now() at time zone 'utc' yields an offset-free UTC value, which
            // suits the timestamp without time zone column.
            migrationBuilder.Sql(
                $@"
update incident
set ""EndTimestampUtc""= (now() at time zone 'utc')
where ""Id"" not in (select ""RunningIncidentId"" from temphardwaretriggerstate where ""RunningIncidentId"" is not null)
  and ""EndTimestampUtc"" is null
and ""Type"" in (
{(int)IncidentType.BackgrounderProcessSaturation}
, {(int)IncidentType.IndexNotCompleted}
,{(int)IncidentType.ServerClusterUpgrade}
, {(int)IncidentType.TSMUpdateNeeded}
, {(int)IncidentType.TSMUpdateNeededCore});
            ");
        }

        /// <summary>
        /// Down has an empty body. Migrating back below this migration therefore leaves the
        /// incidents Up ended with their new EndTimestampUtc values. Up stores nothing about which
        /// rows were null before it ran, so this class cannot tell them apart afterwards.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {

        }

        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // These annotations apply to the whole model. IdentityByDefaultColumn makes
            // database-generated integer keys PostgreSQL identity columns generated by default, so
            // inserts get an id from the database but an explicit id is still accepted.
            // ProductVersion records which EF Core release built the model. MaxIdentifierLength 63
            // matches PostgreSQL's identifier limit; EF Core shortens longer names it derives for
            // keys, indexes and constraints so they fit.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.15")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Agent holds one row per connected agent. Key is stored as a uuid, and IsConnected
            // and LastCommunicationTimestampUtc are required values. The unique ServerId index and
            // the one-to-one relationship declared further down tie each agent to exactly one
            // server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // This four-part Id shape repeats in most entities below. ValueGeneratedOnAdd
                    // tells EF Core to leave the column out of the insert and to read the
                    // database's value back afterwards. The Npgsql annotation makes that value
                    // come from an identity column rather than a serial sequence.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // The string properties configured only with HasColumnType("text") have no
                    // length limit and, because IsRequired is absent, they map to nullable
                    // columns.
                    b.Property<string>("BuildVersion")
                        .HasColumnType("text");

                    b.Property<string>("InfoVersion")
                        .HasColumnType("text");

                    b.Property<bool>("IsConnected")
                        .HasColumnType("boolean");

                    b.Property<Guid>("Key")
                        .HasColumnType("uuid");

                    // Every DateTime in this model maps to timestamp without time zone, which
                    // stores no offset. The Utc suffix in the property names is the only sign of
                    // which zone a value is in. That is why the Up SQL converts now() to UTC
                    // before it writes an incident's end time.
                    b.Property<DateTime>("LastCommunicationTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // A DateTime? property gives a nullable column. Null here means no
                    // message-queue credential has been recorded for the agent yet, as opposed to
                    // some default date.
                    b.Property<DateTime?>("MessageQueueCredentialTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("MessageQueueUsername")
                        .HasColumnType("text");

                    // IsRequired makes Name NOT NULL. The 512 limit appears twice: in the
                    // character varying(512) column type, which PostgreSQL enforces on write, and
                    // in the HasMaxLength facet that EF Core keeps in its metadata.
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

                    // The unique index on ServerId allows at most one agent row per server.
                    // Inserting a second agent with ServerId 5 while one already exists fails with
                    // a unique-constraint violation instead of creating a duplicate.
                    b.HasIndex("ServerId")
                        .IsUnique();

                    b.ToTable("agent");
                });

            // ColorPalette is a named palette whose swatches live in colorswatch. Name is optional
            // here, while users must each reference a palette through a required ColorPaletteId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("Name")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("colorpalette");
                });

            // ColorSwatch holds one color of a palette. Color is a plain integer column, and Index
            // orders the swatch within its palette. Nothing in this model makes Index unique per
            // palette, so two swatches of one palette can share an index value.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("Color")
                        .HasColumnType("integer");

                    b.Property<int>("ColorPaletteId")
                        .HasColumnType("integer");

                    // A byte property maps to smallint because PostgreSQL has no one-byte integer
                    // type. Values 0 through 255 fit easily in smallint's range, so the database
                    // does not enforce the byte's range; negative values or values above 255
                    // written by raw SQL would not convert back to byte.
                    b.Property<byte>("Index")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    // This index on the foreign key lets lookups of a palette's swatches, and
                    // cascade deletes from colorpalette, find the matching rows without a full
                    // table scan. EF Core creates such an index for each foreign key by
                    // convention.
                    b.HasIndex("ColorPaletteId");

                    b.ToTable("colorswatch");
                });

            // DailyAggregate keeps per-container totals keyed by DateUtc. The disk-space total is
            // in kilobytes and the four duration totals are in milliseconds, all bigint, so a
            // container can accumulate far more than the roughly 24.8 days of milliseconds an int
            // could hold.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long>("ContainerId")
                        .HasColumnType("bigint");

                    // DateUtc is a full timestamp column even though it names a day. Nothing here
                    // truncates the time part, so rows meant for one day must carry identical
                    // times to compare equal.
                    b.Property<DateTime>("DateUtc")
                        .HasColumnType("timestamp without time zone");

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

                    // Because ContainerId is indexed, reading one container's daily rows, and the
                    // cascade from tableaucontainer, avoid scanning the whole table.
                    b.HasIndex("ContainerId");

                    b.ToTable("dailyaggregate");
                });

            // DataMigrationHistory records progress of data migrations, separately from EF Core's
            // own history table. The three flags track initialization, completion and finalization
            // independently. No relationship touches this table.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DataMigrationHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // TimeSpan maps to PostgreSQL interval. Elapsed and EstimatedTimeRemaining
                    // therefore round-trip as durations rather than as tick counts.
                    b.Property<TimeSpan>("Elapsed")
                        .HasColumnType("interval");

                    // A numeric column without precision or scale keeps whatever digits are
                    // written, so a percentage such as 33.333333 is stored as given rather than
                    // rounded to a fixed number of places.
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

                    // MigrationId is required, but nothing in this model makes it unique, so the
                    // schema allows several history rows with the same id.
                    b.Property<string>("MigrationId")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("State")
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.ToTable("datamigrationhistory");
                });

            // GatewayRequestSessionLevelJournal is a journal of session-level changes.
            // GatewayRequestId and VizQLSessionId are plain nullable bigint columns: no
            // relationship is declared for them in this model, so no foreign key checks that the
            // referenced rows exist.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.GatewayRequestSessionLevelJournal", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // Action is stored as an integer, and its meaning comes from code that is not
                    // part of this model.
                    b.Property<int>("Action")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("GatewayRequestId")
                        .HasColumnType("bigint");

                    // ValueGeneratedOnAddOrUpdate tells EF Core never to send InsertedAtUtc on
                    // insert or update and to read the database's value back after each save. The
                    // database side must therefore supply this column; EF Core will not fill it.
                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.Property<TimeSpan>("RequestDuration")
                        .HasColumnType("interval");

                    b.Property<DateTime?>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // HasColumnName repeats the property's own name here, so the column keeps that
                    // exact mixed-case name. Raw SQL must quote it as "TableauUserDomain".
                    b.Property<string>("TableauUserDomain")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256)
                        .HasColumnName("TableauUserDomain");

                    b.Property<string>("TableauUsername")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256)
                        .HasColumnName("TableauUsername");

                    b.Property<long?>("VizQLSessionId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.ToTable("gatewayrequestsessionleveljournal");
                });

            // GatewayRequestViewLevelJournal is the view-level journal. Like the session-level
            // one, it keeps GatewayRequestId and ViewId as unconstrained nullable columns, and
            // InsertedAtUtc is filled by the database.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.GatewayRequestViewLevelJournal", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("Action")
                        .HasColumnType("integer");

                    // Duration is an interval here, whereas GatewayRequest.Duration further down
                    // is a bigint. Code that moves values between the two has to convert between
                    // them.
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

            // Incident is the table the Up SQL updates. Its three nullable foreign keys let an
            // incident be tied to an environment, a server, a process, or none of them. Its
            // context tables for extract failures, slow queries and slow views point back at it
            // with cascading deletes.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // ArchiveInvalidatedTimestampUtc is required while ArchivedTimestampUtc is
                    // nullable. An incident always carries the first value, and it has the second
                    // only once it has been archived.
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

                    // Duration is filled by the database on insert and update, and EF Core only
                    // reads it back. When Up sets EndTimestampUtc through raw SQL, any change to
                    // Duration depends entirely on the database, since EF Core is not involved in
                    // that statement.
                    b.Property<long?>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("bigint");

                    // EndTimestampUtc is nullable. A null is what the Up SQL treats as an incident
                    // still in progress, so only rows with a null here can be ended by that step.
                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int?>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    b.Property<int?>("ServerId")
                        .HasColumnType("integer");

                    // Severity is stored from a byte as smallint, so raw SQL filters on it must
                    // compare against numbers rather than names.
                    b.Property<byte>("Severity")
                        .HasColumnType("smallint");

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int?>("TableauProcessId")
                        .HasColumnType("integer");

                    b.Property<string>("Trigger")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    // Type is stored from a byte as smallint. The Up SQL casts each IncidentType
                    // member to int and lists the numbers, which PostgreSQL compares to this
                    // column without any text conversion.
                    b.Property<byte>("Type")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    // Each of the three nullable foreign keys on incident gets its own
                    // single-column index, so queries that filter incidents by environment, by
                    // server or by process can each use one.
                    b.HasIndex("ServerEnvironmentId");

                    b.HasIndex("ServerId");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("incident");
                });

            // MessageQueueBootstrapToken stores a required Value with an expiry time for one
            // server environment. Deleting that environment removes its tokens through the cascade
            // configured below.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.MessageQueueBootstrapToken", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ExpirationUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    // Value is required text with no length limit. Several tokens may exist per
                    // environment, since ServerEnvironmentId is indexed but not unique.
                    b.Property<string>("Value")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("messagequeuebootstraptoken");
                });

            // Role has only a generated Id and an optional name. Users are linked to roles through
            // userinrole.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Role", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("Name")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("role");
                });

            // Server belongs to one ServerEnvironment. Deleting a server cascades to its agent,
            // processes, process statuses, system specs, gateway requests, query executions,
            // performance values, backgrounder tasks and the temp rows keyed by ServerId,
            // according to the relationships declared further down.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // ColorPaletteIndex is a byte stored as smallint. Nothing in this model links
                    // it to colorswatch.Index, so any match between the two is up to the code that
                    // reads them.
                    b.Property<byte>("ColorPaletteIndex")
                        .HasColumnType("smallint");

                    b.Property<byte>("CurrentTableauPlatform")
                        .HasColumnType("smallint");

                    b.Property<string>("Description")
                        .HasColumnType("character varying(2048)")
                        .HasMaxLength(2048);

                    // HostName and Name are both NOT NULL with a 512-character limit, while
                    // Description is optional and may be up to 2048 characters.
                    b.Property<string>("HostName")
                        .IsRequired()
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    // The property IsInitialNode is stored in a column named IsPrimary. Raw SQL
                    // must use "IsPrimary"; a query naming "IsInitialNode" will fail because no
                    // such column exists.
                    b.Property<bool>("IsInitialNode")
                        .HasColumnType("boolean")
                        .HasColumnName("IsPrimary");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    // PendingDeletion is a plain flag, separate from any actual delete. Rows
                    // marked true remain in the table, and the cascades below do not run, until
                    // the row is really deleted.
                    b.Property<bool>("PendingDeletion")
                        .HasColumnType("boolean");

                    b.Property<int>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("server");
                });

            // ServerEnvironment is the top of the ownership tree. Servers, sites, domains, data
            // queries, VizQL sessions, temp request-view rows and bootstrap tokens all cascade
            // from it. Deleting one environment therefore removes everything beneath it, for
            // example environment, then server, then process, then process history.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("ApiUsername")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // CurrentTableauVersionValue is stored in a column named CurrentTableauVersion
                    // as decimal(18,2). PostgreSQL rounds any third decimal on write, so 10.255 is
                    // stored as 10.26.
                    b.Property<decimal>("CurrentTableauVersionValue")
                        .HasColumnType("decimal(18,2)")
                        .HasColumnName("CurrentTableauVersion");

                    // Both encrypted passwords are kept as raw bytes in bytea columns. The model
                    // holds only those bytes, and how they are encrypted and decrypted is handled
                    // outside it.
                    b.Property<byte[]>("EncryptedApiPassword")
                        .HasColumnType("bytea");

                    b.Property<byte[]>("EncryptedRepoPassword")
                        .HasColumnType("bytea");

                    // GatewayUrl, Identifier and Name are required. The URL may be up to 2048
                    // characters, and the other two are capped at 512.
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

                    // RepoPort is nullable. A null means no port is stored, so readers have to
                    // supply their own choice rather than assume a number from this column.
                    b.Property<int?>("RepoPort")
                        .HasColumnType("integer");

                    b.Property<string>("RepoServer")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    // The thumbprint column is capped at 64 characters, and PostgreSQL rejects
                    // longer values instead of truncating them.
                    b.Property<string>("RepoSslCertificateThumbprint")
                        .HasColumnType("character varying(64)")
                        .HasMaxLength(64);

                    // RepoSslMode is a byte stored as smallint. Its meaning comes from code that
                    // is not part of this model.
                    b.Property<byte>("RepoSslMode")
                        .HasColumnType("smallint");

                    b.Property<string>("RepoUsername")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("serverenvironment");
                });

            // BackgrounderTask records one task run on a server. StartTimestampUtc and
            // EndTimestampUtc are both nullable, so rows can exist before the task starts or ends.
            // At most one ExtractRefresh can point at each task, through the unique TaskId index
            // on extractrefresh.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // Duration is nullable and filled by the database on insert and update. A task
                    // with no end time can therefore carry a null duration, and EF Core never
                    // writes this column itself.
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

                    // Status and Type are integers here, while Incident and PerformanceValue store
                    // Type from a byte. The widths differ from entity to entity, so values cannot
                    // be assumed to fit across them.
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

            // ExtractFailureIncidentContext links an incident to an extract refresh. Both foreign
            // keys are required and cascade, so deleting either the incident or the refresh
            // removes the link row. A refresh can be linked to many incidents, and an incident to
            // many refreshes.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long>("ExtractRefreshId")
                        .HasColumnType("bigint");

                    b.Property<long>("IncidentId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("ExtractRefreshId");

                    b.HasIndex("IncidentId");

                    b.ToTable("extractfailureincidentcontext");
                });

            // ExtractRefresh describes the content a backgrounder task refreshed. SiteId is
            // optional, while TaskId is required and unique, which makes this a one-to-one child
            // of BackgrounderTask.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("SiteId")
                        .HasColumnType("bigint");

                    b.Property<long>("TableauEntityId")
                        .HasColumnType("bigint");

                    // TableauEntityName is required and capped at 256 characters, while
                    // TableauEntityId and TableauSiteEntityId are bigints that are not declared as
                    // foreign keys here.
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

                    // The unique TaskId index is what enforces the one-to-one relationship. A
                    // second refresh row for task 9 is rejected by the database even if EF Core
                    // was never asked to save it.
                    b.HasIndex("TaskId")
                        .IsUnique();

                    b.ToTable("extractrefresh");
                });

            // GatewayRequest holds one HTTP request seen by the gateway. ServerId is required and
            // cascades. Site, view and VizQL session are optional references, each with its own
            // index. Query executions and slow-view incident contexts point back at it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // Duration is a non-null bigint filled by the database from the request, and
                    // EF Core only reads it back. Inserts must therefore not depend on setting it
                    // from code.
                    b.Property<long>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("bigint");

                    b.Property<DateTime>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("HttpMethod")
                        .IsRequired()
                        .HasColumnType("text");

                    // The IP address is held as raw bytes under the column name IPAddress, so the
                    // stored value is binary rather than dotted text. Comparisons in SQL must use
                    // byte values, not strings.
                    b.Property<byte[]>("IPAddressValue")
                        .HasColumnType("bytea")
                        .HasColumnName("IPAddress");

                    // NewestVizQLSessionTimestamp is nullable and separate from VizQLSessionId.
                    // This model does not keep the two in step, so readers should not assume both
                    // are set together.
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

                    // TableauRequestId is capped at 100 characters here and in the other entities
                    // that carry it, so values copied between these tables fit every column.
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

                    // VizQLRequestType is a short while ViewRequestType and RequestType are bytes.
                    // All three are stored as smallint, but only the short can hold negative
                    // values on the CLR side.
                    b.Property<short>("VizQLRequestType")
                        .HasColumnType("smallint");

                    b.Property<long?>("VizQLSessionId")
                        .HasColumnType("bigint");

                    // XForwardedForIPAddressValue maps to column XForwardedForIPAddress as bytea.
                    // It is nullable, so requests that carry no forwarded address store null.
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

            // PerformanceValue holds one sampled measurement for a server. It can also point at a
            // network adapter, a process and a CPU core number, each optional. Percentage and
            // ScalarValue are both nullable, so a sample can fill either one.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int?>("CpuCoreNumber")
                        .HasColumnType("integer");

                    // decimal(18,4) keeps four digits after the point, and PostgreSQL rounds
                    // further digits on write. A percentage of 12.34567 is stored as 12.3457, and
                    // values need fewer than 15 integer digits to fit.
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

                    // Three indexes match the three foreign keys, so filtering samples by server,
                    // by adapter or by process can each use an index.
                    b.HasIndex("ServerId");

                    b.HasIndex("ServerNetworkAdapterId");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("performancevalue");
                });

            // ServerCpu belongs to one ServerSystemSpecs row through the Cpus collection, and
            // deleting the specs cascades to its CPUs. Clock and Cores are plain integers.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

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

            // ServerNetworkAdapter belongs to a ServerSystemSpecs row through NetworkAdapters, and
            // it cascades with it. Bandwidth is a bigint, so values beyond the int range are
            // allowed.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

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

            // ServerSystemSpecs is a snapshot of a server's hardware and operating system.
            // ServerId is indexed but not unique, so a server can have several specs rows, for
            // example one per StartTimestampUtc.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("OperatingSystemFriendlyName")
                        .HasColumnType("text");

                    b.Property<int?>("OperatingSystemID")
                        .HasColumnType("integer");

                    b.Property<string>("OperatingSystemVersion")
                        .HasColumnType("text");

                    // Ram is a bigint, so byte counts above about 2.1 billion, the int limit, fit.
                    // The unit is not set anywhere in this model.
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

            // SlowQueryIncidentContext links an incident to a query execution. Both keys are
            // required and cascade, so removing either side removes the link.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long>("IncidentId")
                        .HasColumnType("bigint");

                    b.Property<long>("TableauDataQueryExecutionId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("IncidentId");

                    b.HasIndex("TableauDataQueryExecutionId");

                    b.ToTable("slowqueryincidentcontext");
                });

            // SlowViewIncidentContext links an incident to a gateway request. Both keys are
            // required and cascade, so a deleted request takes its slow-view links with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowViewIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long>("GatewayRequestId")
                        .HasColumnType("bigint");

                    b.Property<long>("IncidentId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("IncidentId");

                    b.ToTable("slowviewincidentcontext");
                });

            // TableauDataQuery stores a distinct query text for one environment. Its executions
            // may reference it through the optional QueryId, and its single summary row shares its
            // Id.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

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

                    // QueryText is required, unbounded text. Nothing in this model makes it unique
                    // per environment, so keeping each text distinct is up to the code that
                    // inserts rows.
                    b.Property<string>("QueryText")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableaudataquery");
                });

            // TableauDataQueryExecution records one run of a query. Only ServerId is required.
            // GatewayRequestId, QueryId and VizQLSessionId are optional links with no delete
            // behavior set here, so EF Core's default for optional relationships applies to them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // Duration is a non-null bigint filled by the database on insert and update.
                    // StartTimestampUtc and EndTimestampUtc are both required, so both must be
                    // known before the row is written.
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

                    b.Property<long?>("VizQLSessionId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("QueryId");

                    b.HasIndex("ServerId");

                    b.HasIndex("VizQLSessionId");

                    b.ToTable("tableaudataqueryexecution");
                });

            // TableauDataQuerySummary holds aggregates for one data query. Its Id has no value
            // generation because the value is the query's own Id, supplied through the one-to-one
            // foreign key declared further down.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuerySummary", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<long>("Count")
                        .HasColumnType("bigint");

                    // The average and sum durations are unbounded numeric values, while
                    // ResultCountAverage is a bigint. An average result count of 2.5 cannot be
                    // stored exactly in this column and must be rounded by whoever computes it.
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

                    // UpdatedAtUtc is filled by the database on every insert and update, so EF
                    // Core never sends it and reads back the stored value after saving.
                    b.Property<DateTime>("UpdatedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.ToTable("tableaudataquerysummary");
                });

            // TempBeginQuery is a work table of query starts per server. It carries the full text
            // and a bigint QueryHash, and ServerId is required and cascades from server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempBeginQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("ProcessId")
                        .HasColumnType("bigint");

                    // ProtocolId is capped at 50 characters here but at 512 in
                    // tempprotocolconstruct. A value longer than 50 fits there but is rejected in
                    // this table.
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

            // TempHardwareTriggerState tracks trigger windows per server and process.
            // RunningIncidentId is the column the Up SQL reads: an incident listed here by id is
            // treated as still in progress and is left open.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // RunningIncidentId is nullable, and rows with null are the reason the Up
                    // subquery filters out nulls before its NOT IN. A null here links the row to
                    // no incident and protects none.
                    b.Property<long?>("RunningIncidentId")
                        .HasColumnType("bigint");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<int?>("TableauProcessId")
                        .HasColumnType("integer");

                    // Both trigger timestamps are nullable, so a row can record a trigger that has
                    // started but not ended. TriggerHash is unbounded text that is not declared
                    // unique.
                    b.Property<DateTime?>("TriggerEndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("TriggerHash")
                        .HasColumnType("text");

                    b.Property<DateTime?>("TriggerStartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    // The index on RunningIncidentId supports both the optional foreign key to
                    // incident and the Up subquery that collects these ids.
                    b.HasIndex("RunningIncidentId");

                    b.ToTable("temphardwaretriggerstate");
                });

            // TempProtocolConstruct is a per-server work table of protocol details. Its ProcessId
            // and ThreadId are nullable bigints with no relationship declared in this model.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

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

            // TempRequestView is a work table mapping request ids to site, workbook and view names
            // and URLs. IsUsed marks rows already consumed, and TableauViewId, once resolved,
            // optionally points at a view.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("IsUsed")
                        .HasColumnType("boolean");

                    b.Property<int>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    // The three content-URL columns allow up to 4000 characters each, and the
                    // names are limited to 256. A longer value is rejected by PostgreSQL rather
                    // than cut short.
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

            // TempRequestVizQLSession pairs a request id with a session identifier. Its
            // VizQLSessionId is a 512-character string, matching VizQLSession.VizQLSessionId, and
            // not the bigint foreign key of the same name that other entities use.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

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

            // TempTableauUsernameTableauRequestId pairs a request id with a user name and domain
            // for one server. IsUsed marks rows already consumed, and ServerId cascades from
            // server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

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

            // VizQLSession is one viewing session in an environment. It can name a parent session,
            // an initial view and a process, all optional. Gateway requests point back at it
            // through its Requests collection, and its summary row shares its Id.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("InitialLoadEndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("InitialTableauViewId")
                        .HasColumnType("bigint");

                    // InsertedAtTimeStampUtc has no value-generation setting, unlike the
                    // InsertedAtUtc columns elsewhere. EF Core writes whatever the entity holds,
                    // so a default DateTime becomes the year-one timestamp.
                    b.Property<DateTime>("InsertedAtTimeStampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("ParentVizQLSessionId")
                        .HasColumnType("bigint");

                    b.Property<int?>("TableauProcessId")
                        .HasColumnType("integer");

                    b.Property<byte>("Type")
                        .HasColumnType("smallint");

                    // VizQLSessionId is a nullable string of up to 512 characters with no unique
                    // index, so the same session identifier can appear on several rows.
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

            // TableauContainer forms a tree within a site. ParentContainerId is nullable, so root
            // containers have none. SiteId is required, so deleting a site cascades to its
            // containers, and through them to daily aggregates.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauContainer", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    // IsPopulated is filled by the database on insert and update. Setting it from
                    // code has no effect on what is stored, and EF Core replaces the entity's
                    // value with the database's after saving.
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

                    b.Property<long?>("ParentContainerId")
                        .HasColumnType("bigint");

                    b.Property<long>("SiteId")
                        .HasColumnType("bigint");

                    // TableauContainerLuid and TableauProjectId are both optional, so a container
                    // may be known by either identifier, by both, or by neither.
                    b.Property<Guid?>("TableauContainerLuid")
                        .HasColumnType("uuid");

                    b.Property<int?>("TableauProjectId")
                        .HasColumnType("integer");

                    b.Property<byte>("Type")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("ParentContainerId");

                    b.HasIndex("SiteId");

                    b.ToTable("tableaucontainer");
                });

            // TableauDataQueryExecutionQueryLevelJournal is a journal keyed only by its own Id.
            // ExecutionId and QueryId are required bigints but not foreign keys, so journal rows
            // can outlive the executions and queries they name.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataQueryExecutionQueryLevelJournal", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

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

            // TableauDataQueryExecutionViewLevelJournal is the view-level journal. It has the same
            // shape except that ViewId is optional and there is no QueryId, and it also declares
            // no relationships.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataQueryExecutionViewLevelJournal", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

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

            // TableauDataSource belongs to one site through a required, cascading TableauSiteId.
            // ContainerId is optional and has no delete behavior set here.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long?>("ContainerId")
                        .HasColumnType("bigint");

                    b.Property<string>("ContentUrl")
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    b.Property<DateTime?>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // DataSourceTypeValue is stored as text of up to 256 characters. How it is
                    // interpreted is left to the code that reads it.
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

                    b.Property<int?>("TableauDataSourceId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("TableauDataSourceLuid")
                        .HasColumnType("uuid");

                    b.Property<long>("TableauSiteId")
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("UpdatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("ContainerId");

                    b.HasIndex("TableauSiteId");

                    b.ToTable("tableaudatasource");
                });

            // TableauDomain records user-domain names per environment, and it cascades when the
            // environment is deleted. Domain is not unique, so the same name can be stored twice
            // for one environment.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("Domain")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableaudomain");
                });

            // TableauProcess identifies a process instance by server, process type and index. Its
            // Id is what incidents, performance values, sessions and history rows reference.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long>("Index")
                        .HasColumnType("bigint");

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<short>("Type")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    // The unique index on (ServerId, Type, Index) lets rows (3, 2, 0) and (3, 2,
                    // 1) exist together but rejects a second (3, 2, 0). Its leading column also
                    // serves lookups by ServerId, which is why no separate ServerId index is
                    // declared.
                    b.HasIndex("ServerId", "Type", "Index")
                        .IsUnique();

                    b.ToTable("tableauprocess");
                });

            // TableauProcessCurrentStatus has no surrogate id. The composite key (ServerId, Type,
            // Port) allows one status row per port of each process type on a server, and writing
            // the same triple again must update that row rather than insert a new one.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessCurrentStatus", b =>
                {
                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<short>("Type")
                        .HasColumnType("smallint");

                    // Port is a bigint and part of the key. Status is a byte stored as smallint.
                    b.Property<long>("Port")
                        .HasColumnType("bigint");

                    b.Property<byte>("Status")
                        .HasColumnType("smallint");

                    b.HasKey("ServerId", "Type", "Port");

                    b.ToTable("tableauprocesscurrentstatus");
                });

            // TableauProcessHistory logs each start of a process, with its PID, ParentPID, command
            // and arguments. EndTimestampUtc and EndStatusCode stay null until the run ends.
            // Deleting the process cascades to its history.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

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

            // TableauSite belongs to one environment. Containers, data sources and workbooks
            // cascade from it. TableauSiteId and TableauSiteLuid are both optional identifiers.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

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

            // TableauView belongs to one workbook through a required, cascading WorkbookId.
            // Deleting a workbook removes its views, and through the shared key also each view's
            // summary row.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("ContentUrl")
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    // ContentUrlViewSegment is unbounded text, whereas ContentUrl is capped at
                    // 4000 characters.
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

            // TableauViewSummary holds request and query aggregates for one view. Id comes from
            // the view's own Id through the one-to-one foreign key declared further down, which is
            // why it has no value generation here.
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

            // TableauWorkbook belongs to one site, which is required and cascades. It can sit in a
            // container, which is optional. Its Views collection cascades to tableauview.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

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

                    b.Property<int?>("TableauWorkbookId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("TableauWorkbookLuid")
                        .HasColumnType("uuid");

                    b.Property<DateTime?>("UpdatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("ContainerId");

                    b.HasIndex("SiteId");

                    b.ToTable("tableauworkbook");
                });

            // User holds login details and a required ColorPaletteId. Because that foreign key
            // cascades, deleting a palette deletes every user that references it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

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

                    // PasswordHash and SecurityStamp are capped at 512 and 64 characters. Values
                    // longer than that are rejected by PostgreSQL rather than truncated.
                    b.Property<string>("PasswordHash")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    // RefreshRoles and ShowDataMigrationCompletedNotification are required
                    // booleans. A new row therefore must carry an explicit true or false, and the
                    // CLR default writes false.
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

            // UserInRole links users to roles through a generated Id. There is no unique index on
            // (UserId, RoleId), so the schema accepts the same pair twice, and deleting either the
            // user or the role cascades to the link.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.UserInRole", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("RoleId")
                        .HasColumnType("integer");

                    b.Property<int>("UserId")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("RoleId");

                    b.HasIndex("UserId");

                    b.ToTable("userinrole");
                });

            // VizQLSessionSummary holds per-session aggregates. Its Id is the session's own Id
            // through a one-to-one foreign key, and UpdatedAtUtc is filled by the database.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.VizQLSessionSummary", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("LatestRequestStartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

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

                    // The user-name columns repeat their property names through HasColumnName, so
                    // their mixed-case names must be quoted in raw SQL.
                    b.Property<string>("TableauUserDomain")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256)
                        .HasColumnName("TableauUserDomain");

                    b.Property<string>("TableauUsername")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256)
                        .HasColumnName("TableauUsername");

                    b.Property<DateTime>("UpdatedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.ToTable("vizqlsessionsummary");
                });

            // DataQueryExecutionStatsQueryResult has no HasKey call, so the model gives it no
            // primary key. It describes the shape of a statistics result mapped to a table name,
            // and no relationship reaches it.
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

            // QueryAggregates is mapped to table queryaggregations with lower-case column names
            // set through HasColumnName. Raw SQL here uses id, avgduration and avgrowcount without
            // quotes, unlike the mixed-case tables above.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Queries.Results.QueryAggregates", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                        .HasColumnName("id");

                    b.Property<double>("AvgDuration")
                        .HasColumnType("double precision")
                        .HasColumnName("avgduration");

                    b.Property<long>("AvgRowCount")
                        .HasColumnType("bigint")
                        .HasColumnName("avgrowcount");

                    b.HasKey("Id");

                    b.ToTable("queryaggregations");
                });

            // VizQLSessionStatsBySessionIdQueryType has no key. Its AvgDuration is double
            // precision while MaxDuration is an int, so the average can carry fractions but the
            // maximum cannot.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Queries.Results.VizQLSessionStatsByWorkbookIdQueryResultType", b =>
                {
                    // In this result type AvgDuration is an int?, so an average such as 12.7 must
                    // already be rounded or truncated before it reaches this property. Every
                    // column here is nullable, so an empty set can come back as nulls.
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

            // VizQLSessionStatsResult has no key. All its totals and maxima are nullable except
            // TotalSessions, which must always be present, for example zero when there are no
            // sessions.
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

            // The relationship pass starts here. Agent is the dependent of a one-to-one with
            // Server, using Agent.ServerId as the foreign key together with its unique index. The
            // cascade means that deleting server 5 also deletes its agent.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithOne("Agent")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Each swatch requires its palette. Deleting palette 2 deletes every colorswatch row
            // with ColorPaletteId 2.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany("ColorSwatches")
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Daily aggregates require a container and have no inverse collection. Deleting a
            // container removes all its daily rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauContainer", "Container")
                        .WithMany()
                        .HasForeignKey("ContainerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Incident's three links are optional and have no delete behavior set here, so EF
            // Core's default for optional relationships applies. An incident can exist with any of
            // these ids null.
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

            // A bootstrap token requires its environment and is deleted along with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.MessageQueueBootstrapToken", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Servers require an environment and appear in its Servers collection. The cascade
            // here starts the deletion chain: environment, then server, then that server's
            // processes, agent, requests and other dependents.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany("Servers")
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Backgrounder tasks require their server and cascade with it. Through the one-to-one
            // declared below, deleting a task also deletes its extract refresh.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // ExtractFailureContexts is the incident's collection of these link rows. Both sides
            // cascade, so a link disappears if either its incident or its refresh is deleted.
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

            // ExtractRefresh's link to its site is optional. Its link to its task is a required
            // one-to-one, named ExtractRefresh on the task side, with TaskId as the foreign key.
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

            // A gateway request requires its server and cascades from it. Its site, view and VizQL
            // session links are optional, and the session link fills the session's Requests
            // collection.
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

            // Performance values require their server and cascade with it. Adapter and process
            // links are optional and have no delete behavior set here.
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

            // CPUs are owned by a specs row through Cpus and are removed along with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("Cpus")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Network adapters are owned by a specs row through NetworkAdapters. Performance
            // values keep only an optional link back to an adapter.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("NetworkAdapters")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Each specs row requires its server. Deleting a server deletes its specs, and through
            // them its CPUs and adapters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // SlowQueryContexts is the incident's collection. Both required links cascade, so
            // deleting a query execution removes its slow-query link rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("SlowQueryContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", "TableauDataQueryExecution")
                        .WithMany()
                        .HasForeignKey("TableauDataQueryExecutionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // SlowViewContexts is the incident's collection. Deleting a gateway request or an
            // incident removes the matching link rows.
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

            // A data query requires its environment, which the model names Environment, and is
            // deleted with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // An execution requires its server, and only that link cascades. Its gateway-request
            // link feeds the request's DataQueryExecutions collection, and its query and session
            // links are optional.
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

            // The summary's Id is both its primary key and its foreign key to TableauDataQuery, so
            // query 17 has at most one summary, with Id 17. No navigation exists from the summary
            // back to the query, which is why the name argument is null.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuerySummary", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", null)
                        .WithOne("Summary")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuerySummary", "Id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Temp begin-query rows require their server and are removed with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempBeginQuery", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // RunningIncident is an optional link from a trigger row to an incident. It is the
            // same relationship the Up SQL reads by hand through RunningIncidentId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "RunningIncident")
                        .WithMany()
                        .HasForeignKey("RunningIncidentId");
                });

            // Temp protocol rows require their server and cascade with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Temp request-view rows require their environment, which cascades, and can optionally
            // point at a resolved view.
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

            // The temp session rows' only declared link is an optional process. No relationship
            // connects them to a server or an environment.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");
                });

            // Temp user-name rows require their server and are deleted with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // A VizQL session requires its environment. ParentVizQLSession refers back to this
            // same table, so sessions can form chains. Like the initial-view and process links,
            // that self-link is optional and has no delete behavior set here.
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

            // ParentContainer and Children make tableaucontainer a self-referencing tree. The site
            // link is required and cascades, while the parent link is optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauContainer", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauContainer", "ParentContainer")
                        .WithMany("Children")
                        .HasForeignKey("ParentContainerId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Containers")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // A data source requires its site, appearing in the site's DataSources collection, and
            // may optionally sit in a container.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauContainer", "Container")
                        .WithMany()
                        .HasForeignKey("ContainerId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "TableauSite")
                        .WithMany("DataSources")
                        .HasForeignKey("TableauSiteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Domains require their environment and are deleted with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Processes require their server and appear in its AllTableauProcesses collection.
            // Deleting a server cascades to its processes and from there to their history rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("AllTableauProcesses")
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Current-status rows appear in the server's TableauProcessCurrentStatuses collection
            // and are removed with it. ServerId is also the first column of their composite key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessCurrentStatus", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("TableauProcessCurrentStatuses")
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // History rows require their process and cascade from it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "Process")
                        .WithMany()
                        .HasForeignKey("ProcessId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Sites require their environment and appear in its Sites collection. Deleting an
            // environment removes its sites together with their containers, data sources and
            // workbooks.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany("Sites")
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Views require their workbook and appear in its Views collection.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("Views")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // A view summary shares its Id with a view in a one-to-one. Deleting view 40 deletes
            // summary 40.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauViewSummary", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", null)
                        .WithOne("Summary")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.TableauViewSummary", "Id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Workbooks appear in both the container's and the site's Workbooks collections. Only
            // the site link is required and cascades.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauContainer", "Container")
                        .WithMany("Workbooks")
                        .HasForeignKey("ContainerId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Workbooks")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Each user requires a palette. This relationship has no inverse collection, and
            // deleting the palette deletes the user.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // UserInRole requires both its role and its user. Deleting either one removes the link
            // rows that name it.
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

            // A session summary shares its Id with a VizQLSession. Deleting the session deletes
            // its summary.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.VizQLSessionSummary", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", null)
                        .WithOne("Summary")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.VizQLSessionSummary", "Id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
#pragma warning restore 612, 618
        }
    }
}
