#pragma warning disable 1591

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Binds this migration to PostgresMasterServiceDbContext, so only that context's migration
    /// runs pick it up. The ID string in the Migration attribute is what EF Core writes to its
    /// history table after Up succeeds, and pending migrations are ordered by it. Changing the ID
    /// would make an already-migrated database treat this migration as not yet applied.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20160927180943_Add_Index_TableauDataQuery")]
    public class Add_Index_TableauDataQuery : Migration
    {
        /// <summary>
        /// Runs when the database is migrated forward past this migration. It issues only the
        /// single index-creation operation below and leaves every column and table as it was.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // CreateIndex is called without unique: true, so the index allows duplicates and many
            // tableaudataquery rows may share one TableauRequestId. The index lets lookups and
            // joins that filter on that column avoid scanning the whole table. The table and
            // column names must match the ones declared in BuildTargetModel's TableauDataQuery
            // block.
            migrationBuilder.CreateIndex(
                name: "IX_tableaudataquery_TableauRequestId",
                table: "tableaudataquery",
                column: "TableauRequestId");
        }

        /// <summary>
        /// Runs when the database is rolled back to the migration before this one. It undoes Up
        /// exactly and touches nothing else.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Drops the index by the same name Up gave it. If the name here and the one in Up ever
            // differ, rollback fails because Postgres cannot find the index to drop.
            migrationBuilder.DropIndex(
                name: "IX_tableaudataquery_TableauRequestId",
                table: "tableaudataquery");
        }

        /// <summary>
        /// Describes the model that EF Core associates with this migration. It consists of entity
        /// types named by string, their properties with types, nullability and length limits,
        /// primary keys, indexes and table names, followed by the relationships between them.
        /// Nothing here runs SQL. Entities are referred to by full type-name strings, so a typo in
        /// one of these strings creates a separate, unrelated entity instead of failing to compile.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Records the EF Core tooling version string this model was built with, as an
            // annotation on the model.
            modelBuilder
                .HasAnnotation("ProductVersion", "1.0.1");

            // Registered agents. ServerId carries a unique index and, in the relationship pass
            // below, a one-to-one link to Server. A second agent row with the same ServerId is
            // therefore rejected by the database.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // The integer key is marked as generated on add, so inserts leave Id unset and
                    // the store supplies it.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("IsConnected");

                    b.Property<Guid>("Key");

                    b.Property<DateTime>("LastCommunicationTimestampUtc");

                    // IsRequired makes this string column non-nullable. The MaxLength annotation
                    // limits it to 512 characters, while Url below allows 4000.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 512);

                    b.Property<DateTime>("RegisteredTimestampUtc");

                    b.Property<int>("ServerId");

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 4000);

                    b.HasKey("Id");

                    // The unique flag is what enforces the one-agent-per-server rule. The other
                    // indexes in this model are non-unique.
                    b.HasIndex("ServerId")
                        .IsUnique();

                    b.ToTable("agent");
                });

            // A palette has only a key and an optional name. Its swatches and the users that point
            // at it are linked from the other side in the relationship pass.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name")
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    b.ToTable("colorpalette");
                });

            // Swatches belong to one palette through ColorPaletteId. Color is stored as a plain
            // integer, and Index is a single byte, so it ranges from 0 to 255.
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

            // Incidents use a long key. Both the environment and server links are nullable, so an
            // incident can exist tied to either one, both or neither.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    // ClosedTimestampUtc and EndTimestampUtc are nullable, so an incident row can
                    // be stored before it has ended or been closed. StartTimestampUtc is a
                    // non-nullable DateTime and must always be present.
                    b.Property<DateTime?>("ClosedTimestampUtc");

                    b.Property<string>("Description")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<string>("Details");

                    b.Property<DateTime?>("EndTimestampUtc");

                    // These nullable foreign keys have no cascade in the relationship pass.
                    // Deleting a server or environment is therefore not configured here to remove
                    // the incidents that reference it.
                    b.Property<int?>("ServerEnvironmentId");

                    b.Property<int?>("ServerId");

                    b.Property<byte>("Severity");

                    b.Property<DateTime>("StartTimestampUtc");

                    b.Property<string>("Trigger")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<byte>("Type");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.HasIndex("ServerId");

                    b.ToTable("incident");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Role", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name")
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    b.ToTable("role");
                });

            // Servers belong to a ServerEnvironment through the required ServerEnvironmentId.
            // HostName and Name are required, and Description is optional with a 2048 limit.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // ColorPaletteIndex and CurrentTableauPlatform are single-byte values. Neither
                    // has an index or a relationship in this model, so ColorPaletteIndex is not a
                    // foreign key to colorpalette.
                    b.Property<byte>("ColorPaletteIndex");

                    b.Property<byte>("CurrentTableauPlatform");

                    b.Property<string>("Description")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("HostName")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 512);

                    b.Property<bool>("IsPrimary");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 512);

                    b.Property<int>("ServerEnvironmentId");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("server");
                });

            // The root of the server hierarchy. Servers and sites both cascade from it in the
            // relationship pass.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ApiUsername")
                        .HasAnnotation("MaxLength", 512);

                    // The CLR property and the column have different names: the property
                    // CurrentTableauVersionValue is stored in a column named
                    // CurrentTableauVersion. Queries written in raw SQL must use the column name.
                    b.Property<decimal>("CurrentTableauVersionValue")
                        .HasColumnName("CurrentTableauVersion");

                    // Stored as a byte array with no length limit and no IsRequired, so the column
                    // accepts null.
                    b.Property<byte[]>("EncryptedApiPassword");

                    b.Property<string>("GatewayUrl")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("Identifier")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 512);

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    b.ToTable("serverenvironment");
                });

            // Background tasks per server. ServerId is required and cascades, and
            // StartTimestampUtc and EndTimestampUtc are nullable so a row can exist before the
            // task starts or ends. Status and Type are plain integers with no length or range rule
            // declared here.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime?>("EndTimestampUtc");

                    b.Property<string>("ErrorMessage");

                    b.Property<string>("Name")
                        .HasAnnotation("MaxLength", 256);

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

            // Join rows that tie one incident to one extract refresh. Both keys are required and
            // both cascade, so deleting either side removes the context row. No unique index
            // prevents the same pair from appearing twice.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<long>("ExtractRefreshId");

                    b.Property<long>("IncidentId");

                    b.HasKey("Id");

                    b.HasIndex("ExtractRefreshId");

                    b.HasIndex("IncidentId");

                    b.ToTable("extractfailureincidentcontext");
                });

            // Each refresh points to a BackgrounderTask through TaskId, which is required and
            // cascades. TableauEntityName is required with a 256 limit.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<long>("TableauEntityId");

                    b.Property<string>("TableauEntityName")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 256);

                    b.Property<int>("TableauEntityType");

                    b.Property<long>("TaskId");

                    b.HasKey("Id");

                    b.HasIndex("TaskId");

                    b.ToTable("extractrefresh");
                });

            // Request records per server. Three foreign keys are indexed: ServerId is required,
            // while TableauSiteId and ViewRequestGroupId are nullable.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("EndTimestampUtc");

                    // HttpMethod is required and capped at 8 characters.
                    b.Property<string>("HttpMethod")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 8);

                    // Both address columns are raw byte arrays, renamed from their Value-suffixed
                    // properties to IPAddress and XForwardedForIPAddress. Neither is required.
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

                    // TableauRequestId here is capped at 256 characters, while the same-named
                    // column in tableaudataquery and the Temp tables allows 512.
                    b.Property<string>("TableauRequestId")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<long?>("TableauSiteId");

                    // Same renaming pattern: the property TableauUsernameValue is stored as
                    // TableauUsername.
                    b.Property<string>("TableauUsernameValue")
                        .HasColumnName("TableauUsername")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 4000);

                    b.Property<long?>("ViewRequestGroupId");

                    b.Property<byte>("ViewRequestType");

                    b.Property<short>("VizQLRequestType");

                    b.Property<byte[]>("XForwardedForIPAddressValue")
                        .HasColumnName("XForwardedForIPAddress");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.HasIndex("TableauSiteId");

                    b.HasIndex("ViewRequestGroupId");

                    b.ToTable("gatewayrequest");
                });

            // Numeric samples with a timestamp and a byte Type. CpuCoreNumber, Percentage,
            // ScalarValue and the adapter and process links are all nullable, so one table can
            // hold samples that fill different subsets of these columns.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("CpuCoreNumber");

                    b.Property<decimal?>("Percentage");

                    b.Property<decimal?>("ScalarValue");

                    // ServerId is required but has neither an index nor a relationship in this
                    // model. Only the adapter and process links are indexed and joined.
                    b.Property<int>("ServerId");

                    b.Property<int?>("ServerNetworkAdapterId");

                    b.Property<int?>("TableauProcessId");

                    b.Property<DateTime>("TimestampUtc");

                    b.Property<byte>("Type");

                    b.HasKey("Id");

                    b.HasIndex("ServerNetworkAdapterId");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("performancevalue");
                });

            // CPU entries hang off a ServerSystemSpecs row through SystemSpecsId and cascade with
            // it, together with ServerNetworkAdapter below.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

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
                        .ValueGeneratedOnAdd();

                    b.Property<long>("Bandwidth");

                    b.Property<string>("Name");

                    b.Property<int>("SystemSpecsId");

                    b.HasKey("Id");

                    b.HasIndex("SystemSpecsId");

                    b.ToTable("servernetworkadapter");
                });

            // One specs row per capture for a server, with RAM as a long and an optional start
            // timestamp. There is no unique index on ServerId, so a server can have several specs
            // rows, each owning its own CPUs and network adapters.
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

            // Join rows linking an incident to a gateway request. Both keys are required and
            // cascade, as in ExtractFailureIncidentContext.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowViewIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<long>("GatewayRequestId");

                    b.Property<long>("IncidentId");

                    b.HasKey("Id");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("IncidentId");

                    b.ToTable("slowviewincidentcontext");
                });

            // The entity whose table Up indexes. QueryText is required, and TableauRequestId is
            // optional with a 512 limit.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    // ConnectionId and GatewayRequestId are nullable longs, so a query can be
                    // stored before or without being matched to a connection or request. ServerId
                    // is required.
                    b.Property<long?>("ConnectionId");

                    b.Property<string>("DataSourceAttributes")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("DataSourceName")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<DateTime>("EndTimestampUtc");

                    b.Property<long?>("GatewayRequestId");

                    b.Property<string>("ProtocolAttributes")
                        .HasAnnotation("MaxLength", 2048);

                    // Required, with no MaxLength annotation, so the model sets no length limit on
                    // the query text.
                    b.Property<string>("QueryText")
                        .IsRequired();

                    b.Property<long>("ResultCount");

                    b.Property<int>("ServerId");

                    b.Property<DateTime>("StartTimestampUtc");

                    b.Property<string>("TableauRequestId")
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    b.HasIndex("ConnectionId");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("ServerId");

                    b.ToTable("tableaudataquery");
                });

            // Int-keyed staging rows per server carrying protocol, session and request
            // identifiers. ProcessId and ThreadId are nullable longs with no relationships
            // declared.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("DataSourceAttributes")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("DataSourceName")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<long?>("ProcessId");

                    b.Property<string>("ProtocolAttributes")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("ProtocolId")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<int>("ServerId");

                    b.Property<string>("SessionId")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<DateTime>("StartTimestampUtc");

                    b.Property<string>("TableauRequestId")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<long?>("ThreadId");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tempprotocolconstruct");
                });

            // Staging rows pairing a username with a request ID per server, with an IsUsed flag
            // and two timestamps. ServerId is required and cascades from Server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedTimestampUtc");

                    b.Property<bool>("IsUsed");

                    b.Property<int>("ServerId");

                    b.Property<string>("TableauRequestId")
                        .HasAnnotation("MaxLength", 512);

                    // Property TableauUsernameValue maps to column TableauUsername, as in
                    // gatewayrequest.
                    b.Property<string>("TableauUsernameValue")
                        .HasColumnName("TableauUsername")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<DateTime>("TimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("temptableauusernametableaurequestid");
                });

            // Staging rows pairing a VizQL session with a request ID, tied optionally to a
            // TableauProcess.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempViewRequestSession", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedTimestampUtc");

                    b.Property<bool>("IsUsed");

                    // ServerEnvironmentId is a required int here, but no index or relationship is
                    // declared for it. Only TableauProcessId is indexed and joined.
                    b.Property<int>("ServerEnvironmentId");

                    b.Property<int?>("TableauProcessId");

                    b.Property<string>("TableauRequestId")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<DateTime>("TimestampUtc");

                    b.Property<string>("VizQLSessionId")
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("tempviewrequestsession");
                });

            // Groups gateway requests, which point back through ViewRequestGroupId. Links to a
            // process and a view are optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ViewRequestGroup", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    // Hash is capped at 32 characters. The project, site, view and workbook
                    // entities below use the same limit for their Hash columns.
                    b.Property<string>("Hash")
                        .HasAnnotation("MaxLength", 32);

                    b.Property<bool>("IsPopulated");

                    b.Property<int?>("TableauProcessId");

                    b.Property<long?>("TableauViewId");

                    b.Property<string>("VizQLSessionId")
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    b.HasIndex("TableauProcessId");

                    b.HasIndex("TableauViewId");

                    b.ToTable("viewrequestgroup");
                });

            // Data connections belong to a workbook through the required WorkbookId, which
            // cascades. IsDeleted and IsPopulated are flags, so rows can be marked as deleted
            // rather than removed.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("AttributesJson")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("ConnectionTypeValue")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<long>("WorkbookId");

                    b.HasKey("Id");

                    b.HasIndex("WorkbookId");

                    b.ToTable("tableaudataconnection");
                });

            // Data sources with optional links to a project and a site. Both a numeric
            // TableauDataSourceId and a Guid TableauDataSourceLuid are nullable.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ContentUrl")
                        .HasAnnotation("MaxLength", 4000);

                    b.Property<DateTime?>("CreatedTimestampUtc");

                    b.Property<string>("DataSourceTypeValue")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name")
                        .HasAnnotation("MaxLength", 256);

                    // Property OwnerUsernameValue is stored as OwnerUsername. The workbook entity
                    // uses the same mapping.
                    b.Property<string>("OwnerUsernameValue")
                        .HasColumnName("OwnerUsername")
                        .HasAnnotation("MaxLength", 256);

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

            // Processes per server. Type is a short and Status a byte. The collections
            // TempViewRequestSessions and ViewRequestGroups point back at it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("IsVital");

                    b.Property<int>("Port");

                    b.Property<int>("ServerId");

                    b.Property<byte>("Status");

                    b.Property<short>("Type");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tableauprocess");
                });

            // History rows record PID and ProcessId as longs. Neither has an index or a
            // relationship here, so the database does not check them against tableauprocess.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("EndStatusCode");

                    b.Property<DateTime?>("EndTimestampUtc");

                    b.Property<long>("PID");

                    b.Property<long>("ProcessId");

                    // HasColumnType("text") fixes the Postgres column type directly, so
                    // StartArguments has no length limit. StartCommand just below is capped at
                    // 2048 through MaxLength instead.
                    b.Property<string>("StartArguments")
                        .HasColumnType("text");

                    b.Property<string>("StartCommand")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<DateTime>("StartTimestampUtc");

                    b.HasKey("Id");

                    b.ToTable("tableauprocesshistory");
                });

            // Projects belong to a site through the required SiteId, which cascades. The external
            // numeric ID and Guid are nullable.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Hash")
                        .HasAnnotation("MaxLength", 32);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<long>("SiteId");

                    b.Property<long?>("TableauProjectId");

                    b.Property<Guid?>("TableauProjectLuid");

                    b.HasKey("Id");

                    b.HasIndex("SiteId");

                    b.ToTable("tableauproject");
                });

            // Sites belong to a ServerEnvironment through EnvironmentId, which cascades.
            // ContentUrl allows 4000 characters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ContentUrl")
                        .HasAnnotation("MaxLength", 4000);

                    b.Property<int>("EnvironmentId");

                    b.Property<string>("Hash")
                        .HasAnnotation("MaxLength", 32);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<long?>("TableauSiteId");

                    b.Property<Guid?>("TableauSiteLuid");

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableausite");
                });

            // Views belong to a workbook through the required WorkbookId, which cascades.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ContentUrl")
                        .HasAnnotation("MaxLength", 4000);

                    b.Property<string>("Hash")
                        .HasAnnotation("MaxLength", 32);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<long?>("TableauViewId");

                    b.Property<Guid?>("TableauViewLuid");

                    b.Property<long>("WorkbookId");

                    b.HasKey("Id");

                    b.HasIndex("WorkbookId");

                    b.ToTable("tableauview");
                });

            // Workbooks require a SiteId but only optionally a ProjectId. A workbook can therefore
            // sit directly under a site without a project.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ContentUrl")
                        .HasAnnotation("MaxLength", 4000);

                    b.Property<DateTime?>("CreatedTimestampUtc");

                    b.Property<string>("Hash")
                        .HasAnnotation("MaxLength", 32);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("OwnerUsernameValue")
                        .HasColumnName("OwnerUsername")
                        .HasAnnotation("MaxLength", 256);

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

            // Users require a ColorPaletteId and may sign in with a stored PasswordHash or the
            // LoginProvider fields. All of those string columns are nullable.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("ColorPaletteId");

                    b.Property<string>("LoginProvider")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("LoginProviderDisplayName")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("LoginProviderKey")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("PasswordHash")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<bool>("RefreshRoles");

                    b.Property<string>("Username")
                        .HasAnnotation("MaxLength", 256);

                    b.HasKey("Id");

                    b.HasIndex("ColorPaletteId");

                    b.ToTable("user");
                });

            // Role membership rows with their own int key. There is no unique index on the RoleId
            // and UserId pair, so the same user-role pair can be stored more than once.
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

            // The relationship pass starts here. Every link marked Cascade below uses a
            // non-nullable foreign key, and every link left without OnDelete uses a nullable one.
            // Here WithOne makes Agent-to-Server one-to-one, matching the unique index on
            // ServerId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithOne("Agent")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a palette deletes its swatches through the ColorSwatches collection.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany("ColorSwatches")
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Both incident links use WithMany() with no inverse collection, so Server and
            // ServerEnvironment expose no incidents list. No OnDelete is set because both keys are
            // nullable.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId");
                });

            // Deleting an environment cascades to its servers, and from each server on to its
            // agent, tasks, requests, queries, specs, processes and Temp rows configured below.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany("Servers")
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Task rows cascade from their server. Their ExtractRefresh rows and the
            // ExtractFailureIncidentContext rows beneath those follow through the next two blocks.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Either parent being deleted removes the context row. For example, deleting incident
            // 7 removes every context row whose IncidentId is 7, while the extract refresh rows
            // stay.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", "ExtractRefresh")
                        .WithMany()
                        .HasForeignKey("ExtractRefreshId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany()
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The navigation is named Task while the key column is TaskId. Deleting a
            // BackgrounderTask removes its refreshes.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", "Task")
                        .WithMany()
                        .HasForeignKey("TaskId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Only the server link cascades. The site and group links are optional and set no
            // delete behavior.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "TableauSite")
                        .WithMany()
                        .HasForeignKey("TableauSiteId");

                    // The inverse collection Requests on ViewRequestGroup lists the gateway
                    // requests pointing at that group.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ViewRequestGroup", "Group")
                        .WithMany("Requests")
                        .HasForeignKey("ViewRequestGroupId");
                });

            // Both links are optional with no inverse collection. Deleting an adapter or process
            // is therefore not configured to remove samples.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", "ServerNetworkAdapter")
                        .WithMany()
                        .HasForeignKey("ServerNetworkAdapterId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");
                });

            // CPUs and, in the next block, network adapters cascade from their specs row, which
            // itself cascades from Server.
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

            // Specs rows are removed when their server is deleted, and that removes their CPUs and
            // adapters in turn.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Mirrors ExtractFailureIncidentContext, linking to a gateway request instead of an
            // extract refresh, with cascade on both sides.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowViewIncidentContext", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", "GatewayRequest")
                        .WithMany()
                        .HasForeignKey("GatewayRequestId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany()
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Query rows cascade only from Server. Their connection and gateway request links are
            // optional. GatewayRequest exposes them through its DataQueries collection.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", "Connection")
                        .WithMany()
                        .HasForeignKey("ConnectionId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", "GatewayRequest")
                        .WithMany("DataQueries")
                        .HasForeignKey("GatewayRequestId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The three Temp staging entities differ here: TempProtocolConstruct and
            // TempTableauUsernameTableauRequestId cascade from Server, while
            // TempViewRequestSession links only optionally to a process.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The inverse collection TempViewRequestSessions is on TableauProcess.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempViewRequestSession", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany("TempViewRequestSessions")
                        .HasForeignKey("TableauProcessId");
                });

            // Groups link optionally to a process, which lists them as ViewRequestGroups, and to a
            // view with no inverse collection.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ViewRequestGroup", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany("ViewRequestGroups")
                        .HasForeignKey("TableauProcessId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "TableauView")
                        .WithMany()
                        .HasForeignKey("TableauViewId");
                });

            // Deleting a workbook removes its data connections. Views follow in a later block.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("DataConnections")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The project link is optional and has no inverse collection on TableauProject.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "Project")
                        .WithMany()
                        .HasForeignKey("ProjectId");

                    // HasOne is given no navigation name, so TableauDataSource has no property
                    // pointing at its site. The site still lists its sources through DataSources.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite")
                        .WithMany("DataSources")
                        .HasForeignKey("TableauSiteId");
                });

            // Deleting a server removes its processes. The optional references from samples,
            // sessions and groups are not set to cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("TableauProcesses")
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a site removes its projects.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Projects")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting an environment removes its sites, and from there projects, workbooks, views
            // and connections.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany("Sites")
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a workbook removes its views.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("Views")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // A workbook hangs off both a project and a site. Only the site path cascades, so
            // deleting a site removes the workbook directly. Deleting just a project is not
            // configured to remove the workbooks that reference it.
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

            // Users cascade from their palette. Deleting a palette therefore removes every user
            // whose ColorPaletteId points at it, along with those users' UserInRole rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Membership rows cascade from both their role and their user. Neither Role nor User
            // exposes an inverse collection here.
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
