/*
 * Gives five aggregate columns of the tableaudataquery table a database default of zero, and
 * records the full entity model the context has once that change is in place. Up and Down each
 * send one raw SQL batch through MigrationBuilder.Sql: Up sets the defaults and Down drops them,
 * and neither touches column types or stored data. BuildTargetModel rebuilds every entity, column,
 * index and relationship of PostgresMasterServiceDbContext from string names. It first declares
 * columns, keys, indexes and tables for all entities, then makes a second pass that adds only
 * relationships. The model declares the same five properties as nullable and gives them no
 * default, so the zero default exists only in the SQL sent by Up.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Models;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// The DbContext attribute ties this migration to PostgresMasterServiceDbContext, so only that
    /// context's migrator discovers it. The id in the Migration attribute is the value recorded in
    /// the migrations history table. Ids are compared as text, so the leading digit prefix decides
    /// where this step falls among the context's other migrations.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20200128175850_SetTableauDataQueryAggregateFieldDefaultValues")]
    public class SetTableauDataQueryAggregateFieldDefaultValues : Migration
    {
        /// <summary>
        /// Setting a column default rewrites no rows: NULLs already stored stay NULL, and only
        /// later inserts that leave a column out receive 0. The target model below gives these
        /// properties no default. Inserts made through EF Core therefore still name each column and
        /// pass the entity's value, null included, so the new default mainly affects inserts that
        /// omit the columns, such as hand-written SQL.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The table name is unquoted, so PostgreSQL folds it to lowercase, which matches the
            // name given by ToTable. Each column name is double quoted (written as doubled quotes
            // inside the verbatim string). Without the quotes, AvgExecutionDuration would fold to
            // avgexecutionduration and name a column that does not exist. The literal 0 is
            // converted to each column's type, giving 0 for the double precision columns and 0 for
            // the bigint columns.
            migrationBuilder.Sql(
@"
ALTER TABLE public.tableaudataquery
    ALTER COLUMN ""AvgExecutionDuration"" SET DEFAULT 0;

ALTER TABLE public.tableaudataquery
    ALTER COLUMN ""AvgReturnedRows"" SET DEFAULT 0;

ALTER TABLE public.tableaudataquery
    ALTER COLUMN ""TotalExecutionDuration"" SET DEFAULT 0;

ALTER TABLE public.tableaudataquery
    ALTER COLUMN ""TotalExecutions"" SET DEFAULT 0;

ALTER TABLE public.tableaudataquery
    ALTER COLUMN ""TotalReturnedRows"" SET DEFAULT 0;
");
        }

        /// <summary>
        /// Reverses Up by removing the defaults from the same five columns. Values already stored
        /// stay as they are, including zeros that came from the default. Only inserts made after
        /// the rollback that omit these columns get NULL again, which the columns allow because the
        /// model declares them nullable.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {

            // The statements mirror Up one for one, with the same quoting, so a column added to or
            // removed from one batch needs the matching change in the other.
            migrationBuilder.Sql(
@"
ALTER TABLE public.tableaudataquery
    ALTER COLUMN ""AvgExecutionDuration"" DROP DEFAULT;

ALTER TABLE public.tableaudataquery
    ALTER COLUMN ""AvgReturnedRows"" DROP DEFAULT;

ALTER TABLE public.tableaudataquery
    ALTER COLUMN ""TotalExecutionDuration"" DROP DEFAULT;

ALTER TABLE public.tableaudataquery
    ALTER COLUMN ""TotalExecutions"" DROP DEFAULT;

ALTER TABLE public.tableaudataquery
    ALTER COLUMN ""TotalReturnedRows"" DROP DEFAULT;
");
        }

        /// <summary>
        /// Describes the model in effect once this migration has run. Entities are named by strings
        /// and their properties are declared through generic Property&lt;T&gt; calls, so this
        /// method refers to no CLR model class. Relationships are declared in a separate second
        /// pass near the end of the method, after every entity's columns, keys and indexes.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // SerialColumn makes every key marked ValueGeneratedOnAdd an auto-incrementing column:
            // serial for the int keys and bigserial for the long keys. The maximum identifier
            // length of 63 matches PostgreSQL's limit, so EF Core shortens any generated index or
            // constraint name longer than that.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn)
                .HasAnnotation("ProductVersion", "2.2.6-servicing-10079")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Agent is the dependent side of a one-to-one link with Server, declared in the
            // relationship pass further down.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("IsConnected");

                    // Guid maps to a uuid column; because Guid is a non-nullable value type, the
                    // column is NOT NULL.
                    b.Property<System.Guid>("Key");

                    b.Property<System.DateTime>("LastCommunicationTimestampUtc");

                    // IsRequired with HasMaxLength(512) gives a NOT NULL varchar(512). A longer
                    // value is rejected by PostgreSQL when saved; EF Core does not truncate it.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(512);

                    b.Property<System.DateTime>("RegisteredTimestampUtc");

                    b.Property<int>("ServerId");

                    // The URL is required and capped at 4000 characters, the same cap used for the
                    // content URL columns of other entities.
                    b.Property<string>("Url")
                        .IsRequired()
                        .HasMaxLength(4000);

                    b.HasKey("Id");

                    // The unique index on ServerId backs the one-to-one relationship, so inserting
                    // a second Agent for the same server fails with a unique violation.
                    b.HasIndex("ServerId")
                        .IsUnique();

                    b.ToTable("agent");
                });

            // ColorPalette holds only a name. Its swatches point to it through
            // ColorSwatch.ColorPaletteId, and both ColorSwatch and User rows are deleted with the
            // palette by cascades declared further down.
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

                    // Index is a byte, which Npgsql stores as smallint because PostgreSQL has no
                    // one-byte integer type. No unique index covers Index together with
                    // ColorPaletteId, so two swatches of one palette may share an index.
                    b.Property<byte>("Index");

                    b.HasKey("Id");

                    // This plain index serves the cascading relationship to ColorPalette and
                    // lookups by palette.
                    b.HasIndex("ColorPaletteId");

                    b.ToTable("colorswatch");
                });

            // Per-day totals for a TableauProject. Every total is a non-nullable bigint, so each
            // row must supply all five sums; the units appear only in the property names.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    // No unique index covers DateUtc with TableauProjectId, so the schema allows
                    // several rows for the same project and date.
                    b.Property<System.DateTime>("DateUtc");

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

            // Stands alone, with no relationships and no index beyond the key. MigrationId is
            // required and has no length cap, so it becomes a text NOT NULL column.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DataMigrationHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // TimeSpan maps to a PostgreSQL interval column.
                    b.Property<System.TimeSpan>("Elapsed");

                    b.Property<bool>("IsFinalized");

                    b.Property<bool>("IsInitialized");

                    b.Property<string>("MigrationId")
                        .IsRequired();

                    b.Property<string>("State");

                    b.HasKey("Id");

                    b.ToTable("datamigrationhistory");
                });

            // GatewayRequestId and ViewId are plain nullable longs with no relationship declared
            // below. The database therefore enforces no foreign key on them, and deleting the rows
            // they name leaves these values in place.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.GatewayRequestJournalEntry", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("Action");

                    // Duration is a TimeSpan stored as interval here, while GatewayRequest stores
                    // its own Duration as a bigint.
                    b.Property<System.TimeSpan>("Duration");

                    b.Property<long?>("GatewayRequestId");

                    b.Property<System.DateTime>("InsertedAtUtc");

                    b.Property<long?>("ViewId");

                    b.HasKey("Id");

                    b.ToTable("gatewayrequestjournalentry");
                });

            // An Incident may point at a ServerEnvironment, a Server and a TableauProcess. All
            // three keys are nullable and indexed, and none of their relationships declared below
            // sets a cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    // ArchiveInvalidatedTimestampUtc is required, while ArchivedTimestampUtc,
                    // ClosedTimestampUtc and EndTimestampUtc are nullable and stay NULL until set.
                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<System.DateTime?>("ArchivedTimestampUtc");

                    b.Property<System.DateTime?>("ClosedTimestampUtc");

                    b.Property<string>("Description")
                        .HasMaxLength(512);

                    // Details has no length cap, so it becomes unbounded text, while Description
                    // and Trigger are capped at 512 characters.
                    b.Property<string>("Details");

                    b.Property<System.DateTime?>("EndTimestampUtc");

                    b.Property<int?>("ServerEnvironmentId");

                    b.Property<int?>("ServerId");

                    // Severity and Type are bytes stored as smallint; the model places no range
                    // check on them.
                    b.Property<byte>("Severity");

                    b.Property<System.DateTime>("StartTimestampUtc");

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

            // Role holds only a name. Users are linked to it through UserInRole rows, which are
            // deleted with their role.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Role", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("role");
                });

            // Server requires a ServerEnvironmentId; the index on it serves the cascading
            // relationship to ServerEnvironment.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

                    // ColorPaletteIndex is a plain smallint with no relationship to ColorPalette.
                    b.Property<byte>("ColorPaletteIndex");

                    b.Property<byte>("CurrentTableauPlatform");

                    b.Property<string>("Description")
                        .HasMaxLength(2048);

                    b.Property<string>("HostName")
                        .IsRequired()
                        .HasMaxLength(512);

                    // The property is IsInitialNode but the column is IsPrimary. Raw SQL must use
                    // the column name "IsPrimary", while LINQ queries use the property name.
                    b.Property<bool>("IsInitialNode")
                        .HasColumnName("IsPrimary");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(512);

                    b.Property<bool>("PendingDeletion");

                    b.Property<int>("ServerEnvironmentId");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("server");
                });

            // Deleting an environment cascades to its servers, sites, domains, data queries, VizQL
            // sessions and TempRequestView rows. Through the servers, the delete then reaches
            // their agents, processes and monitoring rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ApiUsername")
                        .HasMaxLength(512);

                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

                    // The property CurrentTableauVersionValue is stored in column
                    // CurrentTableauVersion as decimal(18,2): at most 16 digits before the point
                    // and 2 after. PostgreSQL rounds extra decimals on save, so 10.125 is stored
                    // as 10.13.
                    b.Property<decimal>("CurrentTableauVersionValue")
                        .HasColumnName("CurrentTableauVersion")
                        .HasColumnType("decimal(18,2)");

                    // Both encrypted values are byte arrays stored as nullable bytea with no
                    // length limit.
                    b.Property<byte[]>("EncryptedApiPassword");

                    b.Property<byte[]>("EncryptedRepoPassword");

                    // GatewayUrl, Identifier and Name are the required strings. Their NOT NULL
                    // columns reject a null, but nothing in the model rejects an empty string.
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

                    // RepoPort is a nullable int, so a missing port is stored as NULL, not 0.
                    b.Property<int?>("RepoPort");

                    b.Property<string>("RepoServer")
                        .HasMaxLength(512);

                    b.Property<string>("RepoUsername")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("serverenvironment");
                });

            // BackgrounderTask rows require a Server and are deleted with it. An ExtractRefresh
            // can be attached one-to-one through the relationship declared further down.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<System.DateTime?>("ArchivedTimestampUtc");

                    // DurationMilliseconds maps to column Duration and is marked
                    // ValueGeneratedOnAddOrUpdate. EF Core therefore treats the database as the
                    // source of this value on both insert and update, and reads it back after
                    // saving instead of writing the property.
                    b.Property<long?>("DurationMilliseconds")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnName("Duration");

                    b.Property<System.DateTime?>("EndTimestampUtc");

                    b.Property<string>("ErrorMessage");

                    b.Property<string>("Name")
                        .HasMaxLength(256);

                    b.Property<int>("ProcessIndex");

                    b.Property<int>("ServerId");

                    b.Property<System.DateTime?>("StartTimestampUtc");

                    b.Property<int>("Status");

                    // TableauTaskId is a plain int with no relationship, distinct from the
                    // generated Id key.
                    b.Property<int>("TableauTaskId");

                    b.Property<int>("Type");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("backgroundertask");
                });

            // A link row between an Incident and an ExtractRefresh. Both foreign keys cascade, so
            // the row goes when either side is deleted, and no unique index stops the same pair
            // from being stored twice.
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

            // ExtractRefresh belongs to one BackgrounderTask, and SiteId may be NULL.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<long?>("SiteId");

                    // TableauEntityId and TableauSiteEntityId are plain longs with no
                    // relationship, unlike SiteId, which is a real foreign key to TableauSite.
                    b.Property<long>("TableauEntityId");

                    b.Property<string>("TableauEntityName")
                        .IsRequired()
                        .HasMaxLength(256);

                    b.Property<int>("TableauEntityType");

                    b.Property<long>("TableauSiteEntityId");

                    b.Property<long>("TaskId");

                    b.HasKey("Id");

                    b.HasIndex("SiteId");

                    // The unique index on TaskId enforces at most one ExtractRefresh per
                    // BackgrounderTask, matching the one-to-one relationship declared below.
                    b.HasIndex("TaskId")
                        .IsUnique();

                    b.ToTable("extractrefresh");
                });

            // GatewayRequest must have a Server and is deleted with it. It may also point at a
            // site, a view and a VizQL session, and the relationships below set no cascade on
            // those.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<System.DateTime?>("ArchivedTimestampUtc");

                    // Duration here is a bigint, while the journal entities store durations as
                    // interval.
                    b.Property<long>("Duration");

                    b.Property<System.DateTime>("EndTimestampUtc");

                    // HttpMethod and Url are required but uncapped, so both become text NOT NULL.
                    b.Property<string>("HttpMethod")
                        .IsRequired();

                    // IPAddressValue and XForwardedForIPAddressValue are byte arrays stored in
                    // columns IPAddress and XForwardedForIPAddress. The model does not limit their
                    // length, and both may be NULL.
                    b.Property<byte[]>("IPAddressValue")
                        .HasColumnName("IPAddress");

                    b.Property<System.DateTime?>("NewestVizQLSessionTimestamp");

                    b.Property<int>("Port");

                    b.Property<long>("RequestContentLength");

                    b.Property<byte>("RequestType");

                    b.Property<int>("ResponseCode");

                    b.Property<long>("ResponseContentLength");

                    b.Property<int>("ServerId");

                    b.Property<System.DateTime>("StartTimestampUtc");

                    // TableauRequestId is capped at 100 characters, the same cap used on every
                    // request id column in this model.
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

                    // VizQLRequestType is a short, while RequestType and ViewRequestType are
                    // bytes; all three are stored as smallint.
                    b.Property<short>("VizQLRequestType");

                    b.Property<long?>("VizQLSessionId");

                    b.Property<byte[]>("XForwardedForIPAddressValue")
                        .HasColumnName("XForwardedForIPAddress");

                    b.HasKey("Id");

                    // Each foreign key column gets its own plain index: ServerId, TableauSiteId,
                    // TableauViewId and VizQLSessionId.
                    b.HasIndex("ServerId");

                    b.HasIndex("TableauSiteId");

                    b.HasIndex("TableauViewId");

                    b.HasIndex("VizQLSessionId");

                    b.ToTable("gatewayrequest");
                });

            // PerformanceValue samples require a Server and may be narrowed to a network adapter
            // or a process. Only the ServerId relationship cascades.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime?>("ArchivedTimestampUtc");

                    // CpuCoreNumber is a plain nullable int with no relationship to ServerCpu,
                    // unlike ServerNetworkAdapterId.
                    b.Property<int?>("CpuCoreNumber");

                    // Percentage and ScalarValue are decimal(18,4): 14 digits before the point and
                    // 4 after. A value of 12.34567 is stored as 12.3457, and any value of 10^14 or
                    // more fails with a numeric overflow.
                    b.Property<decimal?>("Percentage")
                        .HasColumnType("decimal(18,4)");

                    b.Property<decimal?>("ScalarValue")
                        .HasColumnType("decimal(18,4)");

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

            // ServerCpu rows belong to a ServerSystemSpecs row through SystemSpecsId and are
            // deleted with it.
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

            // Network adapters also belong to a ServerSystemSpecs row and cascade with it.
            // PerformanceValue rows may reference them through a relationship that has no cascade.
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

            // ServerSystemSpecs belongs to a Server and owns its CPUs and adapters. The index on
            // ServerId is not unique, so one server can have several spec rows.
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

            // Links an Incident to a TableauDataQueryExecution; both sides cascade, so the row is
            // removed when either is deleted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<long>("IncidentId");

                    b.Property<long>("TableauDataQueryExecutionId");

                    b.HasKey("Id");

                    b.HasIndex("IncidentId");

                    b.HasIndex("TableauDataQueryExecutionId");

                    b.ToTable("slowqueryincidentcontext");
                });

            // Links an Incident to a GatewayRequest, with cascades from both. Deleting a Server
            // removes its gateway requests, and with them these context rows.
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

            // The table that Up alters. Its five aggregate properties are nullable here and carry
            // no HasDefaultValue, so the model still allows NULL and records nothing of the zero
            // default.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

                    // AvgExecutionDuration and TotalExecutionDuration are double precision;
                    // AvgReturnedRows, TotalExecutions and TotalReturnedRows are bigint. After Up
                    // has run, a raw INSERT that omits TotalExecutions stores 0 there instead of
                    // NULL.
                    b.Property<double?>("AvgExecutionDuration");

                    b.Property<long?>("AvgReturnedRows");

                    b.Property<long?>("ConnectionId");

                    b.Property<string>("DataSourceAttributes");

                    b.Property<int>("EnvironmentId");

                    // Hash is capped at 32 characters and has no index, unique or otherwise, so
                    // duplicate hashes are allowed.
                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.Property<System.DateTime?>("LastExecutedTimestampUtc");

                    b.Property<string>("ProtocolAttributes");

                    // QueryText is required and uncapped, so it becomes text NOT NULL.
                    b.Property<string>("QueryText")
                        .IsRequired();

                    b.Property<double?>("TotalExecutionDuration");

                    b.Property<long?>("TotalExecutions");

                    b.Property<long?>("TotalReturnedRows");

                    b.HasKey("Id");

                    // ConnectionId is optional and indexed for its relationship to
                    // TableauDataConnection, which sets no cascade.
                    b.HasIndex("ConnectionId");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableaudataquery");
                });

            // Each execution requires a Server, whose relationship cascades. QueryId,
            // GatewayRequestId and VizQLSessionId are optional and have no cascade, so the
            // database refuses to delete a TableauDataQuery that executions still reference.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<System.DateTime?>("ArchivedTimestampUtc");

                    b.Property<System.DateTime>("EndTimestampUtc");

                    b.Property<long?>("GatewayRequestId");

                    b.Property<long?>("QueryId");

                    // ResultCount is a required bigint, so every execution row carries a count
                    // even when no rows came back.
                    b.Property<long>("ResultCount");

                    b.Property<int>("ServerId");

                    b.Property<System.DateTime>("StartTimestampUtc");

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

            // A staging row tied to a Server and deleted with it. QueryHash is a bigint with no
            // index, unlike the 32-character string Hash columns elsewhere.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempBeginQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedTimestampUtc");

                    b.Property<long?>("ProcessId");

                    // ProtocolId is capped at 50 characters here but at 512 in
                    // TempProtocolConstruct.
                    b.Property<string>("ProtocolId")
                        .HasMaxLength(50);

                    b.Property<long>("QueryHash");

                    b.Property<string>("QueryText")
                        .IsRequired();

                    b.Property<int>("ServerId");

                    b.Property<System.DateTime>("TimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tempbeginquery");
                });

            // Unlike most entities with a ServerId, ServerId here has neither an index nor a
            // relationship. Only RunningIncidentId links out, to Incident, without a cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedTimestampUtc");

                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.Property<long?>("RunningIncidentId");

                    b.Property<int>("ServerId");

                    b.Property<int?>("TableauProcessId");

                    b.Property<System.DateTime?>("TriggerEndTimestampUtc");

                    // TriggerHash is uncapped text, while Hash is limited to 32 characters.
                    b.Property<string>("TriggerHash");

                    b.Property<System.DateTime?>("TriggerStartTimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("RunningIncidentId");

                    b.ToTable("temphardwaretriggerstate");
                });

            // Staging rows tied to a Server and deleted with it. ProcessId and ThreadId are plain
            // nullable longs with no relationship.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedTimestampUtc");

                    b.Property<string>("DataSourceAttributes");

                    b.Property<long?>("ProcessId");

                    b.Property<string>("ProtocolAttributes");

                    b.Property<string>("ProtocolId")
                        .HasMaxLength(512);

                    b.Property<int>("ServerId");

                    b.Property<string>("SessionId")
                        .HasMaxLength(512);

                    b.Property<System.DateTime>("StartTimestampUtc");

                    b.Property<string>("TableauRequestId")
                        .HasMaxLength(100);

                    b.Property<long?>("ThreadId");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tempprotocolconstruct");
                });

            // Tied to a ServerEnvironment rather than a Server, with an optional link to
            // TableauView. The IsUsed flag is required but not indexed.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedTimestampUtc");

                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.Property<bool>("IsUsed");

                    b.Property<int>("ServerEnvironmentId");

                    b.Property<string>("SiteContentUrl")
                        .HasMaxLength(4000);

                    b.Property<string>("SiteName")
                        .HasMaxLength(256);

                    b.Property<string>("TableauRequestId")
                        .HasMaxLength(100);

                    b.Property<long?>("TableauViewId");

                    b.Property<System.DateTime>("TimestampUtc");

                    b.Property<string>("ViewContentUrl")
                        .HasMaxLength(4000);

                    b.Property<string>("ViewName")
                        .HasMaxLength(256);

                    b.Property<string>("WorkbookContentUrl")
                        .HasMaxLength(4000);

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.HasIndex("TableauViewId");

                    b.ToTable("temprequestview");
                });

            // ServerEnvironmentId is required but, unlike in TempRequestView, has neither an index
            // nor a relationship here. Only TableauProcessId links out.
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

                    // VizQLSessionId is a string of up to 512 characters here, while in
                    // GatewayRequest and TableauDataQueryExecution it is a long foreign key.
                    b.Property<string>("VizQLSessionId")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("temprequestvizqlsession");
                });

            // Pairs a request id with a user name and domain for one Server, and is deleted with
            // that server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedTimestampUtc");

                    b.Property<bool>("IsUsed");

                    b.Property<int>("ServerId");

                    b.Property<string>("TableauRequestId")
                        .HasMaxLength(100);

                    b.Property<string>("TableauUserDomain")
                        .HasMaxLength(256);

                    b.Property<string>("TableauUsername")
                        .HasMaxLength(256);

                    b.Property<System.DateTime>("TimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("temptableauusernametableaurequestid");
                });

            // A session belongs to a ServerEnvironment and is deleted with it. It may point at an
            // initial view, a parent session and a process, none of which cascade, so the database
            // refuses to delete a parent session that child sessions still reference.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<System.DateTime?>("EndTimestampUtc");

                    b.Property<int>("EnvironmentId");

                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.Property<DateTime?>("InitialLoadEndTimestampUtc");

                    b.Property<long?>("InitialTableauViewId");

                    // InsertedAtTimeStampUtc is required and keeps its own casing of "TimeStamp";
                    // raw SQL must quote it exactly as written.
                    b.Property<DateTime>("InsertedAtTimeStampUtc");

                    b.Property<bool>("IsPopulated");

                    b.Property<long?>("ParentVizQLSessionId");

                    b.Property<DateTime?>("StartTimestampUtc");

                    b.Property<int?>("TableauProcessId");

                    // HasColumnName repeats the property name, so the column keeps that name; the
                    // only effect is the 256-character cap.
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

            // TableauDataConnection belongs to a TableauWorkbook and is deleted with it.
            // AttributesJson is capped at 2048 characters, and the model does not check that it
            // holds JSON.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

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

            // ExecutionId, QueryId and ViewId have no index and no relationship. The database
            // neither checks them nor removes these rows when the referenced execution, query or
            // view is deleted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataQueryExecutionJournalEntry", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("Action");

                    b.Property<System.TimeSpan>("Duration");

                    b.Property<long>("ExecutionId");

                    b.Property<System.DateTime>("InsertedAtUtc");

                    b.Property<long>("QueryId");

                    b.Property<long>("ReturnedRows");

                    b.Property<long?>("ViewId");

                    b.HasKey("Id");

                    b.ToTable("tableaudataqueryexecutionjournalentry");
                });

            // TableauSiteId is required and cascades with its site, while ProjectId is optional
            // and does not cascade. TableauDataSourceId and TableauDataSourceLuid are separate
            // nullable values, and neither is indexed.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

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

                    b.Property<string>("OwnerUsername")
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

            // Domains are stored per ServerEnvironment and removed with it; Hash is not indexed.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Domain")
                        .HasMaxLength(256);

                    b.Property<int>("EnvironmentId");

                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableaudomain");
                });

            // A process belongs to a Server through its AllTableauProcesses collection and is
            // deleted with it. Status (byte) and Type (short) are both stored as smallint.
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

            // History rows cascade with their TableauProcess. StartArguments is given column type
            // text explicitly, while StartCommand is capped at 2048 characters; PID and ParentPID
            // are bigint.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("EndStatusCode");

                    b.Property<DateTime?>("EndTimestampUtc");

                    b.Property<long>("PID");

                    b.Property<long>("ParentPID");

                    b.Property<int>("ProcessId");

                    b.Property<string>("StartArguments")
                        .HasColumnType("text");

                    b.Property<string>("StartCommand")
                        .HasMaxLength(2048);

                    b.Property<DateTime>("StartTimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ProcessId");

                    b.ToTable("tableauprocesshistory");
                });

            // Projects form a tree through the optional ParentProjectId self-reference, which has
            // no cascade, and belong to a TableauSite, which cascades.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name")
                        .HasMaxLength(256);

                    b.Property<long?>("ParentProjectId");

                    b.Property<long>("SiteId");

                    // TableauProjectId is a nullable int separate from the long Id key; it has no
                    // index and no relationship.
                    b.Property<int?>("TableauProjectId");

                    b.Property<System.Guid?>("TableauProjectLuid");

                    b.HasKey("Id");

                    b.HasIndex("ParentProjectId");

                    b.HasIndex("SiteId");

                    b.ToTable("tableauproject");
                });

            // Sites belong to a ServerEnvironment and are deleted with it. Their projects,
            // workbooks and data sources are removed in turn through the cascading relationships
            // below.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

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

                    b.Property<System.Guid?>("TableauSiteLuid");

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableausite");
                });

            // Views belong to a TableauWorkbook and are deleted with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<System.DateTime?>("ArchivedTimestampUtc");

                    b.Property<string>("ContentUrl")
                        .HasMaxLength(4000);

                    // ContentUrlViewSegment has no length cap, unlike the 4000-character
                    // ContentUrl.
                    b.Property<string>("ContentUrlViewSegment");

                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name")
                        .HasMaxLength(256);

                    b.Property<int?>("TableauViewId");

                    b.Property<System.Guid?>("TableauViewLuid");

                    // The four totals are nullable and have no default. Unlike the
                    // TableauDataQuery columns changed in Up, they start as NULL when an insert
                    // leaves them out.
                    b.Property<long?>("TotalQueries");

                    b.Property<double?>("TotalQueryTime");

                    b.Property<double?>("TotalRequestDuration");

                    b.Property<long?>("TotalRequests");

                    b.Property<long>("WorkbookId");

                    b.HasKey("Id");

                    b.HasIndex("WorkbookId");

                    b.ToTable("tableauview");
                });

            // Workbooks belong to a TableauSite, which cascades, and may belong to a
            // TableauProject, which does not. They own Views and DataConnections, and both cascade
            // from the workbook.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<string>("ContentUrl")
                        .HasMaxLength(4000);

                    b.Property<System.DateTime?>("CreatedTimestampUtc");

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

                    b.Property<System.Guid?>("TableauWorkbookLuid");

                    // The same four nullable totals as on TableauView, also without database
                    // defaults.
                    b.Property<long?>("TotalQueries");

                    b.Property<double?>("TotalQueryTime");

                    b.Property<double?>("TotalRequestDuration");

                    b.Property<long?>("TotalRequests");

                    b.Property<System.DateTime?>("UpdatedTimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("SiteId");

                    b.ToTable("tableauworkbook");
                });

            // Every user requires a ColorPaletteId, and the cascade declared below deletes a user
            // when that palette is deleted.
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

            // Join rows between User and Role, using a surrogate Id.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.UserInRole", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("RoleId");

                    b.Property<int>("UserId");

                    b.HasKey("Id");

                    // RoleId and UserId each get a non-unique index, and no unique index covers
                    // the pair, so the same user can be linked to the same role more than once.
                    b.HasIndex("RoleId");

                    b.HasIndex("UserId");

                    b.ToTable("userinrole");
                });

            // From here each block adds relationships only. OnDelete(Cascade) makes PostgreSQL
            // delete dependent rows with their principal. A HasOne without OnDelete on a nullable
            // key keeps EF Core's default for optional relationships: it clears the key only on
            // tracked entities and gives the database constraint no cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // WithOne with the foreign key on Agent makes this one-to-one, so deleting a
                    // Server deletes its Agent.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithOne("Agent")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    // Deleting a palette removes its swatches through the ColorSwatches
                    // collection.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany("ColorSwatches")
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    // WithMany() with no argument names no collection on TableauProject; the
                    // cascade still removes a project's aggregates when the project is deleted.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "TableauProject")
                        .WithMany()
                        .HasForeignKey("TableauProjectId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // None of these three set OnDelete. An incident referencing a server, environment or
            // process therefore keeps that row from being deleted, including when the delete comes
            // through a cascade from ServerEnvironment.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    // This cascade is the first step of the chain from ServerEnvironment to
                    // everything hanging off its servers.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany("Servers")
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    // Deleting a Server removes its tasks, and the ExtractRefresh cascade below
                    // then removes each task's refresh.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
                {
                    // Chain example: deleting a Server removes its BackgrounderTask rows, then
                    // each task's ExtractRefresh, then this context row, three cascades from one
                    // delete.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", "ExtractRefresh")
                        .WithMany()
                        .HasForeignKey("ExtractRefreshId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("ExtractFailureContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    // Site is optional and has no cascade, so deleting a TableauSite is refused
                    // while refreshes still point at it.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany()
                        .HasForeignKey("SiteId");

                    // The dependent type is named in HasForeignKey because WithOne leaves it
                    // ambiguous which side holds TaskId; ExtractRefresh is the side that holds it.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", "Task")
                        .WithOne("ExtractRefresh")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", "TaskId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    // Only the Server relationship cascades. The site, view and session keys below
                    // are optional and do not.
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

                    // Requests is the collection on VizQLSession; a session referenced by gateway
                    // requests cannot be deleted until they are removed or repointed.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                        .WithMany("Requests")
                        .HasForeignKey("VizQLSessionId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    // PerformanceValue rows go with their Server; the adapter and process links
                    // are optional and do not cascade.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    // SystemSpecs.Cpus is the collection side, and CPUs are removed with their
                    // spec row.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("Cpus")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    // SystemSpecs.NetworkAdapters is the collection side, and adapters are removed
                    // with their spec row.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("NetworkAdapters")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    // Spec rows are removed with their Server, which in turn removes their CPUs
                    // and adapters.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
                {
                    // SlowQueryContexts on Incident is the collection side; the context row also
                    // goes with the execution it names.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("SlowQueryContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", "TableauDataQueryExecution")
                        .WithMany()
                        .HasForeignKey("TableauDataQueryExecutionId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowViewIncidentContext", b =>
                {
                    // SlowViewContexts on Incident is the collection side; the context row also
                    // goes with its GatewayRequest.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", "GatewayRequest")
                        .WithMany()
                        .HasForeignKey("GatewayRequestId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("SlowViewContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    // Connection is optional and has no cascade; Environment cascades, so queries
                    // are removed with their ServerEnvironment.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", "Connection")
                        .WithMany()
                        .HasForeignKey("ConnectionId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
                {
                    // DataQueryExecutions on GatewayRequest is the collection side; only the
                    // Server link below cascades.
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

            // Staging rows are removed with their Server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempBeginQuery", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    // The RunningIncident link is optional and has no cascade, so an incident
                    // still named here cannot be deleted.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "RunningIncident")
                        .WithMany()
                        .HasForeignKey("RunningIncidentId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    // Staging rows are removed with their Server.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
                {
                    // Removed with their ServerEnvironment; the view link is optional and has no
                    // cascade.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "TableauView")
                        .WithMany()
                        .HasForeignKey("TableauViewId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
                {
                    // The process link is optional and has no cascade.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    // Removed with their Server.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
                    // Sessions are removed with their environment. The three optional links below,
                    // including the self-reference to a parent session, have no cascade.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    // DataConnections on TableauWorkbook is the collection side; connections are
                    // removed with their workbook.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("DataConnections")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    // Project is optional and has no cascade; the site link below cascades through
                    // the DataSources collection.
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
                    // Domains are removed with their ServerEnvironment.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    // Chain example: deleting a Server removes its TableauProcess rows, and the
                    // cascade below then removes each process's history rows.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("AllTableauProcesses")
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    // History rows are removed with their process.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "Process")
                        .WithMany()
                        .HasForeignKey("ProcessId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    // Both relationships use a collection named Projects, one on the parent
                    // project and one on the site. The parent link is optional and has no cascade.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "ParentProject")
                        .WithMany("Projects")
                        .HasForeignKey("ParentProjectId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Projects")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    // Sites are removed with their environment through the Sites collection.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany("Sites")
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    // Views are removed with their workbook.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("Views")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
                {
                    // Project is optional and has no cascade, so a project still holding workbooks
                    // cannot be deleted; the Site link below cascades.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "Project")
                        .WithMany("Workbooks")
                        .HasForeignKey("ProjectId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Workbooks")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    // Deleting a palette deletes every user that references it.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.UserInRole", b =>
                {
                    // Both links cascade, so a UserInRole row goes when either its role or its
                    // user is deleted.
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
