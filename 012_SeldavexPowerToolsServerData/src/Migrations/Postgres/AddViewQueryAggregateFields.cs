/*
 * Changes the PostgreSQL schema in two places. Up renames the WorkbookId column of
 * tableaudataqueryexecutionjournalentry to ViewId, adds nullable TotalQueries (bigint) and
 * TotalQueryTime (double precision) columns to tableauview, and then alters both new columns to
 * carry defaults of 0 and 0.0. Down undoes those steps in reverse: it clears the defaults, drops
 * the two columns and renames ViewId back to WorkbookId. BuildTargetModel describes every entity,
 * column, index and relationship as they stand once Up has run. The rename and the tableauview
 * changes touch separate tables, so only the order within the tableauview steps matters.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
	/// <summary>
	/// The DbContext attribute ties this migration to PostgresMasterServiceDbContext, so the
	/// migrator picks it up only for that context. The Migration attribute gives the id that EF
	/// Core sorts migrations by and records in its history table once Up succeeds. Changing the id
	/// makes an already migrated database see this migration as not yet applied.
	/// </summary>
	[DbContext(typeof(PostgresMasterServiceDbContext))]
	[Migration("20200106220836_AddViewQueryAggregateFields")]
	public class AddViewQueryAggregateFields : Migration
	{
		/// <summary>
		/// The rename runs first and does not depend on the tableauview steps. Each tableauview
		/// column is added and then altered, so the AlterColumn calls need the AddColumn calls
		/// before them; otherwise PostgreSQL reports that the column does not exist.
		/// </summary>
		protected override void Up(MigrationBuilder migrationBuilder)
		{
			// RenameColumn changes only the column name and leaves the stored values untouched, so
			// ids written while the column was WorkbookId are read back as ViewId afterward. The
			// target model declares no foreign key or index on this column, so the rename has no
			// constraint to carry along.
			migrationBuilder.RenameColumn("WorkbookId",
				table: "tableaudataqueryexecutionjournalentry",
				newName: "ViewId");

			// The column is added as nullable with no default, so every row already in tableauview
			// gets NULL rather than a number. The entity property is long? to match, and any code
			// that reads it has to handle null.
			migrationBuilder.AddColumn<long>(
				name: "TotalQueries",
				table: "tableauview",
				nullable: true);

			// A double column maps to PostgreSQL double precision. Like TotalQueries, it starts
			// out NULL in every existing row.
			migrationBuilder.AddColumn<double>(
				name: "TotalQueryTime",
				table: "tableauview",
				nullable: true);

			// Setting the default after the column exists affects only rows inserted later without
			// a value for this column. PostgreSQL does not rewrite the NULLs that AddColumn
			// already placed in existing rows, so older views keep NULL while newly inserted ones
			// can start at 0. The column also stays nullable.
			migrationBuilder.AlterColumn<long>(
				name: "TotalQueries",
				table: "tableauview",
				nullable: true,
				defaultValue: 0);

			// This AlterColumn is declared with the double type and targets the column added above
			// as a double.
			migrationBuilder.AlterColumn<double>(
				name: "TotalQueryTime",
				table: "tableauview",
				nullable: true,
				defaultValue: 0.0);
		}

		/// <summary>
		/// Reverses Up step by step in the opposite order, so it expects the schema that Up
		/// produced: the two tableauview columns and the ViewId column must exist. Rolling back
		/// discards any totals stored in the dropped columns, and running Up again brings those
		/// columns back holding NULL.
		/// </summary>
		protected override void Down(MigrationBuilder migrationBuilder)
		{
			// These AlterColumn calls name the two columns that are dropped next in this same
			// Down method.
			migrationBuilder.AlterColumn<long>(
				name: "TotalQueries",
				table: "tableauview",
				nullable: true);

			// AlterColumn with no defaultValue removes the 0.0 default that Up set, returning the
			// column to its state right after AddColumn.
			migrationBuilder.AlterColumn<double>(
				name: "TotalQueryTime",
				table: "tableauview",
				nullable: true);

			// DropColumn removes the stored query counts along with the column. Up recreates it
			// with NULL in every row, so counts lost here are not restored.
			migrationBuilder.DropColumn(
				name: "TotalQueries",
				table: "tableauview");

			migrationBuilder.DropColumn(
				name: "TotalQueryTime",
				table: "tableauview");

			// Renaming back restores the name the journal rows had before Up; as in Up, the values
			// themselves are not changed.
			migrationBuilder.RenameColumn("ViewId",
				table: "tableaudataqueryexecutionjournalentry",
				newName: "WorkbookId");
		}

		/// <summary>
		/// Each entity block lists its properties with column types, lengths and nullability, then
		/// its key, indexes and table name. Relationships follow in a second pass after all
		/// entities are declared, so each HasOne names an entity type that is already present.
		/// Entity types are named by strings rather than CLR types, so this method compiles without
		/// referencing the model classes.
		/// </summary>
		protected override void BuildTargetModel(ModelBuilder modelBuilder)
		{
			// SerialColumn makes each int or long key marked ValueGeneratedOnAdd a serial or
			// bigserial column that PostgreSQL fills from a sequence. The identifier length of 63
			// is the PostgreSQL limit on names, and EF Core uses it to shorten long index and
			// constraint names.
			modelBuilder
				.HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn)
				.HasAnnotation("ProductVersion", "2.2.6-servicing-10079")
				.HasAnnotation("Relational:MaxIdentifierLength", 63);

			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
				{
					// With the serial strategy the database assigns Id on insert; a new Agent has
					// Id 0 until SaveChanges reads the generated value back.
					b.Property<int>("Id")
						.ValueGeneratedOnAdd();

					b.Property<bool>("IsConnected");

					b.Property<System.Guid>("Key");

					b.Property<System.DateTime>("LastCommunicationTimestampUtc");

					// IsRequired makes the column NOT NULL and HasMaxLength(512) makes it
					// character varying(512), so PostgreSQL rejects a 513-character name on
					// insert.
					b.Property<string>("Name")
						.IsRequired()
						.HasMaxLength(512);

					b.Property<System.DateTime>("RegisteredTimestampUtc");

					b.Property<int>("ServerId");

					b.Property<string>("Url")
						.IsRequired()
						.HasMaxLength(4000);

					b.HasKey("Id");

					// This unique index on ServerId, together with the one-to-one relationship
					// declared further down, allows at most one Agent row per server. Inserting a
					// second agent with the same ServerId fails.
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

			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
				{
					b.Property<int>("Id")
						.ValueGeneratedOnAdd();

					b.Property<int>("Color");

					b.Property<int>("ColorPaletteId");

					// Npgsql stores byte properties such as Index in smallint columns, because
					// PostgreSQL has no single-byte integer type. The C# type still limits values
					// to 0 through 255.
					b.Property<byte>("Index");

					b.HasKey("Id");

					// Indexes on foreign key columns such as ColorPaletteId back the relationships
					// declared later, so lookups and cascading deletes from the parent find child
					// rows through the index.
					b.HasIndex("ColorPaletteId");

					b.ToTable("colorswatch");
				});

			// DailyAggregate holds its totals as required long integers alongside a date and a
			// project key. Only TableauProjectId is indexed in this model; DateUtc has no index.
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

			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DataMigrationHistory", b =>
				{
					b.Property<int>("Id")
						.ValueGeneratedOnAdd();

					// Npgsql maps TimeSpan to the PostgreSQL interval type, so Elapsed is stored
					// as a duration value rather than as a count of milliseconds.
					b.Property<System.TimeSpan>("Elapsed");

					b.Property<bool>("IsFinalized");

					b.Property<bool>("IsInitialized");

					b.Property<string>("MigrationId")
						.IsRequired();

					b.Property<string>("State");

					b.HasKey("Id");

					b.ToTable("datamigrationhistory");
				});

			// None of the relationships declared below reference this entity, so GatewayRequestId
			// and ViewId are plain nullable bigint columns with no foreign key and no index.
			// Deleting a gateway request or a view leaves these journal entries in place.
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

			// All three links on Incident are nullable ints, and the relationships below declare
			// no cascade for them, so an incident can be stored with no environment, server or
			// process.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
				{
					b.Property<long>("Id")
						.ValueGeneratedOnAdd();

					b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

					b.Property<System.DateTime?>("ArchivedTimestampUtc");

					b.Property<System.DateTime?>("ClosedTimestampUtc");

					b.Property<string>("Description")
						.HasMaxLength(512);

					b.Property<string>("Details");

					b.Property<System.DateTime?>("EndTimestampUtc");

					b.Property<int?>("ServerEnvironmentId");

					b.Property<int?>("ServerId");

					// Severity and Type are byte properties held in smallint columns. This model
					// gives their values no meaning beyond the column type.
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

					// The property IsInitialNode is stored in a column named IsPrimary. LINQ
					// queries use IsInitialNode, while raw SQL against the server table has to use
					// IsPrimary.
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

			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
				{
					b.Property<int>("Id")
						.ValueGeneratedOnAdd();

					b.Property<string>("ApiUsername")
						.HasMaxLength(512);

					b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

					// CurrentTableauVersionValue is stored in the column CurrentTableauVersion as
					// decimal(18,2), which allows up to 16 digits before the point and 2 after. A
					// value such as 1.234 is therefore stored as 1.23.
					b.Property<decimal>("CurrentTableauVersionValue")
						.HasColumnName("CurrentTableauVersion")
						.HasColumnType("decimal(18,2)");

					// Both byte[] properties map to bytea, so these columns hold raw bytes rather
					// than text.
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

					// RepoPort is nullable and RepoServer, RepoDatabase and RepoUsername are
					// optional strings, so an environment row can be stored without any of these
					// repository settings.
					b.Property<int?>("RepoPort");

					b.Property<string>("RepoServer")
						.HasMaxLength(512);

					b.Property<string>("RepoUsername")
						.HasMaxLength(512);

					b.HasKey("Id");

					b.ToTable("serverenvironment");
				});

			// BackgrounderTask rows are deleted along with their Server, and the optional
			// ExtractRefresh declared below links to a task one-to-one.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
				{
					b.Property<long>("Id")
						.ValueGeneratedOnAdd();

					b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

					b.Property<System.DateTime?>("ArchivedTimestampUtc");

					// ValueGeneratedOnAddOrUpdate marks the Duration column as produced by the
					// database. EF Core reads it back after each insert and update instead of
					// treating it as an ordinary written value. The property name differs from the
					// column name.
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

			// The unique index on TaskId is what makes the link to BackgrounderTask one-to-one:
			// each task has at most one ExtractRefresh row, and deleting the task deletes that
			// row.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
				{
					b.Property<long>("Id")
						.ValueGeneratedOnAdd();

					b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

					// SiteId is optional and declares no cascade, so a refresh can be stored
					// without a matching TableauSite row.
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

					b.HasIndex("TaskId")
						.IsUnique();

					b.ToTable("extractrefresh");
				});

			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
				{
					b.Property<long>("Id")
						.ValueGeneratedOnAdd();

					b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

					b.Property<System.DateTime?>("ArchivedTimestampUtc");

					// Duration here is a long, while the journal entries store Duration as a
					// TimeSpan; this model does not record a unit for this column.
					b.Property<long>("Duration");

					b.Property<System.DateTime>("EndTimestampUtc");

					// HttpMethod and Url are required strings with no length limit, so Npgsql
					// creates them as NOT NULL text columns.
					b.Property<string>("HttpMethod")
						.IsRequired();

					// IPAddressValue and XForwardedForIPAddressValue are stored as bytea under the
					// shorter column names IPAddress and XForwardedForIPAddress.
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

					b.Property<short>("VizQLRequestType");

					b.Property<long?>("VizQLSessionId");

					b.Property<byte[]>("XForwardedForIPAddressValue")
						.HasColumnName("XForwardedForIPAddress");

					// GatewayRequest has an index on each of its four foreign keys, matching the
					// four relationships declared for it below; of those links, only the Server
					// link cascades.
					b.HasKey("Id");

					b.HasIndex("ServerId");

					b.HasIndex("TableauSiteId");

					b.HasIndex("TableauViewId");

					b.HasIndex("VizQLSessionId");

					b.ToTable("gatewayrequest");
				});

			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
				{
					b.Property<long>("Id")
						.ValueGeneratedOnAdd();

					b.Property<System.DateTime?>("ArchivedTimestampUtc");

					b.Property<int?>("CpuCoreNumber");

					// Percentage and ScalarValue use decimal(18,4), which keeps four digits after
					// the point, so 12.34567 is stored as 12.3457.
					b.Property<decimal?>("Percentage")
						.HasColumnType("decimal(18,4)");

					b.Property<decimal?>("ScalarValue")
						.HasColumnType("decimal(18,4)");

					b.Property<int>("ServerId");

					// ServerNetworkAdapterId and TableauProcessId are optional, so a row may
					// belong to the server alone, or also to one adapter or to one process.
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

			// TableauDataQuery keeps its totals and averages in nullable long and double columns.
			// These have the same shapes that Up adds to tableauview.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
				{
					b.Property<long>("Id")
						.ValueGeneratedOnAdd();

					b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

					b.Property<double?>("AvgExecutionDuration");

					b.Property<long?>("AvgReturnedRows");

					b.Property<long?>("ConnectionId");

					b.Property<string>("DataSourceAttributes");

					b.Property<int>("EnvironmentId");

					b.Property<string>("Hash")
						.HasMaxLength(32);

					b.Property<System.DateTime?>("LastExecutedTimestampUtc");

					b.Property<string>("ProtocolAttributes");

					// QueryText is required and has no length limit, so it is stored as text; Hash
					// is capped at 32 characters and has no index in this model.
					b.Property<string>("QueryText")
						.IsRequired();

					b.Property<double?>("TotalExecutionDuration");

					b.Property<long?>("TotalExecutions");

					b.Property<long?>("TotalReturnedRows");

					b.HasKey("Id");

					b.HasIndex("ConnectionId");

					b.HasIndex("EnvironmentId");

					b.ToTable("tableaudataquery");
				});

			// Each execution row links optionally to a gateway request, a query and a VizQL
			// session, and requires a server. The server link is the only one of the four that
			// cascades on delete.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
				{
					b.Property<long>("Id")
						.ValueGeneratedOnAdd();

					b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

					b.Property<System.DateTime?>("ArchivedTimestampUtc");

					b.Property<System.DateTime>("EndTimestampUtc");

					b.Property<long?>("GatewayRequestId");

					b.Property<long?>("QueryId");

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

			// Every Temp entity in this model has a CreatedTimestampUtc column. QueryHash here is
			// a long, unlike the 32-character string Hash columns used elsewhere.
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

			// ServerId on TempHardwareTriggerState has no relationship or index declared, so it is
			// a plain int column. Only RunningIncidentId links to Incident, and that link is
			// optional.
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

			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
				{
					b.Property<long>("Id")
						.ValueGeneratedOnAdd();

					b.Property<System.DateTime>("CreatedTimestampUtc");

					b.Property<string>("Hash")
						.HasMaxLength(32);

					// IsUsed is a non-nullable bool, so every row holds true or false.
					// TableauViewId links optionally to a view and declares no cascade.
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

			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
				{
					b.Property<long>("Id")
						.ValueGeneratedOnAdd();

					b.Property<System.DateTime>("CreatedTimestampUtc");

					b.Property<bool>("IsUsed");

					// TempRequestVizQLSession has a ServerEnvironmentId column but no relationship
					// or index for it. Its VizQLSessionId is a string of up to 512 characters, not
					// the bigint key of the VizQLSession entity.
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

			// VizQLSession points at itself through ParentVizQLSessionId, so sessions can form
			// chains. The self-link is optional and is not declared to cascade.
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

					b.Property<long?>("ParentVizQLSessionId");

					b.Property<System.DateTime?>("StartTimestampUtc");

					b.Property<int?>("TableauProcessId");

					// HasColumnName repeats the property name, so the column is TableauUserDomain
					// either way; setting it explicitly keeps the column name fixed even if the
					// property is renamed.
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

			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
				{
					b.Property<long>("Id")
						.ValueGeneratedOnAdd();

					// AttributesJson is mapped as a string capped at 2048 characters, not as a
					// JSON column type, so PostgreSQL stores it as character varying.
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

			// This is the table whose WorkbookId column Up renames. The model already lists that
			// column as ViewId with type long?, and it declares no relationship for ViewId or for
			// ExecutionId.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataQueryExecutionJournalEntry", b =>
				{
					b.Property<long>("Id")
						.ValueGeneratedOnAdd();

					b.Property<int>("Action");

					b.Property<System.TimeSpan>("Duration");

					b.Property<long?>("ExecutionId");

					b.Property<System.DateTime>("InsertedAtUtc");

					b.Property<long?>("ViewId");

					b.HasKey("Id");

					b.ToTable("tableaudataqueryexecutionjournalentry");
				});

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

					// TableauDataSourceId is an int and TableauDataSourceLuid is a Guid, both
					// nullable and stored beside the bigint Id. Npgsql maps the Guid to the uuid
					// type.
					b.Property<int?>("TableauDataSourceId");

					b.Property<System.Guid?>("TableauDataSourceLuid");

					b.Property<long>("TableauSiteId");

					b.Property<System.DateTime?>("UpdatedTimestampUtc");

					b.HasKey("Id");

					b.HasIndex("ProjectId");

					b.HasIndex("TableauSiteId");

					b.ToTable("tableaudatasource");
				});

			// TableauDomain is deleted along with its ServerEnvironment. Its Domain and Hash
			// strings are optional and capped at 256 and 32 characters.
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

			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
				{
					b.Property<int>("Id")
						.ValueGeneratedOnAdd();

					b.Property<bool>("IsDeleted");

					b.Property<int>("Port");

					b.Property<int>("ServerId");

					b.Property<byte>("Status");

					// Type is a short and Status is a byte, and both are stored as smallint in
					// PostgreSQL.
					b.Property<short>("Type");

					b.HasKey("Id");

					b.HasIndex("ServerId");

					b.ToTable("tableauprocess");
				});

			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
				{
					b.Property<int>("Id")
						.ValueGeneratedOnAdd();

					b.Property<int?>("EndStatusCode");

					b.Property<System.DateTime?>("EndTimestampUtc");

					// PID and ParentPID are required longs, so every history row carries both;
					// EndStatusCode and EndTimestampUtc are nullable.
					b.Property<long>("PID");

					b.Property<long>("ParentPID");

					b.Property<int>("ProcessId");

					// HasColumnType("text") sets the column type directly, so StartArguments has
					// no length limit, unlike StartCommand, which is capped at 2048 characters.
					b.Property<string>("StartArguments")
						.HasColumnType("text");

					b.Property<string>("StartCommand")
						.HasMaxLength(2048);

					b.Property<System.DateTime>("StartTimestampUtc");

					b.HasKey("Id");

					b.HasIndex("ProcessId");

					b.ToTable("tableauprocesshistory");
				});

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

					// ParentProjectId optionally links a project to another row in the same table,
					// which lets projects nest; SiteId is required.
					b.Property<long?>("ParentProjectId");

					b.Property<long>("SiteId");

					b.Property<int?>("TableauProjectId");

					b.Property<System.Guid?>("TableauProjectLuid");

					b.HasKey("Id");

					b.HasIndex("ParentProjectId");

					b.HasIndex("SiteId");

					b.ToTable("tableauproject");
				});

			// TableauSite has a bigint Id, but its EnvironmentId is an int because
			// ServerEnvironment uses serial int keys; each foreign key type follows the key it
			// points at.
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

					// TotalQueries and TotalQueryTime are the two columns Up adds. Their nullable
					// long and double types match the AddColumn calls, and they sit alongside the
					// existing TotalRequestDuration and TotalRequests.
					b.Property<long?>("TotalQueries");

					b.Property<double?>("TotalQueryTime");

					b.Property<double?>("TotalRequestDuration");

					b.Property<long?>("TotalRequests");

					b.Property<long>("WorkbookId");

					b.HasKey("Id");

					b.HasIndex("WorkbookId");

					b.ToTable("tableauview");
				});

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

					// TableauWorkbook carries the same four nullable aggregate columns as
					// TableauView.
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

					// SecurityStamp is limited to 64 characters and PasswordHash to 512; all of
					// the login fields are optional strings.
					b.Property<string>("SecurityStamp")
						.HasMaxLength(64);

					b.Property<string>("Username")
						.HasMaxLength(256);

					b.HasKey("Id");

					b.HasIndex("ColorPaletteId");

					b.ToTable("user");
				});

			// UserInRole joins users and roles through its own serial Id rather than a composite
			// key, and each of its two foreign keys is indexed separately.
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

			// The relationship pass starts here: each block reopens an entity declared above and
			// adds only its navigations and foreign keys. OnDelete(DeleteBehavior.Cascade) creates
			// the key with ON DELETE CASCADE. Checked link by link, every required foreign key
			// cascades, and every link without Cascade uses a nullable key.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
				{
					// This is a one-to-one link from Agent to Server. HasForeignKey names the
					// Agent type because, with WithOne, EF Core needs to be told which side is the
					// dependent. Deleting a Server deletes its Agent.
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
					b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "TableauProject")
						.WithMany()
						.HasForeignKey("TableauProjectId")
						.OnDelete(DeleteBehavior.Cascade);
				});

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
					// Deleting a ServerEnvironment cascades to its Server rows. From each Server
					// it cascades further to the Agent, TableauProcess, BackgrounderTask,
					// GatewayRequest, PerformanceValue, ServerSystemSpecs,
					// TableauDataQueryExecution and server-keyed Temp rows, so one delete can
					// remove a large share of the monitoring data.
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

					// An ExtractFailureIncidentContext row is removed when either its Incident or
					// its ExtractRefresh is deleted, because both links cascade.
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

					// Deleting a BackgrounderTask deletes its ExtractRefresh, which in turn
					// deletes the ExtractFailureIncidentContext rows that point at that refresh.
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

					// Unlike the Server link above, the site, view and session links are optional
					// and do not cascade, so removing a view does not remove the gateway requests
					// that point at it through this key.
					b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "TableauView")
						.WithMany()
						.HasForeignKey("TableauViewId");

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

					b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", "ServerNetworkAdapter")
						.WithMany()
						.HasForeignKey("ServerNetworkAdapterId");

					b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
						.WithMany()
						.HasForeignKey("TableauProcessId");
				});

			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
				{
					// ServerCpu and ServerNetworkAdapter rows each belong to one ServerSystemSpecs
					// and are deleted with it. ServerSystemSpecs in turn cascades from Server, so
					// deleting a Server removes its specs, CPUs and adapters.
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

					// SlowQueryIncidentContext cascades from both its Incident and its
					// TableauDataQueryExecution, so deleting a single execution also removes the
					// contexts that cite it.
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

					// The Query link is optional and does not cascade, so deleting a
					// TableauDataQuery does not delete its executions through this key.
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

					// The self-reference to ParentVizQLSession uses WithMany() with no inverse
					// collection, so a session can reach its parent but has no navigation to its
					// children.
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
					// Projects nest through ParentProject, with a Projects collection on the
					// parent and no cascade. Deleting a TableauSite still cascades to all of its
					// projects, workbooks and data sources, whatever their nesting.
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
					b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
						.WithMany("Sites")
						.HasForeignKey("EnvironmentId")
						.OnDelete(DeleteBehavior.Cascade);
				});

			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
				{
					// Deleting a TableauWorkbook removes its TableauView rows through this link
					// and its TableauDataConnection rows through the link above, so the
					// TotalQueries and TotalQueryTime values are deleted along with each view.
					b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
						.WithMany("Views")
						.HasForeignKey("WorkbookId")
						.OnDelete(DeleteBehavior.Cascade);
				});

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

			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
				{
					// User requires a ColorPalette and cascades from it. Deleting a palette
					// therefore deletes every user that references it and, through UserInRole
					// below, their role assignments.
					b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
						.WithMany()
						.HasForeignKey("ColorPaletteId")
						.OnDelete(DeleteBehavior.Cascade);
				});

			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.UserInRole", b =>
				{
					b.HasOne("Tableau.PowerTools.Server.Data.Models.Role", "Role")
						.WithMany()
						.HasForeignKey("RoleId")
						.OnDelete(DeleteBehavior.Cascade);

					// UserInRole cascades from both Role and User: deleting either side removes
					// the pairing rows, but never the row on the other side.
					b.HasOne("Tableau.PowerTools.Server.Data.Models.User", "User")
						.WithMany()
						.HasForeignKey("UserId")
						.OnDelete(DeleteBehavior.Cascade);
				});
		}
	}
}
