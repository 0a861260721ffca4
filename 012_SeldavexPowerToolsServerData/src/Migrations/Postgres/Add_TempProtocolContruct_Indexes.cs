/*
 * Adds three non-unique indexes to the tempprotocolconstruct table and, through BuildTargetModel,
 * records the whole entity model that the migrations tooling treats as the schema once this step
 * has run. Up creates indexes on the ProcessId, ProtocolId and SessionId columns, and Down drops
 * the same three by name, so the two methods must use identical index names for the step to be
 * reversible. BuildTargetModel works in two passes. The first declares every entity's properties,
 * key and indexes. The second reopens the same entities by name to wire foreign keys and delete
 * rules. The migration belongs to the PostgreSQL context named in the attribute and is applied
 * after every migration whose id sorts before its own.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// The DbContext attribute binds this migration to the PostgreSQL master-service context type,
    /// so the migrator only sees it when that context is migrated. The Migration attribute on the
    /// next line supplies the id that fixes this step's place in the ordered list and is the value
    /// written to the migrations history table once Up has run.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20161108200554_Add_TempProtocolContruct_Indexes")]
    public class Add_TempProtocolContruct_Indexes : Migration
    {
        /// <summary>
        /// Runs when the database is migrated forward past this step. None of the CreateIndex calls
        /// passes unique: true, so all three indexes are non-unique and duplicate values in these
        /// columns are still accepted. The table and all three columns must already exist when this
        /// runs. If any is absent, PostgreSQL rejects the statement and the migration fails,
        /// leaving its id out of the history table.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The index name follows the IX_table_column pattern, and Down repeats it exactly.
            // ProcessId is a nullable long in the target model. PostgreSQL's default B-tree index
            // still stores rows whose value is null, so queries filtering on ProcessId, including
            // IS NULL tests, can use the index instead of scanning the table.
            migrationBuilder.CreateIndex(
                name: "IX_tempprotocolconstruct_ProcessId",
                table: "tempprotocolconstruct",
                column: "ProcessId"
            );

            // ProtocolId is a string capped at 512 characters in the target model. A B-tree index
            // on it serves equality and prefix-free lookups on the exact stored value. Any change
            // to the column's length or type in a later migration has to keep this index in mind,
            // because PostgreSQL rebuilds dependent indexes when a column type changes.
            migrationBuilder.CreateIndex(
                name: "IX_tempprotocolconstruct_ProtocolId",
                table: "tempprotocolconstruct",
                column: "ProtocolId"
            );

            // SessionId is likewise a string of up to 512 characters, so this index is built and
            // used the same way as the ProtocolId index. Because it is non-unique, many rows can
            // share one session value; for example, five rows with the same SessionId all sit
            // under one index key.
            migrationBuilder.CreateIndex(
                name: "IX_tempprotocolconstruct_SessionId",
                table: "tempprotocolconstruct",
                column: "SessionId"
            );
        }

        /// <summary>
        /// Runs when the database is rolled back to a migration older than this one. It removes
        /// only the three indexes that Up created and leaves the table, its columns and its rows
        /// untouched. The indexes don't depend on one another, so the drop order doesn't matter.
        /// Each name, however, must match Up character for character, or PostgreSQL reports that
        /// the index does not exist and the rollback stops.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // DropIndex identifies the index by its name. The table argument is passed along with
            // it, but the name is what PostgreSQL looks up.
            migrationBuilder.DropIndex(
                name: "IX_tempprotocolconstruct_ProcessId",
                table: "tempprotocolconstruct"
            );

            // Drops the ProtocolId index built by the second CreateIndex call in Up.
            migrationBuilder.DropIndex(
                name: "IX_tempprotocolconstruct_ProtocolId",
                table: "tempprotocolconstruct"
            );

            // Drops the SessionId index built by the last CreateIndex call in Up. After this,
            // lookups on SessionId fall back to scanning the table.
            migrationBuilder.DropIndex(
                name: "IX_tempprotocolconstruct_SessionId",
                table: "tempprotocolconstruct"
            );
        }

        /// <summary>
        /// Describes the model as it stands after this migration. This method only builds an
        /// in-memory model; no SQL is issued from here. Entities are named by full type-name
        /// strings rather than CLR types, so the description stays fixed even if the model classes
        /// later change. Every property, key, index and relationship declared below is part of what
        /// the tooling compares against when a following migration is generated.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Records, as model metadata, which version of the EF Core tooling produced this
            // description. Nothing in the database depends on the value.
            modelBuilder
                .HasAnnotation("ProductVersion", "1.0.1");

            // An agent row carries an int key, a connection flag, a Guid, two timestamps, a
            // required name and URL, and the id of the server it belongs to. The unique ServerId
            // index, together with the one-to-one relationship set up in the second pass, limits
            // each server to a single agent row.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // ValueGeneratedOnAdd lets the database assign the key on insert. A new entity
                    // is saved without a key value of its own, and EF reads the generated number
                    // back after SaveChanges. The same pattern is used for every int and long Id
                    // in this model.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // A non-nullable bool becomes a NOT NULL column, so every row holds a definite
                    // true or false.
                    b.Property<bool>("IsConnected");

                    b.Property<Guid>("Key");

                    b.Property<DateTime>("LastCommunicationTimestampUtc");

                    // IsRequired makes the column NOT NULL. The MaxLength annotation caps it at
                    // 512 characters, so a longer name is refused by the database when the row is
                    // written rather than being cut short.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 512);

                    b.Property<DateTime>("RegisteredTimestampUtc");

                    b.Property<int>("ServerId");

                    // The URL column allows up to 4000 characters and is also required, so an
                    // agent row cannot be stored without one.
                    b.Property<string>("Url")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 4000);

                    // The single-column primary key on Id is what every relationship in the second
                    // pass points at when it refers to an agent.
                    b.HasKey("Id");

                    // A unique index on the foreign key. If one agent row already has ServerId 3,
                    // inserting a second agent with ServerId 3 fails with a unique-violation error
                    // instead of creating a second agent for that server.
                    b.HasIndex("ServerId")
                        .IsUnique();

                    // Table names throughout are lower case. That matches how PostgreSQL folds
                    // unquoted identifiers, so hand-written SQL can name the tables without
                    // quotes. The PascalCase column names, by contrast, need double quotes in raw
                    // SQL.
                    b.ToTable("agent");
                });

            // A palette has only an optional name. Its swatches hang off it through the
            // ColorSwatches collection that the second pass wires up.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name")
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    b.ToTable("colorpalette");
                });

            // Each swatch stores a colour as an int and its position as a byte, so Index ranges
            // over 0 to 255. No unique index covers the palette and index together, so two
            // swatches in one palette may share the same Index value.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("Color");

                    b.Property<int>("ColorPaletteId");

                    b.Property<byte>("Index");

                    b.HasKey("Id");

                    // Indexes the foreign key, so loading all swatches of one palette, and the
                    // cascade delete from a palette, can find the rows without a full scan.
                    b.HasIndex("ColorPaletteId");

                    b.ToTable("colorswatch");
                });

            // An incident has a long key and three optional links: environment, server and
            // process. Each link is a nullable foreign key with its own index. Start time,
            // severity and type are required. Close and end times are nullable, so an incident row
            // can exist before those moments are known.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    // A nullable DateTime maps to a nullable timestamp column. An incident that
                    // has not been closed simply holds null here.
                    b.Property<DateTime?>("ClosedTimestampUtc");

                    b.Property<string>("Description")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<string>("Details");

                    b.Property<DateTime?>("EndTimestampUtc");

                    // Nullable int foreign keys make these relationships optional. An incident can
                    // be stored with no environment, no server, or no process at all.
                    b.Property<int?>("ServerEnvironmentId");

                    b.Property<int?>("ServerId");

                    b.Property<byte>("Severity");

                    b.Property<DateTime>("StartTimestampUtc");

                    b.Property<int?>("TableauProcessId");

                    b.Property<string>("Trigger")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<byte>("Type");

                    // Incident uses a long key, so its id range goes beyond int's. The context
                    // entities further down store their IncidentId as long to match.
                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.HasIndex("ServerId");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("incident");
                });

            // A role is just an id and an optional name. Users are linked to roles through the
            // separate userinrole rows declared near the end of this pass.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Role", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name")
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    b.ToTable("role");
                });

            // A server has required host name and name, an optional description of up to 2048
            // characters, a primary flag, and a required ServerEnvironmentId. The required
            // environment id means every server row belongs to exactly one environment.
            // ColorPaletteIndex is a plain byte value with no foreign key behind it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // Stored as a bare byte (0 to 255). No relationship refers to this column, so
                    // the database does not check it against any palette or swatch.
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

                    // Non-nullable int, so every server must have an environment. Deleting that
                    // environment cascades to the server; see the relationship pass.
                    b.Property<int>("ServerEnvironmentId");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("server");
                });

            // The environment has no foreign key of its own. It sits at the root of the widest
            // cascade chain: servers, sites and data queries all delete with it. GatewayUrl,
            // Identifier and Name are required; the API username is optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ApiUsername")
                        .HasAnnotation("MaxLength", 512);

                    // The CLR property name carries a Value suffix, but the column drops it. LINQ
                    // queries use the property name, while raw SQL must use the column name given
                    // here. A decimal maps to PostgreSQL's numeric type.
                    b.Property<decimal>("CurrentTableauVersionValue")
                        .HasColumnName("CurrentTableauVersion");

                    // A byte array maps to a PostgreSQL bytea column. It has no length cap and no
                    // IsRequired, so the column accepts null.
                    b.Property<byte[]>("EncryptedApiPassword");

                    // Required and capped at 2048 characters. An environment row cannot be saved
                    // without a gateway URL.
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

            // A task row belongs to one server through a required ServerId, with cascade delete.
            // Status and Type are stored as plain ints. Start and end timestamps are nullable, so
            // a task can be recorded before it starts or finishes. ErrorMessage has no length
            // annotation, so its length is not capped.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime?>("EndTimestampUtc");

                    b.Property<string>("ErrorMessage");

                    b.Property<string>("Name")
                        .HasAnnotation("MaxLength", 256);

                    // An int with no relationship. It is stored as given and checked against
                    // nothing.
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

            // Links one incident to one extract refresh. Both foreign keys are required and both
            // cascade, so the row is removed when either the incident or the refresh is deleted.
            // Separate indexes on the two ids let it be reached quickly from either side.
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

            // A refresh points at its task through a required TaskId with cascade delete. Deleting
            // a server therefore reaches refreshes via its tasks, and then reaches the
            // extract-failure context rows that reference those refreshes.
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

            // A gateway request has required start and end timestamps, method, URL, port, response
            // code and content lengths, plus a required server. Its site and view-request group
            // links are optional. Three of its properties are mapped to column names without their
            // Value suffix.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("EndTimestampUtc");

                    // Capped at 8 characters and required. A method string longer than 8
                    // characters cannot be stored.
                    b.Property<string>("HttpMethod")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 8);

                    // Both IP address properties store raw bytes in bytea columns named without
                    // the Value suffix. Neither is required, so either may be null.
                    b.Property<byte[]>("IPAddressValue")
                        .HasColumnName("IPAddress");

                    // A nullable timestamp, so requests that never carried this value store null.
                    b.Property<DateTime?>("NewestVizQLSessionTimestamp");

                    b.Property<int>("Port");

                    b.Property<long>("RequestContentLength");

                    b.Property<byte>("RequestType");

                    b.Property<int>("ResponseCode");

                    b.Property<long>("ResponseContentLength");

                    b.Property<int>("ServerId");

                    b.Property<DateTime>("StartTimestampUtc");

                    b.Property<string>("TableauRequestId")
                        .HasAnnotation("MaxLength", 100);

                    b.Property<long?>("TableauSiteId");

                    b.Property<string>("TableauUsernameValue")
                        .HasColumnName("TableauUsername")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 4000);

                    // An optional foreign key to a view-request group. The group lists its
                    // requests through the Requests collection wired in the second pass.
                    b.Property<long?>("ViewRequestGroupId");

                    b.Property<byte>("ViewRequestType");

                    // A short holds -32768 to 32767, a wider range than the byte-typed request
                    // fields above.
                    b.Property<short>("VizQLRequestType");

                    b.Property<byte[]>("XForwardedForIPAddressValue")
                        .HasColumnName("XForwardedForIPAddress");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.HasIndex("TableauSiteId");

                    b.HasIndex("ViewRequestGroupId");

                    b.ToTable("gatewayrequest");
                });

            // Each performance sample has a required timestamp, type and server, and optional CPU
            // core number, network adapter, process, percentage and scalar value. The nullable
            // fields let one table hold different kinds of sample, each filling only the columns
            // it needs.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("CpuCoreNumber");

                    // Nullable decimals map to nullable numeric columns. A sample that carries
                    // only a scalar value leaves Percentage null, and the other way round.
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

            // A CPU row belongs to one system-specs row through a required SystemSpecsId with
            // cascade delete. Clock and Cores are required ints; Name may be null.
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

            // A network adapter belongs to one system-specs row in the same way as the CPU rows.
            // Bandwidth is a long, so it can hold values beyond int's range.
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

            // Specs rows belong to a server with cascade delete and own the Cpus and
            // NetworkAdapters collections. The ServerId index is non-unique, so one server can
            // have several specs rows, each with its own start timestamp.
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

            // Links an incident to one data-query execution. Both foreign keys are required and
            // cascade, so the row goes away when either side is deleted.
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

            // Links an incident to one gateway request, with the same required, cascading pair of
            // foreign keys as the other context rows.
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

            // A data query row holds required query text and a required hash capped at 32
            // characters. It has an optional connection and a required environment, and the
            // environment link cascades. QueryText has no length annotation, so the column does
            // not limit query length.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<long?>("ConnectionId");

                    b.Property<string>("DataSourceAttributes")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("DataSourceCaption")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("DataSourceName")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<int>("EnvironmentId");

                    // Required, so a query row can't be stored without a hash. The length cap
                    // means a value longer than 32 characters is refused.
                    b.Property<string>("Hash")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 32);

                    b.Property<string>("ProtocolAttributes")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("QueryText")
                        .IsRequired();

                    b.HasKey("Id");

                    b.HasIndex("ConnectionId");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableaudataquery");
                });

            // An execution row has required start and end timestamps, a result count and a
            // required server. Its links to a gateway request and to a query are nullable, so an
            // execution can be recorded without knowing either.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("EndTimestampUtc");

                    // Optional link to the gateway request. The request lists these rows through
                    // its DataQueryExecutions collection.
                    b.Property<long?>("GatewayRequestId");

                    b.Property<long?>("QueryId");

                    b.Property<long>("ResultCount");

                    b.Property<int>("ServerId");

                    b.Property<DateTime>("StartTimestampUtc");

                    b.Property<string>("TableauRequestId")
                        .HasAnnotation("MaxLength", 100);

                    b.HasKey("Id");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("QueryId");

                    b.HasIndex("ServerId");

                    b.ToTable("tableaudataqueryexecution");
                });

            // A trigger-state row is keyed by a string rather than a generated number, and it
            // optionally points at the incident it is currently running.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    // The CLR property is SerializedKey but the column is named Id. Raw SQL sees
                    // Id while queries in code use SerializedKey. The key may be up to 2048
                    // characters.
                    b.Property<string>("SerializedKey")
                        .HasColumnName("Id")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<long?>("RunningIncidentId");

                    b.Property<DateTime?>("TriggerEndTimestampUtc");

                    b.Property<DateTime?>("TriggerStartTimestampUtc");

                    // A string key with no ValueGeneratedOnAdd, so the caller must set
                    // SerializedKey before inserting. A second insert with a key already present
                    // fails with a primary-key violation.
                    b.HasKey("SerializedKey");

                    b.HasIndex("RunningIncidentId");

                    b.ToTable("temphardwaretriggerstate");
                });

            // This is the table that Up indexes. Each row has an int key, a required server with
            // cascade delete, a required start timestamp, and optional process, thread, protocol,
            // session, request-id and data-source fields. Only ServerId carries an index in the
            // declarations here.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("DataSourceAttributes")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("DataSourceCaption")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("DataSourceName")
                        .HasAnnotation("MaxLength", 256);

                    // A nullable long, matching the column that the first CreateIndex call in Up
                    // indexes. Rows with null here are still present in that index.
                    b.Property<long?>("ProcessId");

                    b.Property<string>("ProtocolAttributes")
                        .HasAnnotation("MaxLength", 2048);

                    // Capped at 512 characters, and covered by the ProtocolId index created in Up.
                    b.Property<string>("ProtocolId")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<int>("ServerId");

                    // The same 512-character cap as ProtocolId, and covered by the SessionId index
                    // created in Up.
                    b.Property<string>("SessionId")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<DateTime>("StartTimestampUtc");

                    b.Property<string>("TableauRequestId")
                        .HasAnnotation("MaxLength", 100);

                    b.Property<long?>("ThreadId");

                    b.HasKey("Id");

                    // Indexes the foreign key, so the cascade from a deleted server can locate
                    // this table's rows without a scan.
                    b.HasIndex("ServerId");

                    b.ToTable("tempprotocolconstruct");
                });

            // Each row pairs a request id with a username for one server. It has creation and
            // event timestamps and an IsUsed flag. The required ServerId cascades, so the rows go
            // when their server is deleted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedTimestampUtc");

                    b.Property<bool>("IsUsed");

                    b.Property<int>("ServerId");

                    b.Property<string>("TableauRequestId")
                        .HasAnnotation("MaxLength", 100);

                    // The username property keeps its Value suffix in code, but the column is
                    // named without it, as on the gateway request.
                    b.Property<string>("TableauUsernameValue")
                        .HasColumnName("TableauUsername")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<DateTime>("TimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("temptableauusernametableaurequestid");
                });

            // A session row holds a request id, a session id, two timestamps, an IsUsed flag, an
            // optional process link and a ServerEnvironmentId. The second pass wires up only the
            // process, so ServerEnvironmentId stays a plain int column with no foreign key or
            // index.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempViewRequestSession", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedTimestampUtc");

                    b.Property<bool>("IsUsed");

                    b.Property<int>("ServerEnvironmentId");

                    b.Property<int?>("TableauProcessId");

                    b.Property<string>("TableauRequestId")
                        .HasAnnotation("MaxLength", 100);

                    b.Property<DateTime>("TimestampUtc");

                    b.Property<string>("VizQLSessionId")
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("tempviewrequestsession");
                });

            // A group has an optional hash, a populated flag, a session id, and optional links to
            // a process and a view. The gateway requests that belong to it point back through
            // their ViewRequestGroupId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ViewRequestGroup", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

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

            // A data connection belongs to one workbook through a required WorkbookId with cascade
            // delete. Its JSON attributes and connection type are nullable, length-capped strings,
            // and two flags mark deleted and populated state.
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

            // A data source has only optional links: a project, and a site reached through the
            // nullable site id column. Deleting either one therefore never cascades to data
            // sources.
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

                    b.Property<string>("OwnerUsernameValue")
                        .HasColumnName("OwnerUsername")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<long?>("ProjectId");

                    // This nullable long is a plain value. No relationship in the second pass
                    // refers to it, so the database does not check it against any table.
                    b.Property<long?>("TableauDataSourceId");

                    b.Property<Guid?>("TableauDataSourceLuid");

                    b.Property<long?>("TableauSiteId");

                    b.Property<DateTime?>("UpdatedTimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("TableauSiteId");

                    b.ToTable("tableaudatasource");
                });

            // A process row has a required port, status and type, a deleted flag, and an optional
            // ServerId. A process can therefore exist without a server; it appears in its server's
            // collection only when ServerId is set.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("IsDeleted");

                    b.Property<int>("Port");

                    // Nullable, which makes the server relationship optional. No OnDelete is
                    // recorded for it in the second pass.
                    b.Property<int?>("ServerId");

                    b.Property<byte>("Status");

                    b.Property<short>("Type");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tableauprocess");
                });

            // A history row records a PID, a ProcessId, a start command and arguments, a start
            // time, and an optional end time and end status code. Apart from the primary key it
            // declares no index or relationship.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("EndStatusCode");

                    b.Property<DateTime?>("EndTimestampUtc");

                    b.Property<long>("PID");

                    b.Property<long>("ProcessId");

                    // The column type is fixed to text directly instead of through a length
                    // annotation, so start arguments of any length fit.
                    b.Property<string>("StartArguments")
                        .HasColumnType("text");

                    b.Property<string>("StartCommand")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<DateTime>("StartTimestampUtc");

                    b.HasKey("Id");

                    b.ToTable("tableauprocesshistory");
                });

            // A project belongs to one site through a required SiteId with cascade delete. Its
            // identifiers, hash and name are all optional.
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

            // A site belongs to one environment through a required EnvironmentId with cascade
            // delete. It owns the Projects, Workbooks and DataSources collections wired up in the
            // second pass.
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

            // A view belongs to one workbook through a required WorkbookId with cascade delete.
            // Deleting a workbook therefore removes its views.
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

            // A workbook has a required site and an optional project. Its two links behave
            // differently on delete; see the relationship pass.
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

                    // Nullable, so a workbook can sit directly under a site with no project.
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

            // A user has a username and password hash of bounded length, three login-provider
            // strings of up to 2048 characters, a RefreshRoles flag and a required ColorPaletteId.
            // None of the string fields is required.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // Non-nullable int, so every user row must reference an existing palette. The
                    // cascade on this link is set in the second pass.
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

            // A user-role link row has its own generated Id instead of a composite key of the two
            // ids. No unique index covers UserId and RoleId together, so the same pair may be
            // stored more than once.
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

            // The second pass begins. Entity with a name already declared reopens that entity's
            // builder rather than creating a new one. Splitting the passes means every entity
            // named in a HasOne has been declared before any relationship refers to it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // A one-to-one relationship. HasForeignKey names the agent type explicitly,
                    // which marks the agent as the side that holds ServerId. The cascade means
                    // deleting a server deletes its agent row as well.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithOne("Agent")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    // Deleting a palette deletes all of its swatches. The ColorSwatches collection
                    // on the palette is the navigation back to them.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany("ColorSwatches")
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            // All three incident links are optional and record no OnDelete, so the default
            // behaviour for optional relationships applies. Nothing here cascades a deletion into
            // incidents.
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
                    // Deleting an environment cascades to its servers. From each server the delete
                    // reaches its agent, tasks, gateway requests, performance values, specs, query
                    // executions and temporary rows. For example, removing environment 5 that owns
                    // servers 7 and 8 removes both servers together with all rows hanging from
                    // them by required, cascading keys.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany("Servers")
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    // Deleting a server deletes its tasks, and through them their extract
                    // refreshes and the context rows that reference those refreshes.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
                {
                    // Cascades from the refresh, so deleting a task removes its refreshes and then
                    // these context rows in the same delete.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", "ExtractRefresh")
                        .WithMany()
                        .HasForeignKey("ExtractRefreshId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    // Cascades from the incident as well. Deleting an incident therefore clears
                    // its extract-failure, slow-query and slow-view context rows.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("ExtractFailureContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    // The navigation is called Task while the key column is TaskId. It points at
                    // the task entity, not at a .NET task type.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", "Task")
                        .WithMany()
                        .HasForeignKey("TaskId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    // Deleting a server deletes its gateway requests. That cascades on to the
                    // slow-view context rows that reference those requests.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    // Optional link with no OnDelete. Deleting a site leaves gateway requests
                    // under the default optional-relationship behaviour instead of cascading to
                    // them.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "TableauSite")
                        .WithMany()
                        .HasForeignKey("TableauSiteId");

                    // Optional link into a view-request group. The group's Requests collection is
                    // the other end of this relationship.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ViewRequestGroup", "Group")
                        .WithMany("Requests")
                        .HasForeignKey("ViewRequestGroupId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    // The adapter and process links are optional with no OnDelete, so deleting an
                    // adapter or a process does not cascade into performance values. The server
                    // link above does cascade.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", "ServerNetworkAdapter")
                        .WithMany()
                        .HasForeignKey("ServerNetworkAdapterId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    // Cascades from the specs row, which itself cascades from the server. Deleting
                    // a server therefore reaches the CPU rows two steps down.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("Cpus")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("NetworkAdapters")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    // Deleting a server removes all of its specs rows, each of which takes its CPU
                    // and adapter rows with it.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("SlowQueryContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    // Cascades from the execution, which itself cascades from its server. Deleting
                    // a server therefore also removes the slow-query context rows that reference
                    // its executions.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", "TableauDataQueryExecution")
                        .WithMany()
                        .HasForeignKey("TableauDataQueryExecutionId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowViewIncidentContext", b =>
                {
                    // Cascades from the gateway request, so the context row is removed when the
                    // request it refers to is deleted.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", "GatewayRequest")
                        .WithMany()
                        .HasForeignKey("GatewayRequestId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("SlowViewContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    // Optional connection link with no OnDelete. Deleting a data connection does
                    // not cascade into query rows.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", "Connection")
                        .WithMany()
                        .HasForeignKey("ConnectionId");

                    // Required and cascading. Deleting an environment removes its data query rows
                    // along with its servers and sites.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
                {
                    // Optional link into the request's DataQueryExecutions collection. Deleting a
                    // gateway request does not cascade here.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", "GatewayRequest")
                        .WithMany("DataQueryExecutions")
                        .HasForeignKey("GatewayRequestId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", "Query")
                        .WithMany()
                        .HasForeignKey("QueryId");

                    // Required and cascading, so the executions go with their server. That in turn
                    // removes the slow-query context rows that reference them.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    // Optional link to the incident currently running, with no OnDelete. A
                    // trigger-state row may hold null here when no incident is running.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "RunningIncident")
                        .WithMany()
                        .HasForeignKey("RunningIncidentId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    // Deleting a server deletes its rows in this table. Their entries in the three
                    // indexes created by Up disappear with them, because PostgreSQL maintains
                    // index entries alongside table rows.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    // Required and cascading, in the same way as the temporary protocol rows, so
                    // these rows cannot outlive their server.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempViewRequestSession", b =>
                {
                    // Optional process link with no OnDelete, so a session row's process id can be
                    // null.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ViewRequestGroup", b =>
                {
                    // Both group links are optional with no OnDelete. Deleting a process or a view
                    // does not cascade into groups.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "TableauView")
                        .WithMany()
                        .HasForeignKey("TableauViewId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    // Deleting a workbook deletes its data connections. The workbook lists them in
                    // its DataConnections collection.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("DataConnections")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    // Optional project link with no OnDelete.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "Project")
                        .WithMany()
                        .HasForeignKey("ProjectId");

                    // The data-source side has no navigation here, only the site's DataSources
                    // collection. The link uses the nullable site id column and records no
                    // OnDelete, so deleting a site does not cascade to data sources.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite")
                        .WithMany("DataSources")
                        .HasForeignKey("TableauSiteId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    // The server lists its processes in a collection, while ServerId stays
                    // nullable. With no OnDelete, deleting a server does not cascade to its
                    // processes.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("AllTableauProcesses")
                        .HasForeignKey("ServerId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    // Deleting a site deletes its projects. The site's Projects collection is the
                    // navigation back to them.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Projects")
                        .HasForeignKey("SiteId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    // Deleting an environment deletes its sites. Each site deletion then cascades
                    // to its projects and workbooks, and from the workbooks to their views and
                    // data connections.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany("Sites")
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    // Deleting a workbook deletes its views. The workbook's Views collection is
                    // the navigation back to them.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("Views")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
                {
                    // The project link is optional with no OnDelete, while the site link below
                    // cascades. A site deletion therefore reaches workbooks directly through
                    // SiteId, whether or not they also belong to one of its projects.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "Project")
                        .WithMany("Workbooks")
                        .HasForeignKey("ProjectId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Workbooks")
                        .HasForeignKey("SiteId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    // Required and cascading. Deleting a palette deletes every user that
                    // references it, and each of those deletions cascades into the user's
                    // role-link rows.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.UserInRole", b =>
                {
                    // Both links cascade, so a link row is removed when either its role or its
                    // user is deleted. Neither Role nor User declares a collection for these rows.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Role", "Role")
                        .WithMany()
                        .HasForeignKey("RoleId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });
        }
    }
}
