/*
 * Moves the per-run facts of a stored data query out of the query table and into a new execution
 * table, leaving one query row per hash and server environment pair and one execution row per run.
 * Up drops the old per-run columns along with their keys and indexes, creates the execution table
 * with links to gateway requests, queries and servers, empties the query and slow-query context
 * tables, and then adds the hash, environment and execution columns with their indexes and foreign
 * keys. Down reverses these steps, also emptying both tables before the old required columns
 * return, so neither direction keeps query or slow-query context rows. BuildTargetModel describes
 * the whole model as it stands after Up, and EF Core compares against it when the next migration
 * is generated.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using System;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// The DbContext attribute binds this migration to the Postgres context type. The Migration
    /// attribute's identifier fixes its place in the order EF Core applies migrations, because
    /// identifiers are ordered by their leading digits.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20161020173649_Normalize_Queries")]
    public class Normalize_Queries : Migration
    {
        /// <summary>
        /// The phases run in an order that matters. First the foreign keys and indexes covering the
        /// outgoing columns are removed, then those columns, then the execution table is created.
        /// Last, the two affected tables are emptied, so required columns can be added and new
        /// constraints checked against no rows.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The slow-query context link to the query table goes first. Its column is dropped
            // further down, and contexts gain a link to executions instead.
            migrationBuilder.DropForeignKey("FK_slowqueryincidentcontext_tableaudataquery_TableauDataQueryId", "slowqueryincidentcontext");

            // The gateway request and server links move to the execution table, so their keys on
            // the query table are dropped before their columns are.
            migrationBuilder.DropForeignKey("FK_tableaudataquery_gatewayrequest_GatewayRequestId", "tableaudataquery");

            migrationBuilder.DropForeignKey("FK_tableaudataquery_server_ServerId", "tableaudataquery");

            // Indexes are dropped by name before the columns they cover. These are the same names
            // Down re-creates, so both directions agree on them.
            migrationBuilder.DropIndex("IX_tableaudataquery_GatewayRequestId", "tableaudataquery");

            migrationBuilder.DropIndex("IX_tableaudataquery_ServerId", "tableaudataquery");

            migrationBuilder.DropIndex("IX_slowqueryincidentcontext_TableauDataQueryId", "slowqueryincidentcontext");

            // From here the per-run values are dropped from the query table: both timestamps, the
            // result count, the gateway request, the server and the request identifier. The same
            // set reappears as columns of the execution table below.
            migrationBuilder.DropColumn("EndTimestampUtc", "tableaudataquery");

            migrationBuilder.DropColumn("GatewayRequestId", "tableaudataquery");

            migrationBuilder.DropColumn("ResultCount", "tableaudataquery");

            migrationBuilder.DropColumn("ServerId", "tableaudataquery");

            migrationBuilder.DropColumn("StartTimestampUtc", "tableaudataquery");

            migrationBuilder.DropColumn("TableauRequestId", "tableaudataquery");

            // The pointer from a slow-query context to a query is removed. A new execution key
            // column replaces it, so a context then refers to one run rather than to the shared
            // query text.
            migrationBuilder.DropColumn("TableauDataQueryId", "slowqueryincidentcontext");

            // The execution table takes over the per-run columns. QueryId and GatewayRequestId are
            // nullable, so an execution can exist without a linked query or request. ServerId,
            // ResultCount and both timestamps are non-null.
            migrationBuilder.CreateTable(
                name: "tableaudataqueryexecution",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    EndTimestampUtc = table.Column<DateTime>(nullable: false),
                    GatewayRequestId = table.Column<long>(nullable: true),
                    QueryId = table.Column<long>(nullable: true),
                    ResultCount = table.Column<long>(nullable: false),
                    ServerId = table.Column<int>(nullable: false),
                    StartTimestampUtc = table.Column<DateTime>(nullable: false),
                    TableauRequestId = table.Column<string>(maxLength: 100, nullable: true)
                },
                constraints: table =>
                {
                    // Id is a bigint filled from a Postgres sequence through the serial strategy,
                    // so inserts leave it out and the database assigns increasing values.
                    table.PrimaryKey("PK_tableaudataqueryexecution", x => x.Id);
                    // Restrict means a gateway request cannot be deleted while any execution still
                    // points at it. An execution with a null GatewayRequestId is not checked
                    // against this key.
                    table.ForeignKey(
                        name: "FK_tableaudataqueryexecution_gatewayrequest_GatewayRequestId",
                        column: x => x.GatewayRequestId,
                        principalTable: "gatewayrequest",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Restrict again: a query row cannot be deleted while executions refer to it.
                    // This key already exists when the query table is emptied below, and that
                    // delete goes through only because the new table has no rows yet.
                    table.ForeignKey(
                        name: "FK_tableaudataqueryexecution_tableaudataquery_QueryId",
                        column: x => x.QueryId,
                        principalTable: "tableaudataquery",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Cascade means deleting a server deletes all its executions. Through the
                    // cascading context key added later, that also deletes the slow-query contexts
                    // pointing at those executions.
                    table.ForeignKey(
                        name: "FK_tableaudataqueryexecution_server_ServerId",
                        column: x => x.ServerId,
                        principalTable: "server",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Existing queries have no Hash or environment, and existing slow-query contexts have no
            // execution to point at, so both are removed before the required columns below are added.
            migrationBuilder.Sql("DELETE FROM slowqueryincidentcontext;");
            // This runs after the contexts are emptied and after the execution key to this table
            // exists. With the execution table still empty, the Restrict rule finds no referencing
            // row to block the delete.
            migrationBuilder.Sql("DELETE FROM tableaudataquery;");

            // The default of 0 only fills rows present when the column is added, and none remain
            // after the delete. Every later row must name a real environment, because the foreign
            // key added below checks it.
            migrationBuilder.AddColumn<int>(
                name: "EnvironmentId",
                table: "tableaudataquery",
                nullable: false,
                defaultValue: 0);

            // Hash is required and has no default. Postgres accepts this here only because the
            // table was just emptied; adding a NOT NULL column with no default to a table that has
            // rows fails.
            migrationBuilder.AddColumn<string>(
                name: "Hash",
                table: "tableaudataquery",
                maxLength: 32,
                nullable: false);

            // This follows the same pattern as EnvironmentId: the 0 default lands on no row. Once
            // the key below is added, every context inserted later must name an existing
            // execution.
            migrationBuilder.AddColumn<long>(
                name: "TableauDataQueryExecutionId",
                table: "slowqueryincidentcontext",
                nullable: false,
                defaultValue: 0L);

            // Each new foreign key column gets an index, so joins and cascade deletes can find
            // child rows without scanning the whole table.
            migrationBuilder.CreateIndex(
                name: "IX_slowqueryincidentcontext_TableauDataQueryExecutionId",
                table: "slowqueryincidentcontext",
                column: "TableauDataQueryExecutionId");

            // This index backs the Restrict check. Deleting a gateway request looks up executions
            // by this column to decide whether the delete is refused.
            migrationBuilder.CreateIndex(
                name: "IX_tableaudataqueryexecution_GatewayRequestId",
                table: "tableaudataqueryexecution",
                column: "GatewayRequestId");

            // This index serves the same purpose for the query key: it lets the Restrict check and
            // lookups of a query's runs use an index.
            migrationBuilder.CreateIndex(
                name: "IX_tableaudataqueryexecution_QueryId",
                table: "tableaudataqueryexecution",
                column: "QueryId");

            // The server cascade uses this index to find the executions to remove when a server
            // row is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_tableaudataqueryexecution_ServerId",
                table: "tableaudataqueryexecution",
                column: "ServerId");

            // Cascade means deleting an execution, whether directly or through a server's cascade,
            // also removes the slow-query contexts that refer to it.
            migrationBuilder.AddForeignKey(
                name: "FK_slowqueryincidentcontext_tableaudataqueryexecution_TableauDataQueryExecutionId",
                table: "slowqueryincidentcontext",
                column: "TableauDataQueryExecutionId",
                principalTable: "tableaudataqueryexecution",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            // Cascade from server environment means deleting an environment also deletes the
            // stored queries recorded under it.
            migrationBuilder.AddForeignKey(
                name: "FK_tableaudataquery_serverenvironment_EnvironmentId",
                table: "tableaudataquery",
                column: "EnvironmentId",
                principalTable: "serverenvironment",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            // This separate index on EnvironmentId is needed because the unique pair index below
            // leads with Hash. That pair index does not help lookups by environment alone.
            migrationBuilder.CreateIndex(
                name: "IX_tableaudataquery_EnvironmentId",
                table: "tableaudataquery",
                column: "EnvironmentId");

            // The hash and environment pair is unique. The same hash can be stored once in
            // environment 1 and once in environment 2, but a second row with that hash in
            // environment 1 is rejected. A writer therefore has to reuse the existing row instead
            // of adding a duplicate.
            migrationBuilder.CreateIndex(
                name: "IX_tableaudataquery_Hash_EnvironmentId",
                table: "tableaudataquery",
                columns: new[] { "Hash", "EnvironmentId" },
                unique: true);

            // Separate indexes on start and end time let a query filtering executions by a time
            // range use an index on whichever bound it tests.
            migrationBuilder.CreateIndex(
                name: "IX_tableaudataqueryexecution_StartTimestampUtc",
                table: "tableaudataqueryexecution",
                column: "StartTimestampUtc");

            migrationBuilder.CreateIndex(
                name: "IX_tableaudataqueryexecution_EndTimestampUtc",
                table: "tableaudataqueryexecution",
                column: "EndTimestampUtc");
        }

        /// <summary>
        /// Down reverses Up. It removes the new keys, indexes and columns, drops the execution
        /// table with all its rows, and empties the query and context tables. It then restores the
        /// per-run columns and their old keys and indexes under the names Up dropped.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The context key to executions has to go before the execution table is dropped.
            // Postgres will not drop a table that another table's foreign key still references
            // unless CASCADE is given.
            migrationBuilder.DropForeignKey("FK_slowqueryincidentcontext_tableaudataqueryexecution_TableauDataQueryExecutionId", "slowqueryincidentcontext");

            migrationBuilder.DropIndex("IX_slowqueryincidentcontext_TableauDataQueryExecutionId", "slowqueryincidentcontext");

            // The environment index, its key and the unique pair index are removed before the
            // EnvironmentId and Hash columns they cover.
            migrationBuilder.DropIndex("IX_tableaudataquery_EnvironmentId", "tableaudataquery");

            migrationBuilder.DropForeignKey("FK_tableaudataquery_serverenvironment_EnvironmentId", "tableaudataquery");

            migrationBuilder.DropIndex("IX_tableaudataquery_Hash_EnvironmentId", "tableaudataquery");

            migrationBuilder.DropColumn("EnvironmentId", "tableaudataquery");

            migrationBuilder.DropColumn("Hash", "tableaudataquery");

            migrationBuilder.DropColumn("TableauDataQueryExecutionId", "slowqueryincidentcontext");

            // Dropping the table discards every execution row. The run times, counts and request
            // links recorded since Up are not copied back anywhere.
            migrationBuilder.DropTable(
                name: "tableaudataqueryexecution");

            // Stored queries and slow-query contexts cannot be linked back to a server or query once
            // the executions are gone, so they are removed before the required columns return.
            migrationBuilder.Sql("DELETE FROM slowqueryincidentcontext;");
            // Contexts are emptied before queries. By this point no key links the two tables, so
            // no constraint forces this order.
            migrationBuilder.Sql("DELETE FROM tableaudataquery;");

            // new DateTime(1, 1, 1, ...) is the same value as DateTime.MinValue. Like the other
            // defaults in this block, it only fills rows that exist when the column is added, and
            // none do.
            migrationBuilder.AddColumn<DateTime>(
                name: "EndTimestampUtc",
                table: "tableaudataquery",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            // GatewayRequestId returns nullable with no default, matching the column Up removed
            // and the execution table's version of it.
            migrationBuilder.AddColumn<long>(
                name: "GatewayRequestId",
                table: "tableaudataquery",
                nullable: true);

            // The default of 0 for ResultCount reaches no row, because the table is empty. Every
            // later insert supplies its own count.
            migrationBuilder.AddColumn<long>(
                name: "ResultCount",
                table: "tableaudataquery",
                nullable: false,
                defaultValue: 0L);

            // The ServerId default of 0 fills no row. The key to server added at the end checks
            // every later insert.
            migrationBuilder.AddColumn<int>(
                name: "ServerId",
                table: "tableaudataquery",
                nullable: false,
                defaultValue: 0);

            // StartTimestampUtc uses the same minimum-value default as EndTimestampUtc, and for
            // the same reason it is never written to an existing row.
            migrationBuilder.AddColumn<DateTime>(
                name: "StartTimestampUtc",
                table: "tableaudataquery",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            // The column comes back at 100 characters and nullable, the same shape the execution
            // table gave it.
            migrationBuilder.AddColumn<string>(
                name: "TableauRequestId",
                table: "tableaudataquery",
                maxLength: 100,
                nullable: true);

            // No slow-query context remains to receive 0 here, since the contexts were deleted above
            // along with the executions they pointed at.
            migrationBuilder.AddColumn<long>(
                name: "TableauDataQueryId",
                table: "slowqueryincidentcontext",
                nullable: false,
                defaultValue: 0L);

            // The old indexes and keys return under exactly the names Up dropped, so running Up
            // again finds them by those names.
            migrationBuilder.CreateIndex(
                name: "IX_tableaudataquery_GatewayRequestId",
                table: "tableaudataquery",
                column: "GatewayRequestId");

            migrationBuilder.CreateIndex(
                name: "IX_tableaudataquery_ServerId",
                table: "tableaudataquery",
                column: "ServerId");

            // This index on the restored context column backs the cascading key below, so deleting
            // a query finds its contexts without a full scan.
            migrationBuilder.CreateIndex(
                name: "IX_slowqueryincidentcontext_TableauDataQueryId",
                table: "slowqueryincidentcontext",
                column: "TableauDataQueryId");

            // Cascade restores the earlier rule: deleting a query removes the slow-query contexts
            // that point at it.
            migrationBuilder.AddForeignKey(
                name: "FK_slowqueryincidentcontext_tableaudataquery_TableauDataQueryId",
                table: "slowqueryincidentcontext",
                column: "TableauDataQueryId",
                principalTable: "tableaudataquery",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            // Restrict keeps a gateway request from being deleted while any query row still refers
            // to it.
            migrationBuilder.AddForeignKey(
                name: "FK_tableaudataquery_gatewayrequest_GatewayRequestId",
                table: "tableaudataquery",
                column: "GatewayRequestId",
                principalTable: "gatewayrequest",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            // Cascade means deleting a server deletes its query rows and, through the key above,
            // their slow-query contexts.
            migrationBuilder.AddForeignKey(
                name: "FK_tableaudataquery_server_ServerId",
                table: "tableaudataquery",
                column: "ServerId",
                principalTable: "server",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }

        /// <summary>
        /// This describes the model the migration leaves behind, not the database itself; EF Core
        /// reads it when generating the next migration to work out what changed. It is built in two
        /// passes. The first sets each entity's properties, key, indexes and table name. The second
        /// declares relationships, naming entities by their full type name as a string.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Stamps the version of the tooling that produced this snapshot.
            modelBuilder.HasAnnotation("ProductVersion", "1.0.1");

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<bool>("IsConnected");

                b.Property<Guid>("Key");

                b.Property<DateTime>("LastCommunicationTimestampUtc");

                b.Property<string>("Name")
                    .IsRequired()
                    .HasAnnotation("MaxLength", 512);

                b.Property<DateTime>("RegisteredTimestampUtc");

                b.Property<int>("ServerId");

                b.Property<string>("Url")
                    .IsRequired()
                    .HasAnnotation("MaxLength", 4000);

                b.HasKey("Id");

                // This unique index on ServerId, together with the one-to-one relationship in the
                // second pass, allows at most one agent per server.
                b.HasIndex("ServerId")
                    .IsUnique();

                b.ToTable("agent");
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<string>("Name")
                    .HasAnnotation("MaxLength", 512);

                b.HasKey("Id");

                b.ToTable("colorpalette");
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<int>("Color");

                b.Property<int>("ColorPaletteId");

                // Index is a byte, so a swatch position ranges from 0 to 255. Nothing in the model
                // makes the palette and index pair unique, so two swatches can share a position.
                b.Property<byte>("Index");

                b.HasKey("Id");

                b.HasIndex("ColorPaletteId");

                b.ToTable("colorswatch");
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                // ClosedTimestampUtc and EndTimestampUtc are nullable while StartTimestampUtc is
                // required, so an incident row can carry only a start time.
                b.Property<DateTime?>("ClosedTimestampUtc");

                b.Property<string>("Description")
                    .HasAnnotation("MaxLength", 512);

                b.Property<string>("Details");

                b.Property<DateTime?>("EndTimestampUtc");

                // The environment, server and process links are all nullable ints, so an incident
                // can be tied to any of them or to none.
                b.Property<int?>("ServerEnvironmentId");

                b.Property<int?>("ServerId");

                b.Property<byte>("Severity");

                b.Property<DateTime>("StartTimestampUtc");

                b.Property<int?>("TableauProcessId");

                b.Property<string>("Trigger")
                    .HasAnnotation("MaxLength", 512);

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
                    .HasAnnotation("MaxLength", 512);

                b.HasKey("Id");

                b.ToTable("role");
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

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

                // ServerEnvironmentId is a required int. The second pass cascades deletes from
                // environment to server over it.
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
                    .HasAnnotation("MaxLength", 512);

                // The property name ends in Value but maps to a column without that suffix. Raw
                // SQL must use the column name, while LINQ uses the property name.
                b.Property<decimal>("CurrentTableauVersionValue")
                    .HasColumnName("CurrentTableauVersion");

                // A byte array maps to a bytea column in Postgres, and no length cap is set on it
                // here.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                // Start and end times are nullable, so a task row can exist with neither filled
                // in. ServerId is required and cascades from the server.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                // This is a join row linking an incident to an extract refresh. Both keys are
                // required and both relationships cascade, so deleting either side deletes the
                // context.
                b.Property<long>("ExtractRefreshId");

                b.Property<long>("IncidentId");

                b.HasKey("Id");

                b.HasIndex("ExtractRefreshId");

                b.HasIndex("IncidentId");

                b.ToTable("extractfailureincidentcontext");
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<long>("TableauEntityId");

                b.Property<string>("TableauEntityName")
                    .IsRequired()
                    .HasAnnotation("MaxLength", 256);

                b.Property<int>("TableauEntityType");

                // TaskId points at a backgrounder task and cascades. Removing a task, or the
                // server that owns it, therefore removes its refresh rows.
                b.Property<long>("TaskId");

                b.HasKey("Id");

                b.HasIndex("TaskId");

                b.ToTable("extractrefresh");
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("EndTimestampUtc");

                // HTTP method names are capped at 8 characters. The column is required, so every
                // gateway request row must carry one.
                b.Property<string>("HttpMethod")
                    .IsRequired()
                    .HasAnnotation("MaxLength", 8);

                // The property and column names differ here, as they do for
                // XForwardedForIPAddressValue and TableauUsernameValue below. Raw SQL uses the
                // shorter column names.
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
                    .HasAnnotation("MaxLength", 100);

                b.Property<long?>("TableauSiteId");

                b.Property<string>("TableauUsernameValue")
                    .HasColumnName("TableauUsername")
                    .HasAnnotation("MaxLength", 256);

                b.Property<string>("Url")
                    .IsRequired()
                    .HasAnnotation("MaxLength", 4000);

                // The group link is optional. The second pass names the navigation Group and the
                // inverse collection on the group Requests.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                // The core number, percentage, scalar value, network adapter and process fields
                // are all nullable, so a row can leave any of them empty. Only ServerId,
                // TimestampUtc and Type are required.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<int>("Clock");

                b.Property<int>("Cores");

                b.Property<string>("Name");

                // The CPU row belongs to a system specs row and cascades from it. Deleting a specs
                // row removes its CPU and network adapter rows as well.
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

                b.Property<DateTime?>("StartTimestampUtc");

                b.HasKey("Id");

                // The ServerId index is not unique, so several specs rows can exist for one
                // server.
                b.HasIndex("ServerId");

                b.ToTable("serversystemspecs");
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<long>("IncidentId");

                // This entry already carries the execution key in place of the old query pointer,
                // matching the column Up adds.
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

                // EnvironmentId is a required int in this entry, as Up adds it.
                b.Property<int>("EnvironmentId");

                b.Property<string>("Hash")
                    .HasAnnotation("MaxLength", 32);

                b.Property<string>("ProtocolAttributes")
                    .HasAnnotation("MaxLength", 2048);

                // QueryText is the only property in this entry marked IsRequired. The data source
                // and protocol attribute strings may be null.
                b.Property<string>("QueryText")
                    .IsRequired();

                b.HasKey("Id");

                b.HasIndex("ConnectionId");

                b.ToTable("tableaudataquery");
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
            {
                // This entry mirrors the table Up creates. GatewayRequestId and QueryId are
                // nullable, ServerId is required, and the timestamps and result count are
                // non-null.
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("EndTimestampUtc");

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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
            {
                // The key is the string property SerializedKey, stored in the column Id and capped
                // at 2048 characters. It has no value generation, so the writer supplies the key,
                // and a second insert with the same key fails on the primary key.
                b.Property<string>("SerializedKey")
                    .HasColumnName("Id")
                    .HasAnnotation("MaxLength", 2048);

                b.Property<long?>("RunningIncidentId");

                b.Property<DateTime?>("TriggerEndTimestampUtc");

                b.Property<DateTime?>("TriggerStartTimestampUtc");

                b.HasKey("SerializedKey");

                b.HasIndex("RunningIncidentId");

                b.ToTable("temphardwaretriggerstate");
            });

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

                b.Property<long?>("ProcessId");

                b.Property<string>("ProtocolAttributes")
                    .HasAnnotation("MaxLength", 2048);

                b.Property<string>("ProtocolId")
                    .HasAnnotation("MaxLength", 512);

                b.Property<int>("ServerId");

                b.Property<string>("SessionId")
                    .HasAnnotation("MaxLength", 512);

                // StartTimestampUtc and ServerId are required. The process and thread ids and all
                // the string identifiers may be null.
                b.Property<DateTime>("StartTimestampUtc");

                b.Property<string>("TableauRequestId")
                    .HasAnnotation("MaxLength", 100);

                b.Property<long?>("ThreadId");

                b.HasKey("Id");

                b.HasIndex("ServerId");

                b.ToTable("tempprotocolconstruct");
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("CreatedTimestampUtc");

                b.Property<bool>("IsUsed");

                b.Property<int>("ServerId");

                b.Property<string>("TableauRequestId")
                    .HasAnnotation("MaxLength", 100);

                b.Property<string>("TableauUsernameValue")
                    .HasColumnName("TableauUsername")
                    .HasAnnotation("MaxLength", 256);

                b.Property<DateTime>("TimestampUtc");

                b.HasKey("Id");

                b.HasIndex("ServerId");

                b.ToTable("temptableauusernametableaurequestid");
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempViewRequestSession", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("CreatedTimestampUtc");

                b.Property<bool>("IsUsed");

                // ServerEnvironmentId is a plain int with no relationship or index declared,
                // unlike the process link. The database therefore does not check it against any
                // environment.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ViewRequestGroup", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<string>("Hash")
                    .HasAnnotation("MaxLength", 32);

                b.Property<bool>("IsPopulated");

                b.Property<int?>("TableauProcessId");

                // The view and process links are both optional and indexed, so a group can exist
                // before either is set.
                b.Property<long?>("TableauViewId");

                b.Property<string>("VizQLSessionId")
                    .HasAnnotation("MaxLength", 512);

                b.HasKey("Id");

                b.HasIndex("TableauProcessId");

                b.HasIndex("TableauViewId");

                b.ToTable("viewrequestgroup");
            });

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

                // WorkbookId is required, and the second pass cascades it from the workbook, so a
                // connection always belongs to one workbook.
                b.HasIndex("WorkbookId");

                b.ToTable("tableaudataconnection");
            });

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

                b.Property<long?>("TableauDataSourceId");

                b.Property<Guid?>("TableauDataSourceLuid");

                b.Property<long?>("TableauSiteId");

                b.Property<DateTime?>("UpdatedTimestampUtc");

                b.HasKey("Id");

                b.HasIndex("ProjectId");

                b.HasIndex("TableauSiteId");

                b.ToTable("tableaudatasource");
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<int>("Port");

                b.Property<int>("ServerId");

                b.Property<byte>("Status");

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

                b.Property<DateTime?>("EndTimestampUtc");

                b.Property<long>("PID");

                // ProcessId is a long with no relationship declared, so nothing checks it against
                // the process table, whose key is an int.
                b.Property<long>("ProcessId");

                // StartArguments is forced to the Postgres text type, which has no length limit,
                // while StartCommand is capped at 2048 characters.
                b.Property<string>("StartArguments")
                    .HasColumnType("text");

                b.Property<string>("StartCommand")
                    .HasAnnotation("MaxLength", 2048);

                b.Property<DateTime>("StartTimestampUtc");

                b.HasKey("Id");

                b.ToTable("tableauprocesshistory");
            });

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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<string>("ContentUrl")
                    .HasAnnotation("MaxLength", 4000);

                // EnvironmentId is required and cascades from the server environment in the second
                // pass.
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

                // ProjectId is optional and SiteId is required, so a workbook always belongs to a
                // site and may have no project.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                // Every user needs a color palette, and deleting a palette cascades to the users
                // that use it.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.UserInRole", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<int>("RoleId");

                b.Property<int>("UserId");

                b.HasKey("Id");

                // RoleId and UserId have separate, non-unique indexes and the row has its own Id.
                // The same user and role pair can therefore be stored twice.
                b.HasIndex("RoleId");

                b.HasIndex("UserId");

                b.ToTable("userinrole");
            });

            // From here each block declares relationships only. WithOne, with ServerId as the key
            // on the agent side, makes this one-to-one, and Cascade removes the agent along with
            // its server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithOne("Agent")
                    .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
            {
                // Deleting a palette deletes its swatches, which the palette exposes as the
                // ColorSwatches collection.
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                    .WithMany("ColorSwatches")
                    .HasForeignKey("ColorPaletteId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // None of these three optional links sets an OnDelete, so EF Core's default for
            // optional relationships applies instead of cascade.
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
                // Cascade means deleting an environment deletes its servers, and every
                // server-owned row declared with Cascade below is removed with them.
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

                // The incident exposes these rows as ExtractFailureContexts. Both this link and
                // the refresh link above cascade.
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                    .WithMany("ExtractFailureContexts")
                    .HasForeignKey("IncidentId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", "Task")
                    .WithMany()
                    .HasForeignKey("TaskId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany()
                    .HasForeignKey("ServerId")
                    .OnDelete(DeleteBehavior.Cascade);

                // The site and group links are optional and set no delete rule. Only the server
                // link on a gateway request cascades.
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "TableauSite")
                    .WithMany()
                    .HasForeignKey("TableauSiteId");

                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ViewRequestGroup", "Group")
                    .WithMany("Requests")
                    .HasForeignKey("ViewRequestGroupId");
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

            // Both links cascade, so a context is removed when either its incident or its
            // execution is deleted.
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

            // The connection link is optional and sets no delete rule, so this model does not
            // cascade query rows from their connection.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", "Connection")
                    .WithMany()
                    .HasForeignKey("ConnectionId");
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
            {
                // The gateway request lists its executions as DataQueryExecutions. The query side
                // declares no inverse collection.
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", "GatewayRequest")
                    .WithMany("DataQueryExecutions")
                    .HasForeignKey("GatewayRequestId");

                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", "Query")
                    .WithMany()
                    .HasForeignKey("QueryId");

                // This is the only cascading link on an execution. Deleting its server removes it,
                // and the execution in turn removes any slow-query contexts pointing at it.
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany()
                    .HasForeignKey("ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
            {
                // RunningIncidentId is optional, so a trigger state can exist with no incident
                // attached.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany()
                    .HasForeignKey("ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempViewRequestSession", b =>
            {
                // The process lists these rows as TempViewRequestSessions. The link is optional
                // and sets no delete rule.
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                    .WithMany("TempViewRequestSessions")
                    .HasForeignKey("TableauProcessId");
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ViewRequestGroup", b =>
            {
                // Both links are optional. On the process side, groups are listed under
                // ViewRequestGroups.
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                    .WithMany("ViewRequestGroups")
                    .HasForeignKey("TableauProcessId");

                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "TableauView")
                    .WithMany()
                    .HasForeignKey("TableauViewId");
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

                // This relationship has no navigation on the data source side, so it can be
                // followed only from the site's DataSources collection.
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite")
                    .WithMany("DataSources")
                    .HasForeignKey("TableauSiteId");
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany("TableauProcesses")
                    .HasForeignKey("ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
            {
                // Projects cascade from their site. A deleted site takes its projects with it, and
                // its workbooks go through the site link further down.
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                    .WithMany("Projects")
                    .HasForeignKey("SiteId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
            {
                // Cascade from environment to site means deleting an environment removes its
                // sites. Through the site and workbook links below, it also removes their
                // projects, workbooks, views and data connections.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
            {
                // The project link sets no delete rule, so workbooks are removed with their site
                // rather than with their project.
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
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                    .WithMany()
                    .HasForeignKey("ColorPaletteId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Deleting either a role or a user removes the join rows that point at it.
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
