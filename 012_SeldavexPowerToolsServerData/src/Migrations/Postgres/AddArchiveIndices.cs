/*
 * Adds B-tree indexes on the two archive timestamp columns of the PostgreSQL schema and removes
 * them again on rollback, with a model snapshot describing the entity types. Up creates nineteen
 * single-column indexes: thirteen on ArchiveInvalidatedTimestampUtc and six on
 * ArchivedTimestampUtc. Down drops the same nineteen by the same names. BuildTargetModel first
 * declares every entity's properties, keys, indexes and table names, and then, in a second block,
 * every relationship between those entities and its delete behaviour. EF Core runs Up or Down when
 * the database is moved past or back over this migration's id, and uses BuildTargetModel as the
 * migration's target model.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Binds the migration to PostgresMasterServiceDbContext, so EF Core tooling applies it only
    /// when migrating that context and ignores it for any other context in the assembly.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20170515180518_AddArchiveIndices")]
    public class AddArchiveIndices : Migration
    {
        /// <summary>
        /// Each call adds one CreateIndex operation; with no index method given, PostgreSQL builds
        /// a B-tree. Every index covers one column of one table and is not unique, so duplicate
        /// timestamps across rows are allowed. Checked against the snapshot below, each entity type
        /// that has an ArchiveInvalidatedTimestampUtc property gets one index on it (thirteen
        /// tables), and each that has ArchivedTimestampUtc gets one (six tables).
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Names follow IX_<table>_<column>; Down looks each index up by this exact string, so
            // a name changed here must be changed there too, or rollback will fail to find the
            // index.
            migrationBuilder.CreateIndex(
                name: "IX_backgroundertask_ArchiveInvalidatedTimestampUtc",
                table: "backgroundertask",
                column: "ArchiveInvalidatedTimestampUtc");

            // In the snapshot, extractrefresh has ArchiveInvalidatedTimestampUtc but no
            // ArchivedTimestampUtc, so this table appears only in the first group.
            migrationBuilder.CreateIndex(
                name: "IX_extractrefresh_ArchiveInvalidatedTimestampUtc",
                table: "extractrefresh",
                column: "ArchiveInvalidatedTimestampUtc");

            // gatewayrequest has both archive columns, so it gets a second index on
            // ArchivedTimestampUtc further down in Up.
            migrationBuilder.CreateIndex(
                name: "IX_gatewayrequest_ArchiveInvalidatedTimestampUtc",
                table: "gatewayrequest",
                column: "ArchiveInvalidatedTimestampUtc");

            // incident is another table with both archive columns; its
            // ArchiveInvalidatedTimestampUtc is a non-nullable DateTime, so every row carries a
            // value for this index.
            migrationBuilder.CreateIndex(
                name: "IX_incident_ArchiveInvalidatedTimestampUtc",
                table: "incident",
                column: "ArchiveInvalidatedTimestampUtc");

            // server and serverenvironment carry only ArchiveInvalidatedTimestampUtc in the
            // snapshot, so neither gets an ArchivedTimestampUtc index.
            migrationBuilder.CreateIndex(
                name: "IX_server_ArchiveInvalidatedTimestampUtc",
                table: "server",
                column: "ArchiveInvalidatedTimestampUtc");

            migrationBuilder.CreateIndex(
                name: "IX_serverenvironment_ArchiveInvalidatedTimestampUtc",
                table: "serverenvironment",
                column: "ArchiveInvalidatedTimestampUtc");

            // tableaudataquery has only the invalidation column, while tableaudataqueryexecution,
            // indexed next, has both archive columns and is indexed twice by this migration.
            migrationBuilder.CreateIndex(
                name: "IX_tableaudataquery_ArchiveInvalidatedTimestampUtc",
                table: "tableaudataquery",
                column: "ArchiveInvalidatedTimestampUtc");

            migrationBuilder.CreateIndex(
                name: "IX_tableaudataqueryexecution_ArchiveInvalidatedTimestampUtc",
                table: "tableaudataqueryexecution",
                column: "ArchiveInvalidatedTimestampUtc");

            // tableauproject, tableausite and tableauworkbook each have only
            // ArchiveInvalidatedTimestampUtc; tableauview, between them, has both and gets a
            // second index later in Up.
            migrationBuilder.CreateIndex(
                name: "IX_tableauproject_ArchiveInvalidatedTimestampUtc",
                table: "tableauproject",
                column: "ArchiveInvalidatedTimestampUtc");

            migrationBuilder.CreateIndex(
                name: "IX_tableausite_ArchiveInvalidatedTimestampUtc",
                table: "tableausite",
                column: "ArchiveInvalidatedTimestampUtc");

            migrationBuilder.CreateIndex(
                name: "IX_tableauview_ArchiveInvalidatedTimestampUtc",
                table: "tableauview",
                column: "ArchiveInvalidatedTimestampUtc");

            migrationBuilder.CreateIndex(
                name: "IX_tableauworkbook_ArchiveInvalidatedTimestampUtc",
                table: "tableauworkbook",
                column: "ArchiveInvalidatedTimestampUtc");

            // vizqlsession is the last table in the ArchiveInvalidatedTimestampUtc group: thirteen
            // indexes in all, one per table.
            migrationBuilder.CreateIndex(
                name: "IX_vizqlsession_ArchiveInvalidatedTimestampUtc",
                table: "vizqlsession",
                column: "ArchiveInvalidatedTimestampUtc");

            // ArchivedTimestampUtc is a nullable DateTime wherever it appears in the snapshot. A
            // PostgreSQL B-tree stores NULL entries too, so rows with no archive time are part of
            // this index alongside the rows that have one.
            migrationBuilder.CreateIndex(
                name: "IX_backgroundertask_ArchivedTimestampUtc",
                table: "backgroundertask",
                column: "ArchivedTimestampUtc");

            migrationBuilder.CreateIndex(
                name: "IX_gatewayrequest_ArchivedTimestampUtc",
                table: "gatewayrequest",
                column: "ArchivedTimestampUtc");

            migrationBuilder.CreateIndex(
                name: "IX_incident_ArchivedTimestampUtc",
                table: "incident",
                column: "ArchivedTimestampUtc");

            // performancevalue is the only table indexed here that has ArchivedTimestampUtc but no
            // ArchiveInvalidatedTimestampUtc, so it appears in this group alone.
            migrationBuilder.CreateIndex(
                name: "IX_performancevalue_ArchivedTimestampUtc",
                table: "performancevalue",
                column: "ArchivedTimestampUtc");

            migrationBuilder.CreateIndex(
                name: "IX_tableaudataqueryexecution_ArchivedTimestampUtc",
                table: "tableaudataqueryexecution",
                column: "ArchivedTimestampUtc");

            // tableauview closes the ArchivedTimestampUtc group: six indexes, on backgroundertask,
            // gatewayrequest, incident, performancevalue, tableaudataqueryexecution and
            // tableauview.
            migrationBuilder.CreateIndex(
                name: "IX_tableauview_ArchivedTimestampUtc",
                table: "tableauview",
                column: "ArchivedTimestampUtc");
        }

        /// <summary>
        /// Undoes Up by dropping every index Up created, in the same order. The indexes are
        /// independent of each other, so the order matters only for readability; what must hold is
        /// that each name and table pair matches a CreateIndex call in Up, otherwise the drop fails
        /// on a missing index.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // DropIndex takes both the index name and its table; the thirteen
            // ArchiveInvalidatedTimestampUtc indexes come first, mirroring Up.
            migrationBuilder.DropIndex(
                name: "IX_backgroundertask_ArchiveInvalidatedTimestampUtc",
                table: "backgroundertask");

            migrationBuilder.DropIndex(
                name: "IX_extractrefresh_ArchiveInvalidatedTimestampUtc",
                table: "extractrefresh");

            migrationBuilder.DropIndex(
                name: "IX_gatewayrequest_ArchiveInvalidatedTimestampUtc",
                table: "gatewayrequest");

            migrationBuilder.DropIndex(
                name: "IX_incident_ArchiveInvalidatedTimestampUtc",
                table: "incident");

            migrationBuilder.DropIndex(
                name: "IX_server_ArchiveInvalidatedTimestampUtc",
                table: "server");

            migrationBuilder.DropIndex(
                name: "IX_serverenvironment_ArchiveInvalidatedTimestampUtc",
                table: "serverenvironment");

            migrationBuilder.DropIndex(
                name: "IX_tableaudataquery_ArchiveInvalidatedTimestampUtc",
                table: "tableaudataquery");

            migrationBuilder.DropIndex(
                name: "IX_tableaudataqueryexecution_ArchiveInvalidatedTimestampUtc",
                table: "tableaudataqueryexecution");

            migrationBuilder.DropIndex(
                name: "IX_tableauproject_ArchiveInvalidatedTimestampUtc",
                table: "tableauproject");

            migrationBuilder.DropIndex(
                name: "IX_tableausite_ArchiveInvalidatedTimestampUtc",
                table: "tableausite");

            migrationBuilder.DropIndex(
                name: "IX_tableauview_ArchiveInvalidatedTimestampUtc",
                table: "tableauview");

            migrationBuilder.DropIndex(
                name: "IX_tableauworkbook_ArchiveInvalidatedTimestampUtc",
                table: "tableauworkbook");

            migrationBuilder.DropIndex(
                name: "IX_vizqlsession_ArchiveInvalidatedTimestampUtc",
                table: "vizqlsession");

            // From here Down drops the six ArchivedTimestampUtc indexes, again in the order Up
            // created them.
            migrationBuilder.DropIndex(
                name: "IX_backgroundertask_ArchivedTimestampUtc",
                table: "backgroundertask");

            migrationBuilder.DropIndex(
                name: "IX_gatewayrequest_ArchivedTimestampUtc",
                table: "gatewayrequest");

            migrationBuilder.DropIndex(
                name: "IX_incident_ArchivedTimestampUtc",
                table: "incident");

            migrationBuilder.DropIndex(
                name: "IX_performancevalue_ArchivedTimestampUtc",
                table: "performancevalue");

            migrationBuilder.DropIndex(
                name: "IX_tableaudataqueryexecution_ArchivedTimestampUtc",
                table: "tableaudataqueryexecution");

            // Last drop; after this every index created by Up is gone and the tables are back to
            // the indexes they had before this migration.
            migrationBuilder.DropIndex(
                name: "IX_tableauview_ArchivedTimestampUtc",
                table: "tableauview");
        }

        /// <summary>
        /// EF Core exposes this as the migration's target model. Entity types are named by strings,
        /// not CLR types, so this code keeps compiling if the model classes are later renamed or
        /// removed. Properties are declared first for every entity, and relationships are declared
        /// in a second pass that refers back to those entity names, so the strings in both passes
        /// must match exactly.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // The Npgsql annotation sets the model-wide default value generation strategy to
            // serial columns; ProductVersion records which EF Core release wrote the snapshot.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn)
                .HasAnnotation("ProductVersion", "1.1.2");

            // Agent maps to the agent table; its Id is generated by the database on insert, and
            // ServerId ties each agent to one Server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // Some keys repeat the serial-column annotation explicitly and others rely on
                    // the model-wide default set above; both forms are generated by the database
                    // on insert.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<bool>("IsConnected");

                    b.Property<Guid>("Key");

                    b.Property<DateTime>("LastCommunicationTimestampUtc");

                    // IsRequired makes Name a NOT NULL column, and HasMaxLength maps it to a
                    // varchar of at most 512 characters, so a 513-character name is rejected by
                    // PostgreSQL.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(512);

                    b.Property<DateTime>("RegisteredTimestampUtc");

                    b.Property<int>("ServerId");

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasMaxLength(4000);

                    b.HasKey("Id");

                    // The unique index on ServerId backs the one-to-one relationship with Server
                    // declared in the second pass: a second agent row with the same ServerId
                    // violates the index.
                    b.HasIndex("ServerId")
                        .IsUnique();

                    b.ToTable("agent");
                });

            // ColorPalette holds only a name; its colours are the ColorSwatch rows that point at
            // it through ColorPaletteId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("colorpalette");
                });

            // ColorSwatch stores one colour of a palette as an int, with a byte Index for its
            // position; the non-unique index on ColorPaletteId does not stop two swatches in one
            // palette from sharing an Index.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("Color");

                    b.Property<int>("ColorPaletteId");

                    b.Property<byte>("Index");

                    b.HasKey("Id");

                    b.HasIndex("ColorPaletteId");

                    b.ToTable("colorswatch");
                });

            // DailyAggregate holds per-project totals for one DateUtc; each total is a long, which
            // keeps large millisecond or kilobyte sums from overflowing an int.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    // The snapshot has no index on DateUtc or unique index on (DateUtc,
                    // TableauProjectId), so more than one row for the same project and day is
                    // allowed by the schema.
                    b.Property<DateTime>("DateUtc");

                    b.Property<long>("TableauProjectId");

                    b.Property<long>("TotalExtractDiskSpaceKB");

                    b.Property<long>("TotalExtractQueryDurationMilliseconds");

                    b.Property<long>("TotalExtractRefreshTaskDurationMilliseconds");

                    b.Property<long>("TotalQueryDurationMilliseconds");

                    b.Property<long>("TotalViewRequestDurationMilliseconds");

                    b.HasKey("Id");

                    b.HasIndex("TableauProjectId");

                    b.ToTable("dailyaggregate");
                });

            // Incident has a non-nullable ArchiveInvalidatedTimestampUtc and a nullable
            // ArchivedTimestampUtc, the pair Up indexes; a NULL ArchivedTimestampUtc and a set one
            // are both valid row states.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<DateTime?>("ArchivedTimestampUtc");

                    b.Property<DateTime?>("ClosedTimestampUtc");

                    b.Property<string>("Description")
                        .HasMaxLength(512);

                    b.Property<string>("Details");

                    // EndTimestampUtc and ClosedTimestampUtc are nullable, while StartTimestampUtc
                    // is not, so every incident has a start time but may have neither an end nor a
                    // close time.
                    b.Property<DateTime?>("EndTimestampUtc");

                    // All three foreign keys of Incident are nullable, so an incident may refer to
                    // an environment, a server, a process, any mix of them, or none; each has its
                    // own index for lookups.
                    b.Property<int?>("ServerEnvironmentId");

                    b.Property<int?>("ServerId");

                    // Severity and Type are stored as single-byte numbers; their meaning lives in
                    // the model classes, not in this snapshot.
                    b.Property<byte>("Severity");

                    b.Property<DateTime>("StartTimestampUtc");

                    b.Property<int?>("TableauProcessId");

                    b.Property<string>("Trigger")
                        .HasMaxLength(512);

                    b.Property<byte>("Type");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.HasIndex("ServerId");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("incident");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Role", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("role");
                });

            // Server belongs to exactly one ServerEnvironment through the non-nullable
            // ServerEnvironmentId; it has ArchiveInvalidatedTimestampUtc but no
            // ArchivedTimestampUtc.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<byte>("ColorPaletteIndex");

                    b.Property<byte>("CurrentTableauPlatform");

                    b.Property<string>("Description")
                        .HasMaxLength(2048);

                    // HostName and Name are both required and limited to 512 characters;
                    // Description allows up to 2048 and may be NULL.
                    b.Property<string>("HostName")
                        .IsRequired()
                        .HasMaxLength(512);

                    b.Property<bool>("IsPrimary");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(512);

                    b.Property<int>("ServerEnvironmentId");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("server");
                });

            // ServerEnvironment is the root of most cascading relationships below: servers, sites,
            // domains, data queries, sessions and temporary request rows all point to it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ApiUsername")
                        .HasMaxLength(512);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    // HasColumnName stores the CurrentTableauVersionValue property in a column
                    // named CurrentTableauVersion, so raw SQL must use the column name, not the
                    // property name.
                    b.Property<decimal>("CurrentTableauVersionValue")
                        .HasColumnName("CurrentTableauVersion");

                    // The two passwords are kept as byte arrays, with no length limit in the
                    // snapshot; ApiUsername and RepoUsername are plain strings capped at 512
                    // characters.
                    b.Property<byte[]>("EncryptedApiPassword");

                    b.Property<byte[]>("EncryptedRepoPassword");

                    b.Property<string>("GatewayUrl")
                        .IsRequired()
                        .HasMaxLength(2048);

                    b.Property<string>("Identifier")
                        .IsRequired()
                        .HasMaxLength(512);

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(512);

                    b.Property<string>("RepoDatabase")
                        .HasMaxLength(512);

                    // RepoPort is a nullable int, so the repository connection settings may be
                    // left empty, matching the optional RepoServer, RepoDatabase and RepoUsername
                    // strings.
                    b.Property<int?>("RepoPort");

                    b.Property<string>("RepoServer")
                        .HasMaxLength(512);

                    b.Property<string>("RepoUsername")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("serverenvironment");
                });

            // BackgrounderTask belongs to one Server through the required ServerId and carries
            // both archive timestamps indexed by Up.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<DateTime?>("ArchivedTimestampUtc");

                    // EndTimestampUtc and StartTimestampUtc are nullable, so a task row may exist
                    // before its start time is known; Status and Type are stored as ints.
                    b.Property<DateTime?>("EndTimestampUtc");

                    b.Property<string>("ErrorMessage");

                    b.Property<string>("Name")
                        .HasMaxLength(256);

                    b.Property<int>("ProcessIndex");

                    b.Property<int>("ServerId");

                    b.Property<DateTime?>("StartTimestampUtc");

                    b.Property<int>("Status");

                    b.Property<int>("TableauTaskId");

                    b.Property<int>("Type");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("backgroundertask");
                });

            // ExtractFailureIncidentContext links one Incident to one ExtractRefresh; both foreign
            // keys are required and indexed, and nothing in the snapshot prevents the same pair
            // from appearing twice.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<long>("ExtractRefreshId");

                    b.Property<long>("IncidentId");

                    b.HasKey("Id");

                    b.HasIndex("ExtractRefreshId");

                    b.HasIndex("IncidentId");

                    b.ToTable("extractfailureincidentcontext");
                });

            // ExtractRefresh points to its BackgrounderTask through the required TaskId and
            // optionally to a TableauSite through the nullable SiteId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<long?>("SiteId");

                    b.Property<long>("TableauEntityId");

                    // TableauEntityName is required with a 256-character limit; TableauEntityType
                    // is an int whose values are defined outside this snapshot.
                    b.Property<string>("TableauEntityName")
                        .IsRequired()
                        .HasMaxLength(256);

                    b.Property<int>("TableauEntityType");

                    b.Property<long>("TableauSiteEntityId");

                    b.Property<long>("TaskId");

                    b.HasKey("Id");

                    b.HasIndex("SiteId");

                    b.HasIndex("TaskId");

                    b.ToTable("extractrefresh");
                });

            // GatewayRequest is the widest entity here: one row per request, tied to a Server,
            // with optional links to a site, a view and a VizQL session, each indexed.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<DateTime?>("ArchivedTimestampUtc");

                    b.Property<DateTime>("EndTimestampUtc");

                    // HttpMethod is required but has no HasMaxLength, so it maps to an unbounded
                    // text column, unlike the 4000-character Url.
                    b.Property<string>("HttpMethod")
                        .IsRequired();

                    // The IPAddressValue and XForwardedForIPAddressValue byte-array properties are
                    // stored in columns named IPAddress and XForwardedForIPAddress.
                    b.Property<byte[]>("IPAddressValue")
                        .HasColumnName("IPAddress");

                    b.Property<DateTime?>("NewestVizQLSessionTimestamp");

                    b.Property<int>("Port");

                    // Request and response content lengths are longs, so bodies larger than about
                    // 2 GB still fit.
                    b.Property<long>("RequestContentLength");

                    b.Property<byte>("RequestType");

                    b.Property<int>("ResponseCode");

                    b.Property<long>("ResponseContentLength");

                    b.Property<int>("ServerId");

                    b.Property<DateTime>("StartTimestampUtc");

                    b.Property<string>("TableauRequestId")
                        .HasMaxLength(100);

                    b.Property<long?>("TableauSiteId");

                    b.Property<string>("TableauUserDomain")
                        .HasMaxLength(256);

                    b.Property<string>("TableauUsername")
                        .HasMaxLength(256);

                    b.Property<long?>("TableauViewId");

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasMaxLength(4000);

                    b.Property<byte>("ViewRequestType");

                    b.Property<short>("VizQLRequestType");

                    b.Property<long?>("VizQLSessionId");

                    b.Property<byte[]>("XForwardedForIPAddressValue")
                        .HasColumnName("XForwardedForIPAddress");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.HasIndex("TableauSiteId");

                    b.HasIndex("TableauViewId");

                    b.HasIndex("VizQLSessionId");

                    b.ToTable("gatewayrequest");
                });

            // PerformanceValue records one measurement at TimestampUtc for a Server, optionally
            // tied to a network adapter or process; it has ArchivedTimestampUtc but no
            // invalidation timestamp.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime?>("ArchivedTimestampUtc");

                    b.Property<int?>("CpuCoreNumber");

                    // Percentage and ScalarValue are both nullable decimals, so a row can carry
                    // either kind of value, or neither.
                    b.Property<decimal?>("Percentage");

                    b.Property<decimal?>("ScalarValue");

                    b.Property<int>("ServerId");

                    b.Property<int?>("ServerNetworkAdapterId");

                    b.Property<int?>("TableauProcessId");

                    b.Property<DateTime>("TimestampUtc");

                    b.Property<byte>("Type");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.HasIndex("ServerNetworkAdapterId");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("performancevalue");
                });

            // ServerCpu and ServerNetworkAdapter each belong to one ServerSystemSpecs row through
            // the required SystemSpecsId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<int>("Clock");

                    b.Property<int>("Cores");

                    b.Property<string>("Name");

                    b.Property<int>("SystemSpecsId");

                    b.HasKey("Id");

                    b.HasIndex("SystemSpecsId");

                    b.ToTable("servercpu");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<long>("Bandwidth");

                    b.Property<string>("Name");

                    b.Property<int>("SystemSpecsId");

                    b.HasKey("Id");

                    b.HasIndex("SystemSpecsId");

                    b.ToTable("servernetworkadapter");
                });

            // The index on ServerId is not unique, so a server can have several ServerSystemSpecs
            // rows, each with an optional StartTimestampUtc.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<long>("Ram");

                    b.Property<int>("ServerId");

                    b.Property<DateTime?>("StartTimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("serversystemspecs");
                });

            // SlowQueryIncidentContext and SlowViewIncidentContext follow the same shape as the
            // extract-failure context: a serial long key and two required, indexed foreign keys
            // joining an Incident to the record that raised it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<long>("IncidentId");

                    b.Property<long>("TableauDataQueryExecutionId");

                    b.HasKey("Id");

                    b.HasIndex("IncidentId");

                    b.HasIndex("TableauDataQueryExecutionId");

                    b.ToTable("slowqueryincidentcontext");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowViewIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<long>("GatewayRequestId");

                    b.Property<long>("IncidentId");

                    b.HasKey("Id");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("IncidentId");

                    b.ToTable("slowviewincidentcontext");
                });

            // TableauDataQuery stores query text per ServerEnvironment; QueryText and a
            // 32-character Hash are required, and ConnectionId is optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<long?>("ConnectionId");

                    b.Property<string>("DataSourceAttributes");

                    b.Property<string>("DataSourceCaption")
                        .HasMaxLength(256);

                    b.Property<string>("DataSourceName")
                        .HasMaxLength(256);

                    b.Property<int>("EnvironmentId");

                    // Hash has no unique index in the snapshot, so two rows with the same hash in
                    // one environment are not rejected by the schema.
                    b.Property<string>("Hash")
                        .IsRequired()
                        .HasMaxLength(32);

                    b.Property<string>("ProtocolAttributes");

                    b.Property<string>("QueryText")
                        .IsRequired();

                    b.HasKey("Id");

                    b.HasIndex("ConnectionId");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableaudataquery");
                });

            // TableauDataQueryExecution records one run of a query on a Server, optionally linked
            // to the GatewayRequest and the TableauDataQuery it belongs to; it has both archive
            // timestamps.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<DateTime?>("ArchivedTimestampUtc");

                    b.Property<DateTime>("EndTimestampUtc");

                    b.Property<long?>("GatewayRequestId");

                    b.Property<long?>("QueryId");

                    // ResultCount is a long, so row counts above int range are stored without
                    // overflow.
                    b.Property<long>("ResultCount");

                    b.Property<int>("ServerId");

                    b.Property<DateTime>("StartTimestampUtc");

                    b.Property<string>("TableauRequestId")
                        .HasMaxLength(100);

                    b.HasKey("Id");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("QueryId");

                    b.HasIndex("ServerId");

                    b.ToTable("tableaudataqueryexecution");
                });

            // TempHardwareTriggerState is keyed by a string instead of a number, and may point to
            // a running Incident through the nullable RunningIncidentId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    // The SerializedKey property is stored in a column named Id and capped at 2048
                    // characters; HasKey below names the property, not the column.
                    b.Property<string>("SerializedKey")
                        .HasColumnName("Id")
                        .ValueGeneratedOnAdd()
                        .HasMaxLength(2048);

                    b.Property<long?>("RunningIncidentId");

                    b.Property<DateTime?>("TriggerEndTimestampUtc");

                    b.Property<DateTime?>("TriggerStartTimestampUtc");

                    b.HasKey("SerializedKey");

                    b.HasIndex("RunningIncidentId");

                    b.ToTable("temphardwaretriggerstate");
                });

            // TempProtocolConstruct holds per-server protocol details with a CreatedTimestampUtc;
            // ProcessId and ThreadId are nullable longs with no relationship declared for them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<DateTime>("CreatedTimestampUtc");

                    b.Property<string>("DataSourceAttributes");

                    b.Property<string>("DataSourceCaption")
                        .HasMaxLength(256);

                    b.Property<string>("DataSourceName")
                        .HasMaxLength(256);

                    b.Property<long?>("ProcessId");

                    b.Property<string>("ProtocolAttributes");

                    b.Property<string>("ProtocolId")
                        .HasMaxLength(512);

                    b.Property<int>("ServerId");

                    b.Property<string>("SessionId")
                        .HasMaxLength(512);

                    b.Property<DateTime>("StartTimestampUtc");

                    b.Property<string>("TableauRequestId")
                        .HasMaxLength(100);

                    b.Property<long?>("ThreadId");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tempprotocolconstruct");
                });

            // TempRequestView, TempRequestVizQLSession and TempTableauUsernameTableauRequestId
            // share a pattern: a TableauRequestId of up to 100 characters, an IsUsed flag, a
            // CreatedTimestampUtc and a TimestampUtc.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedTimestampUtc");

                    b.Property<bool>("IsUsed");

                    b.Property<int>("ServerEnvironmentId");

                    b.Property<string>("SiteContentUrl")
                        .HasMaxLength(4000);

                    b.Property<string>("TableauRequestId")
                        .HasMaxLength(100);

                    // TableauViewId is a nullable long with no relationship declared in the
                    // snapshot, so it carries no foreign key to tableauview.
                    b.Property<long?>("TableauViewId");

                    b.Property<DateTime>("TimestampUtc");

                    b.Property<string>("ViewContentUrl")
                        .HasMaxLength(4000);

                    b.Property<string>("ViewName")
                        .HasMaxLength(256);

                    b.Property<string>("WorkbookContentUrl")
                        .HasMaxLength(4000);

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("temprequestview");
                });

            // TempRequestVizQLSession has a ServerEnvironmentId but no relationship on it in the
            // second pass; only TableauProcessId is an indexed foreign key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedTimestampUtc");

                    b.Property<bool>("IsUsed");

                    b.Property<int>("ServerEnvironmentId");

                    b.Property<int?>("TableauProcessId");

                    b.Property<string>("TableauRequestId")
                        .HasMaxLength(100);

                    b.Property<DateTime>("TimestampUtc");

                    b.Property<string>("VizQLSessionId")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("temprequestvizqlsession");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedTimestampUtc");

                    b.Property<bool>("IsUsed");

                    b.Property<int>("ServerId");

                    b.Property<string>("TableauRequestId")
                        .HasMaxLength(100);

                    b.Property<string>("TableauUserDomain")
                        .HasMaxLength(256);

                    b.Property<string>("TableauUsername")
                        .HasMaxLength(256);

                    b.Property<DateTime>("TimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("temptableauusernametableaurequestid");
                });

            // VizQLSession belongs to a ServerEnvironment and may point to an initial view, a
            // parent session of the same type and a Tableau process, all through nullable keys.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<DateTime?>("EndTimestampUtc");

                    b.Property<int>("EnvironmentId");

                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.Property<DateTime?>("InitialLoadEndTimestampUtc");

                    b.Property<long?>("InitialTableauViewId");

                    b.Property<bool>("IsPopulated");

                    b.Property<long?>("ParentVizQLSessionId");

                    b.Property<DateTime?>("StartTimestampUtc");

                    b.Property<int?>("TableauProcessId");

                    // TableauUserDomain and TableauUsername name their columns explicitly with the
                    // same names as the properties, so the stored column names stay fixed even if
                    // the properties are renamed.
                    b.Property<string>("TableauUserDomain")
                        .HasColumnName("TableauUserDomain")
                        .HasMaxLength(256);

                    b.Property<string>("TableauUsername")
                        .HasColumnName("TableauUsername")
                        .HasMaxLength(256);

                    b.Property<byte>("Type");

                    // VizQLSessionId here is a string of up to 512 characters, separate from the
                    // numeric Id key that GatewayRequest.VizQLSessionId references.
                    b.Property<string>("VizQLSessionId")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.HasIndex("InitialTableauViewId");

                    b.HasIndex("ParentVizQLSessionId");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("vizqlsession");
                });

            // TableauDataConnection belongs to one TableauWorkbook; IsDeleted and IsPopulated are
            // plain flags, so deleted connections stay in the table.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<string>("AttributesJson")
                        .HasMaxLength(2048);

                    b.Property<string>("ConnectionTypeValue")
                        .HasMaxLength(512);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name")
                        .HasMaxLength(256);

                    b.Property<long>("WorkbookId");

                    b.HasKey("Id");

                    b.HasIndex("WorkbookId");

                    b.ToTable("tableaudataconnection");
                });

            // TableauDataSource requires a TableauSiteId but only optionally a ProjectId; the LUID
            // is a nullable Guid and the numeric TableauDataSourceId a nullable int.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<string>("ContentUrl")
                        .HasMaxLength(4000);

                    b.Property<DateTime?>("CreatedTimestampUtc");

                    b.Property<string>("DataSourceTypeValue")
                        .HasMaxLength(256);

                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name")
                        .HasMaxLength(256);

                    b.Property<string>("OwnerUserDomain")
                        .HasMaxLength(256);

                    b.Property<long?>("ProjectId");

                    b.Property<int?>("TableauDataSourceId");

                    b.Property<Guid?>("TableauDataSourceLuid");

                    b.Property<long>("TableauSiteId");

                    b.Property<DateTime?>("UpdatedTimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("TableauSiteId");

                    b.ToTable("tableaudatasource");
                });

            // TableauDomain ties a domain string and a 32-character Hash to a ServerEnvironment
            // through the indexed EnvironmentId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<string>("Domain")
                        .HasMaxLength(256);

                    b.Property<int>("EnvironmentId");

                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableaudomain");
                });

            // TableauProcess belongs to a Server; Status is a byte and Type a short, and IsDeleted
            // keeps removed processes as rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("IsDeleted");

                    b.Property<int>("Port");

                    b.Property<int>("ServerId");

                    b.Property<byte>("Status");

                    b.Property<short>("Type");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tableauprocess");
                });

            // TableauProcessHistory records each start of a TableauProcess with PID and ParentPID
            // as longs; EndTimestampUtc and EndStatusCode stay NULL until the end is recorded.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("EndStatusCode");

                    b.Property<DateTime?>("EndTimestampUtc");

                    b.Property<long>("PID");

                    b.Property<long>("ParentPID");

                    b.Property<int>("ProcessId");

                    // HasColumnType pins StartArguments to PostgreSQL text, with no length limit,
                    // while StartCommand is capped at 2048 characters.
                    b.Property<string>("StartArguments")
                        .HasColumnType("text");

                    b.Property<string>("StartCommand")
                        .HasMaxLength(2048);

                    b.Property<DateTime>("StartTimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ProcessId");

                    b.ToTable("tableauprocesshistory");
                });

            // TableauProject belongs to one TableauSite through the required SiteId; the serial
            // long Id is separate from the optional TableauProjectId and TableauProjectLuid.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name")
                        .HasMaxLength(256);

                    b.Property<long>("SiteId");

                    b.Property<int?>("TableauProjectId");

                    b.Property<Guid?>("TableauProjectLuid");

                    b.HasKey("Id");

                    b.HasIndex("SiteId");

                    b.ToTable("tableauproject");
                });

            // TableauSite belongs to a ServerEnvironment; ContentUrl may be up to 4000 characters
            // and Hash up to 32.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<string>("ContentUrl")
                        .HasMaxLength(4000);

                    b.Property<int>("EnvironmentId");

                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name")
                        .HasMaxLength(256);

                    b.Property<int?>("TableauSiteId");

                    b.Property<Guid?>("TableauSiteLuid");

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableausite");
                });

            // TableauView belongs to one TableauWorkbook and carries both archive timestamps, the
            // pair indexed twice by Up.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<DateTime?>("ArchivedTimestampUtc");

                    b.Property<string>("ContentUrl")
                        .HasMaxLength(4000);

                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name")
                        .HasMaxLength(256);

                    b.Property<int?>("TableauViewId");

                    b.Property<Guid?>("TableauViewLuid");

                    b.Property<long>("WorkbookId");

                    b.HasKey("Id");

                    b.HasIndex("WorkbookId");

                    b.ToTable("tableauview");
                });

            // TableauWorkbook must belong to a TableauSite but its ProjectId is nullable, so a
            // workbook can exist with no project.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<string>("ContentUrl")
                        .HasMaxLength(4000);

                    b.Property<DateTime?>("CreatedTimestampUtc");

                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name")
                        .HasMaxLength(256);

                    b.Property<string>("OwnerUserDomain")
                        .HasMaxLength(256);

                    b.Property<string>("OwnerUsername")
                        .HasMaxLength(256);

                    b.Property<long?>("ProjectId");

                    b.Property<long>("SiteId");

                    b.Property<int?>("TableauWorkbookId");

                    b.Property<Guid?>("TableauWorkbookLuid");

                    b.Property<DateTime?>("UpdatedTimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("SiteId");

                    b.ToTable("tableauworkbook");
                });

            // User refers to a ColorPalette through a required ColorPaletteId; PasswordHash and
            // SecurityStamp are length-capped strings and may be NULL.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("ColorPaletteId");

                    b.Property<string>("LoginProvider")
                        .HasMaxLength(2048);

                    b.Property<string>("LoginProviderDisplayName")
                        .HasMaxLength(2048);

                    b.Property<string>("LoginProviderKey")
                        .HasMaxLength(2048);

                    b.Property<string>("PasswordHash")
                        .HasMaxLength(512);

                    b.Property<bool>("RefreshRoles");

                    b.Property<string>("SecurityStamp")
                        .HasMaxLength(64);

                    b.Property<string>("Username")
                        .HasMaxLength(256);

                    b.HasKey("Id");

                    b.HasIndex("ColorPaletteId");

                    b.ToTable("user");
                });

            // UserInRole joins users to roles with its own serial Id; RoleId and UserId each have
            // a non-unique index, so the snapshot sets no uniqueness on a user and role pair.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.UserInRole", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("RoleId");

                    b.Property<int>("UserId");

                    b.HasKey("Id");

                    b.HasIndex("RoleId");

                    b.HasIndex("UserId");

                    b.ToTable("userinrole");
                });

            // Second pass: relationships. WithOne("Agent") makes Agent and Server one-to-one,
            // matching the unique ServerId index above; deleting a server cascades to its agent.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithOne("Agent")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a ColorPalette cascades to its ColorSwatches, which the palette exposes
            // through its ColorSwatches navigation.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany("ColorSwatches")
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // WithMany() with no argument means TableauProject has no navigation back to its
            // aggregates; deleting a project still cascades to its DailyAggregate rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "TableauProject")
                        .WithMany()
                        .HasForeignKey("TableauProjectId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // None of Incident's three relationships sets OnDelete, and all use nullable keys, so
            // they take EF Core's default for optional relationships rather than cascading:
            // deleting a server does not delete its incidents through this model.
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

            // Deleting a ServerEnvironment cascades to its Servers, and from each Server on to its
            // BackgrounderTasks, then to ExtractRefresh rows whose TaskId points at them, then to
            // ExtractFailureIncidentContext rows for those refreshes: four levels from a single
            // delete.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany("Servers")
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Both keys cascade, so an ExtractFailureIncidentContext row goes away when either its
            // ExtractRefresh or its Incident is deleted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", "ExtractRefresh")
                        .WithMany()
                        .HasForeignKey("ExtractRefreshId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("ExtractFailureContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The Site link is optional and has no OnDelete, while the Task link cascades;
            // removing a site does not remove refreshes, but removing a task does.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany()
                        .HasForeignKey("SiteId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", "Task")
                        .WithMany()
                        .HasForeignKey("TaskId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Only the Server link cascades; the links to site, view and VizQL session are
            // optional, so deleting one of those does not cascade to requests.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "TableauSite")
                        .WithMany()
                        .HasForeignKey("TableauSiteId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "TableauView")
                        .WithMany()
                        .HasForeignKey("TableauViewId");

                    // WithMany("Requests") gives VizQLSession a collection of its GatewayRequests,
                    // loaded through the indexed VizQLSessionId.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                        .WithMany("Requests")
                        .HasForeignKey("VizQLSessionId");
                });

            // Deleting a Server cascades to its PerformanceValues; the adapter and process links
            // are optional and do not cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", "ServerNetworkAdapter")
                        .WithMany()
                        .HasForeignKey("ServerNetworkAdapterId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");
                });

            // ServerSystemSpecs exposes Cpus and NetworkAdapters collections; deleting a specs row
            // cascades to both, and deleting a Server cascades to its specs rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("Cpus")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("NetworkAdapters")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Each slow-query context is removed when its Incident or its
            // TableauDataQueryExecution is deleted; the Incident reaches these rows through
            // SlowQueryContexts.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("SlowQueryContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", "TableauDataQueryExecution")
                        .WithMany()
                        .HasForeignKey("TableauDataQueryExecutionId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Same shape for slow views: the context is removed when either its GatewayRequest or
            // its Incident is deleted, and Incident reaches it through SlowViewContexts.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowViewIncidentContext", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", "GatewayRequest")
                        .WithMany()
                        .HasForeignKey("GatewayRequestId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("SlowViewContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // A query survives deletion of its TableauDataConnection, since that link is optional,
            // but is removed with its ServerEnvironment.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", "Connection")
                        .WithMany()
                        .HasForeignKey("ConnectionId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a Server cascades to its executions, which in turn cascades to their
            // SlowQueryIncidentContext rows; GatewayRequest exposes its executions as
            // DataQueryExecutions.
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
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // RunningIncident is optional and has no OnDelete, so it takes EF Core's default for
            // optional relationships, not a cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "RunningIncident")
                        .WithMany()
                        .HasForeignKey("RunningIncidentId");
                });

            // Each of these temporary entities is removed along with the Server or
            // ServerEnvironment it points to, while the TableauProcess link on
            // TempRequestVizQLSession is optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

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
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Only the Environment link cascades. ParentVizQLSession points back to the same
            // entity type, so sessions can form chains of any depth; it is optional and does not
            // cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);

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

            // Deleting a TableauWorkbook cascades to its DataConnections; queries that point at
            // those connections hold an optional key that does not cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("DataConnections")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // A data source is removed with its TableauSite, which lists it under DataSources, but
            // not with its optional Project.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "Project")
                        .WithMany()
                        .HasForeignKey("ProjectId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "TableauSite")
                        .WithMany("DataSources")
                        .HasForeignKey("TableauSiteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The Server side of this relationship is named AllTableauProcesses; deleting a server
            // cascades to its processes and, through the next block, to each process's history
            // rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("AllTableauProcesses")
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "Process")
                        .WithMany()
                        .HasForeignKey("ProcessId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a TableauSite cascades to its Projects, and from each project on to its
            // DailyAggregate rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Projects")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a ServerEnvironment cascades to its Sites; with the blocks above and below,
            // this reaches projects, workbooks, views and data sources as well as servers.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany("Sites")
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("Views")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // A workbook is reachable from a site along two paths: directly through Site, which
            // cascades, and through Project, which is optional and does not. Deleting a site
            // removes its workbooks through the direct path; deleting only a project leaves its
            // workbooks in place.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "Project")
                        .WithMany("Workbooks")
                        .HasForeignKey("ProjectId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Workbooks")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // In this model, deleting a ColorPalette cascades to every User whose ColorPaletteId
            // points to it, as well as to its swatches.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Both sides of UserInRole cascade, so a join row is removed when either its User or
            // its Role is deleted; neither side has a collection navigation back to these rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.UserInRole", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Role", "Role")
                        .WithMany()
                        .HasForeignKey("RoleId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
        }
    }
}
