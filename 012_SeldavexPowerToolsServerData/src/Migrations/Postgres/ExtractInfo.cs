/*
 * Adds the extractinfo table to the PostgreSQL schema and describes the entity model as it stands
 * once that table exists. Up creates the table with a serial key, two optional foreign keys to
 * tableaudatasource and tableauworkbook, and three indexes; Down drops the table again, and its
 * indexes and constraints go with it. BuildTargetModel builds the full model in memory in two
 * passes: first each entity's properties, key, indexes and table, then the relationships and their
 * delete behaviour. It issues no SQL. Up needs tableaudatasource and tableauworkbook to exist
 * already, because its foreign keys point at their Id columns.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Binds this migration to the PostgreSQL context type, so the EF Core tools apply it only when
    /// that context is targeted. The identifier in the Migration attribute is the value written to
    /// the migrations history table once Up succeeds. Migrations are ordered by these identifiers.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20170309163058_ExtractInfo")]
    public class ExtractInfo : Migration
    {
        /// <summary>
        /// Creates the table with its key and foreign keys first and adds the indexes afterwards.
        /// The order matters because CreateIndex needs the table and its columns to exist already.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Id is a bigint with the serial strategy, so PostgreSQL fills it from a sequence when
            // an insert leaves it out. DatasourceId and WorkbookId are both nullable, so a row may
            // reference a data source, a workbook, both or neither; nothing here requires exactly
            // one of them. Descriptor is NOT NULL and varchar(512), so the database rejects a null
            // descriptor or one longer than 512 characters.
            migrationBuilder.CreateTable(
                name: "extractinfo",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    DatasourceId = table.Column<long>(nullable: true),
                    DateUtc = table.Column<DateTime>(nullable: false),
                    Descriptor = table.Column<string>(maxLength: 512, nullable: false),
                    FileSizeInKb = table.Column<long>(nullable: false),
                    WorkbookId = table.Column<long>(nullable: true)
                },
                constraints: table =>
                {
                    // The key name follows EF Core's PK_<table> pattern. Any later migration that
                    // drops or renames this key has to use exactly this name.
                    table.PrimaryKey("PK_extractinfo", x => x.Id);
                    // With Restrict, PostgreSQL refuses to delete a tableaudatasource row while
                    // any extractinfo row still holds its Id. Those rows must be deleted, or have
                    // DatasourceId set to null, before the data source can go. A null DatasourceId
                    // is not checked against the principal table at all.
                    table.ForeignKey(
                        name: "FK_extractinfo_tableaudatasource_DatasourceId",
                        column: x => x.DatasourceId,
                        principalTable: "tableaudatasource",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // The same rule applies to workbooks: deleting a tableauworkbook row fails
                    // while extractinfo rows point at it. Clean-up code therefore has to clear or
                    // remove those rows before it removes the workbook.
                    table.ForeignKey(
                        name: "FK_extractinfo_tableauworkbook_WorkbookId",
                        column: x => x.WorkbookId,
                        principalTable: "tableauworkbook",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // PostgreSQL does not index referencing columns on its own. Without this index,
            // looking up extracts by data source, and the restrict check PostgreSQL runs when a
            // data source is deleted, would have to scan the whole table.
            migrationBuilder.CreateIndex(
                name: "IX_extractinfo_DatasourceId",
                table: "extractinfo",
                column: "DatasourceId");

            // Serves the workbook foreign key in the same way: lookups by workbook, and the check
            // made when a workbook row is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_extractinfo_WorkbookId",
                table: "extractinfo",
                column: "WorkbookId");

            // The index is not unique, so several rows may share one descriptor. It speeds up
            // equality lookups and ordering on the descriptor value.
            migrationBuilder.CreateIndex(
                name: "IX_extractinfo_Descriptor",
                table: "extractinfo",
                column: "Descriptor");
        }

        /// <summary>
        /// Undoes Up by dropping the whole table. Its rows are lost and do not come back if Up is
        /// applied again. The indexes and both foreign key constraints disappear with the table,
        /// while tableaudatasource and tableauworkbook are left as they were. No entity in this
        /// model references extractinfo, so the drop is not blocked by dependents.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "extractinfo");

        }

        /// <summary>
        /// Describes every entity, column, index and relationship of the model after this
        /// migration. Nothing here runs against the database, so editing it changes no schema;
        /// schema changes belong in Up and Down. Entities are named by string rather than by CLR
        /// type, so this method holds no compile-time references to the model classes.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Setting serial as the model-wide value generation strategy makes it the default for
            // integer keys marked ValueGeneratedOnAdd. Keys such as ColorPalette's Id therefore
            // get the strategy without carrying their own annotation. The second annotation
            // records the EF Core version string the model was built with.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn)
                .HasAnnotation("ProductVersion", "1.1.0-rtm-22752");

            // Agent maps to table agent. Name and Url are required, so they become NOT NULL
            // columns, and their maximum lengths become varchar limits of 512 and 4000.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<bool>("IsConnected");

                    // Key is a Guid, which Npgsql stores in a uuid column. It is not indexed or
                    // unique in this model.
                    b.Property<Guid>("Key");

                    // Both timestamps are non-nullable DateTime values, so every agent row carries
                    // a last-communication time and a registration time.
                    b.Property<DateTime>("LastCommunicationTimestampUtc");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(512);

                    b.Property<DateTime>("RegisteredTimestampUtc");

                    b.Property<int>("ServerId");

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasMaxLength(4000);

                    b.HasKey("Id");

                    // The unique index on ServerId allows at most one agent per server. The
                    // one-to-one Server–Agent relationship configured in the second pass relies on
                    // this.
                    b.HasIndex("ServerId")
                        .IsUnique();

                    b.ToTable("agent");
                });

            // ColorPalette's Name has a length limit but no IsRequired, so unlike Agent's Name it
            // may be null.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("colorpalette");
                });

            // Color is a plain int. Index is a byte, which Npgsql stores as smallint because
            // PostgreSQL has no one-byte integer type. Nothing here makes Index unique within a
            // palette.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("Color");

                    b.Property<int>("ColorPaletteId");

                    b.Property<byte>("Index");

                    b.HasKey("Id");

                    // Indexes the palette foreign key, so a palette's swatches can be loaded
                    // without a full table scan.
                    b.HasIndex("ColorPaletteId");

                    b.ToTable("colorswatch");
                });

            // DailyAggregate holds five 64-bit totals against a project and a UTC date. No unique
            // index covers TableauProjectId with DateUtc, so the model allows several rows for the
            // same project and day.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<DateTime>("DateUtc");

                    b.Property<long>("TableauProjectId");

                    // The totals are long rather than int, so sums of kilobytes or milliseconds
                    // that pass the 32-bit limit of about 2.1 billion still fit.
                    b.Property<long>("TotalExtractDiskSpaceKB");

                    b.Property<long>("TotalExtractQueryDurationMilliseconds");

                    b.Property<long>("TotalExtractRefreshTaskDurationMilliseconds");

                    b.Property<long>("TotalQueryDurationMilliseconds");

                    b.Property<long>("TotalViewRequestDurationMilliseconds");

                    b.HasKey("Id");

                    b.HasIndex("TableauProjectId");

                    b.ToTable("dailyaggregate");
                });

            // Model-side description of the table created in Up. Because DatasourceId and
            // WorkbookId are long?, EF Core treats both relationships as optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ExtractInfo", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<long?>("DatasourceId");

                    b.Property<DateTime>("DateUtc");

                    b.Property<string>("Descriptor");

                    b.Property<long>("FileSizeInKb");

                    b.Property<long?>("WorkbookId");

                    b.HasKey("Id");

                    b.HasIndex("DatasourceId");

                    b.HasIndex("WorkbookId");

                    b.ToTable("extractinfo");
                });

            // Incident's closing and end timestamps are nullable, so a row can be stored before
            // those times are known. Its links to environment, server and process are all optional
            // int? keys, so an incident may be tied to any combination of them or to none.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<DateTime?>("ClosedTimestampUtc");

                    b.Property<string>("Description")
                        .HasMaxLength(512);

                    // Details has no maximum length and maps to unbounded text. Description and
                    // Trigger, by contrast, stop at 512 characters.
                    b.Property<string>("Details");

                    b.Property<DateTime?>("EndTimestampUtc");

                    b.Property<int?>("ServerEnvironmentId");

                    b.Property<int?>("ServerId");

                    // Severity and Type are bytes stored as smallint columns. The model limits
                    // them only to the byte range 0 to 255.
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

            // The double underscore is part of the table name, so raw SQL must spell
            // __ptsupgradehistory exactly. AppVersion is optional and has no length limit.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.PTSUpgradeHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("AppVersion");

                    b.Property<DateTime>("TimestampUtc");

                    b.HasKey("Id");

                    b.ToTable("__ptsupgradehistory");
                });

            // Role holds only an optional name of up to 512 characters. Users are linked to roles
            // through UserInRole.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Role", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("role");
                });

            // HostName and Name are required. IsPrimary is a plain flag with no uniqueness rule,
            // so the model does not prevent several servers in one environment from being marked
            // primary.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    // ColorPaletteIndex and CurrentTableauPlatform are bytes, stored as smallint.
                    b.Property<byte>("ColorPaletteIndex");

                    b.Property<byte>("CurrentTableauPlatform");

                    b.Property<string>("Description")
                        .HasMaxLength(2048);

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

            // The two Encrypted* properties are byte arrays stored in bytea columns. This model
            // only stores the bytes and performs no encryption itself. GatewayUrl, Identifier and
            // Name are required; the repository connection fields, including the int? RepoPort,
            // are all optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ApiUsername")
                        .HasMaxLength(512);

                    // The CLR property CurrentTableauVersionValue is stored in a column named
                    // CurrentTableauVersion, so raw SQL and later migrations must use the column
                    // name. A decimal maps to PostgreSQL numeric.
                    b.Property<decimal>("CurrentTableauVersionValue")
                        .HasColumnName("CurrentTableauVersion");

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

                    b.Property<int?>("RepoPort");

                    b.Property<string>("RepoServer")
                        .HasMaxLength(512);

                    b.Property<string>("RepoUsername")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("serverenvironment");
                });

            // The start and end timestamps are nullable, so a task row can exist before it has
            // started or finished. Status and Type are ints here. TableauTaskId is a plain int
            // with no configured relationship.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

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

            // Each row links one incident to one extract refresh and has its own serial Id. Both
            // foreign keys are required and cascade, as configured in the second pass.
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

            // SiteId is optional, while TaskId is required. TableauEntityId, TableauEntityType and
            // TableauSiteEntityId are plain values with no relationship, so the model does not
            // check the entity they name. TableauEntityName is required and limited to 256
            // characters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<long?>("SiteId");

                    b.Property<long>("TableauEntityId");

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

            // The properties ending in Value are stored as bytea columns named IPAddress and
            // XForwardedForIPAddress. HttpMethod is required and limited to 8 characters, and Url
            // is required and limited to 4000. Request and response content lengths are longs.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("EndTimestampUtc");

                    b.Property<string>("HttpMethod")
                        .IsRequired()
                        .HasMaxLength(8);

                    b.Property<byte[]>("IPAddressValue")
                        .HasColumnName("IPAddress");

                    b.Property<DateTime?>("NewestVizQLSessionTimestamp");

                    b.Property<int>("Port");

                    b.Property<long>("RequestContentLength");

                    // RequestType and ViewRequestType are bytes and VizQLRequestType is a short;
                    // all three are stored as smallint.
                    b.Property<byte>("RequestType");

                    b.Property<int>("ResponseCode");

                    b.Property<long>("ResponseContentLength");

                    b.Property<int>("ServerId");

                    b.Property<DateTime>("StartTimestampUtc");

                    b.Property<string>("TableauRequestId")
                        .HasMaxLength(100);

                    // TableauSiteId, TableauViewId and VizQLSessionId are optional foreign keys,
                    // each with its own index below. ServerId is the only required link.
                    b.Property<long?>("TableauSiteId");

                    b.Property<string>("TableauUsernameValue")
                        .HasColumnName("TableauUsername")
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

            // Percentage and ScalarValue are both nullable decimals, so a sample may carry either
            // value. CpuCoreNumber, the network adapter and the process are optional qualifiers,
            // while ServerId is required.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("CpuCoreNumber");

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

            // ServerCpu stores clock and core counts as ints. Its required SystemSpecsId ties each
            // CPU row to one specs row.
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

            // Bandwidth is a long. Each adapter belongs to exactly one specs row through the
            // required SystemSpecsId.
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

            // The index on ServerId is not unique, so a server may have several specs rows.
            // StartTimestampUtc is nullable. Ram is a long.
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

            // A link row between an incident and a query execution. Both keys are required longs
            // and both are indexed.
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

            // A link row between an incident and a gateway request, with the same shape as the
            // slow-query context.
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

            // QueryText is required and has no length limit, so it maps to text. Hash is required
            // and capped at 32 characters but is not indexed in this model. ConnectionId is
            // optional and EnvironmentId is required.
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

            // ResultCount is a long. GatewayRequestId and QueryId are optional, so an execution
            // can be stored without a linked request or query. ServerId is required.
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

                    b.Property<string>("TableauRequestId")
                        .HasMaxLength(100);

                    b.HasKey("Id");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("QueryId");

                    b.HasIndex("ServerId");

                    b.ToTable("tableaudataqueryexecution");
                });

            // The only entity here with a string key. The property SerializedKey is stored in a
            // column named Id and may be up to 2048 characters long. RunningIncidentId is
            // optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.Property<string>("SerializedKey")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Id")
                        .HasMaxLength(2048);

                    b.Property<long?>("RunningIncidentId");

                    b.Property<DateTime?>("TriggerEndTimestampUtc");

                    b.Property<DateTime?>("TriggerStartTimestampUtc");

                    b.HasKey("SerializedKey");

                    b.HasIndex("RunningIncidentId");

                    b.ToTable("temphardwaretriggerstate");
                });

            // ProcessId and ThreadId are optional longs without relationships; ServerId is the
            // only foreign key. The string fields keep the same length limits as the matching
            // fields on TableauDataQuery.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<DateTime>("CreatedTimestampUtc");

                    b.Property<string>("DataSourceAttributes")
                        .HasMaxLength(2048);

                    b.Property<string>("DataSourceCaption")
                        .HasMaxLength(256);

                    b.Property<string>("DataSourceName")
                        .HasMaxLength(256);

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

            // TableauViewId is a plain optional long here and has no relationship configured. Only
            // ServerEnvironmentId is a foreign key. IsUsed is a flag stored on each row.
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

            // ServerEnvironmentId is a plain int with neither a relationship nor an index, while
            // TableauProcessId is an optional foreign key. VizQLSessionId is a string up to 512
            // characters, not a key into vizqlsession.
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

            // Each row pairs a request id with a username for one server. TableauUsernameValue is
            // stored in a column named TableauUsername.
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

            // Id is the long key, while VizQLSessionId is a separate string of up to 512
            // characters. ParentVizQLSessionId points at another row of the same table, so
            // sessions can form an optional parent chain.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime?>("EndTimestampUtc");

                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.Property<DateTime?>("InitialLoadEndTimestampUtc");

                    b.Property<long?>("InitialTableauViewId");

                    b.Property<bool>("IsPopulated");

                    b.Property<long?>("ParentVizQLSessionId");

                    b.Property<DateTime?>("StartTimestampUtc");

                    b.Property<int?>("TableauProcessId");

                    b.Property<string>("TableauUsernameValue")
                        .HasColumnName("TableauUsername")
                        .HasMaxLength(256);

                    b.Property<byte>("Type");

                    b.Property<string>("VizQLSessionId")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.HasIndex("InitialTableauViewId");

                    b.HasIndex("ParentVizQLSessionId");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("vizqlsession");
                });

            // WorkbookId is required, so each connection belongs to exactly one workbook.
            // AttributesJson is capped at 2048 characters. ConnectionTypeValue has no column
            // rename, unlike other properties ending in Value.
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

            // TableauDataSourceId and TableauDataSourceLuid are optional long and Guid identifiers
            // kept apart from the serial key, and neither is indexed. OwnerUsernameValue is stored
            // in a column named OwnerUsername. TableauSiteId is required and ProjectId is
            // optional.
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

                    b.Property<string>("OwnerUsernameValue")
                        .HasColumnName("OwnerUsername")
                        .HasMaxLength(256);

                    b.Property<long?>("ProjectId");

                    b.Property<long?>("TableauDataSourceId");

                    b.Property<Guid?>("TableauDataSourceLuid");

                    b.Property<long>("TableauSiteId");

                    b.Property<DateTime?>("UpdatedTimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("TableauSiteId");

                    b.ToTable("tableaudatasource");
                });

            // Id carries no serial annotation of its own and so falls back to the model-wide
            // strategy. ServerId is optional. Type is a short and Status a byte, both stored as
            // smallint.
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

            // StartArguments is explicitly given column type text, so it has no length limit,
            // while StartCommand stops at 2048. PID and ProcessId are plain longs with no
            // relationship or index here. As a result, history rows are not tied to, or deleted
            // with, any process row in the model.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("EndStatusCode");

                    b.Property<DateTime?>("EndTimestampUtc");

                    b.Property<long>("PID");

                    b.Property<long>("ProcessId");

                    b.Property<string>("StartArguments")
                        .HasColumnType("text");

                    b.Property<string>("StartCommand")
                        .HasMaxLength(2048);

                    b.Property<DateTime>("StartTimestampUtc");

                    b.HasKey("Id");

                    b.ToTable("tableauprocesshistory");
                });

            // SiteId is required. TableauProjectId and TableauProjectLuid are optional identifiers
            // alongside the serial key.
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

            // EnvironmentId is required, so every site belongs to one environment. The optional
            // TableauSiteId and TableauSiteLuid sit beside the serial key.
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

            // WorkbookId is required, so each view belongs to one workbook. TableauViewId and
            // TableauViewLuid are optional.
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

            // SiteId is required and ProjectId optional, so a workbook can exist without a project
            // but never without a site. OwnerUsernameValue is stored in a column named
            // OwnerUsername.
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

                    b.Property<string>("OwnerUsernameValue")
                        .HasColumnName("OwnerUsername")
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

            // Every credential field is optional: PasswordHash up to 512, SecurityStamp up to 64,
            // and the three LoginProvider fields up to 2048 each. The model therefore allows a
            // user with neither a password hash nor a login provider. ColorPaletteId is required.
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

            // UserInRole links a user to a role and has its own Id. No unique index covers RoleId
            // with UserId, so the model allows the same user–role pair to appear twice.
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

            // The second pass declares the relationships between the entities above, naming each
            // principal by string. A non-nullable foreign key makes a relationship required and a
            // nullable one makes it optional. OnDelete(Cascade) makes EF Core delete tracked
            // dependents together with their principal; relationships without OnDelete keep EF
            // Core's default for their kind.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // Server and Agent are one-to-one. HasForeignKey names the dependent type
                    // explicitly because WithOne alone does not say which side holds the key.
                    // Deleting a server cascades to its agent.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithOne("Agent")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    // Swatches are reachable through the palette's ColorSwatches collection and
                    // are deleted together with their palette.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany("ColorSwatches")
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    // WithMany() is given no name, so projects expose no collection of aggregates.
                    // Deleting a project deletes its daily aggregates.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "TableauProject")
                        .WithMany()
                        .HasForeignKey("TableauProjectId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Describes the foreign keys created in Up. Both are optional, and neither the data
            // source nor the workbook side exposes a collection of extracts.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ExtractInfo", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauDataSource", "Datasource")
                        .WithMany()
                        .HasForeignKey("DatasourceId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany()
                        .HasForeignKey("WorkbookId");
                });

            // All three links are optional and none cascades, so deleting an environment, server
            // or process does not delete incidents in the model.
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

            // Deleting an environment cascades to its servers. From each server it reaches the
            // agent, tasks, gateway requests, performance values, specs, query executions and the
            // temporary per-server rows configured below.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany("Servers")
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Tasks are deleted with their server, and extract refreshes are in turn deleted with
            // their task.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Both links are required and cascade, so a context row is deleted when either its
            // refresh or its incident is. Incident exposes these rows as ExtractFailureContexts.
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

            // The site link is optional and does not cascade, while the task link is required and
            // cascades. Deleting a server therefore removes its tasks, their refreshes and the
            // failure contexts built on those refreshes.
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

            // Only the server link is required and cascades. The site, view and session links are
            // optional, and VizQLSession exposes its requests through the Requests collection.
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

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                        .WithMany("Requests")
                        .HasForeignKey("VizQLSessionId");
                });

            // Performance values cascade from their server only. The adapter and process links are
            // optional, so deleting either one leaves the samples in the model.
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

            // A specs row owns its CPUs through the Cpus collection and deletes them with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("Cpus")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Adapters are owned through NetworkAdapters and cascade with their specs row.
            // PerformanceValue's optional link to an adapter does not cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("NetworkAdapters")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Specs rows are deleted with their server, which then reaches their CPUs and
            // adapters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // A slow-query context cascades from its incident, through SlowQueryContexts, and from
            // its query execution.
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

            // A slow-view context cascades from its gateway request and from its incident, which
            // exposes it as SlowViewContexts.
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

            // The connection link is optional and does not cascade. The environment link is
            // required, so deleting an environment removes its stored queries.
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

            // The request link is optional and exposed on GatewayRequest as DataQueryExecutions.
            // The query link is optional, and only the server link is required and cascades.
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

            // The running incident is optional, so a trigger state can exist without an incident.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "RunningIncident")
                        .WithMany()
                        .HasForeignKey("RunningIncidentId");
                });

            // Temporary protocol rows are deleted with their server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Temporary view rows are deleted with their environment.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The process link is optional and does not cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");
                });

            // Temporary username rows are deleted with their server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // All three links are optional. The parent link points back at VizQLSession itself,
            // and because WithMany() is given no name, no collection of child sessions is exposed.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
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

            // A workbook owns its connections through DataConnections, and they are deleted with
            // it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("DataConnections")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // HasOne for the site is given only a type and no navigation name, so only
            // TableauSite.DataSources reaches this relationship. The project link is optional,
            // while the site link is required and cascades.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "Project")
                        .WithMany()
                        .HasForeignKey("ProjectId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite")
                        .WithMany("DataSources")
                        .HasForeignKey("TableauSiteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The server link is optional, with AllTableauProcesses as its inverse. Deleting a
            // server does not cascade to its processes in the model.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("AllTableauProcesses")
                        .HasForeignKey("ServerId");
                });

            // Projects are deleted with their site, and their daily aggregates go with them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Projects")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Sites are deleted with their environment. Combined with the rules here, deleting an
            // environment reaches sites, projects, daily aggregates, workbooks, data sources,
            // views and data connections.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany("Sites")
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Views are deleted with their workbook through the Views collection.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("Views")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // A workbook appears in two collections, Project.Workbooks and Site.Workbooks. Only
            // the site link is required and cascades, so deleting a project leaves its workbooks
            // in place.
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

            // Every user requires a palette, and deleting a palette cascades to the users that
            // reference it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a role or a user deletes the matching UserInRole rows. Neither Role nor
            // User exposes a collection of these rows.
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
