/*
 * Moves three decimal columns to decimal(18,2), meaning 18 digits in all with 2 after the point:
 * the version column of serverenvironment, and the Percentage and ScalarValue columns of
 * performancevalue. Up first rounds and prunes existing performancevalue rows with raw SQL so that
 * the type change can succeed, and only then alters the columns. Down changes the column types
 * back but leaves the data as Up left it. BuildTargetModel records the whole entity model as it
 * stands after this step, and EF Core compares that model with the code model when it generates
 * the next migration.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Binds the migration to the Postgres context, so it runs only when that context's database is
    /// migrated and not for any other context in the assembly.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20181005163328_DefineDecimalPrecision")]
    public class DefineDecimalPrecision : Migration
    {
        /// <summary>
        /// Operations run in the order they are added. The four SQL statements therefore finish
        /// before any ALTER COLUMN touches the performancevalue columns, and the ALTER statements
        /// would hit overflowing values if they came first.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Round(x, 2) on a Postgres numeric keeps two fractional digits and rounds ties away
            // from zero, so 12.345 becomes 12.35 and 0.004 becomes 0.00. Rows whose Percentage is
            // null stay null, because round of null is null.
            migrationBuilder.Sql("update performancevalue set \"Percentage\" = Round(\"Percentage\", 2);");
            // Rounding comes before the size checks below, so each check tests the value that will
            // actually be stored. For example, 9999999999999999.996 rounds up to
            // 10000000000000000.00 and is then deleted, whereas checking before rounding would
            // have kept it and let the ALTER fail.
            migrationBuilder.Sql("update performancevalue set \"ScalarValue\" = Round(\"ScalarValue\", 2);");
            // decimal(18,2) leaves 18 − 2 = 16 digits before the point, so the largest value it
            // can hold is 9999999999999999.99. The literal 10000000000000000 is 10^16, the first
            // value that needs 17 integer digits. Rows at or above it are deleted because
            // converting them would raise a numeric overflow and abort the migration.
            migrationBuilder.Sql("delete from performancevalue where \"ScalarValue\" >= 10000000000000000;");
            // The statement deletes the whole row, not only the Percentage value, so a row whose
            // ScalarValue fits is still lost if its Percentage is too large. A null Percentage
            // never satisfies the comparison, so such rows survive.
            migrationBuilder.Sql("delete from performancevalue where \"Percentage\" >=  10000000000000000;");

            // The name here is the database column name. The target model maps it from a decimal
            // property with a different name through HasColumnName, so a rename on either side
            // must be kept in step. The column stays NOT NULL.
            migrationBuilder.AlterColumn<decimal>(
                name: "CurrentTableauVersion",
                table: "serverenvironment",
                type: "decimal(18,2)",
                nullable: false,
                oldClrType: typeof(decimal));

            // The column stays nullable. oldClrType and oldNullable describe the column as it was
            // before the change, for providers that need the previous shape to rebuild a column.
            migrationBuilder.AlterColumn<decimal>(
                name: "ScalarValue",
                table: "performancevalue",
                type: "decimal(18,2)",
                nullable: true,
                oldClrType: typeof(decimal),
                oldNullable: true);

            // This runs after the delete statements above have removed every row at or above 10^16
            // and after both columns were rounded, so the positive values that remain fit within
            // 16 integer digits.
            migrationBuilder.AlterColumn<decimal>(
                name: "Percentage",
                table: "performancevalue",
                type: "decimal(18,2)",
                nullable: true,
                oldClrType: typeof(decimal),
                oldNullable: true);
        }

        /// <summary>
        /// Only the three column types are reversed. The rounding and deletions done by Up's SQL
        /// are not undone, so after a rollback the data keeps two fractional digits and the deleted
        /// rows stay gone.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // No type argument is given, so the provider picks its default column type for a CLR
            // decimal. oldType records decimal(18,2) as the type being replaced.
            migrationBuilder.AlterColumn<decimal>(
                name: "CurrentTableauVersion",
                table: "serverenvironment",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "decimal(18,2)");

            // Same reversal for ScalarValue. The column stays nullable before and after.
            migrationBuilder.AlterColumn<decimal>(
                name: "ScalarValue",
                table: "performancevalue",
                nullable: true,
                oldClrType: typeof(decimal),
                oldType: "decimal(18,2)",
                oldNullable: true);

            // Same reversal for Percentage. Values that Up rounded keep their two fractional
            // digits even once the column is unbounded again.
            migrationBuilder.AlterColumn<decimal>(
                name: "Percentage",
                table: "performancevalue",
                nullable: true,
                oldClrType: typeof(decimal),
                oldType: "decimal(18,2)",
                oldNullable: true);

        }

        /// <summary>
        /// Nothing here runs against the database. The method builds an in-memory model that EF
        /// Core tooling reads as the schema at this migration, so it must agree with the snapshot
        /// as it stood when the migration was created. Editing it by hand changes what the next
        /// migration diff sees.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // SerialColumn makes each int or long key marked ValueGeneratedOnAdd take its values
            // from a database sequence on insert. The 63 matches the Postgres limit on identifier
            // length, and EF shortens generated names for keys and indexes to fit within it.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn)
                .HasAnnotation("ProductVersion", "2.1.3-rtm-32065")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Each entity is configured twice in this method: first its properties, keys and
            // indexes here, then its relationships in a later call with the same entity name. Both
            // calls configure the same entity type.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // The key is filled from a sequence when a row is inserted. Every int or long
                    // Id below that carries ValueGeneratedOnAdd follows the same rule.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("IsConnected");

                    b.Property<Guid>("Key");

                    b.Property<DateTime>("LastCommunicationTimestampUtc");

                    // IsRequired makes the column NOT NULL, and HasMaxLength(512) makes it a
                    // length-limited varchar, so the database rejects a longer name when changes
                    // are saved.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(512);

                    b.Property<DateTime>("RegisteredTimestampUtc");

                    // This is a non-nullable int, so every agent row must point at a server.
                    // Together with the unique index below and the one-to-one relationship
                    // configured later, each server has at most one agent.
                    b.Property<int>("ServerId");

                    // The agent URL is required and capped at 4000 characters, the largest string
                    // cap in this model.
                    b.Property<string>("Url")
                        .IsRequired()
                        .HasMaxLength(4000);

                    b.HasKey("Id");

                    // The unique index turns the one-to-one rule into a database constraint:
                    // inserting a second agent with the same ServerId fails with a unique
                    // violation.
                    b.HasIndex("ServerId")
                        .IsUnique();

                    b.ToTable("agent");
                });

            // A palette holds only a key and an optional name. Its swatches and the users that
            // reference it are linked in the relationship section, and both links cascade on
            // delete.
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

                    // Each swatch colour is held in one int. This model applies no further limit
                    // to its value.
                    b.Property<int>("Color");

                    b.Property<int>("ColorPaletteId");

                    // A CLR byte, so code can only assign positions 0 to 255. The palette link and
                    // this position are indexed separately.
                    b.Property<byte>("Index");

                    b.HasKey("Id");

                    b.HasIndex("ColorPaletteId");

                    b.ToTable("colorswatch");
                });

            // Every column is a non-nullable value type, so a row cannot be saved with a missing
            // total; an absent amount has to be written as zero.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("DateUtc");

                    // This required long foreign key links each daily row to one project. The
                    // relationship below cascades, so deleting a project deletes its daily rows.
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

            // An incident has three optional owner links (environment, server and process), and
            // none of them is required. An incident row can therefore exist with all three empty.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    // The non-nullable invalidation timestamp must always be set, while the
                    // archived timestamp below is nullable and stays null until archiving happens.
                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<DateTime?>("ArchivedTimestampUtc");

                    b.Property<DateTime?>("ClosedTimestampUtc");

                    b.Property<string>("Description")
                        .HasMaxLength(512);

                    // Details has no length cap and maps to unbounded text, unlike Description,
                    // which is limited to 512 characters.
                    b.Property<string>("Details");

                    b.Property<DateTime?>("EndTimestampUtc");

                    b.Property<int?>("ServerEnvironmentId");

                    b.Property<int?>("ServerId");

                    // Severity and Type are stored as single bytes, so code can only assign values
                    // 0 to 255.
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

            // A server requires a host name and a name of up to 512 characters, and it belongs to
            // exactly one environment through the required foreign key below.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    // The palette index is a byte, a position rather than a foreign key: no
                    // relationship to the palette or swatch tables is configured for it.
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

                    // Both this flag and the environment's PendingDeletion flag are plain
                    // booleans. This model attaches no delete behaviour to them.
                    b.Property<bool>("PendingDeletion");

                    b.Property<int>("ServerEnvironmentId");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("server");
                });

            // An environment is the root of most cascades in this model. Deleting one removes its
            // servers, sites, domains, queries, sessions and temporary request views, and through
            // those their own dependents.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ApiUsername")
                        .HasMaxLength(512);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    // The decimal property is stored under a different column name, and that
                    // column is the one Up alters by name. Declaring decimal(18,2) here makes the
                    // model match the altered column, so the next generated migration does not
                    // emit the change again.
                    b.Property<decimal>("CurrentTableauVersionValue")
                        .HasColumnName("CurrentTableauVersion")
                        .HasColumnType("decimal(18,2)");

                    // byte[] maps to bytea. Both encrypted password columns are nullable, so an
                    // environment can be saved without either of them.
                    b.Property<byte[]>("EncryptedApiPassword");

                    b.Property<byte[]>("EncryptedRepoPassword");

                    // Gateway URL and Identifier are required. The URL may hold up to 2048
                    // characters, the identifier up to 512.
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

                    // The port is nullable int, unlike the repository string settings around it,
                    // which are nullable through their reference type.
                    b.Property<int?>("RepoPort");

                    b.Property<string>("RepoServer")
                        .HasMaxLength(512);

                    b.Property<string>("RepoUsername")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("serverenvironment");
                });

            // A task always belongs to a server through the required ServerId. Its start, end and
            // archived times are nullable, so a row can be saved before the task has started.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<DateTime?>("ArchivedTimestampUtc");

                    b.Property<DateTime?>("EndTimestampUtc");

                    // ErrorMessage has no length cap and maps to unbounded text.
                    b.Property<string>("ErrorMessage");

                    b.Property<string>("Name")
                        .HasMaxLength(256);

                    b.Property<int>("ProcessIndex");

                    b.Property<int>("ServerId");

                    b.Property<DateTime?>("StartTimestampUtc");

                    // Status and Type are int columns here, while similar codes on other entities
                    // use byte or short.
                    b.Property<int>("Status");

                    b.Property<int>("TableauTaskId");

                    b.Property<int>("Type");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("backgroundertask");
                });

            // A link row joining one incident to one extract refresh. Both foreign keys are
            // required and both cascade, so the link disappears when either side is deleted.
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

            // The site link is optional (nullable long), while the task link is required and
            // cascades from the task.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<long?>("SiteId");

                    b.Property<long>("TableauEntityId");

                    // The entity name is required and capped at 256 characters. The entity id and
                    // type beside it are plain values with no relationship configured.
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

            // Each request belongs to a server. Its links to site, view and session are nullable,
            // so a request row can be saved before any of them is resolved.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<DateTime?>("ArchivedTimestampUtc");

                    b.Property<DateTime>("EndTimestampUtc");

                    // HttpMethod and Url are required but have no length cap, so they map to
                    // unbounded text.
                    b.Property<string>("HttpMethod")
                        .IsRequired();

                    // The address is kept as raw bytes under the IPAddress column name. The
                    // forwarded-for address below follows the same pattern.
                    b.Property<byte[]>("IPAddressValue")
                        .HasColumnName("IPAddress");

                    b.Property<DateTime?>("NewestVizQLSessionTimestamp");

                    b.Property<int>("Port");

                    b.Property<long>("RequestContentLength");

                    // RequestType and ViewRequestType are bytes, while the request type below is a
                    // short, mapped to smallint.
                    b.Property<byte>("RequestType");

                    b.Property<int>("ResponseCode");

                    b.Property<long>("ResponseContentLength");

                    b.Property<int>("ServerId");

                    b.Property<DateTime>("StartTimestampUtc");

                    // The request id string is capped at 100 characters, the same cap used by
                    // every request id column in the temporary and execution tables.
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

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.HasIndex("TableauSiteId");

                    b.HasIndex("TableauViewId");

                    b.HasIndex("VizQLSessionId");

                    b.ToTable("gatewayrequest");
                });

            // Performance samples are owned by a server. The adapter and process links are
            // optional, so a sample can describe the whole machine, one adapter or one process.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime?>("ArchivedTimestampUtc");

                    b.Property<int?>("CpuCoreNumber");

                    // decimal(18,2) here matches the column type set by Up, with two fractional
                    // digits and at most 16 integer digits.
                    b.Property<decimal?>("Percentage")
                        .HasColumnType("decimal(18,2)");

                    // Both decimal columns are nullable, so a sample may carry a percentage, a
                    // scalar, both or neither.
                    b.Property<decimal?>("ScalarValue")
                        .HasColumnType("decimal(18,2)");

                    b.Property<int>("ServerId");

                    b.Property<int?>("ServerNetworkAdapterId");

                    b.Property<int?>("TableauProcessId");

                    // TimestampUtc is non-nullable, so every sample must have a time, unlike the
                    // optional archived timestamp above.
                    b.Property<DateTime>("TimestampUtc");

                    b.Property<byte>("Type");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.HasIndex("ServerNetworkAdapterId");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("performancevalue");
                });

            // A CPU entry belongs to one system-specs row through the required SystemSpecsId, and
            // is deleted with it.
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

            // Bandwidth is a long, so values beyond the int range fit. The adapter is deleted with
            // its specs row.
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

            // A specs row per server, also holding Ram as a long. CPUs and adapters hang off it,
            // and it cascades from its server.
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

            // A link row between an incident and one query execution. Both links are required and
            // cascade, so deleting either side removes the link.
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

            // A link row between an incident and one gateway request, with the same cascade on
            // both sides as the slow query link.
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

            // Query text is required and unbounded. The connection link is optional, while the
            // environment link is required and cascades.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<long?>("ConnectionId");

                    b.Property<string>("DataSourceAttributes");

                    b.Property<int>("EnvironmentId");

                    // Every Hash column in this model is capped at 32 characters.
                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.Property<DateTime?>("LastExecutedTimestampUtc");

                    b.Property<string>("ProtocolAttributes");

                    b.Property<string>("QueryText")
                        .IsRequired();

                    b.HasKey("Id");

                    b.HasIndex("ConnectionId");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableaudataquery");
                });

            // An execution requires a server and cascades from it. Its gateway request, query and
            // session links are all optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<DateTime?>("ArchivedTimestampUtc");

                    b.Property<DateTime>("EndTimestampUtc");

                    b.Property<long?>("GatewayRequestId");

                    b.Property<long?>("QueryId");

                    // ResultCount is a non-nullable long, so every execution row must record a
                    // count.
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

            // The only entity in this model keyed by a string rather than a number.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    // The string key is stored in a column named Id, capped at 2048 characters. A
                    // key longer than that cannot be saved.
                    b.Property<string>("SerializedKey")
                        .HasColumnName("Id")
                        .HasMaxLength(2048)
                        .ValueGeneratedOnAdd();

                    // The optional running incident link does not cascade, so deleting an incident
                    // is handled by the default for optional keys rather than deleting this state.
                    b.Property<long?>("RunningIncidentId");

                    b.Property<DateTime?>("TriggerEndTimestampUtc");

                    b.Property<DateTime?>("TriggerStartTimestampUtc");

                    b.HasKey("SerializedKey");

                    b.HasIndex("RunningIncidentId");

                    b.ToTable("temphardwaretriggerstate");
                });

            // The key is an int here, while the other temporary tables use long keys. ProcessId
            // and ThreadId are plain nullable longs with no relationship configured.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedTimestampUtc");

                    b.Property<string>("DataSourceAttributes");

                    b.Property<long?>("ProcessId");

                    b.Property<string>("ProtocolAttributes");

                    // ProtocolId and SessionId are strings capped at 512 characters, not foreign
                    // keys.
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

            // Temporary request-view rows carry an IsUsed flag and a creation time. They belong to
            // an environment and are deleted with it.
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

                    // Content URLs are capped at 4000 characters and names at 256, matching the
                    // caps on the permanent view, site and workbook tables.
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

            // Here the session id is a 512-character string rather than a long foreign key. The
            // optional process link does not cascade.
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

            // Each row pairs a username and domain with a request id for one server, and is
            // deleted with that server.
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

            // A session requires an environment and cascades from it. The initial view, parent
            // session and process links are all optional.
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

                    b.Property<DateTime>("InsertedAtTimeStampUtc");

                    b.Property<bool>("IsPopulated");

                    // The parent session id points back at this same table, so sessions can form
                    // chains. The link does not cascade.
                    b.Property<long?>("ParentVizQLSessionId");

                    b.Property<DateTime?>("StartTimestampUtc");

                    b.Property<int?>("TableauProcessId");

                    // HasColumnName repeats the property name, so the column name stays fixed even
                    // if the naming convention changes.
                    b.Property<string>("TableauUserDomain")
                        .HasColumnName("TableauUserDomain")
                        .HasMaxLength(256);

                    b.Property<string>("TableauUsername")
                        .HasColumnName("TableauUsername")
                        .HasMaxLength(256);

                    b.Property<byte>("Type");

                    // Besides the long key, the session keeps its own 512-character string id, the
                    // same width as the string session id in the temporary table.
                    b.Property<string>("VizQLSessionId")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.HasIndex("InitialTableauViewId");

                    b.HasIndex("ParentVizQLSessionId");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("vizqlsession");
                });

            // A connection belongs to a workbook through the required WorkbookId and is deleted
            // with it. AttributesJson is capped at 2048 characters.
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

            // A data source must belong to a site, through a required link that cascades. Its
            // project link is optional.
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

                    // The Luid columns are nullable Guids, so a row can exist before its external
                    // identifier is known.
                    b.Property<Guid?>("TableauDataSourceLuid");

                    b.Property<long>("TableauSiteId");

                    b.Property<DateTime?>("UpdatedTimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("TableauSiteId");

                    b.ToTable("tableaudatasource");
                });

            // A domain row belongs to an environment and is deleted with it.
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

            // A process belongs to a server. Status is stored as a byte and Type as a short,
            // mapped to smallint.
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

            // History rows cascade from their process. PID and ParentPID are longs, so values
            // beyond the int range fit.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("EndStatusCode");

                    b.Property<DateTime?>("EndTimestampUtc");

                    b.Property<long>("PID");

                    b.Property<long>("ParentPID");

                    b.Property<int>("ProcessId");

                    // HasColumnType("text") gives StartArguments an unbounded column, while
                    // StartCommand below is capped at 2048 characters.
                    b.Property<string>("StartArguments")
                        .HasColumnType("text");

                    b.Property<string>("StartCommand")
                        .HasMaxLength(2048);

                    b.Property<DateTime>("StartTimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ProcessId");

                    b.ToTable("tableauprocesshistory");
                });

            // A project requires a site and cascades from it. The parent project Guid is stored as
            // a plain value with no relationship configured.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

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

            // A site belongs to an environment and is deleted with it. Its numeric and Guid
            // external ids are both nullable.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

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

            // A view belongs to a workbook through the required long WorkbookId and cascades from
            // it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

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

            // A workbook requires a site and cascades from it. Its project link is nullable and
            // does not cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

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

            // A user must reference a palette through the required ColorPaletteId, and the
            // relationship below deletes users when their palette is deleted.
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

                    // The password hash is capped at 512 characters and the security stamp at 64.
                    // Both are nullable.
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

            // The join between users and roles has its own generated key, with separate indexes on
            // RoleId and UserId.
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

            // The one-to-one link between agent and server: the agent holds the key, and deleting
            // a server deletes its agent.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithOne("Agent")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // WithMany names the swatch collection on the palette, and deleting a palette deletes
            // its swatches.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany("ColorSwatches")
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // WithMany() gives the project no collection navigation for these rows, but the
            // cascade still removes them when the project is deleted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "TableauProject")
                        .WithMany()
                        .HasForeignKey("TableauProjectId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // No delete behaviour is set on these three optional links, so deleting an
            // environment, server or process does not cascade to incidents; the framework default
            // for optional keys applies instead.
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

            // Deleting an environment cascades to its servers, and from each server on to agents,
            // tasks, gateway requests, samples, specs, executions and temporary rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany("Servers")
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Tasks cascade from their server, and extract refreshes cascade from tasks. Deleting
            // a server therefore reaches extract refreshes, and from there the extract failure
            // link rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Two cascades meet on this link table, so the row is removed by whichever of its
            // refresh or incident is deleted first.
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

            // Only the task link cascades. A site that is deleted leaves refreshes behind under
            // the default handling for optional keys.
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

            // The server link cascades. The site, view and session links are optional and carry no
            // delete behaviour, and the session side exposes these rows as its Requests
            // collection.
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

            // Samples are deleted with their server. The adapter and process links are optional
            // and do not cascade.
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

            // CPUs appear as the Cpus collection on their specs row and are deleted with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("Cpus")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Adapters appear as the NetworkAdapters collection on their specs row and are deleted
            // with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("NetworkAdapters")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Specs rows cascade from their server, which in turn removes their CPUs and adapters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting an incident or a query execution removes this link row. The incident sees
            // these rows as its SlowQueryContexts collection.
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

            // Deleting a gateway request or an incident removes this link row. Since gateway
            // requests cascade from servers, deleting a server reaches these rows as well.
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

            // The connection link is optional and does not cascade. The environment link is
            // required and cascades.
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

            // The gateway request side exposes executions as its DataQueryExecutions collection.
            // Only the server link cascades.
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

            // The running incident link is optional, and no delete behaviour is set on it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "RunningIncident")
                        .WithMany()
                        .HasForeignKey("RunningIncidentId");
                });

            // Protocol construct rows are deleted together with their server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Temporary request views are deleted together with their environment.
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

            // Temporary username rows are deleted together with their server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Only the environment link cascades. The view, parent session and process links are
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

                    // The self-reference has no inverse collection and does not cascade, so a
                    // parent session can be deleted without removing its child sessions through
                    // this link.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "ParentVizQLSession")
                        .WithMany()
                        .HasForeignKey("ParentVizQLSessionId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");
                });

            // Connections appear as the DataConnections collection on the workbook and are deleted
            // with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("DataConnections")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The project link is optional and does not cascade, while the site link exposes a
            // DataSources collection and cascades.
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

            // Domains are deleted together with their environment.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Processes are deleted with their server. Through them, history rows cascade as well.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("AllTableauProcesses")
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // History rows are deleted together with their process.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "Process")
                        .WithMany()
                        .HasForeignKey("ProcessId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Projects appear as the Projects collection on their site and are deleted with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Projects")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Sites cascade from environments, so deleting an environment reaches sites, then
            // projects, workbooks, views, data sources and daily rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany("Sites")
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Views appear as the Views collection on their workbook and are deleted with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("Views")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // A workbook appears in the Workbooks collections of both its project and its site,
            // but only the site link cascades.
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

            // Users are deleted when their palette is deleted, because this relationship cascades.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Both links cascade, so the join row disappears when either its role or its user is
            // deleted.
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
