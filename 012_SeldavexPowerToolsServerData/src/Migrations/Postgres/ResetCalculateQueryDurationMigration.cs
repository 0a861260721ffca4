/*
 * Resets the per-query totals and averages stored in the tableaudataquery table on PostgreSQL, and
 * records the entity model as it stands after that reset. Up runs one raw SQL script. The script
 * drops the two descending indexes, drops and re-adds the five aggregate columns, rebuilds the
 * indexes on the new columns, and deletes the datamigrationhistory entry named
 * CalculateQueryAverages. Dropping the columns, rather than updating them, discards every stored
 * value, so existing rows read NULL afterwards. BuildTargetModel never touches the database; EF
 * Core reads it as this migration's target model, listing every entity, column, index and
 * relationship.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
  /// <summary>
  /// DbContext ties this migration to PostgresMasterServiceDbContext, so only that context's
  /// migrator applies it. The Migration id is the key written to the EF migrations history table,
  /// and ids are ordered as strings to decide when this step runs relative to the others.
  /// </summary>
  [DbContext(typeof(PostgresMasterServiceDbContext))]
  [Migration("20200224183856_ResetCalculateQueryDurationMigration")]
  public class ResetCalculateQueryDurationMigration : Migration
  {
    /// <summary>
    /// The script has preconditions: both named indexes and all five columns must already exist.
    /// None of the DROP INDEX or DROP COLUMN statements uses IF EXISTS, so if any of them is
    /// missing PostgreSQL raises an error on that statement. The indexes are dropped first and
    /// recreated last because each one is built on a column that is dropped and re-added in
    /// between.
    /// </summary>
    protected override void Up(MigrationBuilder migrationBuilder)
    {
      // Example: a row holding TotalExecutions 40 loses that value when the column is dropped. The
      // new column starts as NULL for that row, because ADD COLUMN without a default fills
      // existing rows with NULL. The later SET DEFAULT 0 only applies to rows inserted afterwards
      // that omit the column. The indexes sort DESC NULLS LAST, so rows that already have a
      // recomputed value come before reset rows. The closing delete removes every
      // datamigrationhistory row whose MigrationId is CalculateQueryAverages, since MigrationId is
      // not unique.
      migrationBuilder.Sql(@"Drop INDEX public.""IX_tableaudataquery_AvgExecutionDuration"";
DROP INDEX public.""IX_tableaudataquery_AvgReturnedRows"";

ALTER TABLE public.tableaudataquery DROP COLUMN ""TotalExecutions"";
ALTER TABLE public.tableaudataquery
    ADD COLUMN ""TotalExecutions"" bigint;
ALTER TABLE public.tableaudataquery
    ALTER COLUMN ""TotalExecutions"" SET DEFAULT 0;

ALTER TABLE public.tableaudataquery DROP COLUMN ""TotalReturnedRows"";
ALTER TABLE public.tableaudataquery
    ADD COLUMN ""TotalReturnedRows"" bigint;
ALTER TABLE public.tableaudataquery
    ALTER COLUMN ""TotalReturnedRows"" SET DEFAULT 0;

ALTER TABLE public.tableaudataquery DROP COLUMN ""AvgExecutionDuration"";
ALTER TABLE public.tableaudataquery
    ADD COLUMN ""AvgExecutionDuration"" double precision;
ALTER TABLE public.tableaudataquery
    ALTER COLUMN ""AvgExecutionDuration"" SET DEFAULT 0;

ALTER TABLE public.tableaudataquery DROP COLUMN ""AvgReturnedRows"";
ALTER TABLE public.tableaudataquery
    ADD COLUMN ""AvgReturnedRows"" bigint;
ALTER TABLE public.tableaudataquery
    ALTER COLUMN ""AvgReturnedRows"" SET DEFAULT 0;

ALTER TABLE public.tableaudataquery DROP COLUMN ""TotalExecutionDuration"";
ALTER TABLE public.tableaudataquery
    ADD COLUMN ""TotalExecutionDuration"" double precision;
ALTER TABLE public.tableaudataquery
    ALTER COLUMN ""TotalExecutionDuration"" SET DEFAULT 0;

CREATE INDEX ""IX_tableaudataquery_AvgExecutionDuration""
    ON public.tableaudataquery USING btree
    (""AvgExecutionDuration"" DESC NULLS LAST)
    TABLESPACE pg_default;

CREATE INDEX ""IX_tableaudataquery_AvgReturnedRows""
    ON public.tableaudataquery USING btree
    (""AvgReturnedRows"" DESC NULLS LAST)
    TABLESPACE pg_default;

delete from datamigrationhistory where ""MigrationId"" in ('CalculateQueryAverages');");
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {

    }

    /// <summary>
    /// Describes the full model after this migration, one entity block per table followed by the
    /// relationship blocks. Entities are named by string rather than by CLR type, so this method
    /// compiles without referencing the model classes.
    /// </summary>
    protected override void BuildTargetModel(ModelBuilder modelBuilder)
    {
      // SerialColumn makes Npgsql back generated integer keys with serial columns, meaning
      // database sequences. MaxIdentifierLength 63 is PostgreSQL's identifier limit, and EF Core
      // shortens generated key and index names to fit within it.
      modelBuilder
          .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn)
          .HasAnnotation("ProductVersion", "2.2.6-servicing-10079")
          .HasAnnotation("Relational:MaxIdentifierLength", 63);

      // One agent row per server. The unique ServerId index together with the WithOne relationship
      // makes this one-to-one.
      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
      {
        // ValueGeneratedOnAdd on the key means the database assigns Id on insert through the
        // serial strategy. EF reads the value back rather than sending one.
        b.Property<int>("Id")
                  .ValueGeneratedOnAdd();

        b.Property<bool>("IsConnected");

        b.Property<System.Guid>("Key");

        b.Property<System.DateTime>("LastCommunicationTimestampUtc");

        // IsRequired makes the column NOT NULL, and HasMaxLength limits it to 512 characters. A
        // longer name is rejected by the database on save.
        b.Property<string>("Name")
                  .IsRequired()
                  .HasMaxLength(512);

        b.Property<System.DateTime>("RegisteredTimestampUtc");

        b.Property<int>("ServerId");

        b.Property<string>("Url")
                  .IsRequired()
                  .HasMaxLength(4000);

        b.HasKey("Id");

        // This unique index stops a second agent being saved for the same ServerId. The insert
        // fails with a constraint error instead.
        b.HasIndex("ServerId")
                  .IsUnique();

        b.ToTable("agent");
      });

      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
      {
        b.Property<int>("Id")
                  .ValueGeneratedOnAdd();

        b.Property<string>("Name")
                  .HasMaxLength(512);

        b.HasKey("Id");

        b.ToTable("colorpalette");
      });

      // Swatches belong to one palette through ColorPaletteId. They are removed with the palette,
      // as declared in the relationship block.
      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
      {
        b.Property<int>("Id")
                  .ValueGeneratedOnAdd();

        b.Property<int>("Color");

        b.Property<int>("ColorPaletteId");

        // A byte property holds 0 to 255. Npgsql stores it in a smallint column because PostgreSQL
        // has no single-byte integer type.
        b.Property<byte>("Index");

        b.HasKey("Id");

        b.HasIndex("ColorPaletteId");

        b.ToTable("colorswatch");
      });

      // Per-date totals for one TableauProjectId. The long durations are whole milliseconds, so
      // sums of many runs do not overflow an int.
      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
      {
        b.Property<long>("Id")
                  .ValueGeneratedOnAdd();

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

      // Each row tracks the progress of one named data step, with percent complete, elapsed and
      // remaining time, and three lifecycle flags. Up deletes rows of this table by MigrationId.
      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DataMigrationHistory", b =>
      {
        b.Property<int>("Id")
                  .ValueGeneratedOnAdd();

        // TimeSpan properties are stored by Npgsql as PostgreSQL interval columns.
        b.Property<System.TimeSpan>("Elapsed");

        // Without HasColumnType, a decimal becomes an unconstrained numeric column here. It keeps
        // whatever precision the code writes.
        b.Property<decimal>("EstimatedPercentComplete");

        b.Property<System.TimeSpan>("EstimatedTimeRemaining");

        b.Property<bool>("IsCompleted");

        b.Property<bool>("IsFinalized");

        b.Property<bool>("IsInitialized");

        b.Property<System.DateTime>("LastUpdatedAtUtc");

        // MigrationId is required but has neither an index nor a unique constraint. Lookups by it
        // scan the table, and several rows may share one id.
        b.Property<string>("MigrationId")
                  .IsRequired();

        b.Property<string>("State");

        b.HasKey("Id");

        b.ToTable("datamigrationhistory");
      });

      // The model declares no relationship or index for this entity. GatewayRequestId and ViewId
      // are therefore plain nullable values that EF never resolves to other rows.
      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.GatewayRequestJournalEntry", b =>
      {
        b.Property<long>("Id")
                  .ValueGeneratedOnAdd();

        b.Property<int>("Action");

        b.Property<System.TimeSpan>("Duration");

        b.Property<long?>("GatewayRequestId");

        b.Property<System.DateTime>("InsertedAtUtc");

        b.Property<long?>("ViewId");

        b.HasKey("Id");

        b.ToTable("gatewayrequestjournalentry");
      });

      // An incident can point at an environment, a server and a process. Each link is optional,
      // and none of these three declares a delete behavior.
      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
      {
        b.Property<long>("Id")
                  .ValueGeneratedOnAdd();

        // ArchiveInvalidatedTimestampUtc is non-nullable, so every incident carries a value.
        // ArchivedTimestampUtc is nullable and may stay empty.
        b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

        b.Property<System.DateTime?>("ArchivedTimestampUtc");

        b.Property<System.DateTime?>("ClosedTimestampUtc");

        b.Property<string>("Description")
                  .HasMaxLength(512);

        b.Property<string>("Details");

        b.Property<System.DateTime?>("EndTimestampUtc");

        b.Property<int?>("ServerEnvironmentId");

        b.Property<int?>("ServerId");

        // Severity and Type are bytes, so each is limited to 0 to 255 and is stored as smallint.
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

      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Role", b =>
      {
        b.Property<int>("Id")
                  .ValueGeneratedOnAdd();

        b.Property<string>("Name")
                  .HasMaxLength(512);

        b.HasKey("Id");

        b.ToTable("role");
      });

      // Servers belong to one ServerEnvironment. They own their agent, processes, specs and
      // monitoring rows through the cascade relationships declared further down.
      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
      {
        b.Property<int>("Id")
                  .ValueGeneratedOnAdd();

        b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

        b.Property<byte>("ColorPaletteIndex");

        b.Property<byte>("CurrentTableauPlatform");

        b.Property<string>("Description")
                  .HasMaxLength(2048);

        b.Property<string>("HostName")
                  .IsRequired()
                  .HasMaxLength(512);

        // The property is IsInitialNode but the column is IsPrimary. LINQ queries use the property
        // name, while raw SQL must use IsPrimary.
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

      // Holds connection settings for one environment. The two byte[] passwords are stored as
      // bytea columns, and RepoPort is nullable, so an environment can exist without repository
      // settings.
      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
      {
        b.Property<int>("Id")
                  .ValueGeneratedOnAdd();

        b.Property<string>("ApiUsername")
                  .HasMaxLength(512);

        b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

        // The property CurrentTableauVersionValue maps to column CurrentTableauVersion as
        // decimal(18,2). That keeps two digits after the point: 12.5 is stored as 12.50, and
        // 12.345 is rounded by PostgreSQL on insert.
        b.Property<decimal>("CurrentTableauVersionValue")
                  .HasColumnName("CurrentTableauVersion")
                  .HasColumnType("decimal(18,2)");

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

        b.Property<int?>("RepoPort");

        b.Property<string>("RepoServer")
                  .HasMaxLength(512);

        b.Property<string>("RepoUsername")
                  .HasMaxLength(512);

        b.HasKey("Id");

        b.ToTable("serverenvironment");
      });

      // Tasks per server, removed when their server is removed. At most one ExtractRefresh can
      // hang off each task.
      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
      {
        b.Property<long>("Id")
                  .ValueGeneratedOnAdd();

        b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

        b.Property<System.DateTime?>("ArchivedTimestampUtc");

        // ValueGeneratedOnAddOrUpdate means EF never writes this column. After each insert or
        // update it reads the value back from the Duration column, so any value set in code is
        // ignored.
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

        b.Property<int>("TableauTaskId");

        b.Property<int>("Type");

        b.HasKey("Id");

        b.HasIndex("ServerId");

        b.ToTable("backgroundertask");
      });

      // Links one incident to one extract refresh. Deleting either side deletes the link row.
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

      // One refresh per BackgrounderTask, enforced by the unique TaskId index. SiteId is an
      // optional link to a site.
      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
      {
        b.Property<long>("Id")
                  .ValueGeneratedOnAdd();

        b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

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

        // With this unique index, a second ExtractRefresh for the same TaskId fails on save. That
        // keeps the WithOne relationship one-to-one.
        b.HasIndex("TaskId")
                  .IsUnique();

        b.ToTable("extractrefresh");
      });

      // One row per request seen at the gateway, owned by a server. Its site, view and
      // VizQLSession links are optional, so a request can be stored before those are known.
      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
      {
        b.Property<long>("Id")
                  .ValueGeneratedOnAdd();

        b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

        b.Property<System.DateTime?>("ArchivedTimestampUtc");

        b.Property<long>("Duration");

        b.Property<System.DateTime>("EndTimestampUtc");

        b.Property<string>("HttpMethod")
                  .IsRequired();

        // The IP address is a byte[] property in a bytea column named IPAddress. The forwarded-for
        // address below follows the same pattern.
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

        // short maps to a smallint column, so VizQLRequestType ranges from -32768 to 32767.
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

      // A single sample for a server. It may also be tied to a CPU core number, a network adapter
      // or a process, and each of these is nullable.
      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
      {
        b.Property<long>("Id")
                  .ValueGeneratedOnAdd();

        b.Property<System.DateTime?>("ArchivedTimestampUtc");

        b.Property<int?>("CpuCoreNumber");

        // decimal(18,4) keeps four decimal places and at most 14 digits before the point. 12.34567
        // is stored as 12.3457.
        b.Property<decimal?>("Percentage")
                  .HasColumnType("decimal(18,4)");

        b.Property<decimal?>("ScalarValue")
                  .HasColumnType("decimal(18,4)");

        b.Property<int>("ServerId");

        b.Property<int?>("ServerNetworkAdapterId");

        b.Property<int?>("TableauProcessId");

        b.Property<System.DateTime>("TimestampUtc");

        b.Property<byte>("Type");

        b.HasKey("Id");

        b.HasIndex("ServerId");

        b.HasIndex("ServerNetworkAdapterId");

        b.HasIndex("TableauProcessId");

        b.ToTable("performancevalue");
      });

      // CPU entries hang off one ServerSystemSpecs row through SystemSpecsId. They are deleted
      // with that row.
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

      // Network adapters hang off one ServerSystemSpecs row. PerformanceValue can reference one
      // through its optional ServerNetworkAdapterId.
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

      // A set of system specs belongs to one server. Only the index on ServerId is declared, so a
      // server can have several specs rows, for example with different StartTimestampUtc values.
      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
      {
        b.Property<int>("Id")
                  .ValueGeneratedOnAdd();

        b.Property<long>("Ram");

        b.Property<int>("ServerId");

        b.Property<System.DateTime?>("StartTimestampUtc");

        b.HasKey("Id");

        b.HasIndex("ServerId");

        b.ToTable("serversystemspecs");
      });

      // Links an incident to one query execution. Deleting either side removes the link.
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

      // Links an incident to one gateway request. Deleting either side removes the link.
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

      // The table that Up rewrites. The five aggregate properties here match the SQL column types:
      // double? for double precision and long? for bigint. Nullable types are needed because reset
      // rows hold NULL.
      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
      {
        b.Property<long>("Id")
                  .ValueGeneratedOnAdd();

        b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

        // AvgExecutionDuration is a double, but AvgReturnedRows below is a long. An average row
        // count stored here is therefore a whole number.
        b.Property<double?>("AvgExecutionDuration");

        b.Property<long?>("AvgReturnedRows");

        b.Property<long?>("ConnectionId");

        b.Property<string>("DataSourceAttributes");

        b.Property<int>("EnvironmentId");

        // Hash is limited to 32 characters, and it has no index in this model.
        b.Property<string>("Hash")
                  .HasMaxLength(32);

        b.Property<System.DateTime?>("LastExecutedTimestampUtc");

        b.Property<string>("ProtocolAttributes");

        b.Property<string>("QueryText")
                  .IsRequired();

        b.Property<double?>("TotalExecutionDuration");

        b.Property<long?>("TotalExecutions");

        b.Property<long?>("TotalReturnedRows");

        b.HasKey("Id");

        b.HasIndex("ConnectionId");

        // Only ConnectionId and EnvironmentId are indexed in this model. The two descending
        // aggregate indexes exist only through the raw SQL in Up, so model diffs neither see nor
        // manage them.
        b.HasIndex("EnvironmentId");

        b.ToTable("tableaudataquery");
      });

      // One run of a query. QueryId and GatewayRequestId are optional, so an execution row can
      // exist before or without its query and request.
      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
      {
        b.Property<long>("Id")
                  .ValueGeneratedOnAdd();

        b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

        b.Property<System.DateTime?>("ArchivedTimestampUtc");

        b.Property<System.DateTime>("EndTimestampUtc");

        b.Property<long?>("GatewayRequestId");

        b.Property<long?>("QueryId");

        // ResultCount is non-nullable, so every execution records a row count, even if it is 0.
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

      // A short-lived row per server, removed when its server is removed. QueryHash is a long
      // here, while TableauDataQuery keeps its Hash as a string.
      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempBeginQuery", b =>
      {
        b.Property<long>("Id")
                  .ValueGeneratedOnAdd();

        b.Property<System.DateTime>("CreatedTimestampUtc");

        b.Property<long?>("ProcessId");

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

      // Id is an int here, unlike the long keys of the high-volume tables. RunningIncidentId
      // optionally points at an Incident.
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

        b.Property<string>("TriggerHash");

        b.Property<System.DateTime?>("TriggerStartTimestampUtc");

        b.HasKey("Id");

        b.HasIndex("RunningIncidentId");

        b.ToTable("temphardwaretriggerstate");
      });

      // A per-server row holding protocol and session ids as strings of up to 512 characters.
      // ProcessId and ThreadId are nullable longs.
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

      // IsUsed is a plain flag on the row. The view and site are identified by content URLs of up
      // to 4000 characters, and TableauViewId is an optional link.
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

      // VizQLSessionId here is a string of up to 512 characters. In GatewayRequest and
      // TableauDataQueryExecution, by contrast, VizQLSessionId is a long foreign key to
      // VizQLSession.Id.
      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
      {
        b.Property<long>("Id")
                  .ValueGeneratedOnAdd();

        b.Property<System.DateTime>("CreatedTimestampUtc");

        b.Property<bool>("IsUsed");

        b.Property<int>("ServerEnvironmentId");

        b.Property<int?>("TableauProcessId");

        b.Property<string>("TableauRequestId")
                  .HasMaxLength(100);

        b.Property<System.DateTime>("TimestampUtc");

        b.Property<string>("VizQLSessionId")
                  .HasMaxLength(512);

        b.HasKey("Id");

        b.HasIndex("TableauProcessId");

        b.ToTable("temprequestvizqlsession");
      });

      // Rows pair a request id with a user name and domain for one server. They are deleted with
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

      // The string VizQLSessionId is a separate column from the long key Id. Other tables link to
      // Id, not to this string.
      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
      {
        b.Property<long>("Id")
                  .ValueGeneratedOnAdd();

        b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

        b.Property<System.DateTime?>("EndTimestampUtc");

        b.Property<int>("EnvironmentId");

        b.Property<string>("Hash")
                  .HasMaxLength(32);

        b.Property<System.DateTime?>("InitialLoadEndTimestampUtc");

        b.Property<long?>("InitialTableauViewId");

        b.Property<System.DateTime>("InsertedAtTimeStampUtc");

        b.Property<bool>("IsPopulated");

        // ParentVizQLSessionId points back into this same table, so sessions can form a chain of
        // parents. The link is optional.
        b.Property<long?>("ParentVizQLSessionId");

        b.Property<System.DateTime?>("StartTimestampUtc");

        b.Property<int?>("TableauProcessId");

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

      // Connections belong to a workbook and are deleted with it. AttributesJson is limited to
      // 2048 characters.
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

      // No relationship is declared for this entity. ExecutionId and QueryId are required longs
      // that EF does not tie to any other row.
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

      // Data sources belong to a site and are deleted with it. ProjectId is optional, and the Guid
      // Luid becomes a uuid column.
      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
      {
        b.Property<long>("Id")
                  .ValueGeneratedOnAdd();

        b.Property<string>("ContentUrl")
                  .HasMaxLength(4000);

        b.Property<System.DateTime?>("CreatedTimestampUtc");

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

        b.Property<System.Guid?>("TableauDataSourceLuid");

        b.Property<long>("TableauSiteId");

        b.Property<System.DateTime?>("UpdatedTimestampUtc");

        b.HasKey("Id");

        b.HasIndex("ProjectId");

        b.HasIndex("TableauSiteId");

        b.ToTable("tableaudatasource");
      });

      // One domain row per environment entry, deleted with its environment.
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

      // Processes belong to a server and are deleted with it. Status is a byte and Type a short.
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

      // History rows belong to a process and are deleted with it. PID and ParentPID are longs, and
      // EndStatusCode and EndTimestampUtc stay null until the process ends.
      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
      {
        b.Property<int>("Id")
                  .ValueGeneratedOnAdd();

        b.Property<int?>("EndStatusCode");

        b.Property<System.DateTime?>("EndTimestampUtc");

        b.Property<long>("PID");

        b.Property<long>("ParentPID");

        b.Property<int>("ProcessId");

        // StartArguments is forced to an unbounded text column. StartCommand below is capped at
        // 2048 characters.
        b.Property<string>("StartArguments")
                  .HasColumnType("text");

        b.Property<string>("StartCommand")
                  .HasMaxLength(2048);

        b.Property<System.DateTime>("StartTimestampUtc");

        b.HasKey("Id");

        b.HasIndex("ProcessId");

        b.ToTable("tableauprocesshistory");
      });

      // Projects belong to a site. ParentProjectId is optional, so top-level projects keep it
      // null.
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

        b.Property<int?>("TableauProjectId");

        b.Property<System.Guid?>("TableauProjectLuid");

        b.HasKey("Id");

        b.HasIndex("ParentProjectId");

        b.HasIndex("SiteId");

        b.ToTable("tableauproject");
      });

      // Sites belong to an environment. They own projects, workbooks and data sources through
      // cascade relationships.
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

      // Views belong to a workbook. The four Total columns are nullable, so a view can exist
      // before any totals are recorded.
      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
      {
        b.Property<long>("Id")
                  .ValueGeneratedOnAdd();

        b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

        b.Property<System.DateTime?>("ArchivedTimestampUtc");

        b.Property<string>("ContentUrl")
                  .HasMaxLength(4000);

        b.Property<string>("ContentUrlViewSegment");

        b.Property<string>("Hash")
                  .HasMaxLength(32);

        b.Property<bool>("IsDeleted");

        b.Property<bool>("IsPopulated");

        b.Property<string>("Name")
                  .HasMaxLength(256);

        b.Property<int?>("TableauViewId");

        b.Property<System.Guid?>("TableauViewLuid");

        b.Property<long?>("TotalQueries");

        b.Property<double?>("TotalQueryTime");

        b.Property<double?>("TotalRequestDuration");

        b.Property<long?>("TotalRequests");

        b.Property<long>("WorkbookId");

        b.HasKey("Id");

        b.HasIndex("WorkbookId");

        b.ToTable("tableauview");
      });

      // Workbooks belong to a site and, optionally, to a project. They own views and data
      // connections through cascade relationships.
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

      // Every user references a color palette through a required ColorPaletteId. SecurityStamp is
      // limited to 64 characters and PasswordHash to 512.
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

        b.Property<bool>("ShowDataMigrationCompletedNotification");

        b.Property<string>("Username")
                  .HasMaxLength(256);

        b.HasKey("Id");

        b.HasIndex("ColorPaletteId");

        b.ToTable("user");
      });

      // Join rows between users and roles, keyed only by the surrogate Id. The model itself does
      // not stop one user and role pair from appearing twice.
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

      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
      {
        // A one-to-one link with the foreign key on Agent. Deleting a server deletes its agent in
        // the model.
        b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                  .WithOne("Agent")
                  .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                  .OnDelete(DeleteBehavior.Cascade);
      });

      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
      {
        b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                  .WithMany("ColorSwatches")
                  .HasForeignKey("ColorPaletteId")
                  .OnDelete(DeleteBehavior.Cascade);
      });

      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
      {
        // No navigation back from TableauProject. Deleting a project cascades to its
        // DailyAggregate rows.
        b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "TableauProject")
                  .WithMany()
                  .HasForeignKey("TableauProjectId")
                  .OnDelete(DeleteBehavior.Cascade);
      });

      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
      {
        // None of these optional links sets OnDelete. EF's default for optional relationships
        // applies, so deleting the target does not delete the incident.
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
        // This cascade starts a chain. Deleting one ServerEnvironment deletes its servers. Each
        // server then takes its agent, its processes and, through them, their history rows, along
        // with its monitoring rows.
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

      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
      {
        b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                  .WithMany()
                  .HasForeignKey("SiteId");

        // BackgrounderTask to ExtractRefresh is one-to-one with the key on ExtractRefresh.TaskId.
        // Removing the task removes its refresh and then, through the next cascade, any
        // ExtractFailureIncidentContext rows for it.
        b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", "Task")
                  .WithOne("ExtractRefresh")
                  .HasForeignKey("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", "TaskId")
                  .OnDelete(DeleteBehavior.Cascade);
      });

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

        // The WithMany side is the Requests collection on VizQLSession. The link is optional, so
        // deleting a session does not cascade to its requests.
        b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                  .WithMany("Requests")
                  .HasForeignKey("VizQLSessionId");
      });

      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
      {
        b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                  .WithMany()
                  .HasForeignKey("ServerId")
                  .OnDelete(DeleteBehavior.Cascade);

        // The adapter and process links are optional and set no delete behavior. Only the required
        // Server link cascades.
        b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", "ServerNetworkAdapter")
                  .WithMany()
                  .HasForeignKey("ServerNetworkAdapterId");

        b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                  .WithMany()
                  .HasForeignKey("TableauProcessId");
      });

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

      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
      {
        b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                  .WithMany("SlowQueryContexts")
                  .HasForeignKey("IncidentId")
                  .OnDelete(DeleteBehavior.Cascade);

        // Deleting a query execution also deletes its slow-query incident links.
        b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", "TableauDataQueryExecution")
                  .WithMany()
                  .HasForeignKey("TableauDataQueryExecutionId")
                  .OnDelete(DeleteBehavior.Cascade);
      });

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

      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
      {
        // Only EnvironmentId cascades here. ConnectionId is optional, so removing a connection
        // leaves its queries in place under EF's default for optional links.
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
        b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", "GatewayRequest")
                  .WithMany("DataQueryExecutions")
                  .HasForeignKey("GatewayRequestId");

        // The Query link is optional and not cascading. Deleting a TableauDataQuery does not
        // delete its executions under these declarations.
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

      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempBeginQuery", b =>
      {
        b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                  .WithMany()
                  .HasForeignKey("ServerId")
                  .OnDelete(DeleteBehavior.Cascade);
      });

      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
      {
        b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "RunningIncident")
                  .WithMany()
                  .HasForeignKey("RunningIncidentId");
      });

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
        b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                  .WithMany()
                  .HasForeignKey("ServerId")
                  .OnDelete(DeleteBehavior.Cascade);
      });

      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
      {
        b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                  .WithMany()
                  .HasForeignKey("EnvironmentId")
                  .OnDelete(DeleteBehavior.Cascade);

        b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "InitialTableauView")
                  .WithMany()
                  .HasForeignKey("InitialTableauViewId");

        // The self-reference uses an unnamed inverse collection. Deleting a parent session does
        // not cascade to its children.
        b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "ParentVizQLSession")
                  .WithMany()
                  .HasForeignKey("ParentVizQLSessionId");

        b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                  .WithMany()
                  .HasForeignKey("TableauProcessId");
      });

      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
      {
        b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                  .WithMany("DataConnections")
                  .HasForeignKey("WorkbookId")
                  .OnDelete(DeleteBehavior.Cascade);
      });

      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
      {
        b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "Project")
                  .WithMany()
                  .HasForeignKey("ProjectId");

        // A site deleting all of its data sources is part of the chain that starts at
        // ServerEnvironment.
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

      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
      {
        // ParentProject and Site both expose a Projects collection. Only the Site link cascades,
        // so removing a parent project alone does not delete its child projects.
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
        // Environment to Site cascades. From here deletion flows on to projects, workbooks, data
        // sources, views and data connections.
        b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                  .WithMany("Sites")
                  .HasForeignKey("EnvironmentId")
                  .OnDelete(DeleteBehavior.Cascade);
      });

      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
      {
        // Deleting a workbook removes its views. The DataConnections cascade declared earlier
        // removes its connections too.
        b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                  .WithMany("Views")
                  .HasForeignKey("WorkbookId")
                  .OnDelete(DeleteBehavior.Cascade);
      });

      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
      {
        // The project link is optional and not cascading. The site link is the one that deletes
        // workbooks.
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
        // The model marks this as a cascade, so deleting a palette deletes every user that
        // references it.
        b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                  .WithMany()
                  .HasForeignKey("ColorPaletteId")
                  .OnDelete(DeleteBehavior.Cascade);
      });

      modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.UserInRole", b =>
      {
        // Each join row is deleted when either its role or its user is deleted.
        b.HasOne("Tableau.PowerTools.Server.Data.Models.Role", "Role")
                  .WithMany()
                  .HasForeignKey("RoleId")
                  .OnDelete(DeleteBehavior.Cascade);

        b.HasOne("Tableau.PowerTools.Server.Data.Models.User", "User")
                  .WithMany()
                  .HasForeignKey("UserId")
                  .OnDelete(DeleteBehavior.Cascade);
      });
#pragma warning restore 612, 618
    }
  }
}
