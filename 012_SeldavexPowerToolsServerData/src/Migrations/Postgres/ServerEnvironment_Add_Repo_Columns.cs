/*
 * Adds five nullable repository connection columns (RepoDatabase, EncryptedRepoPassword, RepoPort,
 * RepoServer, RepoUsername) to the PostgreSQL serverenvironment table, and Down drops the same
 * five. BuildTargetModel gives EF Core the whole entity model as it stands once this migration is
 * applied: every entity with its columns, keys and indexes, and then every relationship between
 * them. The migration is bound to PostgresMasterServiceDbContext, so EF Core applies it only when
 * that context's database is migrated. The migration history table records it by the id in its
 * Migration attribute, and EF Core applies migrations in the order of those ids.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// The DbContext attribute limits this migration to the PostgreSQL context, so migrations for
    /// any other provider's context never pick it up. EF Core writes the Migration attribute's id
    /// into its history table after Up succeeds and uses it to decide which migrations are still
    /// pending. Changing the id makes a database that already holds this migration try to apply it
    /// again.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20170116165011_ServerEnvironment_Add_Repo_Columns")]
    public class ServerEnvironment_Add_Repo_Columns : Migration
    {
        /// <summary>
        /// Each column is added by its own AddColumn call against the same table. None of them
        /// depends on another, so the order of the calls carries no meaning.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable and has no default, so existing serverenvironment rows get
            // NULL here when the column is added. No backfill step is needed, and the ALTER cannot
            // fail on a table that already has rows. A string with no max length maps to an
            // unbounded text column.
            migrationBuilder.AddColumn<string>(
                name: "RepoDatabase",
                table: "serverenvironment",
                nullable: true);

            // A byte[] maps to a PostgreSQL bytea column. The column holds whatever bytes the
            // application writes and does no encryption itself.
            migrationBuilder.AddColumn<byte[]>(
                name: "EncryptedRepoPassword",
                table: "serverenvironment",
                nullable: true);

            // The int is declared nullable, so an environment with no repository port holds NULL
            // rather than 0. Code that reads it must handle a missing value.
            migrationBuilder.AddColumn<int>(
                name: "RepoPort",
                table: "serverenvironment",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "RepoServer",
                table: "serverenvironment",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "RepoUsername",
                table: "serverenvironment",
                nullable: true);
        }

        /// <summary>
        /// Down undoes Up by dropping each added column. Any values stored in the five columns are
        /// lost when it runs, and running Up again brings the columns back empty (NULL).
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // No index, key or other column refers to these columns, so they can be dropped in any
            // order.
            migrationBuilder.DropColumn(
                name: "RepoDatabase",
                table: "serverenvironment");

            migrationBuilder.DropColumn(
                name: "EncryptedRepoPassword",
                table: "serverenvironment");

            migrationBuilder.DropColumn(
                name: "RepoPort",
                table: "serverenvironment");

            migrationBuilder.DropColumn(
                name: "RepoServer",
                table: "serverenvironment");

            migrationBuilder.DropColumn(
                name: "RepoUsername",
                table: "serverenvironment");
        }

        /// <summary>
        /// This model has the shape of the whole database after Up, not only the change. EF Core
        /// compares against it when it looks at this migration's end state. It names its entities
        /// with strings rather than CLR types, so the snapshot still holds if the model classes
        /// change later. If the snapshot is edited so it no longer matches the real schema, later
        /// model comparisons start from the wrong state.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // The model-wide value generation strategy makes key columns that are generated on add
            // into PostgreSQL serial (sequence-backed) columns. Entities whose Id has only
            // ValueGeneratedOnAdd, with no annotation of its own, inherit this default. The
            // ProductVersion annotation records the EF Core build the model was written against.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn)
                .HasAnnotation("ProductVersion", "1.1.0-rtm-22752");

            // Agent rows are keyed by an int serial Id. Each one belongs to exactly one Server
            // through ServerId, as the unique index below and the one-to-one relationship at the
            // end of the model enforce.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<bool>("IsConnected");

                    b.Property<Guid>("Key");

                    b.Property<DateTime>("LastCommunicationTimestampUtc");

                    // IsRequired together with HasMaxLength gives a NOT NULL varchar(512) column,
                    // so inserting an Agent without a Name, or with a longer one, fails in the
                    // database.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(512);

                    b.Property<DateTime>("RegisteredTimestampUtc");

                    b.Property<int>("ServerId");

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasMaxLength(4000);

                    b.HasKey("Id");

                    // The unique index on ServerId lets a Server have at most one Agent.
                    // Registering a second Agent for the same ServerId fails with a unique
                    // violation, not a silent overwrite.
                    b.HasIndex("ServerId")
                        .IsUnique();

                    b.ToTable("agent");
                });

            // ColorPalette's Id has ValueGeneratedOnAdd but no annotation of its own, so it
            // inherits the model-wide serial strategy. Name is optional but capped at 512
            // characters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("colorpalette");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("Color");

                    b.Property<int>("ColorPaletteId");

                    // PostgreSQL has no single-byte integer type, so a byte property such as Index
                    // is stored in a wider integer column. The ColorPaletteId index serves the
                    // cascade relationship to ColorPalette configured further down.
                    b.Property<byte>("Index");

                    b.HasKey("Id");

                    b.HasIndex("ColorPaletteId");

                    b.ToTable("colorswatch");
                });

            // Incident uses a long Id, so its serial column is 64-bit. Every link it has to an
            // environment, server or process is a nullable foreign key, so an incident can be tied
            // to any, all or none of them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    // Only StartTimestampUtc is non-nullable. ClosedTimestampUtc and
                    // EndTimestampUtc may be NULL, so a row can be written when an incident starts
                    // and completed later.
                    b.Property<DateTime?>("ClosedTimestampUtc");

                    b.Property<string>("Description")
                        .HasMaxLength(512);

                    b.Property<string>("Details");

                    b.Property<DateTime?>("EndTimestampUtc");

                    // The three nullable int foreign keys each get an index below. Their
                    // relationships have no OnDelete, so deleting the referenced environment,
                    // server or process does not cascade into incidents.
                    b.Property<int?>("ServerEnvironmentId");

                    b.Property<int?>("ServerId");

                    b.Property<byte>("Severity");

                    b.Property<DateTime>("StartTimestampUtc");

                    b.Property<int?>("TableauProcessId");

                    b.Property<string>("Trigger")
                        .HasMaxLength(512);

                    // Severity and Type are stored as small integers. The column keeps only the
                    // number and no name for it, so the enum or code that produces these values
                    // must keep its numbering stable.
                    b.Property<byte>("Type");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.HasIndex("ServerId");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("incident");
                });

            // PTSUpgradeHistory has no relationships, and its table name begins with a double
            // underscore. It holds only an application version string and the UTC time it was
            // recorded.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.PTSUpgradeHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("AppVersion");

                    b.Property<DateTime>("TimestampUtc");

                    b.HasKey("Id");

                    b.ToTable("__ptsupgradehistory");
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

            // Server is keyed by an int serial Id, and its required ServerEnvironmentId ties every
            // server to exactly one environment.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    // ColorPaletteIndex and CurrentTableauPlatform are byte columns with no
                    // foreign key. ColorPaletteIndex is a plain number, not a reference to the
                    // colorpalette table.
                    b.Property<byte>("ColorPaletteIndex");

                    b.Property<byte>("CurrentTableauPlatform");

                    b.Property<string>("Description")
                        .HasMaxLength(2048);

                    // HostName and Name are both NOT NULL and capped at 512 characters.
                    // Description is optional but can hold up to 2048.
                    b.Property<string>("HostName")
                        .IsRequired()
                        .HasMaxLength(512);

                    b.Property<bool>("IsPrimary");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(512);

                    // ServerEnvironmentId is a non-nullable int, which makes the relationship to
                    // ServerEnvironment required. That is why the relationship further down can
                    // cascade deletes from an environment to its servers.
                    b.Property<int>("ServerEnvironmentId");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("server");
                });

            // ServerEnvironment is the root of most cascade chains in this model. Servers, sites
            // and data queries all point to it through required keys that cascade on delete.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ApiUsername")
                        .HasMaxLength(512);

                    // The CLR property is CurrentTableauVersionValue, but HasColumnName stores it
                    // in the column CurrentTableauVersion. Raw SQL has to use the column name. A
                    // decimal maps to a PostgreSQL numeric column.
                    b.Property<decimal>("CurrentTableauVersionValue")
                        .HasColumnName("CurrentTableauVersion");

                    // EncryptedApiPassword is a nullable bytea column. ApiUsername next to it is
                    // an optional varchar(512).
                    b.Property<byte[]>("EncryptedApiPassword");

                    // GatewayUrl, Identifier and Name are all required. GatewayUrl allows up to
                    // 2048 characters, and the other two allow 512.
                    b.Property<string>("GatewayUrl")
                        .IsRequired()
                        .HasMaxLength(2048);

                    b.Property<string>("Identifier")
                        .IsRequired()
                        .HasMaxLength(512);

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(512);

                    // RepoDatabase, RepoServer and RepoUsername have no max length, so they map to
                    // text, and RepoPort is an int?. This matches the nullable columns that Up
                    // adds to serverenvironment.
                    b.Property<string>("RepoDatabase");

                    b.Property<string>("RepoPassword");

                    b.Property<int?>("RepoPort");

                    b.Property<string>("RepoServer");

                    b.Property<string>("RepoUsername");

                    b.HasKey("Id");

                    b.ToTable("serverenvironment");
                });

            // BackgrounderTask has a long Id and a required ServerId. Status and Type are stored
            // as plain ints, and TableauTaskId is a plain int column with no foreign key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    // StartTimestampUtc and EndTimestampUtc are both nullable, so a task row can
                    // exist before it has started or finished. ErrorMessage is unbounded text.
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

            // ExtractFailureIncidentContext is a link table between Incident and ExtractRefresh,
            // with an index on each side. Both relationships cascade, so deleting either the
            // incident or the extract refresh removes the link row.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<long>("ExtractRefreshId");

                    b.Property<long>("IncidentId");

                    b.HasKey("Id");

                    b.HasIndex("ExtractRefreshId");

                    b.HasIndex("IncidentId");

                    b.ToTable("extractfailureincidentcontext");
                });

            // ExtractRefresh depends on a BackgrounderTask through TaskId. TableauEntityId and
            // TableauEntityType together name an outside entity by number only, with no foreign
            // key to any table here.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<long>("TableauEntityId");

                    // TableauEntityName is required and limited to 256 characters.
                    b.Property<string>("TableauEntityName")
                        .IsRequired()
                        .HasMaxLength(256);

                    b.Property<int>("TableauEntityType");

                    b.Property<long>("TaskId");

                    b.HasKey("Id");

                    b.HasIndex("TaskId");

                    b.ToTable("extractrefresh");
                });

            // GatewayRequest stores one request per row and links it to a Server (required), a
            // TableauSite and a VizQLSession (both optional). Its long Id suits a high-volume
            // table.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("EndTimestampUtc");

                    // HttpMethod is required and capped at 8 characters. A longer method string is
                    // rejected by the database.
                    b.Property<string>("HttpMethod")
                        .IsRequired()
                        .HasMaxLength(8);

                    // IPAddressValue is stored as raw bytes in a bytea column named IPAddress,
                    // with no text form, so queries that filter by address must compare the byte
                    // form.
                    b.Property<byte[]>("IPAddressValue")
                        .HasColumnName("IPAddress");

                    b.Property<DateTime?>("NewestVizQLSessionTimestamp");

                    b.Property<int>("Port");

                    b.Property<long>("RequestContentLength");

                    b.Property<byte>("RequestType");

                    b.Property<int>("ResponseCode");

                    b.Property<long>("ResponseContentLength");

                    b.Property<int>("ServerId");

                    b.Property<DateTime>("StartTimestampUtc");

                    b.Property<string>("TableauRequestId")
                        .HasMaxLength(100);

                    b.Property<long?>("TableauSiteId");

                    // TableauUsernameValue maps to the column TableauUsername, capped at 256
                    // characters. TempTableauUsernameTableauRequestId and VizQLSession repeat the
                    // same mapping.
                    b.Property<string>("TableauUsernameValue")
                        .HasColumnName("TableauUsername")
                        .HasMaxLength(256);

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasMaxLength(4000);

                    b.Property<byte>("ViewRequestType");

                    // VizQLRequestType is a short while RequestType and ViewRequestType are bytes.
                    // Each is stored as a number with no lookup table.
                    b.Property<short>("VizQLRequestType");

                    b.Property<long?>("VizQLSessionId");

                    // XForwardedForIPAddressValue follows the same byte-array-to-column-name
                    // mapping as IPAddressValue. It is nullable, so requests without a forwarded
                    // address store NULL.
                    b.Property<byte[]>("XForwardedForIPAddressValue")
                        .HasColumnName("XForwardedForIPAddress");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.HasIndex("TableauSiteId");

                    b.HasIndex("VizQLSessionId");

                    b.ToTable("gatewayrequest");
                });

            // PerformanceValue stores one sample per row for a required Server. It can be narrowed
            // by optional links to a network adapter or a process, and CpuCoreNumber is a plain
            // nullable int.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("CpuCoreNumber");

                    // Percentage and ScalarValue are both nullable decimals, so a sample can fill
                    // one, both or neither, depending on what the writer stores for each Type.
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

            // ServerCpu belongs to a ServerSystemSpecs row through SystemSpecsId and not directly
            // to a Server. Deleting a server reaches its CPUs only through the specs row.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<int>("Clock");

                    b.Property<int>("Cores");

                    b.Property<string>("Name");

                    b.Property<int>("SystemSpecsId");

                    b.HasKey("Id");

                    b.HasIndex("SystemSpecsId");

                    b.ToTable("servercpu");
                });

            // ServerNetworkAdapter hangs off ServerSystemSpecs in the same way as ServerCpu.
            // PerformanceValue rows can point at an adapter through an optional key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<long>("Bandwidth");

                    b.Property<string>("Name");

                    b.Property<int>("SystemSpecsId");

                    b.HasKey("Id");

                    b.HasIndex("SystemSpecsId");

                    b.ToTable("servernetworkadapter");
                });

            // ServerSystemSpecs has a non-unique index on ServerId, so a server can hold several
            // specs rows. StartTimestampUtc is nullable, and Ram is a long.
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

            // SlowQueryIncidentContext links an Incident to a TableauDataQueryExecution. Both
            // relationships cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<long>("IncidentId");

                    b.Property<long>("TableauDataQueryExecutionId");

                    b.HasKey("Id");

                    b.HasIndex("IncidentId");

                    b.HasIndex("TableauDataQueryExecutionId");

                    b.ToTable("slowqueryincidentcontext");
                });

            // SlowViewIncidentContext links an Incident to a GatewayRequest, and deleting either
            // side removes the link row.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowViewIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<long>("GatewayRequestId");

                    b.Property<long>("IncidentId");

                    b.HasKey("Id");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("IncidentId");

                    b.ToTable("slowviewincidentcontext");
                });

            // TableauDataQuery belongs to an environment through EnvironmentId (required) and may
            // reference a TableauDataConnection through ConnectionId (optional).
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<long?>("ConnectionId");

                    b.Property<string>("DataSourceAttributes")
                        .HasMaxLength(2048);

                    b.Property<string>("DataSourceCaption")
                        .HasMaxLength(256);

                    b.Property<string>("DataSourceName")
                        .HasMaxLength(256);

                    b.Property<int>("EnvironmentId");

                    // Hash is required and capped at 32 characters, and QueryText is required with
                    // no length limit, so it maps to text. Neither column has a unique index, so
                    // equal hashes or query texts are not rejected by the schema.
                    b.Property<string>("Hash")
                        .IsRequired()
                        .HasMaxLength(32);

                    b.Property<string>("ProtocolAttributes")
                        .HasMaxLength(2048);

                    b.Property<string>("QueryText")
                        .IsRequired();

                    b.HasKey("Id");

                    b.HasIndex("ConnectionId");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableaudataquery");
                });

            // TableauDataQueryExecution records one run of a query. QueryId and GatewayRequestId
            // are optional, while ServerId is required and cascades.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<DateTime>("EndTimestampUtc");

                    b.Property<long?>("GatewayRequestId");

                    b.Property<long?>("QueryId");

                    b.Property<long>("ResultCount");

                    b.Property<int>("ServerId");

                    b.Property<DateTime>("StartTimestampUtc");

                    // TableauRequestId is capped at 100 characters. GatewayRequest and the temp
                    // tables use the same limit for their TableauRequestId.
                    b.Property<string>("TableauRequestId")
                        .HasMaxLength(100);

                    b.HasKey("Id");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("QueryId");

                    b.HasIndex("ServerId");

                    b.ToTable("tableaudataqueryexecution");
                });

            // TempHardwareTriggerState has a string key. The SerializedKey property is stored in a
            // column named Id, up to 2048 characters, so no serial sequence applies to this table.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.Property<string>("SerializedKey")
                        .HasColumnName("Id")
                        .HasMaxLength(2048)
                        .ValueGeneratedOnAdd();

                    // RunningIncidentId is an optional link to Incident with no cascade, and the
                    // trigger start and end timestamps are both nullable.
                    b.Property<long?>("RunningIncidentId");

                    b.Property<DateTime?>("TriggerEndTimestampUtc");

                    b.Property<DateTime?>("TriggerStartTimestampUtc");

                    b.HasKey("SerializedKey");

                    b.HasIndex("RunningIncidentId");

                    b.ToTable("temphardwaretriggerstate");
                });

            // TempProtocolConstruct carries its own copy of the data source and protocol attribute
            // fields, using the same length limits as TableauDataQuery. ServerId is its only
            // foreign key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<string>("DataSourceAttributes")
                        .HasMaxLength(2048);

                    b.Property<string>("DataSourceCaption")
                        .HasMaxLength(256);

                    b.Property<string>("DataSourceName")
                        .HasMaxLength(256);

                    // ProcessId and ThreadId are nullable longs with no relationship. They are
                    // stored as plain numbers.
                    b.Property<long?>("ProcessId");

                    b.Property<string>("ProtocolAttributes")
                        .HasMaxLength(2048);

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

            // TempRequestVizQLSession has an indexed, optional TableauProcessId relationship. Its
            // ServerEnvironmentId is a required int column with no relationship or index
            // configured in this model.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedTimestampUtc");

                    // IsUsed is a non-nullable bool in this table and in
                    // TempTableauUsernameTableauRequestId, together with both a
                    // CreatedTimestampUtc and a TimestampUtc column.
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

            // TempTableauUsernameTableauRequestId links a request id to a username for a required
            // Server and cascades when that server is deleted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedTimestampUtc");

                    b.Property<bool>("IsUsed");

                    b.Property<int>("ServerId");

                    b.Property<string>("TableauRequestId")
                        .HasMaxLength(100);

                    b.Property<string>("TableauUsernameValue")
                        .HasColumnName("TableauUsername")
                        .HasMaxLength(256);

                    b.Property<DateTime>("TimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("temptableauusernametableaurequestid");
                });

            // VizQLSession may reference a TableauProcess and a TableauView, and both links are
            // optional. The string VizQLSessionId is a separate column from the long Id key that
            // GatewayRequest points at.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime?>("EndTimestampUtc");

                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.Property<DateTime?>("InitialLoadEndTimestampUtc");

                    // IsPopulated is a non-nullable bool. The Tableau content entities below also
                    // carry IsPopulated and IsDeleted flags, and IsDeleted marks a row as deleted
                    // without removing it.
                    b.Property<bool>("IsPopulated");

                    b.Property<DateTime?>("StartTimestampUtc");

                    b.Property<int?>("TableauProcessId");

                    b.Property<string>("TableauUsernameValue")
                        .HasColumnName("TableauUsername")
                        .HasMaxLength(256);

                    b.Property<long?>("TableauViewId");

                    b.Property<byte>("Type");

                    b.Property<string>("VizQLSessionId")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.HasIndex("TableauProcessId");

                    b.HasIndex("TableauViewId");

                    b.ToTable("vizqlsession");
                });

            // TableauDataConnection belongs to a required TableauWorkbook through WorkbookId.
            // AttributesJson is capped at 2048 characters, and the schema does not check that it
            // holds JSON.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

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

            // TableauDataSource has its own serial Id alongside a nullable TableauDataSourceId and
            // TableauDataSourceLuid. Those two are plain columns in this model, not foreign keys.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<string>("ContentUrl")
                        .HasMaxLength(4000);

                    b.Property<DateTime?>("CreatedTimestampUtc");

                    b.Property<string>("DataSourceTypeValue")
                        .HasMaxLength(256);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name")
                        .HasMaxLength(256);

                    // ProjectId and TableauSiteId are the nullable foreign keys configured further
                    // down, and each has an index here.
                    b.Property<long?>("ProjectId");

                    b.Property<long?>("TableauDataSourceId");

                    b.Property<Guid?>("TableauDataSourceLuid");

                    b.Property<long?>("TableauSiteId");

                    b.Property<DateTime?>("UpdatedTimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("TableauSiteId");

                    b.ToTable("tableaudatasource");
                });

            // TableauProcess has an optional ServerId, so a process row can exist without a
            // server. Type is a short, and Status is a byte.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("IsDeleted");

                    b.Property<int>("Port");

                    b.Property<int?>("ServerId");

                    b.Property<byte>("Status");

                    b.Property<short>("Type");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tableauprocess");
                });

            // TableauProcessHistory has no relationships. Its ProcessId is a long stored without a
            // foreign key, and PID is a separate long column.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("EndStatusCode");

                    b.Property<DateTime?>("EndTimestampUtc");

                    b.Property<long>("PID");

                    b.Property<long>("ProcessId");

                    // StartArguments has an explicit text column type, so it has no length limit.
                    // StartCommand is capped at 2048 characters.
                    b.Property<string>("StartArguments")
                        .HasColumnType("text");

                    b.Property<string>("StartCommand")
                        .HasMaxLength(2048);

                    b.Property<DateTime>("StartTimestampUtc");

                    b.HasKey("Id");

                    b.ToTable("tableauprocesshistory");
                });

            // TableauProject requires a SiteId and cascades from its site. TableauProjectId and
            // TableauProjectLuid are nullable plain columns.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name")
                        .HasMaxLength(256);

                    b.Property<long>("SiteId");

                    b.Property<long?>("TableauProjectId");

                    b.Property<Guid?>("TableauProjectLuid");

                    b.HasKey("Id");

                    b.HasIndex("SiteId");

                    b.ToTable("tableauproject");
                });

            // TableauSite belongs to a ServerEnvironment through the required EnvironmentId. It
            // sits in the middle of the cascade chain from an environment down to projects and
            // workbooks.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<string>("ContentUrl")
                        .HasMaxLength(4000);

                    b.Property<int>("EnvironmentId");

                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name")
                        .HasMaxLength(256);

                    b.Property<long?>("TableauSiteId");

                    b.Property<Guid?>("TableauSiteLuid");

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableausite");
                });

            // TableauView requires a WorkbookId and is removed together with its workbook.
            // VizQLSession points at views through an optional key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<string>("ContentUrl")
                        .HasMaxLength(4000);

                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name")
                        .HasMaxLength(256);

                    b.Property<long?>("TableauViewId");

                    b.Property<Guid?>("TableauViewLuid");

                    b.Property<long>("WorkbookId");

                    b.HasKey("Id");

                    b.HasIndex("WorkbookId");

                    b.ToTable("tableauview");
                });

            // TableauWorkbook has two parent keys: SiteId, which is required and cascades, and
            // ProjectId, which is optional and does not cascade. A workbook therefore survives the
            // deletion of its project but not of its site.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<string>("ContentUrl")
                        .HasMaxLength(4000);

                    b.Property<DateTime?>("CreatedTimestampUtc");

                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name")
                        .HasMaxLength(256);

                    b.Property<long?>("ProjectId");

                    b.Property<long>("SiteId");

                    b.Property<long?>("TableauWorkbookId");

                    b.Property<Guid?>("TableauWorkbookLuid");

                    b.Property<DateTime?>("UpdatedTimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("SiteId");

                    b.ToTable("tableauworkbook");
                });

            // User references a ColorPalette through a required ColorPaletteId. Username has an
            // upper limit of 256 characters and no unique index, so the schema itself does not
            // reject two users with the same name.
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

                    // PasswordHash is capped at 512 characters, and each LoginProvider column at
                    // 2048. All of them are nullable, so a user row can rely on either local or
                    // external login fields.
                    b.Property<string>("PasswordHash")
                        .HasMaxLength(512);

                    b.Property<bool>("RefreshRoles");

                    b.Property<string>("Username")
                        .HasMaxLength(256);

                    b.HasKey("Id");

                    b.HasIndex("ColorPaletteId");

                    b.ToTable("user");
                });

            // UserInRole uses a surrogate Id instead of a composite (UserId, RoleId) key, and both
            // columns get their own non-unique index. The same user and role pair can therefore
            // appear more than once.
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

            // The relationship definitions start here, after all entities have been declared. Each
            // HasOne names the principal entity and, where one exists, the navigation on each
            // side.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // Agent and Server form a one-to-one pair, with the foreign key on Agent.
                    // Deleting a Server deletes its Agent.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithOne("Agent")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    // A ColorPalette owns its ColorSwatches through a required key, so deleting
                    // the palette deletes its swatches.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany("ColorSwatches")
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    // All three Incident relationships use nullable keys and have no OnDelete.
                    // They keep EF Core's default for optional relationships rather than
                    // cascading, so incidents are not deleted together with their server or
                    // environment.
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

            // Deleting a ServerEnvironment cascades to its Servers and, from each server, on to
            // that server's Agent, BackgrounderTasks, GatewayRequests, PerformanceValues,
            // ServerSystemSpecs, TableauDataQueryExecutions and the server-keyed temp rows. For
            // example, one environment with two servers removes both servers and everything that
            // cascades from each of them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany("Servers")
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // BackgrounderTask cascades from its Server and is itself the parent of
            // ExtractRefresh, so deleting a server reaches extract refreshes through its tasks.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The chain Server to BackgrounderTask to ExtractRefresh to
            // ExtractFailureIncidentContext means deleting a server also removes these link rows,
            // while the Incident rows they pointed to remain.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", "ExtractRefresh")
                        .WithMany()
                        .HasForeignKey("ExtractRefreshId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // From the Incident side, the collection navigation is ExtractFailureContexts.
                    // Deleting an incident deletes its link rows but not the ExtractRefresh rows
                    // they point to.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("ExtractFailureContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // ExtractRefresh reaches its BackgrounderTask through the navigation named Task. The
            // key is required, so the refresh is removed with its task.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", "Task")
                        .WithMany()
                        .HasForeignKey("TaskId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // GatewayRequest cascades only from Server. Its links to TableauSite and VizQLSession
            // are optional and have no OnDelete.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "TableauSite")
                        .WithMany()
                        .HasForeignKey("TableauSiteId");

                    // VizQLSession exposes its gateway requests as the Requests collection. The FK
                    // is nullable, so a request can be stored before it has been matched to a
                    // session.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                        .WithMany("Requests")
                        .HasForeignKey("VizQLSessionId");
                });

            // Only the Server link of PerformanceValue cascades. Deleting a network adapter or a
            // process does not delete the samples that refer to it.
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

            // ServerCpu and ServerNetworkAdapter cascade from ServerSystemSpecs, which exposes
            // them as Cpus and NetworkAdapters, and that row cascades from Server.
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

            // Deleting a Server removes all of its ServerSystemSpecs rows and, through them, their
            // CPUs and network adapters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // SlowQueryIncidentContext cascades from both its Incident and its
            // TableauDataQueryExecution, and the incident exposes these link rows as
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

            // SlowViewIncidentContext cascades from both its GatewayRequest and its Incident. A
            // server deletion therefore reaches these rows through the server's gateway requests.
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

            // TableauDataQuery keeps an optional, non-cascading Connection link. Its required
            // Environment link cascades, so deleting an environment also removes its queries.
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

            // GatewayRequest exposes its executions as DataQueryExecutions. Only the Server link
            // cascades, so deleting a gateway request or a query leaves its executions in place.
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

            // RunningIncident is optional and has no cascade. A hardware trigger state row can
            // outlive the incident it refers to.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "RunningIncident")
                        .WithMany()
                        .HasForeignKey("RunningIncidentId");
                });

            // TempProtocolConstruct is removed together with its Server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // TempRequestVizQLSession links only to TableauProcess, through an optional,
            // non-cascading key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");
                });

            // TempTableauUsernameTableauRequestId cascades from its Server through the required
            // ServerId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Neither VizQLSession link cascades. Deleting a TableauView leaves the sessions that
            // refer to it in place.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "TableauView")
                        .WithMany()
                        .HasForeignKey("TableauViewId");
                });

            // TableauDataConnection cascades from its TableauWorkbook, which exposes the
            // connections as DataConnections.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("DataConnections")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Both TableauDataSource relationships are optional and have no OnDelete.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "Project")
                        .WithMany()
                        .HasForeignKey("ProjectId");

                    // This HasOne passes no navigation name, so TableauDataSource has no reference
                    // back to its site. Only TableauSite exposes the relationship, through its
                    // DataSources collection.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite")
                        .WithMany("DataSources")
                        .HasForeignKey("TableauSiteId");
                });

            // Server exposes its processes as AllTableauProcesses. ServerId is nullable and has no
            // OnDelete, so processes do not cascade with their server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("AllTableauProcesses")
                        .HasForeignKey("ServerId");
                });

            // TableauProject cascades from its TableauSite through the required SiteId. The site
            // exposes its projects as Projects.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Projects")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // TableauSite cascades from its ServerEnvironment, exposed as Sites. Deleting an
            // environment therefore goes on to its sites, their projects and workbooks, and then
            // the workbooks' views and data connections.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany("Sites")
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // TableauView cascades from its TableauWorkbook, which exposes the views as Views.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("Views")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // TableauProject and TableauSite both expose a Workbooks collection. Only the Site
            // link is required and cascades, so a workbook is deleted with its site but survives
            // the loss of its project.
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

            // User cascades from ColorPalette through the required ColorPaletteId, so deleting a
            // palette deletes the users that reference it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // UserInRole cascades from both Role and User, so deleting either side removes the
            // matching membership rows.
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
