/*
 * Adds two non-unique indexes to the temprequestview table, on its ViewName and SiteName columns,
 * as one step in the PostgreSQL schema history of the master service database context. EF Core
 * runs Up when the database is migrated forward past this migration and Down when it is rolled
 * back below it, and Down drops exactly the two indexes Up creates, by the same names.
 * BuildTargetModel sends no SQL to the server. It rebuilds the metadata of the whole model at this
 * point in two passes over the same entity names: the first declares each entity's columns, keys,
 * indexes and table, and the second wires foreign keys and delete behaviors.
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
    /// Binds the migration to the PostgreSQL context, so migration commands and Migrate calls on
    /// that context find it, and contexts of other types skip it. The ID in the Migration attribute
    /// below is the key recorded in the migrations history table. Its leading digits make the IDs
    /// sort in the order the migrations must run, so renaming it would make an already migrated
    /// database see this step as new.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20171009153716_Add_TempRequestView_Indexes")]
    public class Add_TempRequestView_Indexes : Migration
    {
        /// <summary>
        /// Runs once per database when migrating forward. Both calls only add indexes, so no row of
        /// temprequestview is changed or moved. The columns they cover are nullable varchar(256) in
        /// the target model below. An index built this way is non-unique, so duplicate view or site
        /// names and any number of nulls remain allowed.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The name follows the IX_table_column pattern, and Down must repeat it exactly. If
            // the two names differ, the rollback fails because the index it names does not exist.
            // On PostgreSQL this becomes a CREATE INDEX on the quoted, case-sensitive column
            // "ViewName", which is the default b-tree kind since no method is given.
            migrationBuilder.CreateIndex(
                name: "IX_temprequestview_ViewName",
                table: "temprequestview",
                column: "ViewName");

            // Built independently of the ViewName index, so a query filtering only by site name
            // can use this index without the other. A query filtering on both columns can still
            // use either one.
            migrationBuilder.CreateIndex(
                name: "IX_temprequestview_SiteName",
                table: "temprequestview",
                column: "SiteName");
        }

        /// <summary>
        /// Undoes Up when the database is rolled back to an earlier migration. Only the two index
        /// definitions go away; the table and its data stay, so this is cheap to run and to redo.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The table argument must match the one in Up, and the name must match the index
            // created there. A mismatch makes the generated DROP INDEX statement fail and halts
            // the rollback.
            migrationBuilder.DropIndex(
                name: "IX_temprequestview_ViewName",
                table: "temprequestview");

            // Dropped in the same order as created. Neither index depends on the other, so the
            // order carries no meaning.
            migrationBuilder.DropIndex(
                name: "IX_temprequestview_SiteName",
                table: "temprequestview");
        }

        /// <summary>
        /// Declares the model EF Core holds for this migration. Nothing here touches the database;
        /// it only builds metadata. Entities are named by string rather than by CLR type, so the
        /// block still reads the same after the model classes are renamed or removed. If an entity
        /// block here is edited by hand, the description of the schema at this point changes, but
        /// the SQL that Up emits does not.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Makes serial columns the default way to generate key values across the model.
            // Integer keys marked ValueGeneratedOnAdd that carry no annotation of their own fall
            // back to this setting, so an int key becomes serial and a long key becomes bigserial,
            // each backed by a sequence. The ProductVersion annotation records the EF Core version
            // that built the model; it is metadata and never reaches the schema.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn)
                .HasAnnotation("ProductVersion", "1.1.2");

            // The agent row for a server. Name and Url are required and have length limits.
            // ServerId carries a unique index, which together with the one-to-one relationship
            // declared in the second pass allows at most one agent per server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
            {
                // Repeats at property level the serial strategy already set as the model default;
                // either way the database fills Id on insert, and a caller should leave it at
                // zero.
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                b.Property<bool>("IsConnected");

                // A Guid maps to the PostgreSQL uuid type. Nothing in this model indexes it or
                // makes it unique.
                b.Property<Guid>("Key");

                b.Property<DateTime>("LastCommunicationTimestampUtc");

                // IsRequired on a string makes the column NOT NULL, and HasMaxLength(512) maps it
                // to character varying(512). Inserting a longer value fails at the database
                // instead of being truncated.
                b.Property<string>("Name")
                    .IsRequired()
                    .HasMaxLength(512);

                b.Property<DateTime>("RegisteredTimestampUtc");

                b.Property<int>("ServerId");

                // Capped at 4000 characters, the widest length limit used for URL-style strings
                // throughout this model.
                b.Property<string>("Url")
                    .IsRequired()
                    .HasMaxLength(4000);

                b.HasKey("Id");

                // The unique flag matters here: a second agent row with the same ServerId is
                // rejected by the database, which enforces the one-to-one link declared at 1196.
                b.HasIndex("ServerId")
                    .IsUnique();

                b.ToTable("agent");
            });

            // Has no property-level strategy on its key, so the model-wide serial default from 41
            // applies. Name is optional and capped at 512 characters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<string>("Name")
                    .HasMaxLength(512);

                b.HasKey("Id");

                b.ToTable("colorpalette");
            });

            // One color inside a palette. Color is stored as a plain integer and Index as a byte.
            // ColorPaletteId is indexed because swatches are looked up through their palette, and
            // the second pass makes them cascade with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<int>("Color");

                b.Property<int>("ColorPaletteId");

                // The CLR type is byte, so the position holds 0 to 255. PostgreSQL has no one-byte
                // integer, so the provider stores it as smallint, and the 0 to 255 range is not
                // enforced by the database itself.
                b.Property<byte>("Index");

                b.HasKey("Id");

                b.HasIndex("ColorPaletteId");

                b.ToTable("colorswatch");
            });

            // One row of daily totals for a project, keyed by a bigserial id. The five long
            // columns hold the sums for that day, in kilobytes or milliseconds as their names
            // state. The project foreign key is indexed and, through 1212, cascades so a project's
            // aggregates vanish with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                // A plain DateTime column, not nullable. Whether only the date part is used is up
                // to the writing code; the model stores a full timestamp.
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

            // Incident row linked optionally to an environment, a server and a process. All three
            // foreign keys are nullable ints, so an incident may point to any mix of them or none,
            // and each is indexed for lookups from the related side.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                // Unlike the nullable archive timestamp at 143, this one is required. Every
                // incident row must carry a value here, even if only the default DateTime.
                b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                b.Property<DateTime?>("ArchivedTimestampUtc");

                b.Property<DateTime?>("ClosedTimestampUtc");

                b.Property<string>("Description")
                    .HasMaxLength(512);

                // No length limit is given, so the column becomes unbounded text, unlike
                // Description, which is capped at 512 characters.
                b.Property<string>("Details");

                b.Property<DateTime?>("EndTimestampUtc");

                b.Property<int?>("ServerEnvironmentId");

                b.Property<int?>("ServerId");

                // Severity and Type are bytes stored as smallint. Their meanings live in code
                // outside this model; the schema only holds the numbers.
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

            // A server in an environment. HostName and Name are required, capped at 512
            // characters, while Description is optional with a 2048-character limit.
            // ServerEnvironmentId is required and indexed, and the relationship at 1235 deletes
            // servers together with their environment.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                // A small numeric slot, stored as smallint, alongside the byte
                // CurrentTableauPlatform at 203. Neither has a foreign key; they are raw values
                // read by application code.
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

            // The root of most ownership chains in this model: servers, sites, domains, queries,
            // sessions and temporary request views all reference it. Identifier, Name and
            // GatewayUrl are required; the repository connection fields are optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<string>("ApiUsername")
                    .HasMaxLength(512);

                b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                // The property name ends in Value, but HasColumnName keeps the database column
                // without that suffix. A query written in SQL must use the column name, while LINQ
                // uses the property name. Decimal maps to PostgreSQL numeric.
                b.Property<decimal>("CurrentTableauVersionValue")
                    .HasColumnName("CurrentTableauVersion");

                // byte[] maps to bytea with no length limit. The model only stores the bytes; how
                // they are produced and read is outside this code.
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

                // Nullable, so an environment may leave the port unset, unlike the int columns
                // elsewhere that must hold a number.
                b.Property<int?>("RepoPort");

                b.Property<string>("RepoServer")
                    .HasMaxLength(512);

                b.Property<string>("RepoUsername")
                    .HasMaxLength(512);

                b.HasKey("Id");

                b.ToTable("serverenvironment");
            });

            // A background task run on a server. Its key relies on the model-wide serial default.
            // Start and end timestamps are nullable, which allows a task that has not started or
            // not finished yet. ServerId is indexed and cascades with the server through 1243.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                b.Property<DateTime?>("ArchivedTimestampUtc");

                b.Property<DateTime?>("EndTimestampUtc");

                b.Property<string>("ErrorMessage");

                // Capped at 256 characters, while ErrorMessage at 283 has no cap and so can hold
                // any length as text.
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

            // Links an incident to one extract refresh. It has only the two foreign keys, both
            // indexed, and the relationships at 1251 and 1256 cascade from both sides, so the link
            // row goes when either end is deleted.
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

            // An extract refresh tied to one task, with required TaskId and nullable SiteId.
            // Deleting the task cascades to the refresh and then, through 1251, to its incident
            // links, while a deleted site does not cascade here.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                b.Property<long?>("SiteId");

                b.Property<long>("TableauEntityId");

                // The only required entity-name field in this block, capped at 256 characters. An
                // insert without a name fails.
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

            // One HTTP request seen on a server. It carries timing, sizes, a response code and
            // optional links to a site, a view and a session, each with its own index. ServerId is
            // required and cascades, while the other three links are nullable and declare no
            // cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                b.Property<DateTime?>("ArchivedTimestampUtc");

                b.Property<DateTime>("EndTimestampUtc");

                // Required but with no length limit, so it becomes text NOT NULL, unlike Url,
                // which is also required but capped at 4000.
                b.Property<string>("HttpMethod")
                    .IsRequired();

                // Stored as raw bytes in a column named IPAddress; the Value suffix exists only on
                // the property. The byte layout is decided by the code that writes it.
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
                    .IsRequired()
                    .HasMaxLength(4000);

                b.Property<byte>("ViewRequestType");

                // A short, stored as smallint, unlike the byte RequestType and ViewRequestType
                // above, which the provider also stores as smallint; the CLR types differ, the
                // column type is the same.
                b.Property<short>("VizQLRequestType");

                b.Property<long?>("VizQLSessionId");

                // Another renamed bytea column: XForwardedForIPAddress in the database, the
                // property with the Value suffix in code.
                b.Property<byte[]>("XForwardedForIPAddressValue")
                    .HasColumnName("XForwardedForIPAddress");

                b.HasKey("Id");

                b.HasIndex("ServerId");

                b.HasIndex("TableauSiteId");

                b.HasIndex("TableauViewId");

                b.HasIndex("VizQLSessionId");

                b.ToTable("gatewayrequest");
            });

            // A sampled measurement on a server at TimestampUtc. Optional links to a CPU core
            // number, a network adapter and a process say which part of the server the sample
            // belongs to, and Percentage and ScalarValue are both nullable, so a row may fill
            // either one.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime?>("ArchivedTimestampUtc");

                b.Property<int?>("CpuCoreNumber");

                // decimal? maps to nullable numeric with no declared precision, so the column
                // keeps whatever scale is written.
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

            // A CPU entry of a system specs snapshot. Clock and Cores are required ints, Name is
            // unbounded text, and SystemSpecsId cascades through 1312, so removing the snapshot
            // removes its CPUs.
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

            // A network adapter in a system specs snapshot, cascading the same way through 1320.
            // PerformanceValue rows may point at an adapter, but that link at 1301 declares no
            // cascade.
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

            // A hardware snapshot of a server: total RAM as a long and an optional start time,
            // owning the CPU and adapter rows above. It cascades from its server through 1328,
            // which in turn removes its CPUs and adapters.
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

            // Links an incident to one query execution, with both ends indexed and cascading
            // through 1336 and 1341.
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

            // Links an incident to one gateway request. Both relationships at 1349 and 1354
            // cascade, so deleting the request or the incident removes the link.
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

            // A distinct query text per environment. Hash is required and capped at 32 characters,
            // QueryText is required unbounded text, and the connection link is optional.
            // EnvironmentId is required and cascades through 1366.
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

                // Required and exactly bounded at 32 characters; a longer value is rejected by the
                // column. No unique index is declared on it here.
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

            // One run of a query: start and end times, result count, server, and optional links to
            // the query and to the gateway request it came from. Only the server link cascades;
            // losing the query or the request does not delete the execution.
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

                b.HasKey("Id");

                b.HasIndex("GatewayRequestId");

                b.HasIndex("QueryId");

                b.HasIndex("ServerId");

                b.ToTable("tableaudataqueryexecution");
            });

            // Hardware trigger state keyed by a string rather than a number. The same entity also
            // holds an optional link to the incident it is running, indexed for lookup.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
            {
                // The property is SerializedKey, but HasColumnName stores it in a column named Id,
                // and HasKey at 645 makes it the primary key. At 2048 characters it is the widest
                // key in this model. No serial strategy applies, because that only covers integer
                // keys.
                b.Property<string>("SerializedKey")
                    .HasColumnName("Id")
                    .ValueGeneratedOnAdd()
                    .HasMaxLength(2048);

                b.Property<long?>("RunningIncidentId");

                b.Property<DateTime?>("TriggerEndTimestampUtc");

                b.Property<DateTime?>("TriggerStartTimestampUtc");

                b.HasKey("SerializedKey");

                b.HasIndex("RunningIncidentId");

                b.ToTable("temphardwaretriggerstate");
            });

            // A short-lived record of a protocol on a server with optional process, thread,
            // session and protocol identifiers and a creation time. Only ServerId is indexed, and
            // it cascades with the server.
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

            // The table that Up indexes. Rows are keyed by a long, carry view and site names and
            // URLs, an optional view id, an IsUsed flag and a creation time, and belong to an
            // environment. That environment link is required and cascades through 1405.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("CreatedTimestampUtc");

                b.Property<bool>("IsUsed");

                b.Property<int>("ServerEnvironmentId");

                b.Property<string>("SiteContentUrl")
                    .HasMaxLength(4000);

                // The SiteName column indexed by Up: nullable and capped at 256 characters, so the
                // index covers short strings, and rows without a site name are still stored in it.
                b.Property<string>("SiteName")
                    .HasMaxLength(256);

                b.Property<string>("TableauRequestId")
                    .HasMaxLength(100);

                b.Property<long?>("TableauViewId");

                b.Property<DateTime>("TimestampUtc");

                b.Property<string>("ViewContentUrl")
                    .HasMaxLength(4000);

                // The ViewName column indexed by Up, with the same 256-character cap and
                // nullability as SiteName.
                b.Property<string>("ViewName")
                    .HasMaxLength(256);

                b.Property<string>("WorkbookContentUrl")
                    .HasMaxLength(4000);

                b.HasKey("Id");

                // The environment foreign key index, separate from the two name indexes that Up
                // adds.
                b.HasIndex("ServerEnvironmentId");

                b.ToTable("temprequestview");
            });

            // A temporary session record with string session ids, up to 512 characters each, an
            // IsUsed flag and an optional process link. ParentVizQLSessionId here is a string,
            // unlike the long foreign key of the same name at 814, so it links to nothing in the
            // schema.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("CreatedTimestampUtc");

                b.Property<bool>("IsUsed");

                b.Property<string>("ParentVizQLSessionId")
                    .HasMaxLength(512);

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

            // A temporary pairing of a request id with a user name and domain on a server, with an
            // IsUsed flag and a timestamp. ServerId is indexed and cascades with the server.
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

            // A session in an environment that can point at its first view, its parent session of
            // the same entity type and a process; each of those four links is indexed. The string
            // VizQLSessionId holds an external id, while the numeric Id is the key other tables
            // reference.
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

                // A nullable long foreign key to another row of this same table, wired at 1437, so
                // sessions form a parent-child chain. A null value marks a session with no parent.
                b.Property<long?>("ParentVizQLSessionId");

                b.Property<DateTime?>("StartTimestampUtc");

                b.Property<int?>("TableauProcessId");

                // HasColumnName repeats the property name, so the column is named exactly as the
                // property; the call fixes that name even if the naming rules change.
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

            // A data connection inside a workbook. AttributesJson is capped at 2048 characters and
            // ConnectionTypeValue at 512. WorkbookId is required and cascades through 1448, so the
            // connections go when their workbook is deleted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                b.Property<string>("AttributesJson")
                    .HasMaxLength(2048);

                b.Property<string>("ConnectionTypeValue")
                    .HasMaxLength(512);

                // IsDeleted and IsPopulated are plain booleans, and the same pair recurs on data
                // sources, projects, sites, views and workbooks. Deleted rows stay in the table
                // with the flag set.
                b.Property<bool>("IsDeleted");

                b.Property<bool>("IsPopulated");

                b.Property<string>("Name")
                    .HasMaxLength(256);

                b.Property<long>("WorkbookId");

                b.HasKey("Id");

                b.HasIndex("WorkbookId");

                b.ToTable("tableaudataconnection");
            });

            // A data source belonging to a site, and optionally to a project. The source's own
            // external id and Luid are nullable int and uuid. The site link is required and
            // cascades, while the project link does not.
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

            // A user domain per environment with an optional 32-character hash. EnvironmentId is
            // indexed and cascades through 1468.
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

            // A process slot on a server, holding port, status byte, type short and an IsDeleted
            // flag. Incidents, performance values, sessions and temporary sessions point at it
            // optionally, while process history rows depend on it and cascade through 1484.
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

            // One start of a process: the process ids as longs, start command and arguments, start
            // time, and an optional end time and exit status. Each row cascades with its process.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<int?>("EndStatusCode");

                b.Property<DateTime?>("EndTimestampUtc");

                b.Property<long>("PID");

                b.Property<long>("ParentPID");

                b.Property<int>("ProcessId");

                // HasColumnType sets the type to text directly instead of deriving it from a
                // length limit, so StartArguments has no cap while StartCommand at 981 stops at
                // 2048 characters.
                b.Property<string>("StartArguments")
                    .HasColumnType("text");

                b.Property<string>("StartCommand")
                    .HasMaxLength(2048);

                b.Property<DateTime>("StartTimestampUtc");

                b.HasKey("Id");

                b.HasIndex("ProcessId");

                b.ToTable("tableauprocesshistory");
            });

            // A project within a site with name, hash, flags and optional external id and Luid.
            // SiteId is required and cascades through 1492. Workbooks, data sources and daily
            // aggregates refer to projects.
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

                b.Property<int?>("TableauProjectId");

                b.Property<Guid?>("TableauProjectLuid");

                b.HasKey("Id");

                b.HasIndex("SiteId");

                b.ToTable("tableauproject");
            });

            // A site within an environment. It owns projects, workbooks and data sources through
            // the relationships in the second pass, all of which cascade from it, and it cascades
            // from its environment through 1500.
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

            // A view inside a workbook, with content URL, hash, flags, archive timestamps and
            // optional external ids. WorkbookId is required and cascades through 1508. Gateway
            // requests and sessions point at views optionally.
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

            // A workbook owned by a site and optionally filed under a project, with owner name,
            // domain and timestamps. It owns views and data connections, which cascade from it.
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

            // An application user with optional external login fields, each capped at 2048
            // characters, an optional password hash and security stamp, and a required palette
            // link that cascades through 1528.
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

            // Links a user to a role through a surrogate integer key instead of a composite key.
            // Both foreign keys are indexed and cascade, so removing a user or a role removes its
            // links.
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

            // Second pass: relationships are declared only after every entity above exists,
            // because each HasOne names its target by string and that type must already be in the
            // model.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
            {
                // A one-to-one link: WithOne("Agent") gives the server a single Agent navigation,
                // and the unique index at 71 backs it. Deleting a server cascades to its agent.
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
                // WithMany() with no argument means the project has no collection navigation back
                // to its aggregates; the link is usable only from the aggregate side.
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "TableauProject")
                    .WithMany()
                    .HasForeignKey("TableauProjectId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
            {
                // None of the three incident links declares a delete behavior, and all of their
                // keys are nullable, so they are optional relationships. Deleting a referenced
                // environment, server or process is not declared to cascade to the incident.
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
                // The top of a cascade chain in this model. Deleting an environment removes its
                // servers, and each server then removes its agent, tasks, requests, performance
                // values, specs, processes and further dependents declared below.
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

                // Cascades from the task, so deleting a task removes its extract refreshes, and
                // through 1251 the incident links of those refreshes as well.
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

                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "TableauSite")
                    .WithMany()
                    .HasForeignKey("TableauSiteId");

                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "TableauView")
                    .WithMany()
                    .HasForeignKey("TableauViewId");

                // The one gateway link with an inverse collection, Requests on the session. The
                // key is nullable and no cascade is set, so deleting a session is not declared to
                // remove its requests.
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

                // Both ends of this link cascade, so an execution that is deleted takes its
                // slow-query incident links with it, and so does an incident.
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
                // GatewayRequest gains a DataQueryExecutions collection from this link. The
                // foreign key is optional, so an execution may exist without any request.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
            {
                // Optional link from the trigger state to the incident it started. No cascade is
                // declared, so the trigger state is not deleted when its incident goes.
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
                // A required, cascading link. Removing an environment deletes its temporary
                // request view rows, which also removes their entries from both indexes that Up
                // creates.
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                    .WithMany()
                    .HasForeignKey("ServerEnvironmentId")
                    .OnDelete(DeleteBehavior.Cascade);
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

                // Self-referencing and optional: a session's parent is another session row. With
                // no cascade declared, deleting a parent does not delete its children through this
                // link.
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

                // The required side of the data source. Its site cascades, while the project link
                // above it is optional and does not, so a data source outlives its project but not
                // its site.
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
                // WithMany("AllTableauProcesses") gives each server a collection of its processes.
                // Deleting a server cascades to those processes and then to their history rows.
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
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                    .WithMany("Views")
                    .HasForeignKey("WorkbookId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
            {
                // A workbook belongs to a site and, optionally, to a project in that site. Only
                // the site side cascades, so dropping a project leaves its workbooks, while
                // dropping a site removes them through both paths.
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

            // Both user and role links cascade, so a link row cannot outlive either end.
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
