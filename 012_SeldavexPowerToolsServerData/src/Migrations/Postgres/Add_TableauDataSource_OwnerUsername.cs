/*
 * Describes one schema change for the PostgreSQL database behind PostgresMasterServiceDbContext: a
 * nullable, length-limited OwnerUsername text column on the tableaudatasource table. EF Core runs
 * Up when migrating forward and Down when rolling back past this migration. BuildTargetModel
 * records the complete entity model as it stands once Up has run, written with string type names
 * so it does not depend on the current model classes. That model declares every table, column,
 * key, index and relationship, including the cascade-delete rules that decide which rows disappear
 * when a parent row is deleted.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// EF Core writes the ID in the Migration attribute to its migrations history table after Up
    /// succeeds, and sorts migrations by that ID to decide their order. Changing the ID makes a
    /// database that already has this migration treat it as a new one, so Up would try to add a
    /// column that already exists. The DbContext attribute limits this migration to
    /// PostgresMasterServiceDbContext, so migration commands run against other contexts skip it.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20180516190512_Add_TableauDataSource_OwnerUsername")]
    public class Add_TableauDataSource_OwnerUsername : Migration
    {
        /// <summary>
        /// Makes a single schema change. It adds a column and rewrites no existing rows, so on a
        /// populated table every existing data source row ends up with OwnerUsername set to NULL
        /// until application code fills it in.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // nullable: true lets the column be added to a table that already has rows without
            // supplying a default value. maxLength 256 matches the OwnerUsername property declared
            // for TableauDataSource in BuildTargetModel below. If one of the two changes without
            // the other, the next model comparison reports a spurious difference.
            migrationBuilder.AddColumn<string>(
                name: "OwnerUsername",
                table: "tableaudatasource",
                maxLength: 256,
                nullable: true);
        }

        /// <summary>
        /// Reverses Up exactly: it removes only the column that Up added and leaves every other
        /// table and column untouched.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every value stored in it. If Up runs again afterwards,
            // the column comes back empty, with NULL in every row.
            migrationBuilder.DropColumn(
                name: "OwnerUsername",
                table: "tableaudatasource");
        }

        /// <summary>
        /// Builds the full model as it should stand after this migration, and EF Core reads it as
        /// this migration's target model. Everything is addressed by string names, such as
        /// "Tableau.PowerTools.Server.Data.Models.Agent", so renaming or deleting a model class
        /// later has no effect on this method. The method first declares each entity's properties,
        /// key, indexes and table name, and then, in a second pass, the relationships between
        /// entities. The second pass can refer to any entity because all of them are declared by
        /// then.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // The model-wide ValueGenerationStrategy annotation makes Npgsql serial columns the
            // default for generated numeric keys. Entities whose Id has only ValueGeneratedOnAdd,
            // such as ColorPalette, fall back to this default, while others repeat the annotation
            // on the property itself. The ProductVersion annotation records the EF Core version
            // the model was written against.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn)
                .HasAnnotation("ProductVersion", "1.1.2");

            // Agent rows are tied one-to-one to a server through ServerId; the relationship itself
            // is declared in the second pass of this method.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // ValueGeneratedOnAdd together with SerialColumn means the database assigns Id
                    // on insert. Entities start with Id 0, the int default, until they are saved.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<bool>("IsConnected");

                    b.Property<Guid>("Key");

                    b.Property<DateTime>("LastCommunicationTimestampUtc");

                    // IsRequired on a string makes the column NOT NULL, and HasMaxLength bounds
                    // its length. A string property with neither setting, such as ServerCpu.Name,
                    // becomes a nullable column with no length limit.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(512);

                    b.Property<DateTime>("RegisteredTimestampUtc");

                    b.Property<int>("ServerId");

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasMaxLength(4000);

                    b.HasKey("Id");

                    // The unique index on ServerId is what enforces the one-to-one link: a second
                    // agent row with the same ServerId fails on insert. Every other HasIndex call
                    // in this model is non-unique.
                    b.HasIndex("ServerId")
                        .IsUnique();

                    b.ToTable("agent");
                });

            // The palette itself stores only a name. Its colors live in colorswatch rows that
            // point back to it through ColorPaletteId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("colorpalette");
                });

            // Index is a byte, so a swatch's position within its palette is limited to 0–255.
            // Nothing in this model makes a (ColorPaletteId, Index) pair unique, so two swatches
            // in one palette can share an index.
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

            // All the totals are non-nullable longs, so every row carries a value for each of
            // them, with 0 as the CLR default. The row is keyed to a project and a date through
            // TableauProjectId and DateUtc, but only TableauProjectId is indexed.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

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

            // Incident keeps its links to an environment, a server and a process as nullable ints,
            // so an incident may reference any combination of the three, or none of them.
            // ArchiveInvalidatedTimestampUtc is a required DateTime, while ArchivedTimestampUtc is
            // nullable, so only the second one can be missing.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<DateTime?>("ArchivedTimestampUtc");

                    b.Property<DateTime?>("ClosedTimestampUtc");

                    // Description is capped at 512 characters, while Details has no length limit.
                    b.Property<string>("Description")
                        .HasMaxLength(512);

                    b.Property<string>("Details");

                    b.Property<DateTime?>("EndTimestampUtc");

                    b.Property<int?>("ServerEnvironmentId");

                    b.Property<int?>("ServerId");

                    // Severity and Type are stored as bytes, so each of them holds a value from 0
                    // to 255.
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

            // Server belongs to exactly one ServerEnvironment: ServerEnvironmentId is a
            // non-nullable int, and the relationship below cascades deletes from the environment.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    // A required ArchiveInvalidatedTimestampUtc appears on most of the long-lived
                    // entities in this model (Server, ServerEnvironment, Incident, TableauSite,
                    // TableauView and others). Each such row must hold a DateTime value, which is
                    // DateTime.MinValue if the code never sets it.
                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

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

                    b.Property<bool>("PendingDeletion");

                    b.Property<int>("ServerEnvironmentId");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("server");
                });

            // ServerEnvironment is the root of most of the cascade chains declared below. Sites,
            // servers, domains, data queries and VizQL sessions all hang off it through required
            // keys that cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ApiUsername")
                        .HasMaxLength(512);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    // The CLR property CurrentTableauVersionValue is stored in a column named
                    // CurrentTableauVersion. Queries written against the column name in SQL must
                    // use the shorter name.
                    b.Property<decimal>("CurrentTableauVersionValue")
                        .HasColumnName("CurrentTableauVersion");

                    // The two byte[] properties have no IsRequired, so both columns accept NULL.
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

                    b.Property<bool>("PendingDeletion");

                    b.Property<string>("RepoDatabase")
                        .HasMaxLength(512);

                    // RepoPort is an int?, so an environment can exist with no repository port
                    // stored, alongside the optional RepoServer, RepoDatabase and RepoUsername
                    // strings.
                    b.Property<int?>("RepoPort");

                    b.Property<string>("RepoServer")
                        .HasMaxLength(512);

                    b.Property<string>("RepoUsername")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("serverenvironment");
                });

            // BackgrounderTask requires ServerId, Status, Type, TableauTaskId and ProcessIndex.
            // Its start time, end time and error message are optional, so a row can be written
            // before the task has started or finished.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<DateTime?>("ArchivedTimestampUtc");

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

            // Each row links one Incident to one ExtractRefresh. Both keys are required, and both
            // relationships below cascade, so deleting either side deletes the link row.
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

            // ExtractRefresh must reference a BackgrounderTask through TaskId, while SiteId is
            // optional. TableauEntityName is required and limited to 256 characters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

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

            // GatewayRequest is the widest table in this model. Only ServerId is a required
            // foreign key; the site, view and VizQL session links are nullable longs.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<DateTime?>("ArchivedTimestampUtc");

                    b.Property<DateTime>("EndTimestampUtc");

                    // HttpMethod and Url are required but have no length limit, unlike most
                    // strings in this model.
                    b.Property<string>("HttpMethod")
                        .IsRequired();

                    // The byte[] properties IPAddressValue and XForwardedForIPAddressValue are
                    // stored in columns named IPAddress and XForwardedForIPAddress.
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

                    b.Property<string>("TableauUserDomain")
                        .HasMaxLength(256);

                    b.Property<string>("TableauUsername")
                        .HasMaxLength(256);

                    b.Property<long?>("TableauViewId");

                    b.Property<string>("Url")
                        .IsRequired();

                    b.Property<byte>("ViewRequestType");

                    b.Property<short>("VizQLRequestType");

                    b.Property<long?>("VizQLSessionId");

                    b.Property<byte[]>("XForwardedForIPAddressValue")
                        .HasColumnName("XForwardedForIPAddress");

                    // Each of the four foreign-key columns (ServerId, TableauSiteId, TableauViewId
                    // and VizQLSessionId) gets its own non-unique index. There is no composite
                    // index.
                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.HasIndex("TableauSiteId");

                    b.HasIndex("TableauViewId");

                    b.HasIndex("VizQLSessionId");

                    b.ToTable("gatewayrequest");
                });

            // Only ServerId, TimestampUtc and Type are required. Every other value column and link
            // (CPU core, percentage, scalar value, network adapter, process) is nullable, so a
            // single row can carry any subset of them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime?>("ArchivedTimestampUtc");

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

            // ServerCpu belongs to one ServerSystemSpecs row through the required SystemSpecsId,
            // and is deleted with it.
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

            // ServerNetworkAdapter belongs to one ServerSystemSpecs row through the required
            // SystemSpecsId. Bandwidth is a non-nullable long.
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

            // ServerSystemSpecs is the parent of ServerCpu and ServerNetworkAdapter rows. The
            // ServerId index is not unique, so one server can have several specs rows, each with
            // an optional StartTimestampUtc.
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

            // Links one Incident to one TableauDataQueryExecution through two required long keys.
            // Both relationships cascade, so the link row goes away if either side is deleted.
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

            // Links one Incident to one GatewayRequest. Deleting the request or the incident
            // deletes the link row, as with the other incident context tables.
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

            // Hash is required and limited to 32 characters, QueryText is required with no length
            // limit, and EnvironmentId is required. ConnectionId is optional, so a query can be
            // stored without a known data connection.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<long?>("ConnectionId");

                    b.Property<string>("DataSourceAttributes");

                    b.Property<string>("DataSourceCaption")
                        .HasMaxLength(256);

                    b.Property<string>("DataSourceName")
                        .HasMaxLength(256);

                    b.Property<int>("EnvironmentId");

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

            // TableauDataQueryExecution requires ServerId, the start and end timestamps and
            // ResultCount. Its links to a gateway request, a query and a VizQL session are all
            // nullable longs, so an execution can be recorded before those rows exist.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<DateTime?>("ArchivedTimestampUtc");

                    b.Property<DateTime>("EndTimestampUtc");

                    b.Property<long?>("GatewayRequestId");

                    b.Property<long?>("QueryId");

                    b.Property<long>("ResultCount");

                    b.Property<int>("ServerId");

                    b.Property<DateTime>("StartTimestampUtc");

                    b.Property<string>("TableauRequestId")
                        .HasMaxLength(100);

                    b.Property<long?>("VizQLSessionId");

                    b.HasKey("Id");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("QueryId");

                    b.HasIndex("ServerId");

                    b.HasIndex("VizQLSessionId");

                    b.ToTable("tableaudataqueryexecution");
                });

            // The key is the string property SerializedKey, stored in a column named Id and
            // limited to 2048 characters. Rows are therefore looked up by that string, not by a
            // number, and RunningIncidentId optionally points at an Incident.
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

            // TempProtocolConstruct requires ServerId, CreatedTimestampUtc and StartTimestampUtc.
            // Its protocol, session, process, thread and request identifiers are all optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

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

            // TempRequestView has a required IsUsed flag and CreatedTimestampUtc on each row,
            // along with a TimestampUtc. The view, workbook and site are stored as names and
            // content URLs, plus an optional TableauViewId that no relationship below points at.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedTimestampUtc");

                    b.Property<bool>("IsUsed");

                    b.Property<int>("ServerEnvironmentId");

                    b.Property<string>("SiteContentUrl")
                        .HasMaxLength(4000);

                    b.Property<string>("SiteName")
                        .HasMaxLength(256);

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

            // ServerEnvironmentId is a plain required int column in this entity: no index or
            // relationship is declared for it, so the database does not check it against
            // serverenvironment. Only TableauProcessId is indexed and related.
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

            // Pairs a username and domain with a TableauRequestId for one server. It has the same
            // IsUsed, CreatedTimestampUtc and TimestampUtc columns as the other Temp entities.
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

            // VizQLSession requires EnvironmentId, IsPopulated and Type. Its start and end times,
            // initial view, parent session and process are all optional.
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

                    // HasColumnName here repeats the property name, so the column is named exactly
                    // TableauUserDomain (and TableauUsername below), the same as the default would
                    // be.
                    b.Property<string>("TableauUserDomain")
                        .HasColumnName("TableauUserDomain")
                        .HasMaxLength(256);

                    b.Property<string>("TableauUsername")
                        .HasColumnName("TableauUsername")
                        .HasMaxLength(256);

                    b.Property<byte>("Type");

                    b.Property<string>("VizQLSessionId")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.HasIndex("InitialTableauViewId");

                    b.HasIndex("ParentVizQLSessionId");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("vizqlsession");
                });

            // TableauDataConnection must belong to a workbook through WorkbookId and is deleted
            // along with it. AttributesJson is capped at 2048 characters.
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

            // This entity's model must agree with Up: the OwnerUsername property declared further
            // down has the same 256-character limit and is nullable, just like the column that Up
            // adds.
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

                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name")
                        .HasMaxLength(256);

                    b.Property<string>("OwnerUserDomain")
                        .HasMaxLength(256);

                    // This is the property that this migration adds. It has no IsRequired, which
                    // matches nullable: true in Up, so data sources without an owner username stay
                    // valid.
                    b.Property<string>("OwnerUsername")
                        .HasMaxLength(256);

                    // ProjectId is optional and does not cascade, while TableauSiteId is required
                    // and cascades from TableauSite (see the relationships below).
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

            // TableauDomain must belong to one ServerEnvironment, and it stores Domain and Hash
            // strings limited to 256 and 32 characters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<string>("Domain")
                        .HasMaxLength(256);

                    b.Property<int>("EnvironmentId");

                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableaudomain");
                });

            // TableauProcess must belong to one Server through ServerId. Status is a byte (0–255)
            // and Type is a short; IsDeleted is a stored flag, not a removal.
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

            // Each history row must reference a TableauProcess through ProcessId. PID and
            // ParentPID are stored as non-nullable longs, while EndStatusCode and EndTimestampUtc
            // stay NULL until they are set.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("EndStatusCode");

                    b.Property<DateTime?>("EndTimestampUtc");

                    b.Property<long>("PID");

                    b.Property<long>("ParentPID");

                    b.Property<int>("ProcessId");

                    // StartArguments sets its column type explicitly to the PostgreSQL text type,
                    // which has no length limit, while StartCommand next to it is capped at 2048
                    // characters.
                    b.Property<string>("StartArguments")
                        .HasColumnType("text");

                    b.Property<string>("StartCommand")
                        .HasMaxLength(2048);

                    b.Property<DateTime>("StartTimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ProcessId");

                    b.ToTable("tableauprocesshistory");
                });

            // TableauProject must belong to a site through SiteId. The three external identifiers
            // (TableauParentProjectId, TableauProjectId and TableauProjectLuid) are all nullable.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name")
                        .HasMaxLength(256);

                    b.Property<long>("SiteId");

                    b.Property<Guid?>("TableauParentProjectId");

                    b.Property<int?>("TableauProjectId");

                    b.Property<Guid?>("TableauProjectLuid");

                    b.HasKey("Id");

                    b.HasIndex("SiteId");

                    b.ToTable("tableauproject");
                });

            // TableauSite must belong to a ServerEnvironment. Its projects, workbooks and data
            // sources cascade from it through their required keys, as declared below.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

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

            // TableauView must belong to a workbook through WorkbookId. Its external identifiers
            // (int? and Guid?) are optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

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

            // TableauWorkbook already carries OwnerUserDomain and OwnerUsername at 256 characters,
            // the same shape that this migration gives to TableauDataSource.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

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

            // A user must reference a ColorPalette through ColorPaletteId. All the login and
            // credential strings are nullable, with the length limits shown.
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

            // UserInRole is a join entity with its own Id key. Its RoleId and UserId indexes are
            // both non-unique, so the schema itself does not reject a repeated user/role pair.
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

            // The second pass of relationships starts here. Agent-to-Server is declared one-to-one
            // with WithOne, the foreign key sits on Agent, and deleting a server deletes its
            // agent.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithOne("Agent")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Each palette exposes a ColorSwatches collection. Deleting a palette deletes all of
            // its swatches.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany("ColorSwatches")
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // WithMany() with no argument means TableauProject has no navigation back to its
            // aggregates. The cascade still removes a project's daily aggregates when the project
            // is deleted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "TableauProject")
                        .WithMany()
                        .HasForeignKey("TableauProjectId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // All three of these relationships have nullable keys and no OnDelete, so they do not
            // cascade like the required links elsewhere in this method.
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

            // Worked chain: deleting one ServerEnvironment deletes its servers here. For each
            // server, the cascades below also delete its agent, its processes and their history,
            // its gateway requests, and the SlowViewIncidentContext rows of those requests.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany("Servers")
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a server deletes its background tasks. Through ExtractRefresh.Task and
            // ExtractFailureIncidentContext.ExtractRefresh, that deletion reaches the extract
            // refreshes and their incident links as well.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Incident exposes the ExtractFailureContexts collection. Both sides cascade into this
            // link table.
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

            // Site is optional and does not cascade; Task is required and cascades. Deleting a
            // site therefore leaves its extract refreshes in place, while deleting their task
            // removes them.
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

            // Only the Server relationship cascades. VizQLSession.Requests is the inverse
            // collection of the optional VizQLSessionId link.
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

            // Only ServerId cascades here. The network adapter and process links are optional and
            // declare no delete behavior.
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

            // ServerSystemSpecs exposes a Cpus collection, and CPUs cascade from their specs row.
            // That row in turn cascades from Server, as declared at the ServerSystemSpecs
            // relationship below.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("Cpus")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // ServerSystemSpecs exposes a NetworkAdapters collection, and deleting a specs row
            // deletes its adapters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("NetworkAdapters")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a server deletes its specs rows, and through them their CPUs and network
            // adapters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Incident exposes SlowQueryContexts. Deleting the incident or the query execution
            // removes the link row.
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

            // Incident exposes SlowViewContexts. Deleting the gateway request or the incident
            // removes the link row.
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

            // The Connection link is optional and does not cascade. The Environment link is
            // required and cascades, so deleting an environment deletes its stored data queries.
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

            // Only ServerId cascades. GatewayRequest.DataQueryExecutions is the inverse collection
            // of the optional GatewayRequestId link.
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

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                        .WithMany()
                        .HasForeignKey("VizQLSessionId");
                });

            // RunningIncident is optional and declares no delete behavior.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "RunningIncident")
                        .WithMany()
                        .HasForeignKey("RunningIncidentId");
                });

            // Deleting a server deletes its TempProtocolConstruct rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a ServerEnvironment deletes its TempRequestView rows.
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

            // Deleting a server deletes the username and request ID rows recorded for it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Only Environment cascades. The initial view, parent session and process links are
            // optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "InitialTableauView")
                        .WithMany()
                        .HasForeignKey("InitialTableauViewId");

                    // This self-reference lets one VizQLSession point at another as its parent. It
                    // declares no inverse collection and no cascade.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "ParentVizQLSession")
                        .WithMany()
                        .HasForeignKey("ParentVizQLSessionId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");
                });

            // TableauWorkbook exposes DataConnections, and deleting a workbook deletes its
            // connections.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("DataConnections")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // ProjectId stays optional, so a data source can exist without a project.
            // TableauSite.DataSources is the cascading inverse of the required TableauSiteId link.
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

            // Deleting a ServerEnvironment deletes its TableauDomain rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Server exposes AllTableauProcesses. Deleting a server deletes its processes, and the
            // next relationship carries that deletion on to their history rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("AllTableauProcesses")
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a TableauProcess deletes its TableauProcessHistory rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "Process")
                        .WithMany()
                        .HasForeignKey("ProcessId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // TableauSite exposes Projects. Deleting a site deletes its projects and, through
            // DailyAggregate's cascade, their daily aggregates.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Projects")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // ServerEnvironment exposes Sites. Deleting an environment deletes its sites, and
            // through them their projects, workbooks, views, data connections and data sources.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany("Sites")
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // TableauWorkbook exposes Views. Deleting a workbook deletes its views.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("Views")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // A workbook is reachable from both its project and its site. Only the required SiteId
            // link cascades; ProjectId is optional and declares no delete behavior.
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

            // With this cascade, deleting a ColorPalette also deletes every user whose
            // ColorPaletteId refers to it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Both links cascade, so deleting either a role or a user removes the matching
            // UserInRole rows.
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
