/*
 * Adds a required CreatedTimestampUtc column to the tempprotocolconstruct table in PostgreSQL and
 * removes it again on rollback. Up fills every existing row through a server-side default, so the
 * NOT NULL constraint can be applied to a table that already holds data. Down drops the column and
 * every value stored in it. BuildTargetModel never touches the database: it describes the entire
 * entity model as it stands once this migration is applied, first each entity's columns, keys and
 * indexes, then each relationship. The migrations tooling compares against that description when
 * it checks or scaffolds the next migration.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Binds the migration to PostgresMasterServiceDbContext, so the migrator only offers it when
    /// that context's migrations are applied. The ID string in the next attribute is what EF Core
    /// records in its migrations history table and sorts migrations by; changing it makes a
    /// database that already ran this migration see it as a new, unapplied one and try to add the
    /// column a second time.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20170228221051_Add_TempProtocolConstruct_CreatedTimestampUtc")]
    public class Add_TempProtocolConstruct_CreatedTimestampUtc : Migration
    {
        /// <summary>
        /// Runs when the database is migrated forward. AddColumn with nullable: false becomes an
        /// ALTER TABLE that adds a NOT NULL column carrying a DEFAULT. PostgreSQL evaluates that
        /// default for each existing row, so the statement succeeds even when tempprotocolconstruct
        /// already holds data. Without defaultValueSql, the same ALTER on a populated table would
        /// be rejected, because the existing rows would have no value for a NOT NULL column.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // now() returns the start time of the current transaction, so all rows backfilled by
            // this statement receive the same timestamp. AT TIME ZONE 'utc' turns that timestamptz
            // into a timestamp without time zone holding UTC wall-clock time, matching the Utc
            // suffix used by the model's other DateTime columns. Example: a migration run at 14:30
            // local time in a UTC+2 session backfills 12:30. The default stays on the column
            // afterwards. The mixed-case column name must be quoted as "CreatedTimestampUtc" in
            // hand-written SQL.
            migrationBuilder.AddColumn<DateTime>(
                name: "CreatedTimestampUtc",
                table: "tempprotocolconstruct",
                nullable: false,
                defaultValueSql: "now() at time zone 'utc'");
        }

        /// <summary>
        /// Reverts Up. Dropping the column discards every stored creation time. If Up is run again
        /// afterwards, all rows are backfilled with the time of that new run rather than with their
        /// earlier values.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Only the column needs naming here: PostgreSQL removes a column's default together
            // with the column, so nothing else that Up created is left behind.
            migrationBuilder.DropColumn(
                name: "CreatedTimestampUtc",
                table: "tempprotocolconstruct");
        }

        /// <summary>
        /// Describes the model after this migration: first each entity's properties, keys, indexes
        /// and table names, then a second pass of relationships. EF Core treats it as the target
        /// state when checking for pending model changes and when scaffolding the next migration.
        /// Editing it alters no table by itself. If it drifts from the real model, the drift
        /// reappears as changes in the next scaffolded migration.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // SerialColumn set at model level is the default strategy for integer keys marked
            // ValueGeneratedOnAdd. Keys that omit the per-property annotation, such as
            // ColorPalette.Id, therefore still map to serial columns, while entities that repeat
            // it only state the same choice explicitly. An int key becomes serial and a long key
            // becomes bigserial. The ProductVersion annotation records the tooling version string
            // and has no effect on the schema.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn)
                .HasAnnotation("ProductVersion", "1.1.0-rtm-22752");

            // Each Agent row belongs to one server. ServerId is a non-nullable int, and together
            // with the unique index below and the WithOne relationship in the second pass, a
            // server can have at most one agent.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // The per-property SerialColumn annotation repeats the model-wide default set
                    // above. Removing it would not change the generated column.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    // Non-nullable value types such as bool, Guid and DateTime map to NOT NULL
                    // columns without needing IsRequired. When code leaves them unset, EF writes
                    // the CLR default value, for example false.
                    b.Property<bool>("IsConnected");

                    // Guid maps to a PostgreSQL uuid column. It is required on every row, but no
                    // index is declared on it, so the database does not enforce uniqueness.
                    b.Property<Guid>("Key");

                    b.Property<DateTime>("LastCommunicationTimestampUtc");

                    // IsRequired combined with HasMaxLength yields a NOT NULL varchar(512).
                    // PostgreSQL rejects a longer value at insert or update time rather than
                    // truncating it.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(512);

                    b.Property<DateTime>("RegisteredTimestampUtc");

                    b.Property<int>("ServerId");

                    // Url allows up to 4000 characters, the longest string limit used for URLs and
                    // content URLs across the model.
                    b.Property<string>("Url")
                        .IsRequired()
                        .HasMaxLength(4000);

                    b.HasKey("Id");

                    // This unique index is what enforces the one-to-one link with Server inside
                    // the database. A second agent row with the same ServerId fails on insert.
                    b.HasIndex("ServerId")
                        .IsUnique();

                    b.ToTable("agent");
                });

            // ColorPalette.Name has a length limit but no IsRequired, so a palette row may store a
            // null name.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("colorpalette");
                });

            // ColorSwatch rows hang off a palette through ColorPaletteId. Index is a byte, so on
            // the CLR side its values range from 0 to 255.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("Color");

                    b.Property<int>("ColorPaletteId");

                    b.Property<byte>("Index");

                    b.HasKey("Id");

                    // The index on ColorPaletteId is non-unique, so one palette can hold any
                    // number of swatches.
                    b.HasIndex("ColorPaletteId");

                    b.ToTable("colorswatch");
                });

            // Incident uses a long key and three nullable links: ServerEnvironmentId, ServerId and
            // TableauProcessId. Any of them may be null on a given row. The three incident context
            // tables declared further down point back to incidents with cascading deletes.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    // ClosedTimestampUtc and EndTimestampUtc are nullable while StartTimestampUtc
                    // is required. The start time is therefore the only timestamp guaranteed to be
                    // present on every incident row.
                    b.Property<DateTime?>("ClosedTimestampUtc");

                    b.Property<string>("Description")
                        .HasMaxLength(512);

                    // A string without HasMaxLength maps to unbounded text, so Details has no
                    // length limit. Description and Trigger, by contrast, are capped at 512
                    // characters.
                    b.Property<string>("Details");

                    b.Property<DateTime?>("EndTimestampUtc");

                    b.Property<int?>("ServerEnvironmentId");

                    b.Property<int?>("ServerId");

                    // Severity and Type are stored as byte values. No check constraint is declared
                    // here, so the database accepts any value the column type allows.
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

            // This entity is mapped to a table whose name begins with a double underscore. Its
            // AppVersion column is nullable and has no length limit.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.PTSUpgradeHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("AppVersion");

                    b.Property<DateTime>("TimestampUtc");

                    b.HasKey("Id");

                    b.ToTable("__ptsupgradehistory");
                });

            // Role rows carry only an optional Name of up to 512 characters. Users are linked to
            // roles through the UserInRole table declared further down.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Role", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("role");
                });

            // Server requires both HostName and Name, each up to 512 characters, and belongs to
            // exactly one ServerEnvironment through the non-nullable ServerEnvironmentId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    // ColorPaletteIndex and CurrentTableauPlatform are byte columns. The model
                    // attaches no relationship or constraint to either of them.
                    b.Property<byte>("ColorPaletteIndex");

                    b.Property<byte>("CurrentTableauPlatform");

                    b.Property<string>("Description")
                        .HasMaxLength(2048);

                    b.Property<string>("HostName")
                        .IsRequired()
                        .HasMaxLength(512);

                    // IsPrimary is a plain bool. No filtered or unique index is declared on it, so
                    // the model itself does not limit how many servers carry true.
                    b.Property<bool>("IsPrimary");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(512);

                    b.Property<int>("ServerEnvironmentId");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("server");
                });

            // ServerEnvironment is the root of two cascade trees: servers with their monitoring
            // data, and sites with their projects and workbooks. Identifier, Name and GatewayUrl
            // are all required.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ApiUsername")
                        .HasMaxLength(512);

                    // The CLR property is named CurrentTableauVersionValue but the column is
                    // CurrentTableauVersion. LINQ queries use the property name, while
                    // hand-written SQL must use the column name. Decimal maps to numeric.
                    b.Property<decimal>("CurrentTableauVersionValue")
                        .HasColumnName("CurrentTableauVersion");

                    // byte[] maps to bytea. The column is nullable, has no length limit and stores
                    // exactly the bytes it is given.
                    b.Property<byte[]>("EncryptedApiPassword");

                    b.Property<string>("GatewayUrl")
                        .IsRequired()
                        .HasMaxLength(2048);

                    b.Property<string>("Identifier")
                        .IsRequired()
                        .HasMaxLength(512);

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("serverenvironment");
                });

            // BackgrounderTask uses a long key and a required server. Start and end timestamps are
            // nullable, and Status and Type are plain int columns.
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

                    // TableauTaskId is an ordinary int column with no relationship declared. It is
                    // not the TaskId that ExtractRefresh uses to point at this entity's own Id.
                    b.Property<int>("TableauTaskId");

                    b.Property<int>("Type");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("backgroundertask");
                });

            // ExtractFailureIncidentContext is a link row between one Incident and one
            // ExtractRefresh. Both keys are required, and both relationships cascade in the second
            // pass.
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

            // ExtractRefresh points at its BackgrounderTask through TaskId, which refers to
            // BackgrounderTask.Id. TableauEntityName is required and capped at 256 characters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<long>("TableauEntityId");

                    b.Property<string>("TableauEntityName")
                        .IsRequired()
                        .HasMaxLength(256);

                    b.Property<int>("TableauEntityType");

                    b.Property<long>("TaskId");

                    b.HasKey("Id");

                    b.HasIndex("TaskId");

                    b.ToTable("extractrefresh");
                });

            // GatewayRequest has a required server and optional links to a site, a view and a
            // VizQLSession. Each of those foreign keys has an index of its own below.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("EndTimestampUtc");

                    // HttpMethod is required and limited to 8 characters. For example, OPTIONS has
                    // 7 characters and fits, while a longer method name would be rejected by the
                    // column.
                    b.Property<string>("HttpMethod")
                        .IsRequired()
                        .HasMaxLength(8);

                    // IPAddressValue and XForwardedForIPAddressValue are nullable byte arrays,
                    // stored under column names without the Value suffix.
                    b.Property<byte[]>("IPAddressValue")
                        .HasColumnName("IPAddress");

                    b.Property<DateTime?>("NewestVizQLSessionTimestamp");

                    b.Property<int>("Port");

                    // Both content lengths are long, so values beyond the int range are stored
                    // without overflow.
                    b.Property<long>("RequestContentLength");

                    b.Property<byte>("RequestType");

                    b.Property<int>("ResponseCode");

                    b.Property<long>("ResponseContentLength");

                    b.Property<int>("ServerId");

                    b.Property<DateTime>("StartTimestampUtc");

                    b.Property<string>("TableauRequestId")
                        .HasMaxLength(100);

                    b.Property<long?>("TableauSiteId");

                    // TableauUsernameValue is stored in a column named TableauUsername. The same
                    // property-to-column mapping appears on VizQLSession and
                    // TempTableauUsernameTableauRequestId.
                    b.Property<string>("TableauUsernameValue")
                        .HasColumnName("TableauUsername")
                        .HasMaxLength(256);

                    b.Property<long?>("TableauViewId");

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasMaxLength(4000);

                    b.Property<byte>("ViewRequestType");

                    // VizQLRequestType is a short, while RequestType and ViewRequestType are
                    // bytes. The three columns therefore have different value ranges.
                    b.Property<short>("VizQLRequestType");

                    // This nullable long refers to VizQLSession.Id, the numeric key. It does not
                    // refer to the string VizQLSessionId column declared on VizQLSession.
                    b.Property<long?>("VizQLSessionId");

                    b.Property<byte[]>("XForwardedForIPAddressValue")
                        .HasColumnName("XForwardedForIPAddress");

                    b.HasKey("Id");

                    // There is one non-unique index per foreign key column. EF Core creates such
                    // an index by convention for each relationship, and the matching HasOne calls
                    // appear in the second pass.
                    b.HasIndex("ServerId");

                    b.HasIndex("TableauSiteId");

                    b.HasIndex("TableauViewId");

                    b.HasIndex("VizQLSessionId");

                    b.ToTable("gatewayrequest");
                });

            // A PerformanceValue row has a required server and timestamp, plus an optional CPU
            // core number, network adapter and process. Percentage and ScalarValue are both
            // nullable decimals; the model requires neither.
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

            // ServerCpu belongs to one ServerSystemSpecs row through the required SystemSpecsId.
            // Clock and Cores are plain ints, and Name is an unbounded, nullable string.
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

            // ServerNetworkAdapter also belongs to a ServerSystemSpecs row. Bandwidth is a long,
            // and PerformanceValue may point at an adapter through its optional
            // ServerNetworkAdapterId.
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

            // The index on ServerId is non-unique, so one server can have several spec rows. Each
            // spec row owns its CPU and network adapter rows through cascading relationships.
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

            // SlowQueryIncidentContext links an Incident to one TableauDataQueryExecution. Both
            // keys are required longs, and each relationship cascades in the second pass.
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

            // SlowViewIncidentContext links an Incident to one GatewayRequest. Both links are
            // required and cascading, so the row disappears when either side is deleted.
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

            // TableauDataQuery requires an environment, a Hash of at most 32 characters and the
            // query text. ConnectionId is optional.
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

                    // QueryText is required but has no HasMaxLength, so it maps to a NOT NULL text
                    // column of unlimited length.
                    b.Property<string>("QueryText")
                        .IsRequired();

                    b.HasKey("Id");

                    b.HasIndex("ConnectionId");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableaudataquery");
                });

            // TableauDataQueryExecution requires a server and both timestamps. GatewayRequestId
            // and QueryId are optional, so an execution row can exist without a linked request or
            // query.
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

            // TempHardwareTriggerState uses a string key instead of a numeric one. The property
            // SerializedKey is stored in a column named Id that holds up to 2048 characters.
            // HasKey below names the property, not the column.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.Property<string>("SerializedKey")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Id")
                        .HasMaxLength(2048);

                    // RunningIncidentId is an optional link to Incident, and both trigger
                    // timestamps are nullable as well.
                    b.Property<long?>("RunningIncidentId");

                    b.Property<DateTime?>("TriggerEndTimestampUtc");

                    b.Property<DateTime?>("TriggerStartTimestampUtc");

                    b.HasKey("SerializedKey");

                    b.HasIndex("RunningIncidentId");

                    b.ToTable("temphardwaretriggerstate");
                });

            // TempProtocolConstruct is the entity altered by Up. It has a serial int key and a
            // required server; ProcessId and ThreadId are optional longs. Its string identifiers
            // are capped at 512 characters, or 100 for TableauRequestId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    // Here the column appears only as a non-nullable DateTime with no default. EF
                    // therefore treats it as an ordinary property and writes its CLR value on each
                    // insert. The database default added by Up only applies to rows that existed
                    // when Up ran and to inserts made outside EF that omit the column. A row saved
                    // through EF without setting the property stores DateTime.MinValue rather than
                    // the current time.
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

                    // StartTimestampUtc is required as well, so each row carries both a start time
                    // and a creation time.
                    b.Property<DateTime>("StartTimestampUtc");

                    b.Property<string>("TableauRequestId")
                        .HasMaxLength(100);

                    b.Property<long?>("ThreadId");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tempprotocolconstruct");
                });

            // TempRequestView has a required CreatedTimestampUtc and an IsUsed flag, the same pair
            // found on the two Temp entities that follow. ServerEnvironmentId is required and
            // cascading.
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

                    // TableauViewId is a plain nullable long here. No relationship is declared for
                    // it, so the database keeps no foreign key or index on it.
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

            // In TempRequestVizQLSession, only TableauProcessId has a relationship and an index.
            // ServerEnvironmentId is a required int with neither declared, so it is stored as a
            // plain number.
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

                    // This VizQLSessionId is a string of up to 512 characters, unlike the numeric
                    // VizQLSessionId on GatewayRequest.
                    b.Property<string>("VizQLSessionId")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("temprequestvizqlsession");
                });

            // TempTableauUsernameTableauRequestId pairs a username with a request ID for one
            // server. Its ServerId is required and cascades from Server.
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

            // VizQLSession has a long key and optional links to its initial view and to a process.
            // GatewayRequest rows point back at it, and this entity exposes them as Requests.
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

                    b.Property<DateTime?>("StartTimestampUtc");

                    b.Property<int?>("TableauProcessId");

                    b.Property<string>("TableauUsernameValue")
                        .HasColumnName("TableauUsername")
                        .HasMaxLength(256);

                    b.Property<byte>("Type");

                    // VizQLSessionId is a separate string column. Other tables link to a session
                    // through the numeric Id, not through this value.
                    b.Property<string>("VizQLSessionId")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.HasIndex("InitialTableauViewId");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("vizqlsession");
                });

            // TableauDataConnection requires a workbook and carries IsDeleted and IsPopulated
            // flags. AttributesJson is capped at 2048 characters.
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

            // TableauDataSource has optional links to a project and a site, and nullable created
            // and updated timestamps. Its LUID is a nullable uuid.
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

                    // OwnerUsernameValue maps to the OwnerUsername column. TableauWorkbook uses
                    // the same mapping.
                    b.Property<string>("OwnerUsernameValue")
                        .HasColumnName("OwnerUsername")
                        .HasMaxLength(256);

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

            // TableauProcess links to a server through a nullable ServerId, so a process row can
            // exist without a server. Type is a short and Status is a byte.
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

            // TableauProcessHistory declares no relationship at all. ProcessId and PID are plain
            // long columns with no foreign key or index.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("EndStatusCode");

                    b.Property<DateTime?>("EndTimestampUtc");

                    b.Property<long>("PID");

                    b.Property<long>("ProcessId");

                    // HasColumnType sets the database type directly instead of letting EF derive
                    // it. Here it gives an unbounded text column, while StartCommand below is
                    // limited to 2048 characters.
                    b.Property<string>("StartArguments")
                        .HasColumnType("text");

                    b.Property<string>("StartCommand")
                        .HasMaxLength(2048);

                    b.Property<DateTime>("StartTimestampUtc");

                    b.HasKey("Id");

                    b.ToTable("tableauprocesshistory");
                });

            // TableauProject belongs to one site through the required SiteId. TableauProjectId and
            // TableauProjectLuid are nullable columns with no relationship.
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

            // TableauSite belongs to one ServerEnvironment through the required EnvironmentId, and
            // it is the parent of projects, workbooks and data sources.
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

            // TableauView belongs to one workbook through the required WorkbookId. VizQLSession
            // and GatewayRequest can point at a view through their optional keys.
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

            // TableauWorkbook requires a site, while its project is optional. Deleting a site
            // therefore reaches its workbooks directly, without going through projects.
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

            // User requires a ColorPaletteId. PasswordHash, SecurityStamp and the login provider
            // columns are nullable strings with the length limits shown.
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

            // UserInRole is a link row with its own serial key. Only separate non-unique indexes
            // on RoleId and UserId are declared, with no unique index over the pair.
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

            // From here on, the builder revisits entities already declared and adds only
            // relationships. By this point every entity named in a HasOne call already exists in
            // the builder.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // In a one-to-one relationship, HasForeignKey has to name the dependent type.
                    // Naming Agent here makes Agent the side that holds ServerId, and Server
                    // exposes the related row as Agent. With Cascade, deleting a server also
                    // deletes its agent.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithOne("Agent")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    // Deleting a palette deletes its swatches. The palette exposes them as
                    // ColorSwatches.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany("ColorSwatches")
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    // These three links give no OnDelete behaviour and use nullable keys, so they
                    // are optional relationships. The delete behaviour is left to EF Core's
                    // default for optional relationships, and none of them cascade here.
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

            // Deleting a ServerEnvironment cascades to its servers. Each of those server deletions
            // in turn removes the server's Agent, BackgrounderTasks, GatewayRequests,
            // PerformanceValues, ServerSystemSpecs together with their CPUs and adapters,
            // TableauDataQueryExecutions, TempProtocolConstruct rows and
            // TempTableauUsernameTableauRequestId rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany("Servers")
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The chain continues from here: deleting a BackgrounderTask removes its
            // ExtractRefresh rows, and through those rows their ExtractFailureIncidentContext
            // links.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Both links cascade, so a context row disappears when either its incident or its
            // extract refresh is deleted. Incident exposes these rows as ExtractFailureContexts.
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

            // ExtractRefresh exposes its BackgrounderTask as Task, while BackgrounderTask has no
            // collection pointing back.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", "Task")
                        .WithMany()
                        .HasForeignKey("TaskId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Only the server link cascades here. The site, view and session links are optional,
            // and VizQLSession exposes its requests as Requests.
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

            // The server link cascades, while the adapter and process links are optional and
            // declare no delete behaviour.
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

            // Deleting a ServerSystemSpecs row deletes its CPUs, which the specs entity exposes as
            // Cpus.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("Cpus")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Adapters are exposed on the specs entity as NetworkAdapters and cascade in the same
            // way as CPUs.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("NetworkAdapters")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // WithMany is called without a collection name, so Server has no navigation to its
            // spec rows in this model.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The incident side is exposed as SlowQueryContexts. Deleting either the incident or
            // the query execution removes the link row.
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

            // Both links cascade. Deleting a GatewayRequest therefore also removes any
            // SlowViewIncidentContext rows that point at it.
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

            // EnvironmentId cascades from ServerEnvironment, while ConnectionId is optional and
            // exposed as Connection.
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

            // GatewayRequest exposes its executions as DataQueryExecutions. Only the required
            // server link cascades.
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

            // RunningIncident is an optional link with no delete behaviour given.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "RunningIncident")
                        .WithMany()
                        .HasForeignKey("RunningIncidentId");
                });

            // Deleting a server removes its TempProtocolConstruct rows, including the creation
            // times added by Up.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a ServerEnvironment also deletes its TempRequestView rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The only relationship declared for TempRequestVizQLSession is this optional process
            // link.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");
                });

            // Rows cascade away with their server, like the other server-owned monitoring tables.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Both links are optional, so a session can exist without an initial view or a
            // process.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "InitialTableauView")
                        .WithMany()
                        .HasForeignKey("InitialTableauViewId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");
                });

            // Deleting a workbook deletes its data connections, which the workbook exposes as
            // DataConnections.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("DataConnections")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The site link is declared without a navigation name on this side, so
            // TableauDataSource has no Site property. The site reaches its data sources through
            // DataSources, and neither link cascades.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "Project")
                        .WithMany()
                        .HasForeignKey("ProjectId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite")
                        .WithMany("DataSources")
                        .HasForeignKey("TableauSiteId");
                });

            // Server exposes its processes as AllTableauProcesses. Because ServerId is optional
            // and no cascade is given, deleting a server is not declared to delete its processes.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("AllTableauProcesses")
                        .HasForeignKey("ServerId");
                });

            // Deleting a site deletes its projects, which the site exposes as Projects.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Projects")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a ServerEnvironment deletes its sites. Each site deletion then removes its
            // projects and workbooks, and each workbook deletion removes its views and data
            // connections.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany("Sites")
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a workbook deletes its views, exposed on the workbook as Views.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("Views")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // A workbook can be reached from both its project and its site, and both expose it as
            // Workbooks. Only the required SiteId link cascades.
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

            // With Cascade, deleting a ColorPalette deletes each user that references it, and
            // through the link below, those users' UserInRole rows as well.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Both links cascade, so a UserInRole row is removed when either its role or its user
            // is deleted. Neither Role nor User exposes a collection of these rows.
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
