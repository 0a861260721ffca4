/*
 * Widens the Url column of the gatewayrequest table in PostgreSQL from a 4000-character limit to
 * an unbounded length, and can narrow it back. Up and Down each issue a single AlterColumn on that
 * one column, and the column stays NOT NULL both ways. BuildTargetModel records the whole entity
 * model as it stands once Up has run, with every table, key, index and relationship. The
 * migrations tooling compares the next model change against this model, so it has to match what Up
 * leaves in the database. In that model the GatewayRequest Url property has no maximum length.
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
    /// DbContext binds this migration to the PostgreSQL context, so the migrations tooling only
    /// applies it through that context. Migration gives its id. Migrations are ordered by that id
    /// string, and the numeric prefix places this one after any migration whose id sorts lower.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20180405180000_IncreaseGatewayRequestUrlMaxLength")]
    public class IncreaseGatewayRequestUrlMaxLength : Migration
    {
        /// <summary>
        /// Applies the change. AlterColumn passes no maxLength, so the Npgsql provider maps the
        /// string column to unbounded text rather than character varying(4000). Existing values
        /// keep their content because every stored Url already fits the old limit.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
			// The old* arguments describe the column as it was, a 4000-length string, so the
			// provider can build the matching ALTER COLUMN TYPE statement. nullable: false is
			// repeated because AlterColumn sets the full new column definition; leaving it out
			// would describe a nullable column and drop the NOT NULL constraint.
			migrationBuilder.AlterColumn<string>(
                name: "Url",
                table: "gatewayrequest",
				nullable: false,
                oldClrType: typeof(string),
                oldMaxLength: 4000);
        }

        /// <summary>
        /// Reverts Up by putting back the 4000-character limit. It pairs with Up, so running Up and
        /// then Down returns the column to its earlier type and keeps the NOT NULL constraint in
        /// both steps.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
			// Narrowing to maxLength 4000 makes PostgreSQL recheck every stored Url. If any row
			// was saved with more than 4000 characters while the column was unbounded, the type
			// change fails with a value-too-long error and the downgrade stops. oldClrType is
			// given without oldMaxLength because the column it leaves is unbounded text.
			migrationBuilder.AlterColumn<string>(
                name: "Url",
                table: "gatewayrequest",
                maxLength: 4000,
				nullable: false,
                oldClrType: typeof(string));
        }
		/// <summary>
		/// Describes the complete model after this migration. It declares every entity's scalar
		/// properties, keys, indexes and table name first. A second pass over the same entity names
		/// then adds the relationships, so every principal entity already exists when a foreign key
		/// refers to it. Property and navigation names are given as strings, so a rename in the
		/// model classes has to show up here as well.
		/// </summary>
		protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Sets serial columns as the model-wide value generation strategy, so integer keys
            // that are marked ValueGeneratedOnAdd get database-assigned sequence values on insert.
            // The ProductVersion annotation records the tooling version and plays no part in the
            // schema.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn)
                .HasAnnotation("ProductVersion", "1.1.2");

            // Agent maps to the agent table. It holds connection state and timestamps for one
            // server and is tied to that server one-to-one by ServerId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // The key repeats the serial strategy already set on the model. Keys with and
                    // without this annotation both take their values from the database on insert.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<bool>("IsConnected");

                    b.Property<Guid>("Key");

                    b.Property<DateTime>("LastCommunicationTimestampUtc");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(512);

                    b.Property<DateTime>("RegisteredTimestampUtc");

                    b.Property<int>("ServerId");

                    // Agent keeps its Url capped at 4000 characters. Only the GatewayRequest Url
                    // changes in this migration, so the two Url columns now differ in their
                    // limits.
                    b.Property<string>("Url")
                        .IsRequired()
                        .HasMaxLength(4000);

                    b.HasKey("Id");

                    // The unique index on ServerId allows no more than one agent row per server.
                    // This backs the one-to-one relationship declared later with WithOne("Agent").
                    // A second insert with the same ServerId fails at the database.
                    b.HasIndex("ServerId")
                        .IsUnique();

                    b.ToTable("agent");
                });

            // ColorPalette has an integer Id assigned by the database and an optional Name of up
            // to 512 characters. Its swatches and users point back to it through foreign keys
            // declared in the relationship pass.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("colorpalette");
                });

            // ColorSwatch belongs to one palette through ColorPaletteId, which is indexed so a
            // palette's swatches can be found quickly. Color is stored as a plain int.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("Color");

                    b.Property<int>("ColorPaletteId");

                    // Index is a byte, so the column only holds positions 0 through 255 within a
                    // palette.
                    b.Property<byte>("Index");

                    b.HasKey("Id");

                    b.HasIndex("ColorPaletteId");

                    b.ToTable("colorswatch");
                });

            // DailyAggregate holds one row of long totals per date for a project.
            // TotalExtractDiskSpaceKB counts kilobytes and the other totals count milliseconds.
            // Using long leaves room for sums past the int limit, since 2,147,483,647 milliseconds
            // is under 25 days of duration.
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

            // Incident maps to the incident table. ServerEnvironmentId, ServerId and the process
            // id are all nullable, so an incident can be attached at any of those levels or at
            // none of them. The three optional foreign keys are each indexed.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    // ArchiveInvalidatedTimestampUtc is non-nullable and always holds a value,
                    // while ArchivedTimestampUtc, ClosedTimestampUtc and EndTimestampUtc are
                    // nullable and may be empty.
                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<DateTime?>("ArchivedTimestampUtc");

                    b.Property<DateTime?>("ClosedTimestampUtc");

                    b.Property<string>("Description")
                        .HasMaxLength(512);

                    // Details has no maximum length, so it maps to unbounded text, unlike
                    // Description and Trigger, which are limited to 512 characters.
                    b.Property<string>("Details");

                    b.Property<DateTime?>("EndTimestampUtc");

                    b.Property<int?>("ServerEnvironmentId");

                    b.Property<int?>("ServerId");

                    // Severity and Type are stored as single bytes, which gives each of them a
                    // range of 0 to 255.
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

            // Server maps to the server table. Every server must belong to an environment through
            // the non-nullable ServerEnvironmentId. HostName and Name are required strings of up
            // to 512 characters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    // ColorPaletteIndex and CurrentTableauPlatform are stored as bytes, so each
                    // column holds a value from 0 to 255.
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

            // ServerEnvironment is the root of most ownership chains in this model. Servers,
            // sites, domains, sessions, data queries and temporary request views all cascade from
            // it in the relationship pass.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ApiUsername")
                        .HasMaxLength(512);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    // The property name ends in Value, but HasColumnName maps it to the column
                    // CurrentTableauVersion, so raw SQL has to use the column name. It is stored
                    // as decimal, which maps to PostgreSQL numeric.
                    b.Property<decimal>("CurrentTableauVersionValue")
                        .HasColumnName("CurrentTableauVersion");

                    // Both password properties are byte arrays and map to bytea. Their length is
                    // not limited in the model.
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

                    // RepoPort is nullable, so an environment can exist without any repository
                    // connection settings. RepoServer, RepoDatabase and RepoUsername are optional
                    // strings as well.
                    b.Property<int?>("RepoPort");

                    b.Property<string>("RepoServer")
                        .HasMaxLength(512);

                    b.Property<string>("RepoUsername")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("serverenvironment");
                });

            // BackgrounderTask belongs to one server through the required ServerId and is removed
            // when that server is deleted. StartTimestampUtc and EndTimestampUtc are both
            // nullable, so rows can exist before start and end times are known.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<DateTime?>("ArchivedTimestampUtc");

                    b.Property<DateTime?>("EndTimestampUtc");

                    // ErrorMessage has no maximum length and maps to unbounded text.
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

            // ExtractFailureIncidentContext is a link row with its own serial key. It joins one
            // incident to one extract refresh, both foreign keys are required, and each is
            // indexed.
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

            // ExtractRefresh requires a background task through TaskId, while SiteId is nullable.
            // TableauEntityName is required, up to 256 characters. The entity id and site entity
            // id columns are plain longs with no declared relationship.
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

            // GatewayRequest maps to gatewayrequest, the table that Up and Down alter. Only
            // ServerId is a required foreign key. Site, view and session are optional, and all
            // four foreign keys are indexed.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<DateTime?>("ArchivedTimestampUtc");

                    b.Property<DateTime>("EndTimestampUtc");

                    // HttpMethod is required and has no length limit, so it maps to text with a
                    // NOT NULL constraint.
                    b.Property<string>("HttpMethod")
                        .IsRequired();

                    // IPAddressValue is a byte array stored in the column IPAddress. The
                    // XForwardedFor value further down follows the same pattern with its own
                    // column name.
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

                    // The Url here is required and has no maximum length, which matches the column
                    // state that Up produces. With the same 4000 limit as before, the next model
                    // comparison would detect a difference on this column.
                    b.Property<string>("Url")
                        .IsRequired();

                    b.Property<byte>("ViewRequestType");

                    // VizQLRequestType is a short, RequestType and ViewRequestType are bytes, and
                    // ResponseCode and Port are ints. Both content lengths are longs, so request
                    // and response sizes past 2 GB still fit.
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

            // PerformanceValue holds one timestamped sample for a server. Percentage and
            // ScalarValue are nullable decimals mapped to numeric, so a sample may fill either
            // one, both or neither. CPU core, network adapter and process are optional.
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

            // ServerCpu describes one CPU entry of a system specs row. Clock and Cores are ints,
            // and Name is text with no length limit.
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

            // ServerNetworkAdapter also belongs to a system specs row. Bandwidth is a long, so it
            // can hold values above the int range. Performance samples can point at an adapter.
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

            // ServerSystemSpecs records Ram as a long for a server, with a nullable
            // StartTimestampUtc. CPUs and network adapters hang off it and are deleted with it.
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

            // SlowQueryIncidentContext links an incident to a query execution. Both sides are
            // required and cascade, so deleting either the incident or the execution removes the
            // link row.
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

            // SlowViewIncidentContext links an incident to a gateway request the same way.
            // Deleting either side removes the link row.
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

            // TableauDataQuery belongs to an environment and optionally to a data connection. Hash
            // is required and capped at 32 characters, and QueryText is required unbounded text.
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

                    // Hash is the only required string on this entity apart from QueryText, so
                    // every stored query has a non-null value of up to 32 characters in it.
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

            // TableauDataQueryExecution records one run of a query on a server. It has required
            // start and end timestamps and a long ResultCount. GatewayRequestId, QueryId and the
            // session id are nullable, so an execution can be stored before it is matched to any
            // of them.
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

            // TempHardwareTriggerState is keyed by a string instead of a number. The SerializedKey
            // property is stored in a column named Id, holds up to 2048 characters and is the
            // primary key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.Property<string>("SerializedKey")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Id")
                        .HasMaxLength(2048);

                    // RunningIncidentId is an optional link to an incident. Both trigger
                    // timestamps are nullable, so a state row can exist without an active trigger
                    // window.
                    b.Property<long?>("RunningIncidentId");

                    b.Property<DateTime?>("TriggerEndTimestampUtc");

                    b.Property<DateTime?>("TriggerStartTimestampUtc");

                    b.HasKey("SerializedKey");

                    b.HasIndex("RunningIncidentId");

                    b.ToTable("temphardwaretriggerstate");
                });

            // TempProtocolConstruct uses a serial int key and requires a server, which it cascades
            // from. The process and thread ids are nullable longs with no declared relationship.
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

            // TempRequestView has an IsUsed flag and a CreatedTimestampUtc column. It cascades
            // from its environment. Its three content URL columns keep the 4000-character limit.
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

            // TempRequestVizQLSession has an optional process link, an IsUsed flag and a session
            // id string of up to 512 characters. ServerEnvironmentId is stored but has no
            // relationship declared on it.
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

            // TempTableauUsernameTableauRequestId pairs a request id with a user domain and name
            // for a server. It cascades from that server.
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

            // VizQLSession belongs to an environment and may refer to its first view, to a process
            // and to another session as its parent. The self-reference lets sessions form chains
            // that can be followed through ParentVizQLSessionId.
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

                    // HasColumnName repeats the property name here, so the column is still called
                    // TableauUserDomain. The same holds for TableauUsername below.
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

            // TableauDataConnection belongs to one workbook through the required WorkbookId and is
            // deleted with it. AttributesJson is limited to 2048 characters.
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

            // TableauDataSource requires a site but has only an optional project. It keeps the
            // external numeric id and LUID as nullable columns alongside its own serial key.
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

            // TableauDomain belongs to an environment and is removed with it. Domain and Hash are
            // optional strings.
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

            // TableauProcess belongs to a server and is deleted with it. Status is a byte and Type
            // is a short. IsDeleted keeps a flag on the row, which is separate from the
            // database-level cascade.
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

            // TableauProcessHistory records one start of a process, with PID and ParentPID as
            // longs. EndStatusCode and EndTimestampUtc are nullable, so the row can be written
            // before the process ends.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("EndStatusCode");

                    b.Property<DateTime?>("EndTimestampUtc");

                    b.Property<long>("PID");

                    b.Property<long>("ParentPID");

                    b.Property<int>("ProcessId");

                    // StartArguments sets the text column type directly, while StartCommand uses a
                    // 2048-character limit. The explicit type gives the same unbounded column that
                    // a string without any length would get.
                    b.Property<string>("StartArguments")
                        .HasColumnType("text");

                    b.Property<string>("StartCommand")
                        .HasMaxLength(2048);

                    b.Property<DateTime>("StartTimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ProcessId");

                    b.ToTable("tableauprocesshistory");
                });

            // TableauProject belongs to a site through the required SiteId. TableauParentProjectId
            // is a Guid with no relationship declared on it, so project nesting is not enforced by
            // the database.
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

            // TableauSite belongs to an environment. Projects, workbooks and data sources all
            // cascade from it, and ContentUrl keeps the 4000-character limit.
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

            // TableauView belongs to a workbook through the required WorkbookId. Gateway requests
            // and sessions point at views only through optional foreign keys.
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

            // TableauWorkbook requires a site and optionally belongs to a project. Both ProjectId
            // and SiteId are indexed for the foreign keys declared later.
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

            // User requires a color palette through ColorPaletteId. PasswordHash is capped at 512
            // characters and SecurityStamp at 64. The three LoginProvider fields allow up to 2048
            // characters each.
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

            // UserInRole links a user to a role and has its own Id as the primary key. Only that
            // Id is unique, so the model lets the same user and role pair be stored in more than
            // one row.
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

            // The relationship pass starts here. Each block reopens an entity declared above by
            // the same string name and adds its foreign keys, navigations and delete behavior.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // WithOne makes Agent the dependent side of a one-to-one relationship with
                    // Server, with ServerId as the foreign key. Because the dependent is named
                    // explicitly, ServerId on the agent table holds the reference, and deleting a
                    // server deletes its agent.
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

            // WithMany() with no argument means TableauProject has no navigation back to its
            // aggregates. Cascade still deletes the daily aggregate rows when their project is
            // deleted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "TableauProject")
                        .WithMany()
                        .HasForeignKey("TableauProjectId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The three foreign keys on Incident are nullable and have no OnDelete call, so the
            // library's default for optional relationships applies instead of a cascade.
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

            // Deleting an environment cascades to its servers and then on through each server. For
            // example, deleting one environment with two servers removes both server rows, then
            // each server's agent, processes, gateway requests, background tasks, performance
            // values and system specs.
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

            // Both sides cascade here. Deleting either the extract refresh or the incident removes
            // the link row, and the incident exposes its links as ExtractFailureContexts.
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

            // Site is optional with no delete behavior set, while Task is required and cascades.
            // Deleting a background task therefore removes its extract refreshes, and those
            // deletes then reach the extract failure link rows.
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

            // Only the server relationship cascades. Site, view and session are optional foreign
            // keys with the default behavior, so deleting a view does not delete the gateway
            // requests that point at it.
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

                    // The session exposes its gateway requests through the Requests collection,
                    // which is one of the few navigations in the model that point back from the
                    // principal side.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                        .WithMany("Requests")
                        .HasForeignKey("VizQLSessionId");
                });

            // Samples cascade from their server. Network adapter and process are optional links
            // with no delete behavior set.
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

            // CPUs and network adapters both cascade from their system specs row. The specs row in
            // turn cascades from its server, so deleting a server clears all three tables for it.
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

            // A slow-query link is removed when either its incident or its query execution is
            // deleted. The incident reaches these links through SlowQueryContexts.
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

            // Deleting a gateway request removes its slow-view links. Together with the server
            // cascade, deleting a server reaches those links through the server's gateway
            // requests.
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

            // The data connection is optional with no delete behavior set, while the environment
            // is required and cascades, so deleting an environment removes its stored queries.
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

            // Only the server link cascades. The gateway request, query and session links are
            // optional, and the gateway request reaches its executions through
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

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                        .WithMany()
                        .HasForeignKey("VizQLSessionId");
                });

            // RunningIncident is optional and has no delete behavior set, so the cascade rules
            // here do not remove trigger state rows when an incident is deleted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "RunningIncident")
                        .WithMany()
                        .HasForeignKey("RunningIncidentId");
                });

            // Temporary protocol constructs cascade from their server. Deleting a server clears
            // them together with the rest of that server's monitoring rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Temporary request views cascade from their environment. ServerEnvironmentId is
            // required, so every row must point at an existing environment.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Only the optional process link is declared here, with no delete behavior.
            // ServerEnvironmentId on this entity has no relationship.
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

            // Only the environment link cascades. Initial view, parent session and process are
            // optional with no delete behavior, so deleting a parent session does not delete its
            // child sessions.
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

            // Data connections cascade from their workbook, and the workbook exposes them through
            // DataConnections. Deleting a workbook removes its connections.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("DataConnections")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The project link is optional and does not cascade. The site link is required and
            // cascades, and the site exposes these rows through DataSources.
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

            // Domains cascade from their environment, so deleting an environment removes all of
            // its domain rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Server.AllTableauProcesses is the inverse navigation. Deleting a server cascades to
            // its processes and from there to their history rows.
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

            // Projects cascade from their site. Deleting a site removes its projects, which in
            // turn removes the daily aggregates that point at those projects.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Projects")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Sites cascade from their environment. Deleting an environment therefore reaches
            // sites, then projects, workbooks, views and data connections below them.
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

            // Site and project both expose a Workbooks collection. Only the site link is required
            // and cascades, so deleting a project alone leaves its workbooks in place.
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

            // The user's palette link is required and cascades. Deleting a palette that one user
            // refers to removes that user row, and the user's role links with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Role and user links both cascade. Deleting either a role or a user removes every
            // UserInRole row that points at it, including repeated pairs.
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
