/*
 * Renumbers the short VizQLRequestType codes stored in the gatewayrequest table, moving them from
 * a sparse set of values to the dense range 1 to 17. It also records the entity model as it stands
 * once that change is applied. Up and Down each build a batch of UPDATE statements from the same
 * old-to-new map and hand it to the migration builder as raw SQL, so that map is the only state
 * the two methods share. Up first zeroes every code the map does not know, then rewrites the known
 * codes in ascending key order. Down rewrites them back in descending order. BuildTargetModel
 * declares each entity's columns, keys, indexes and tables, then declares every relationship in a
 * second pass.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// The DbContext attribute binds this migration to the Postgres master service context. EF
    /// orders a context's migrations by their migration id string, so this id decides when this
    /// migration runs relative to the others.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20170523154313_Update_VizQLRequestTypes")]
    public class Update_VizQLRequestTypes : Migration
    {
        #region Private

        /// <summary>
        /// Maps each stored old VizQLRequestType code to its new code, with 17 entries. Every new
        /// value is smaller than its key, and the values are distinct, so the map can be inverted.
        /// Each new value either matches no key or matches a key listed earlier. Up and Down both
        /// depend on this to apply the map with plain sequential UPDATEs that never touch a row
        /// twice. The keys also form the NOT IN list that decides which rows Up zeroes.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<short, short> OLD_TO_NEW_MAP = new System.Collections.Generic.Dictionary<short, short>()
        {
            { (short)2, (short)1 },
            { (short)3, (short)2 },
            { (short)4, (short)3 },
            { (short)7, (short)4 },
            { (short)8, (short)5 },
            { (short)9, (short)6 },
            { (short)51, (short)7 },
            { (short)59, (short)8 },
            { (short)62, (short)9 },
            { (short)88, (short)10 },
            { (short)90, (short)11 },
            { (short)91, (short)12 },
            { (short)92, (short)13 },
            { (short)93, (short)14 },
            { (short)94, (short)15 },
            { (short)95, (short)16 },
            { (short)96, (short)17 }
        };

        #endregion 

        /// <summary>
        /// Builds one SQL text with a reset statement first and then one UPDATE per map entry, and
        /// runs it through a single Sql operation. Worked rows: a row at 5 becomes 0, a row at 2
        /// becomes 1, and a row at 96 becomes 17.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each AppendLine writes one statement ending in a semicolon and a newline, so the
            // finished text is a plain sequence of statements run in the order they were appended.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // The table name comes from nameof(GatewayRequest).ToLower(), which gives
            // gatewayrequest, the same name ToTable uses below. The column name stays quoted and
            // keeps its case, because PostgreSQL folds unquoted identifiers to lower case. The NOT
            // IN list is string.Join over the keys, giving "2, 3, 4, 7, ...". This reset must run
            // before the remapping. Afterwards rows hold 1 to 17, and codes such as 1, 5, 6 and 10
            // to 17 are not keys, so a later reset would zero rows that had just been remapped.
            sb.AppendLine($"UPDATE \"{nameof(Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest).ToLower()}\" SET \"{nameof(Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest.VizQLRequestType)}\" = 0 WHERE \"{nameof(Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest.VizQLRequestType)}\" NOT IN ({ string.Join(", ", OLD_TO_NEW_MAP.Keys.ToArray()) });");

            // Statements are emitted in the map's enumeration order, and correctness needs that
            // order to be ascending by old key, as the entries are listed. The entry 7 to 4 runs
            // before 51 to 7, so rows that began at 7 already hold 4 when the rows at 51 become 7,
            // and the two groups never merge. Trace a row at 51: the reset skips it, the entries
            // for 2 through 9 miss it, its own entry sets it to 7, and no later key is 7.
            foreach (var kvp in OLD_TO_NEW_MAP)
            {
                // Old and new codes are shorts, interpolated as plain decimal digits. Each
                // statement touches only rows that still hold exactly that old code, so rows
                // already rewritten by an earlier entry are left alone.
                sb.AppendLine($"UPDATE \"{nameof(Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest).ToLower()}\" SET \"{nameof(Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest.VizQLRequestType)}\" = {kvp.Value} WHERE \"{nameof(Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest.VizQLRequestType)}\" = {kvp.Key};");
            }

            // The reset and all 17 renumbering statements go to the database as one Sql operation,
            // in the order they were built.
            migrationBuilder.Sql(sb.ToString());
        }

        /// <summary>
        /// Writes each new code back to its old key, iterating the map in descending old-key order,
        /// the reverse of Up. Rows that Up set to 0 because their code was unknown are not restored. Their
        /// original values are not kept anywhere, so they stay 0 after Down.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // Iteration order is descending by old key, the reverse of Up, so a value just written
            // back is never matched by a later statement.
            foreach (var kvp in OLD_TO_NEW_MAP.OrderByDescending(kvp => kvp.Key))
            {
                // This inverts the Up statement: rows holding the new code get the old key back.
                // Because the map is one-to-one, each new code restores exactly one old key. For
                // example, rows at 17 go back to 96, and rows at 1 go back to 2.
                sb.AppendLine($"UPDATE \"{nameof(Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest).ToLower()}\" SET \"{nameof(Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest.VizQLRequestType)}\" = {kvp.Key} WHERE \"{nameof(Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest.VizQLRequestType)}\" = {kvp.Value};");
            }

            migrationBuilder.Sql(sb.ToString());
        }
        
        /// <summary>
        /// Describes the full entity model as it stands after this migration, naming entity types
        /// by string rather than by CLR type. One group of Entity calls sets each entity's
        /// properties, maximum lengths, required flags, key, indexes and table name. A later group
        /// of Entity calls on the same names adds the relationships. Up and Down do not read
        /// anything built here.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Sets serial columns as the model-wide value generation strategy. Some Id properties
            // below repeat that annotation explicitly, and others carry only ValueGeneratedOnAdd.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn)
                .HasAnnotation("ProductVersion", "1.1.2");

            // Agent requires both Name and Url, capped at 512 and 4000 characters. The unique
            // index on ServerId backs the one-to-one link to Server declared among the
            // relationships, so no two agents can share a server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
            {
                // The int Id is generated by the database on insert as a serial column.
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

                b.Property<string>("Url")
                    .IsRequired()
                    .HasMaxLength(4000);

                b.HasKey("Id");

                b.HasIndex("ServerId")
                    .IsUnique();

                b.ToTable("agent");
            });

            // ColorPalette holds only a key and an optional name of up to 512 characters. Its
            // swatches are linked to it through ColorSwatch.ColorPaletteId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<string>("Name")
                    .HasMaxLength(512);

                b.HasKey("Id");

                b.ToTable("colorpalette");
            });

            // ColorSwatch stores Color as an int and its position as a byte, so Index ranges from
            // 0 to 255. The index on ColorPaletteId serves lookups of a palette's swatches.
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

            // DailyAggregate holds long running totals per project and date, with disk space in KB
            // and durations in milliseconds. Only TableauProjectId is indexed, and nothing here
            // makes a project and date pair unique.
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

            // Incident links optionally to an environment, a server and a process through three
            // nullable int keys, each with its own index. Severity and Type are bytes.
            // ArchiveInvalidatedTimestampUtc is required, while ArchivedTimestampUtc,
            // ClosedTimestampUtc and EndTimestampUtc may be null.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                b.Property<DateTime?>("ArchivedTimestampUtc");

                b.Property<DateTime?>("ClosedTimestampUtc");

                b.Property<string>("Description")
                    .HasMaxLength(512);

                b.Property<string>("Details");

                b.Property<DateTime?>("EndTimestampUtc");

                b.Property<int?>("ServerEnvironmentId");

                b.Property<int?>("ServerId");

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

            // Role is a key plus an optional name of up to 512 characters, and it is linked to
            // users through UserInRole.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Role", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<string>("Name")
                    .HasMaxLength(512);

                b.HasKey("Id");

                b.ToTable("role");
            });

            // Server requires HostName and Name, both up to 512 characters, and must belong to a
            // ServerEnvironment. ColorPaletteIndex and CurrentTableauPlatform are stored as single
            // bytes.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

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

                b.Property<int>("ServerEnvironmentId");

                b.HasKey("Id");

                b.HasIndex("ServerEnvironmentId");

                b.ToTable("server");
            });

            // ServerEnvironment requires GatewayUrl, Identifier and Name. The repository
            // connection fields are all optional, and RepoPort is a nullable int.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<string>("ApiUsername")
                    .HasMaxLength(512);

                b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                // The decimal property CurrentTableauVersionValue is stored in a column named
                // CurrentTableauVersion, so SQL written against this table must use the column
                // name rather than the property name.
                b.Property<decimal>("CurrentTableauVersionValue")
                    .HasColumnName("CurrentTableauVersion");

                // Both password fields are stored as raw byte arrays. No length limit is set on
                // them.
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

                b.Property<int?>("RepoPort");

                b.Property<string>("RepoServer")
                    .HasMaxLength(512);

                b.Property<string>("RepoUsername")
                    .HasMaxLength(512);

                b.HasKey("Id");

                b.ToTable("serverenvironment");
            });

            // BackgrounderTask keeps Status and Type as ints. StartTimestampUtc and
            // EndTimestampUtc may both be null, and ErrorMessage has no length limit. Every row
            // must belong to a server.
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

            // ExtractFailureIncidentContext joins one incident to one extract refresh. Both keys
            // are indexed, so lookups work from either side.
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

            // ExtractRefresh requires TableauEntityName, capped at 256 characters. SiteId is a
            // nullable link to TableauSite, while TableauSiteEntityId and TaskId are required
            // longs.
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

            // GatewayRequest maps to the gatewayrequest table that Up and Down rewrite. HttpMethod
            // and Url are required, and Url is capped at 4000 characters. The four indexed keys
            // serve lookups by server, site, view and session.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                b.Property<DateTime?>("ArchivedTimestampUtc");

                b.Property<DateTime>("EndTimestampUtc");

                b.Property<string>("HttpMethod")
                    .IsRequired();

                // The IP address is stored as bytes in a column named IPAddress, which differs
                // from the property name IPAddressValue.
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

                // VizQLRequestType is a short, which covers both the old codes up to 96 and the
                // new range of 0 to 17. The raw SQL in Up and Down names this column through
                // nameof, so renaming the property changes the SQL with it.
                b.Property<short>("VizQLRequestType");

                b.Property<long?>("VizQLSessionId");

                // The forwarded address is also stored as bytes, this time in a column named
                // XForwardedForIPAddress.
                b.Property<byte[]>("XForwardedForIPAddressValue")
                    .HasColumnName("XForwardedForIPAddress");

                b.HasKey("Id");

                b.HasIndex("ServerId");

                b.HasIndex("TableauSiteId");

                b.HasIndex("TableauViewId");

                b.HasIndex("VizQLSessionId");

                b.ToTable("gatewayrequest");
            });

            // PerformanceValue stores either a Percentage or a ScalarValue, and both are nullable
            // decimals. The CPU core, network adapter and process links are optional, while the
            // server link is required.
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

            // ServerCpu records one CPU of a system spec snapshot, with Clock and Cores as ints.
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

            // ServerNetworkAdapter records one adapter's Bandwidth as a long against a system spec
            // snapshot.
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

            // ServerSystemSpecs stores Ram as a long per server. Its CPUs and adapters hang off it
            // through their SystemSpecsId keys.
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

            // SlowQueryIncidentContext joins an incident to a data query execution, and both keys
            // are indexed.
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

            // SlowViewIncidentContext joins an incident to the gateway request that was slow, and
            // both keys are indexed.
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

            // TableauDataQuery requires a Hash of at most 32 characters and an unbounded
            // QueryText. The connection link is optional, while EnvironmentId is required.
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

            // TableauDataQueryExecution records one run of a query on a server. Its gateway
            // request link and its query link are both optional.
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

            // TempHardwareTriggerState is keyed by a string of up to 2048 characters. The property
            // SerializedKey is stored in a column named Id.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
            {
                b.Property<string>("SerializedKey")
                    .HasColumnName("Id")
                    .ValueGeneratedOnAdd()
                    .HasMaxLength(2048);

                b.Property<long?>("RunningIncidentId");

                b.Property<DateTime?>("TriggerEndTimestampUtc");

                b.Property<DateTime?>("TriggerStartTimestampUtc");

                // The key is the string SerializedKey, not a numeric Id, so each distinct
                // serialized key gets exactly one row.
                b.HasKey("SerializedKey");

                b.HasIndex("RunningIncidentId");

                b.ToTable("temphardwaretriggerstate");
            });

            // TempProtocolConstruct keeps protocol and session identifiers as strings of up to 512
            // characters, plus optional process and thread numbers.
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

            // TempRequestView carries an IsUsed flag and content URLs of up to 4000 characters. It
            // belongs to a server environment.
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

            // In TempRequestVizQLSession, VizQLSessionId is a string of up to 512 characters,
            // unlike GatewayRequest's nullable long key with the same name.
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

            // TempTableauUsernameTableauRequestId pairs a request id of up to 100 characters with
            // a user name and domain of up to 256 characters each, per server.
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

            // VizQLSession can point to a parent session of the same type and to the first view it
            // loaded. IsPopulated is a bool, and Type is a byte.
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

                // The user domain and user name set explicit column names that are identical to
                // their property names.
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

            // TableauDataConnection stores its attributes as a string of up to 2048 characters. It
            // marks deletion with IsDeleted instead of removing the row.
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

            // TableauDataSource requires a site, while its project is optional. The creation and
            // update timestamps may be null.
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

            // TableauDomain stores a domain name and a 32-character Hash per environment.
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

            // TableauProcess stores Status as a byte and Type as a short, and carries an IsDeleted
            // flag.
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

            // TableauProcessHistory records one start of a process. PID and ParentPID are longs,
            // and EndStatusCode and EndTimestampUtc stay null until the process ends.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<int?>("EndStatusCode");

                b.Property<DateTime?>("EndTimestampUtc");

                b.Property<long>("PID");

                b.Property<long>("ParentPID");

                b.Property<int>("ProcessId");

                // StartArguments uses the unbounded text column type, while StartCommand is capped
                // at 2048 characters.
                b.Property<string>("StartArguments")
                    .HasColumnType("text");

                b.Property<string>("StartCommand")
                    .HasMaxLength(2048);

                b.Property<DateTime>("StartTimestampUtc");

                b.HasKey("Id");

                b.HasIndex("ProcessId");

                b.ToTable("tableauprocesshistory");
            });

            // TableauProject must belong to a site and carries a 32-character Hash.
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

            // TableauSite belongs to an environment and holds a ContentUrl of up to 4000
            // characters.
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

            // TableauView must belong to a workbook. Its Tableau id and luid are nullable.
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

            // TableauWorkbook requires a site, while its project is optional. Both keys are
            // indexed for lookups by site and by project.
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

            // User stores login provider fields of up to 2048 characters, a PasswordHash of up to
            // 512 characters and a SecurityStamp of up to 64 characters. ColorPaletteId is
            // required.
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

            // UserInRole joins users to roles through its own Id key. Nothing here makes a user
            // and role pair unique.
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
            
            // The second group of Entity calls starts here and adds only relationships. For the
            // one-to-one from Agent to Server, HasForeignKey names the dependent type to show that
            // Agent holds ServerId. With cascade delete, removing a server removes its agent.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithOne("Agent")
                    .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Deleting a palette deletes its swatches, which are reached through the ColorSwatches
            // collection.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                    .WithMany("ColorSwatches")
                    .HasForeignKey("ColorPaletteId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Deleting a project deletes its daily aggregates.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "TableauProject")
                    .WithMany()
                    .HasForeignKey("TableauProjectId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // These three links have nullable keys and no OnDelete, so they keep EF's default
            // behaviour for optional relationships. An incident can outlive any of them.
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

            // Deleting an environment deletes its servers. In this model the cascade continues to
            // everything that cascades from Server, such as gateway requests and performance
            // values.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                    .WithMany("Servers")
                    .HasForeignKey("ServerEnvironmentId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Deleting a server deletes its backgrounder tasks. Through the ExtractRefresh link to
            // tasks, it also deletes their extract refreshes.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany()
                    .HasForeignKey("ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
                
            });

            // Deleting either the extract refresh or the incident removes the context row. The
            // incident sees these rows as ExtractFailureContexts.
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

            // The site link is optional. Deleting a task deletes its extract refreshes.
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

            // Deleting a server deletes its gateway requests, and through them the slow-view
            // contexts that cascade from each request. The site, view and session links are
            // optional, and a session lists its requests as Requests.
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

            // A performance value is deleted with its server. The adapter and process links are
            // optional.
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

            // Deleting a system spec snapshot deletes its CPUs, which are listed as Cpus.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                    .WithMany("Cpus")
                    .HasForeignKey("SystemSpecsId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Deleting a system spec snapshot also deletes its network adapters, which are listed
            // as NetworkAdapters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                    .WithMany("NetworkAdapters")
                    .HasForeignKey("SystemSpecsId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Deleting a server deletes its system spec snapshots, and with them their CPUs and
            // adapters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany()
                    .HasForeignKey("ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // The context row goes away when either its incident or its query execution is
            // deleted.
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

            // A slow-view context is removed when its gateway request or its incident is deleted.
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

            // The connection link is optional. Deleting an environment deletes its data queries.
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

            // The gateway request and query links are optional, and a request lists its executions
            // as DataQueryExecutions. Deleting a server deletes its executions, and through them
            // their slow-query contexts.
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

            // RunningIncidentId is nullable, so a trigger state can exist with no running
            // incident.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "RunningIncident")
                    .WithMany()
                    .HasForeignKey("RunningIncidentId");
            });

            // Deleting a server deletes its protocol construct rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany()
                    .HasForeignKey("ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Deleting an environment deletes its request view rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                    .WithMany()
                    .HasForeignKey("ServerEnvironmentId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // The process link is optional and has no cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                    .WithMany()
                    .HasForeignKey("TableauProcessId");
            });

            // Deleting a server deletes its user name and request id rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany()
                    .HasForeignKey("ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // A session is deleted with its environment. Its initial view, parent session and
            // process links are optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                    .WithMany()
                    .HasForeignKey("EnvironmentId")
                    .OnDelete(DeleteBehavior.Cascade);

                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "InitialTableauView")
                    .WithMany()
                    .HasForeignKey("InitialTableauViewId");

                // This is a self-reference: ParentVizQLSessionId points at another row of the same
                // vizqlsession table.
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "ParentVizQLSession")
                    .WithMany()
                    .HasForeignKey("ParentVizQLSessionId");

                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                    .WithMany()
                    .HasForeignKey("TableauProcessId");
            });

            // Deleting a workbook deletes its data connections, which are listed as
            // DataConnections.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                    .WithMany("DataConnections")
                    .HasForeignKey("WorkbookId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // The project link is optional. Deleting a site deletes its data sources, which are
            // listed as DataSources.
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

            // Deleting an environment deletes its domains.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                    .WithMany()
                    .HasForeignKey("EnvironmentId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Deleting a server deletes its processes, which are listed as AllTableauProcesses,
            // and through them each process's history rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany("AllTableauProcesses")
                    .HasForeignKey("ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Deleting a process deletes its history rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "Process")
                    .WithMany()
                    .HasForeignKey("ProcessId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Deleting a site deletes its projects, and through them their daily aggregates.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                    .WithMany("Projects")
                    .HasForeignKey("SiteId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Deleting an environment deletes its sites, which are listed as Sites, along with
            // everything that cascades from a site.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                    .WithMany("Sites")
                    .HasForeignKey("EnvironmentId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Deleting a workbook deletes its views, which are listed as Views.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                    .WithMany("Views")
                    .HasForeignKey("WorkbookId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // A workbook appears in both its project's and its site's Workbooks collections. Only
            // the required site link cascades, and the optional project link does not.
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

            // ColorPaletteId is required and cascades, so deleting a palette deletes every user
            // that refers to it, and through them their role rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                    .WithMany()
                    .HasForeignKey("ColorPaletteId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // A UserInRole row is deleted when either its role or its user is deleted.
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
