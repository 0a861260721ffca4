/*
 * Adds three nullable operating-system columns to the serversystemspecs table of the PostgreSQL
 * database and carries the complete entity model that the schema matches once they exist. Up adds
 * OperatingSystemFriendlyName, OperatingSystemID and OperatingSystemVersion, and Down drops the
 * same three, so the two methods have to stay exact mirror images. BuildTargetModel first
 * declares, entity by entity, each table's columns, types, keys and indexes. It then reopens the
 * same entities by name to declare their relationships, foreign keys and delete rules. The
 * attributes bind the class to the Postgres context and give it the identifier EF Core records
 * once Up has run.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// The DbContext attribute puts this class only in the Postgres context's migration list. The
    /// Migration attribute supplies the ID that EF Core writes to its history table after Up
    /// succeeds, and migrations run in string order of these IDs. If the ID were changed after
    /// deployment, EF would see the step as unapplied and run Up again, and the AddColumn calls
    /// would then fail on columns that already exist.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20201005205911_Add_server_os_info")]
    public class Add_server_os_info : Migration
    {
        /// <summary>
        /// Runs when the database moves forward past this migration, and each AddColumn becomes an
        /// ALTER TABLE on serversystemspecs. All three columns are nullable, so no default value is
        /// needed and every existing row simply gets NULL. Rows written before this step therefore
        /// read back with no operating-system data until something updates them.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // No maximum length is given, so the string becomes PostgreSQL text, which matches the
            // text type recorded for OperatingSystemFriendlyName in the target model below. Adding
            // a length limit to the entity later would need its own migration to alter the column.
            migrationBuilder.AddColumn<string>(
                name: "OperatingSystemFriendlyName",
                table: "serversystemspecs",
                nullable: true);

            // Created nullable to pair with the int? property OperatingSystemID in the target
            // model. A non-nullable integer column could not be added to a table that already has
            // rows without a default, because those rows cannot hold NULL.
            migrationBuilder.AddColumn<int>(
                name: "OperatingSystemID",
                table: "serversystemspecs",
                nullable: true);

            // Same shape as the friendly-name column: text, nullable, and NULL in every row that
            // existed before the migration.
            migrationBuilder.AddColumn<string>(
                name: "OperatingSystemVersion",
                table: "serversystemspecs",
                nullable: true);
        }

        /// <summary>
        /// Reverts Up when the database is rolled back to the previous migration. DropColumn
        /// removes each column together with its stored values, so rolling back and then forward
        /// again leaves all three columns NULL on every row. The names and table must match Up
        /// exactly, or the drop fails on a column that does not exist.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "OperatingSystemFriendlyName",
                table: "serversystemspecs");

            migrationBuilder.DropColumn(
                name: "OperatingSystemID",
                table: "serversystemspecs");

            migrationBuilder.DropColumn(
                name: "OperatingSystemVersion",
                table: "serversystemspecs");
        }

        /// <summary>
        /// Describes the whole model as it stands after this migration, not only the three new
        /// columns. EF Core builds the migration's target model from this description and uses it
        /// next to Up's operations when producing SQL. It also has to agree with the entity
        /// classes, or the next migration would pick up the differences. Entities come first;
        /// relationships follow in a second round of Entity calls that reuse the same type-name
        /// strings.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Model-wide settings. IdentityByDefaultColumn turns the generated integer keys into
            // PostgreSQL identity columns declared GENERATED BY DEFAULT, which still accept an
            // explicitly supplied value, unlike GENERATED ALWAYS. MaxIdentifierLength 63 matches
            // PostgreSQL's identifier limit, so EF shortens any generated key, index or constraint
            // name longer than that. The longest table name here,
            // tableaudataqueryexecutionqueryleveljournal, is 42 characters.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.3")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Entities are identified by full type-name strings rather than CLR types. A
            // relationship block near the end of the method attaches to this entity only because
            // it repeats exactly the same string.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // The identity key pattern that opens most entities: ValueGeneratedOnAdd lets
                    // the database assign Id on insert, and EF reads the assigned value back into
                    // the entity after saving. An int key gives an integer column (up to
                    // 2,147,483,647) and a long key a bigint column.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("BuildVersion")
                        .HasColumnType("text");

                    b.Property<string>("InfoVersion")
                        .HasColumnType("text");

                    b.Property<bool>("IsConnected")
                        .HasColumnType("boolean");

                    // Guid maps to PostgreSQL's native uuid type, which stores 16 bytes rather
                    // than a 36-character string.
                    b.Property<Guid>("Key")
                        .HasColumnType("uuid");

                    // DateTime maps to timestamp without time zone, which stores no offset. The
                    // Utc in the property name is the only marker of the zone, so whatever writes
                    // this column has to supply UTC values itself.
                    b.Property<DateTime>("LastCommunicationTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // IsRequired makes the column NOT NULL, and HasMaxLength(512) gives character
                    // varying(512). PostgreSQL rejects a 600-character name with an error rather
                    // than cutting it down to 512 characters.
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

                    // A unique index on ServerId. Together with the one-to-one relationship
                    // declared later, it means a server has at most one agent row: inserting a
                    // second agent with ServerId 7 fails on this index.
                    b.HasIndex("ServerId")
                        .IsUnique();

                    b.ToTable("agent");
                });

            // Unlike Agent.Name, Name here has no IsRequired, so a palette may have a NULL name.
            // Its swatches point back to it through ColorSwatch.ColorPaletteId.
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

            // Each swatch belongs to one palette through the required, indexed ColorPaletteId.
            // Deleting the palette removes its swatches through the cascade declared later.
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

                    // PostgreSQL has no one-byte integer, so byte is stored as smallint. The
                    // column accepts -32768 to 32767, but the property holds only 0 to 255, so a
                    // value such as 300 written by hand-made SQL would not fit the byte property.
                    b.Property<byte>("Index")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("ColorPaletteId");

                    b.ToTable("colorswatch");
                });

            // Per-project totals tied to a DateUtc. The only index is on TableauProjectId, and no
            // unique index covers the pair of project and date, so the schema itself does not stop
            // two rows for the same project and date.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    // A long key, so the identity column is bigint and can count far past the
                    // roughly 2.1 billion values an integer key allows.
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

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

            // Holds a required MigrationId with progress figures and three state flags. No
            // relationship points to or from this table, so its rows are independent of every
            // other entity in the model.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DataMigrationHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // TimeSpan is stored as PostgreSQL interval, so Elapsed and
                    // EstimatedTimeRemaining keep their full duration rather than a count in one
                    // fixed unit.
                    b.Property<TimeSpan>("Elapsed")
                        .HasColumnType("interval");

                    // A decimal with no precision becomes numeric with no declared scale, which
                    // keeps the value as written. The decimal(18,2) and decimal(18,4) columns
                    // elsewhere round instead.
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

                    b.Property<string>("MigrationId")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("State")
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.ToTable("datamigrationhistory");
                });

            // Journal rows with nullable GatewayRequestId and ViewId. Neither column is tied to a
            // relationship or an index in this model, so the database adds no foreign key check on
            // them. Deleting the request or view they name leaves the journal row in place.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.GatewayRequestViewLevelJournal", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("Action")
                        .HasColumnType("integer");

                    b.Property<TimeSpan>("Duration")
                        .HasColumnType("interval");

                    b.Property<long?>("GatewayRequestId")
                        .HasColumnType("bigint");

                    // ValueGeneratedOnAddOrUpdate marks InsertedAtUtc as supplied by the database.
                    // EF does not send its own value for it on insert or update, and it reads the
                    // stored value back after saving.
                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("ViewId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.ToTable("gatewayrequestviewleveljournal");
                });

            // All three foreign keys here (ServerEnvironmentId, ServerId and TableauProcessId) are
            // nullable and each has its own index. Their relationships are declared later without
            // cascade delete, so an incident may exist without any of them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // ArchiveInvalidatedTimestampUtc is non-nullable while ArchivedTimestampUtc is
                    // nullable. The same pair recurs on GatewayRequest, BackgrounderTask,
                    // TableauDataQueryExecution and TableauView.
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

                    // A nullable bigint marked as supplied by the database on both insert and
                    // update, so a value assigned in code is not the one that ends up stored.
                    b.Property<long?>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int?>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    b.Property<int?>("ServerId")
                        .HasColumnType("integer");

                    // Severity and Type are byte properties stored as smallint, as with
                    // ColorSwatch.Index.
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

                    // Each index below backs one of the nullable foreign keys listed above.
                    // Lookups by server, environment or process use these indexes rather than
                    // scanning the table.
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
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("Name")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("role");
                });

            // A server belongs to exactly one environment through the required, indexed
            // ServerEnvironmentId. The relationship at the end of the method cascades environment
            // deletes down to servers and from there to everything that hangs off a server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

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

                    // The property IsInitialNode is stored in a column named IsPrimary. Renaming
                    // the property is harmless as long as HasColumnName stays, but hand-written
                    // SQL has to use "IsPrimary", in double quotes because PostgreSQL folds
                    // unquoted names to lower case.
                    b.Property<bool>("IsInitialNode")
                        .HasColumnName("IsPrimary")
                        .HasColumnType("boolean");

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

            // The top of both trees in this model. Servers, sites, domains, data queries, VizQL
            // sessions and TempRequestView rows all point back to an environment through required
            // keys with cascade delete, so deleting one environment row removes all of them.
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

                    // The property CurrentTableauVersionValue is stored in a column named
                    // CurrentTableauVersion with type decimal(18,2), meaning two digits after the
                    // point. For example, 10.5 is stored as 10.50, and 10.555 is rounded to 10.56.
                    b.Property<decimal>("CurrentTableauVersionValue")
                        .HasColumnName("CurrentTableauVersion")
                        .HasColumnType("decimal(18,2)");

                    // byte[] becomes bytea with no size limit. The column stores whatever bytes it
                    // is given and adds no structure or checks of its own.
                    b.Property<byte[]>("EncryptedApiPassword")
                        .HasColumnType("bytea");

                    b.Property<byte[]>("EncryptedRepoPassword")
                        .HasColumnType("bytea");

                    // Required with up to 2048 characters, while the other text fields of the
                    // environment stop at 512.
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

                    // A nullable integer, so a missing port is stored as NULL rather than as 0.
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

            // Each task hangs off a server through the required, indexed ServerId and is removed
            // with that server. A task can own at most one ExtractRefresh, because of the unique
            // TaskId index on that table.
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

                    // Duration is a nullable bigint supplied by the database on insert and update,
                    // like Incident.Duration.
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

            // A link row joining one Incident to one ExtractRefresh. Both keys are required and
            // cascade, so deleting either side removes the link. No unique index covers the pair,
            // so the same incident and refresh can be linked more than once.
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

            // SiteId is optional and indexed, and TaskId is required and uniquely indexed, which
            // gives the one-to-one with BackgrounderTask declared later. TableauEntityName is
            // required and limited to 256 characters.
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

                    // The uniqueness allows one ExtractRefresh per task: a second row with the
                    // same TaskId violates this index.
                    b.HasIndex("TaskId")
                        .IsUnique();

                    b.ToTable("extractrefresh");
                });

            // The widest monitoring entity. It has a required, cascading ServerId and three
            // optional, indexed links: to a site, to a view and to a VizQL session. Query
            // executions point back to it through TableauDataQueryExecution.GatewayRequestId.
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

                    // Unlike Incident.Duration this one is a non-nullable long, but it is still
                    // supplied by the database on insert and update rather than by EF.
                    b.Property<long>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("bigint");

                    b.Property<DateTime>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("HttpMethod")
                        .IsRequired()
                        .HasColumnType("text");

                    // The property IPAddressValue is stored in a column named IPAddress as bytea.
                    // The column accepts any number of bytes and does no format check of its own.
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

                    // short also maps to smallint, but unlike byte the property's range of -32768
                    // to 32767 matches the column exactly.
                    b.Property<short>("VizQLRequestType")
                        .HasColumnType("smallint");

                    b.Property<long?>("VizQLSessionId")
                        .HasColumnType("bigint");

                    // The same rename pattern as IPAddressValue: the property keeps its Value
                    // suffix while the column drops it.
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

            // Each row has a required ServerId and two optional links, to a network adapter and to
            // a process. Percentage and ScalarValue are both nullable, so a row can carry either
            // one, both or neither.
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

                    // decimal(18,4) keeps four digits after the point and so at most 14 before it.
                    // For example, 12.34567 is stored as 12.3457, and a value of 10^14 or more
                    // does not fit.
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

            // A child of ServerSystemSpecs through the required SystemSpecsId, and it is deleted
            // when its specs row is deleted.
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

            // The entity this migration changes. The three operating-system properties below are
            // exactly the columns Up adds, and their types here (text, nullable integer and text)
            // must agree with Up for the model and the database to match.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("OperatingSystemFriendlyName")
                        .HasColumnType("text");

                    // int? matches the nullable integer column from Up. Changing it to int would
                    // need a migration that first fills or defaults the NULLs in existing rows.
                    b.Property<int?>("OperatingSystemID")
                        .HasColumnType("integer");

                    b.Property<string>("OperatingSystemVersion")
                        .HasColumnType("text");

                    // long is stored as bigint. This is the one non-nullable measurement on the
                    // row.
                    b.Property<long>("Ram")
                        .HasColumnType("bigint");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    // An ordinary, not unique, index on ServerId, so the schema allows several
                    // specs rows for the same server.
                    b.HasIndex("ServerId");

                    b.ToTable("serversystemspecs");
                });

            // Links an Incident to one TableauDataQueryExecution. Both keys are required with
            // cascade delete, so the link disappears with either side.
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

            // Links an Incident to one GatewayRequest. Both keys cascade, so deleting a server
            // removes its gateway requests and, through them, these link rows.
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

            // QueryText is required text and Hash is at most 32 characters. ConnectionId is
            // optional, EnvironmentId is required, and a query may have one summary row whose Id
            // equals this query's Id.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("ConnectionId")
                        .HasColumnType("bigint");

                    b.Property<string>("DataSourceAttributes")
                        .HasColumnType("text");

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    // At most 32 characters; a longer string is rejected with an error rather than
                    // truncated.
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
                });

            // Four foreign keys, each indexed. ServerId is required and cascades, while
            // GatewayRequestId, QueryId and VizQLSessionId are optional, so an execution can exist
            // without a request, a query or a session.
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

            // Shares its primary key with TableauDataQuery: Id is both the key and the foreign key
            // of the one-to-one declared later. Because of that it has no identity generation, and
            // the application must set Id to the query's Id, so the summary for query 42 is the
            // row with Id 42.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuerySummary", b =>
                {
                    // No ValueGeneratedOnAdd here, so the database never numbers these rows
                    // itself; the Id comes from the owning query.
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<long>("Count")
                        .HasColumnType("bigint");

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

                    // Supplied by the database on insert and update, so each save of a summary row
                    // leaves the database's own value here and EF reads that value back.
                    b.Property<DateTime>("UpdatedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.ToTable("tableaudataquerysummary");
                });

            // Rows are tied to a server through the required ServerId with cascade delete.
            // QueryHash is a long stored as bigint rather than a string, unlike the 32-character
            // Hash columns elsewhere.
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

            // Only RunningIncidentId is linked by a relationship. ServerId and TableauProcessId
            // are plain columns here, with no index and no foreign key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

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

            // Unlike the other Temp entities with long keys, this one uses an integer identity
            // key. Its required ServerId cascades from the server.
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

            // ServerEnvironmentId is required and cascades, and TableauViewId is optional; both
            // are indexed. The three content URLs allow up to 4000 characters each.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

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

            // Only TableauProcessId is linked by a relationship. ServerEnvironmentId is a non-null
            // integer with no relationship or index here, so the database does not check it
            // against serverenvironment.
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

            // Each row carries a required ServerId that cascades from the server, along with a
            // request id, a user name and domain, and an IsUsed flag.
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

            // Four indexed links: a required environment and optional links to an initial view, a
            // parent session of the same type and a process. Gateway requests and query executions
            // point to a session through VizQLSessionId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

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

                    b.Property<long?>("ParentVizQLSessionId")
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int?>("TableauProcessId")
                        .HasColumnType("integer");

                    // HasColumnName repeats the property name, so the column is TableauUserDomain
                    // either way, and dropping the call would leave the schema unchanged. The same
                    // holds for TableauUsername below.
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

            // Each connection belongs to one workbook through the required WorkbookId and is
            // removed with it. AttributesJson is held as a string of at most 2048 characters, so
            // the database does not parse it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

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

            // A journal row with required ExecutionId and QueryId but no relationship or index on
            // either. Deleting the execution or query they name leaves these rows untouched.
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

            // Same pattern as the query-level journal, with an optional ViewId in place of QueryId
            // and no foreign keys on either id.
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

            // TableauSiteId is required and cascades from the site, while ProjectId is optional.
            // TableauDataSourceId and TableauDataSourceLuid are nullable outside identifiers,
            // separate from the local identity Id.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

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

                    // Guid? becomes a nullable uuid column.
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

            // Each domain row belongs to an environment through the required EnvironmentId and is
            // removed with it.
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

                    b.Property<string>("Hash")
                        .HasColumnType("character varying(32)")
                        .HasMaxLength(32);

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableaudomain");
                });

            // Each process row belongs to a server through the required ServerId and is removed
            // with it. Server exposes these rows as AllTableauProcesses. Status is a byte and Type
            // a short, and both are stored as smallint.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<int>("Port")
                        .HasColumnType("integer");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<byte>("Status")
                        .HasColumnType("smallint");

                    b.Property<short>("Type")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tableauprocess");
                });

            // History rows for a process, cascading from TableauProcess through the required
            // ProcessId. PID and ParentPID are longs stored as bigint.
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

            // Projects form a tree through the optional ParentProjectId: a root project has NULL
            // there. Every project also belongs to one site through the required SiteId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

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

                    // A self-reference. Deleting a parent does not cascade to its child projects
                    // through this key, because the relationship is optional and has no OnDelete.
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

            // Each site belongs to an environment through the required EnvironmentId. Projects,
            // workbooks and data sources hang off a site with cascade delete.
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

            // Each view belongs to one workbook through the required WorkbookId, and a view may
            // have one summary row that shares its Id.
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

                    // ContentUrlViewSegment is text with no length limit, unlike ContentUrl, which
                    // stops at 4000 characters.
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
                });

            // Shares its key with TableauView the same way TableauDataQuerySummary shares its key
            // with TableauDataQuery. Id is not generated and must equal the view's Id.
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

                    // Supplied by the database on insert and update, like the summary timestamp on
                    // TableauDataQuerySummary.
                    b.Property<DateTime>("UpdatedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.ToTable("tableauviewsummary");
                });

            // SiteId is required and cascades, while ProjectId is optional, so a workbook can
            // exist with no project. Views and data connections hang off a workbook with cascade
            // delete.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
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

            // Every user row needs a ColorPaletteId, and the relationship declared later cascades.
            // Deleting a palette therefore deletes every user who points at it, and through
            // UserInRole the role links of those users too.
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

            // A join row between a user and a role, with its own identity Id. No unique index
            // covers the pair of UserId and RoleId, so the schema allows the same user and role to
            // be linked twice.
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

            // Declares only result columns and a table name, with no key. Every value here is a
            // count, a maximum or a boundary timestamp with the id of the execution it came from.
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

            // Unlike the other entities, each column is given an explicit lower-case name (id,
            // avgduration, avgrowcount), and the table is named queryaggregations rather than
            // after the type. SQL that fills this table must use these exact names.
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

            // Declares result columns with no key. The durations are double precision for the
            // average and integer for the maximum, and MaxDurationId is a bigint.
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

            // Every column except Category is nullable, so a category with no sessions can still
            // produce a row with NULLs in the figures.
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

            // All figures are nullable except TotalSessions, which is a non-null bigint.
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

            // The relationship round begins here. Each block reopens an entity by the same
            // type-name string and adds its foreign keys. Required relationships carry
            // OnDelete(Cascade), so a delete on the principal removes dependents in the database;
            // optional ones use a nullable key and carry no cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // A one-to-one between Server and Agent with the foreign key on Agent. The
                    // cascade removes a server's agent along with the server.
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

            // WithMany() with no name means TableauProject has no collection of aggregates.
            // Deleting a project still removes its aggregates through the cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "TableauProject")
                        .WithMany()
                        .HasForeignKey("TableauProjectId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // All three are optional: the keys are nullable and there is no IsRequired or
            // OnDelete. Deleting an environment, server or process therefore does not delete
            // incidents through these relationships.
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

            // The start of the longest cascade chain. Deleting an environment removes its servers,
            // each server removes its agent, specs, processes, tasks, requests, performance values
            // and temp rows, and specs remove their CPU and adapter rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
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

            // Both sides cascade. Removing a BackgrounderTask removes its ExtractRefresh, which in
            // turn removes these context rows, three tables deep.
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

                    // A one-to-one with the foreign key TaskId on ExtractRefresh, matched by the
                    // unique index declared earlier. BackgrounderTask reaches its refresh through
                    // the ExtractRefresh navigation.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", "Task")
                        .WithOne("ExtractRefresh")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", "TaskId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Only the server link is required and cascades. Site, view and session are optional,
            // so deleting one of them leaves the gateway request in place.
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

                    // The one optional link that names a collection on the other side: a session
                    // lists its gateway requests as Requests.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                        .WithMany("Requests")
                        .HasForeignKey("VizQLSessionId");
                });

            // Only the server link cascades. The links to a network adapter and to a process are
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

            // Deleting a server cascades to its specs rows and from there to these CPU rows, two
            // levels deep; Cpus is the collection on the specs side.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("Cpus")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The same cascade path as ServerCpu, exposed on the specs side as NetworkAdapters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("NetworkAdapters")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // WithMany() means a server may have many specs rows but no collection navigation to
            // them. They are still removed with the server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The incident side exposes these rows as SlowQueryContexts. Deleting either the
            // incident or the execution removes the link row.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("SlowQueryContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // A second cascade path into the same table. PostgreSQL accepts multiple
                    // cascade paths, so a server delete can reach these rows through the
                    // executions as well.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", "TableauDataQueryExecution")
                        .WithMany()
                        .HasForeignKey("TableauDataQueryExecutionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The incident side names these rows SlowViewContexts, and the GatewayRequest side has
            // no collection for them.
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

            // Connection is optional, so deleting a data connection does not cascade to queries.
            // The environment link is required and cascades.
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

            // The gateway-request link is optional and is exposed on GatewayRequest as
            // DataQueryExecutions. Deleting a request therefore does not delete its executions
            // through this key.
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

                    // An optional link to VizQLSession with no collection on the session side,
                    // unlike GatewayRequest's Requests.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                        .WithMany()
                        .HasForeignKey("VizQLSessionId");
                });

            // The null navigation name means the summary has no property pointing back to its
            // query. The query reaches it as Summary, and its Id is the foreign key, so deleting
            // query 42 deletes summary 42.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuerySummary", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", null)
                        .WithOne("Summary")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuerySummary", "Id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempBeginQuery", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The only relationship on this entity, and it is optional, so a trigger-state row
            // survives the deletion of its running incident as far as this model goes.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "RunningIncident")
                        .WithMany()
                        .HasForeignKey("RunningIncidentId");
                });

            // A required server link with cascade, the same as TempBeginQuery and
            // TempTableauUsernameTableauRequestId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The environment link is required and cascades; the view link is optional and does
            // not.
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

            // The only link on TempRequestVizQLSession, and it is optional.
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

            // The environment link is required and cascades; the initial-view, parent-session and
            // process links are all optional.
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

                    // A session can point at a parent session of the same type. Deleting the
                    // parent does not cascade to child sessions through this optional key.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "ParentVizQLSession")
                        .WithMany()
                        .HasForeignKey("ParentVizQLSessionId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");
                });

            // The workbook lists these rows as DataConnections, and they are removed with the
            // workbook.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("DataConnections")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The project link is optional; the site link is required, cascades and appears on
            // TableauSite as DataSources.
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

            // The environment link is required and cascades, with no collection of domains on the
            // environment side.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Server lists these rows as AllTableauProcesses, and they are removed with the server
            // and, in turn, remove their history rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("AllTableauProcesses")
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Process history is removed with its process through the required ProcessId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "Process")
                        .WithMany()
                        .HasForeignKey("ProcessId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // ParentProject and Projects describe the same tree from both ends. The site link
            // below uses the name Projects as well, on TableauSite, which is a different entity,
            // so the two collections do not clash.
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

            // Environment lists its sites as Sites. Deleting an environment therefore removes its
            // sites and, through them, their projects, workbooks, views and data sources.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany("Sites")
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Views are listed on the workbook as Views and removed with it, and each view takes
            // its summary row with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("Views")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The same shared-key one-to-one as TableauDataQuerySummary: TableauView reaches it as
            // Summary, and the summary's Id is the view's Id.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauViewSummary", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", null)
                        .WithOne("Summary")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.TableauViewSummary", "Id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // A workbook's project link is optional, and Workbooks on TableauProject lists them.
            // The site link is required and cascades, so deleting a site removes workbooks even
            // when ProjectId is NULL.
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

            // The required palette link cascades, so deleting a ColorPalette deletes the users
            // that use it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Both links are required and cascade: deleting a role or a user removes the join rows
            // that mention it, and neither side has a collection navigation to them.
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
#pragma warning restore 612, 618
        }
    }
}
