/*
 * Adds a nullable LastExecutedTimestampUtc column to the PostgreSQL tableaudataquery table when
 * the database is migrated up, and drops it again when migrated down. EF Core finds the class
 * through two attributes: the DbContext attribute binds it to PostgresMasterServiceDbContext, and
 * the Migration ID orders it among the other migrations and is recorded as applied once Up has
 * run. Up and Down are inverses, so running Down after Up restores the schema but loses any values
 * stored in the column. BuildTargetModel rebuilds, by string name, the whole entity model as it
 * stands after this step. It does so in two passes: first every entity's columns, keys and
 * indexes, then every relationship between them.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// The migrator applies this class only for databases reached through
    /// PostgresMasterServiceDbContext. It compares the Migration ID with the rows already in the
    /// migrations history table to decide whether Up still has to run, and sorts the IDs to fix
    /// where this step runs in the sequence.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20180517181058_Add_LastExecutedTimeStamp_TableauDataQuery")]
    public class Add_LastExecutedTimeStamp_TableauDataQuery : Migration
    {
        /// <summary>
        /// Runs once, when the database is migrated forward past this ID. The column is added as
        /// nullable, so PostgreSQL can add it to a table that already holds rows without needing a
        /// default value: every existing query row simply holds NULL until a timestamp is written.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The table name is the lowercase name that BuildTargetModel maps TableauDataQuery to
            // with ToTable. The column keeps the property name unchanged, because the model sets
            // no HasColumnName for it.
            migrationBuilder.AddColumn<System.DateTime>(
                name: "LastExecutedTimestampUtc",
                table: "tableaudataquery",
                nullable: true);
        }
        /// <summary>
        /// Runs when the database is migrated back to a migration older than this one. Dropping the
        /// column discards every stored timestamp, and running Up again afterwards brings the
        /// column back with NULL in every row, not with the old values.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Only this one column is removed; the table and its other columns, indexes and
            // foreign keys stay as they are, matching Up, which adds nothing else.
            migrationBuilder.DropColumn(
                name: "LastExecutedTimestampUtc",
                table: "tableaudataquery");
        }
        /// <summary>
        /// Describes the complete model as it should look once Up has run, which EF Core exposes as
        /// this migration's target model. Entities and properties are named by strings and CLR
        /// types only, so later edits to the entity classes do not change what this method
        /// declares.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // The model-wide Npgsql value generation strategy is SerialColumn, so integer keys
            // marked ValueGeneratedOnAdd are filled from a PostgreSQL serial sequence. Several
            // entities repeat the same annotation on their own Id; those that omit it fall back to
            // this model default.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn)
                .HasAnnotation("ProductVersion", "1.1.2");
            // Each agent belongs to exactly one server. ServerId is a required int with a unique
            // index, so the database rejects a second agent row for the same server; the
            // one-to-one relationship that depends on this is configured in the second pass
            // further down.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // With ValueGeneratedOnAdd, an insert leaves Id to the serial sequence, and EF
                    // Core reads the generated value back into the entity.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);
                    // Value-type properties without a question mark map to NOT NULL columns, so
                    // every agent row must carry a connection flag, a Guid key and a
                    // last-communication time.
                    b.Property<bool>("IsConnected");
                    b.Property<System.Guid>("Key");
                    b.Property<System.DateTime>("LastCommunicationTimestampUtc");
                    // Required strings with HasMaxLength become length-limited varchar columns:
                    // Name holds up to 512 characters and Url up to 4000. PostgreSQL rejects a
                    // longer value on insert instead of cutting it.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(512);
                    b.Property<System.DateTime>("RegisteredTimestampUtc");
                    b.Property<int>("ServerId");
                    b.Property<string>("Url")
                        .IsRequired()
                        .HasMaxLength(4000);
                    b.HasKey("Id");
                    b.HasIndex("ServerId")
                        .IsUnique();
                    // ToTable gives every entity in this model a lowercase table name, while the
                    // columns keep the mixed-case property names.
                    b.ToTable("agent");
                });
            // A palette carries only an optional Name. Swatches and users point at it through
            // ColorPaletteId, and the relationship pass makes both of them cascade when the
            // palette is deleted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();
                    b.Property<string>("Name")
                        .HasMaxLength(512);
                    b.HasKey("Id");
                    b.ToTable("colorpalette");
                });
            // Each swatch stores its colour as an int and its position as a byte Index, so
            // positions range from 0 to 255. Nothing here makes the pair of ColorPaletteId and
            // Index unique, so two swatches of one palette can share a position.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();
                    b.Property<int>("Color");
                    b.Property<int>("ColorPaletteId");
                    b.Property<byte>("Index");
                    b.HasKey("Id");
                    // A non-unique index on the foreign key supports finding a palette's swatches
                    // and deleting them in a cascade.
                    b.HasIndex("ColorPaletteId");
                    b.ToTable("colorswatch");
                });
            // Holds one row of per-project totals for a day. The totals are 64-bit: for example,
            // 10,000 view requests of 300,000 ms each sum to 3,000,000,000 ms, which fits here but
            // would exceed the 2,147,483,647 maximum of a 32-bit int. No unique index covers
            // TableauProjectId together with DateUtc.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);
                    b.Property<System.DateTime>("DateUtc");
                    // Required link to tableauproject; deleting a project removes its aggregate
                    // rows through the cascade declared in the relationship pass.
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
            // An incident may reference an environment, a server and a process, but all three ids
            // are nullable, so a row can name any subset of them or none. None of those links
            // cascades, whereas the three incident context tables are deleted together with their
            // incident.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);
                    // ArchiveInvalidatedTimestampUtc is required, while ArchivedTimestampUtc,
                    // ClosedTimestampUtc and EndTimestampUtc are nullable, so only the latter
                    // three can hold NULL for a time that is not yet set.
                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");
                    b.Property<System.DateTime?>("ArchivedTimestampUtc");
                    b.Property<System.DateTime?>("ClosedTimestampUtc");
                    // Description and Trigger are capped at 512 characters. Details has no length
                    // limit and maps to an unbounded text column.
                    b.Property<string>("Description")
                        .HasMaxLength(512);
                    b.Property<string>("Details");
                    b.Property<System.DateTime?>("EndTimestampUtc");
                    b.Property<int?>("ServerEnvironmentId");
                    b.Property<int?>("ServerId");
                    // Severity and Type are single bytes, so each holds a number from 0 to 255;
                    // the schema stores only the number and places no rule on which numbers are
                    // allowed.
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
            // A role carries only an optional Name. userinrole rows link users to roles and are
            // deleted together with their role.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Role", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();
                    b.Property<string>("Name")
                        .HasMaxLength(512);
                    b.HasKey("Id");
                    b.ToTable("role");
                });
            // A server requires a ServerEnvironment and is deleted with it. HostName and Name are
            // required and capped at 512 characters, and Description can hold up to 2048.
            // ColorPaletteIndex and CurrentTableauPlatform are bytes holding 0 to 255.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);
                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");
                    b.Property<byte>("ColorPaletteIndex");
                    b.Property<byte>("CurrentTableauPlatform");
                    b.Property<string>("Description")
                        .HasMaxLength(2048);
                    b.Property<string>("HostName")
                        .IsRequired()
                        .HasMaxLength(512);
                    // IsPrimary and PendingDeletion are plain NOT NULL flags; no index or
                    // constraint here limits an environment to one primary server.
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
            // Most of the model hangs from this entity. Servers, sites, domains, data queries,
            // VizQL sessions and temp request views all cascade from it, so deleting one
            // environment row removes a large tree of rows below it. Incidents refer to it only
            // through a nullable, non-cascading id.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();
                    b.Property<string>("ApiUsername")
                        .HasMaxLength(512);
                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");
                    // The decimal property CurrentTableauVersionValue is stored in a column named
                    // CurrentTableauVersion, so raw SQL must use the column name rather than the
                    // property name.
                    b.Property<decimal>("CurrentTableauVersionValue")
                        .HasColumnName("CurrentTableauVersion");
                    // Both password properties are byte arrays stored in bytea columns with no
                    // length limit; the model keeps whatever bytes it is given.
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
                    // Every repository setting is optional: RepoPort is a nullable int and none of
                    // the Repo strings is required, so an environment row can exist without any of
                    // them.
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
            // The long Id carries no per-property annotation and relies on the model default.
            // Start and end timestamps are nullable, so a row can be stored before either time is
            // known. The task cascades from its server and is itself the parent of ExtractRefresh
            // rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();
                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");
                    b.Property<System.DateTime?>("ArchivedTimestampUtc");
                    b.Property<System.DateTime?>("EndTimestampUtc");
                    // ErrorMessage has no length limit and maps to text, unlike Name, which is
                    // capped at 256 characters.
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
            // Links an incident to an extract refresh through its own serial key rather than a
            // composite key. Both foreign keys cascade, so the link row disappears when either
            // side is deleted, and nothing here makes an IncidentId and ExtractRefreshId pair
            // unique.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);
                    b.Property<long>("ExtractRefreshId");
                    b.Property<long>("IncidentId");
                    b.HasKey("Id");
                    b.HasIndex("ExtractRefreshId");
                    b.HasIndex("IncidentId");
                    b.ToTable("extractfailureincidentcontext");
                });
            // SiteId is nullable, so a refresh can be stored without a site, while TaskId is
            // required and cascades from its backgrounder task. TableauEntityId and
            // TableauSiteEntityId are plain longs with no relationship configured, so the database
            // does not check them against any table.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();
                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");
                    b.Property<long?>("SiteId");
                    b.Property<long>("TableauEntityId");
                    // TableauEntityName is the only required string of this entity and is capped
                    // at 256 characters.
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
            // ServerId is the only required link of a gateway request and the only one that
            // cascades. TableauSiteId, TableauViewId and VizQLSessionId are nullable, so a request
            // can be stored without a site, view or session.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();
                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");
                    b.Property<System.DateTime?>("ArchivedTimestampUtc");
                    // StartTimestampUtc and EndTimestampUtc are both required, whereas
                    // NewestVizQLSessionTimestamp is nullable.
                    b.Property<System.DateTime>("EndTimestampUtc");
                    // HttpMethod and Url are required but have no length limit, so both map to
                    // unbounded text.
                    b.Property<string>("HttpMethod")
                        .IsRequired();
                    // IP addresses are stored as raw bytes in bytea columns named IPAddress and
                    // XForwardedForIPAddress, while the C# properties carry a Value suffix. The
                    // array length is not constrained, so both 4-byte IPv4 and 16-byte IPv6
                    // addresses fit.
                    b.Property<byte[]>("IPAddressValue")
                        .HasColumnName("IPAddress");
                    b.Property<System.DateTime?>("NewestVizQLSessionTimestamp");
                    b.Property<int>("Port");
                    // Content lengths are longs, so a 3 GB body of 3,221,225,472 bytes still fits,
                    // which a 32-bit int could not hold.
                    b.Property<long>("RequestContentLength");
                    // RequestType and ViewRequestType are bytes holding 0 to 255, while
                    // VizQLRequestType is a short holding -32,768 to 32,767.
                    b.Property<byte>("RequestType");
                    b.Property<int>("ResponseCode");
                    b.Property<long>("ResponseContentLength");
                    b.Property<int>("ServerId");
                    b.Property<System.DateTime>("StartTimestampUtc");
                    // Every TableauRequestId column in this model is capped at the same 100
                    // characters, so a value that fits one of them fits all. They are plain
                    // strings without foreign keys, so rows match on the value only.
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
                    // One non-unique index per foreign key; TableauRequestId and the timestamps
                    // have no index in this model.
                    b.HasIndex("ServerId");
                    b.HasIndex("TableauSiteId");
                    b.HasIndex("TableauViewId");
                    b.HasIndex("VizQLSessionId");
                    b.ToTable("gatewayrequest");
                });
            // One measurement for a server at TimestampUtc. The core number, adapter, process and
            // both numeric values are nullable, so a row carries only the fields it uses; the
            // schema does not enforce which combination belongs to which Type.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();
                    b.Property<System.DateTime?>("ArchivedTimestampUtc");
                    b.Property<int?>("CpuCoreNumber");
                    // Percentage and ScalarValue are decimals, stored as numeric, so values keep
                    // exact decimal digits instead of binary floating-point rounding.
                    b.Property<decimal?>("Percentage");
                    b.Property<decimal?>("ScalarValue");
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
            // CPU rows belong to a ServerSystemSpecs record and are deleted with it. Clock and
            // Cores are required ints, and Name has no length limit.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);
                    b.Property<int>("Clock");
                    b.Property<int>("Cores");
                    b.Property<string>("Name");
                    b.Property<int>("SystemSpecsId");
                    b.HasKey("Id");
                    b.HasIndex("SystemSpecsId");
                    b.ToTable("servercpu");
                });
            // Adapters also belong to a specs record and cascade with it. Bandwidth is a long, and
            // performance values can point at an adapter through a link that does not cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);
                    b.Property<long>("Bandwidth");
                    b.Property<string>("Name");
                    b.Property<int>("SystemSpecsId");
                    b.HasKey("Id");
                    b.HasIndex("SystemSpecsId");
                    b.ToTable("servernetworkadapter");
                });
            // Holds RAM as a long and a nullable StartTimestampUtc. The ServerId index is not
            // unique and the relationship is one-to-many, so a server can collect several specs
            // rows; deleting the server removes them, and through them their CPUs and adapters.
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
            // Links an incident to one query execution; both sides cascade, so the link goes away
            // when either the incident or the execution is deleted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);
                    b.Property<long>("IncidentId");
                    b.Property<long>("TableauDataQueryExecutionId");
                    b.HasKey("Id");
                    b.HasIndex("IncidentId");
                    b.HasIndex("TableauDataQueryExecutionId");
                    b.ToTable("slowqueryincidentcontext");
                });
            // Links an incident to one gateway request. Deleting the request removes the link but
            // leaves the incident itself in place.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowViewIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);
                    b.Property<long>("GatewayRequestId");
                    b.Property<long>("IncidentId");
                    b.HasKey("Id");
                    b.HasIndex("GatewayRequestId");
                    b.HasIndex("IncidentId");
                    b.ToTable("slowviewincidentcontext");
                });
            // This is the entity whose table the migration changes; LastExecutedTimestampUtc is
            // the property that Up adds. Each query requires a Hash of at most 32 characters and
            // an unbounded QueryText, belongs to one environment that it cascades with, and may
            // point at a data connection through the nullable ConnectionId. Hash has no unique
            // index, so the schema alone does not stop two rows from sharing a hash.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);
                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");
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
                    b.Property<System.DateTime>("LastExecutedTimestampUtc");
                    b.Property<string>("ProtocolAttributes");
                    b.Property<string>("QueryText")
                        .IsRequired();
                    b.HasKey("Id");
                    b.HasIndex("ConnectionId");
                    b.HasIndex("EnvironmentId");
                    b.ToTable("tableaudataquery");
                });
            // Records one execution on a server. ServerId is required and cascades, while QueryId,
            // GatewayRequestId and VizQLSessionId are nullable links that do not cascade.
            // ResultCount is a long, and both timestamps are required.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);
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
            // Keyed by a string rather than a number: the SerializedKey property is stored in a
            // column named Id, holds up to 2048 characters and is the primary key, so each
            // distinct key has at most one state row.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.Property<string>("SerializedKey")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Id")
                        .HasMaxLength(2048);
                    // RunningIncidentId optionally points at an incident without cascade, and both
                    // trigger timestamps can stay NULL.
                    b.Property<long?>("RunningIncidentId");
                    b.Property<System.DateTime?>("TriggerEndTimestampUtc");
                    b.Property<System.DateTime?>("TriggerStartTimestampUtc");
                    b.HasKey("SerializedKey");
                    b.HasIndex("RunningIncidentId");
                    b.ToTable("temphardwaretriggerstate");
                });
            // Uses an int serial key, so its sequence can issue at most 2,147,483,647 ids, whereas
            // the long keys elsewhere go up to 9,223,372,036,854,775,807.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);
                    b.Property<System.DateTime>("CreatedTimestampUtc");
                    b.Property<string>("DataSourceAttributes");
                    b.Property<string>("DataSourceCaption")
                        .HasMaxLength(256);
                    b.Property<string>("DataSourceName")
                        .HasMaxLength(256);
                    // ProcessId and ThreadId are nullable longs with no relationship configured;
                    // unlike the TableauProcessId columns elsewhere, ProcessId is not tied to the
                    // tableauprocess table.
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
            // Stores a request's site and view names and content URLs, with an IsUsed flag and a
            // creation time, and cascades from ServerEnvironment rather than Server. Its
            // TableauViewId is a nullable long with no relationship configured, unlike
            // GatewayRequest.TableauViewId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();
                    b.Property<System.DateTime>("CreatedTimestampUtc");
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
                    b.ToTable("temprequestview");
                });
            // ServerEnvironmentId is a required int, but no index or relationship is configured
            // for it here, unlike in TempRequestView. Only TableauProcessId is a foreign key, and
            // it is optional and does not cascade. VizQLSessionId is a string of up to 512
            // characters, not the long key of vizqlsession.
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
            // Pairs a request id with a user name and domain for one server, and cascades from the
            // server. No index or uniqueness covers TableauRequestId, so several rows may carry
            // the same request id.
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
            // Sessions form a tree through the optional ParentVizQLSessionId, which points back
            // into the same table and is not set to cascade. The string VizQLSessionId, up to 512
            // characters, is separate from the long Id that other tables reference through their
            // own VizQLSessionId columns.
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
                    // IsPopulated is a required flag, and EndTimestampUtc,
                    // InitialLoadEndTimestampUtc and StartTimestampUtc can all stay NULL.
                    b.Property<bool>("IsPopulated");
                    b.Property<long?>("ParentVizQLSessionId");
                    b.Property<System.DateTime?>("StartTimestampUtc");
                    b.Property<int?>("TableauProcessId");
                    b.Property<string>("TableauUserDomain")
                        .HasMaxLength(256)
                        .HasColumnName("TableauUserDomain");
                    b.Property<string>("TableauUsername")
                        .HasMaxLength(256)
                        .HasColumnName("TableauUsername");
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
            // Each connection belongs to a workbook and is deleted with it. AttributesJson is a
            // string capped at 2048 characters whose content the schema does not check, and
            // IsDeleted is a flag stored on the row, independent of any cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);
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
            // The required TableauSiteId cascades from its site, while ProjectId is nullable and
            // does not cascade. TableauDataSourceId and TableauDataSourceLuid are optional plain
            // values, not foreign keys.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);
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
            // A domain requires an environment and is deleted with it; Domain and Hash are
            // optional strings capped at 256 and 32 characters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);
                    b.Property<string>("Domain")
                        .HasMaxLength(256);
                    b.Property<int>("EnvironmentId");
                    b.Property<string>("Hash")
                        .HasMaxLength(32);
                    b.HasKey("Id");
                    b.HasIndex("EnvironmentId");
                    b.ToTable("tableaudomain");
                });
            // Each process belongs to a server and cascades with it. Status is a byte and Type a
            // short. Only its history rows cascade from it; incidents, performance values, VizQL
            // sessions and temp session rows reference processes through nullable ids without
            // cascade.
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
            // PID and ParentPID are longs. StartArguments gets an explicit text column type, while
            // StartCommand is capped at 2048 characters. EndStatusCode and EndTimestampUtc are
            // nullable, so a row can be stored with only its start known.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();
                    b.Property<int?>("EndStatusCode");
                    b.Property<System.DateTime?>("EndTimestampUtc");
                    b.Property<long>("PID");
                    b.Property<long>("ParentPID");
                    b.Property<int>("ProcessId");
                    b.Property<string>("StartArguments")
                        .HasColumnType("text");
                    b.Property<string>("StartCommand")
                        .HasMaxLength(2048);
                    b.Property<System.DateTime>("StartTimestampUtc");
                    b.HasKey("Id");
                    b.HasIndex("ProcessId");
                    b.ToTable("tableauprocesshistory");
                });
            // The required SiteId cascades from the site. TableauParentProjectId is a nullable
            // Guid with no relationship configured, so the database does not enforce any parent
            // project link between rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);
                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");
                    b.Property<string>("Hash")
                        .HasMaxLength(32);
                    b.Property<bool>("IsDeleted");
                    b.Property<bool>("IsPopulated");
                    b.Property<string>("Name")
                        .HasMaxLength(256);
                    b.Property<long>("SiteId");
                    b.Property<System.Guid?>("TableauParentProjectId");
                    b.Property<int?>("TableauProjectId");
                    b.Property<System.Guid?>("TableauProjectLuid");
                    b.HasKey("Id");
                    b.HasIndex("SiteId");
                    b.ToTable("tableauproject");
                });
            // A site requires an environment and cascades with it, and is itself the parent of
            // projects, workbooks and data sources, which all cascade from it. Extract refreshes
            // and gateway requests reference a site only optionally and without cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);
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
            // A view requires a workbook and is deleted with it. Gateway requests and VizQL
            // sessions refer to views only through nullable ids without cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);
                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");
                    b.Property<System.DateTime?>("ArchivedTimestampUtc");
                    b.Property<string>("ContentUrl")
                        .HasMaxLength(4000);
                    b.Property<string>("Hash")
                        .HasMaxLength(32);
                    b.Property<bool>("IsDeleted");
                    b.Property<bool>("IsPopulated");
                    b.Property<string>("Name")
                        .HasMaxLength(256);
                    b.Property<int?>("TableauViewId");
                    b.Property<System.Guid?>("TableauViewLuid");
                    b.Property<long>("WorkbookId");
                    b.HasKey("Id");
                    b.HasIndex("WorkbookId");
                    b.ToTable("tableauview");
                });
            // A workbook has two parents: SiteId is required and cascades, while ProjectId is
            // optional and declares no cascade. The workbook is therefore removed with its site,
            // but deleting its project is not declared to remove it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);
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
                    b.Property<System.DateTime?>("UpdatedTimestampUtc");
                    b.HasKey("Id");
                    b.HasIndex("ProjectId");
                    b.HasIndex("SiteId");
                    b.ToTable("tableauworkbook");
                });
            // ColorPaletteId is a required int that cascades, so deleting a palette also deletes
            // every user that references it. The login fields are capped at 2048 characters,
            // PasswordHash at 512 and SecurityStamp at 64, and Username has no unique index in
            // this model.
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
            // Links a user to a role through its own int key; RoleId and UserId are indexed
            // separately and neither index is unique, so the schema allows the same user and role
            // pair twice. Deleting either the user or the role removes the link.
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
            // From here on, each entity name is configured a second time, now only with
            // relationships. Entity with an existing name returns the same builder, so these
            // settings add to those above, and because every entity type now exists, HasOne can
            // name any of them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // In a one-to-one relationship either side could hold the key, so
                    // HasForeignKey names the Agent type explicitly as the side holding ServerId.
                    // Deleting a server deletes its agent.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithOne("Agent")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    // The palette exposes its swatches as ColorSwatches, and deleting the palette
                    // deletes them.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany("ColorSwatches")
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    // WithMany() without a name gives TableauProject no collection of its
                    // aggregates, but the foreign key still cascades on delete.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "TableauProject")
                        .WithMany()
                        .HasForeignKey("TableauProjectId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
            // None of the three incident links sets OnDelete, so deleting an environment, server
            // or process is not declared to remove the incidents that point at it.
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
            // Server cascades from the environment, which exposes it as Servers. For example,
            // deleting an environment with two servers removes both servers, and from each its
            // agent, processes and their history, tasks and their refreshes, gateway requests,
            // performance values, specs, query executions and temp rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany("Servers")
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
            // Backgrounder tasks cascade from their server, which has no collection of them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
            // The incident exposes these link rows as ExtractFailureContexts, while ExtractRefresh
            // has no collection of them; both links cascade.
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
            // Deleting a backgrounder task deletes its refreshes and, through them, the incident
            // link rows. The chain server, task, refresh, context therefore cascades three levels
            // deep. The site link stays optional and does not cascade.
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
            // Only the server link of a gateway request cascades. The VizQL session exposes its
            // requests as Requests, and the site and view have no collection of requests.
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
            // A performance value is deleted with its server, while the adapter and process links
            // are optional and declare no cascade.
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
            // The specs record exposes its CPUs as Cpus and deletes them with itself.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("Cpus")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
            // The specs record exposes its adapters as NetworkAdapters and deletes them with
            // itself.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("NetworkAdapters")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
            // Specs cascade from their server; WithMany() without a name means the server has no
            // collection of them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
            // The incident exposes these link rows as SlowQueryContexts. Deleting either the
            // incident or the query execution removes the link.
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
            // The incident exposes these link rows as SlowViewContexts; a deleted gateway request
            // takes its links with it.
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
            // The connection link is optional and declares no cascade. The environment link is
            // required and cascades, so deleting an environment removes its queries together with
            // the LastExecutedTimestampUtc values added by this migration.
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
            // The gateway request exposes executions as DataQueryExecutions. Only the server link
            // cascades, so deleting a query is not declared to remove its executions.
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
            // The running incident link is optional and declares no cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "RunningIncident")
                        .WithMany()
                        .HasForeignKey("RunningIncidentId");
                });
            // Temp protocol rows are deleted with their server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
            // Temp view rows are deleted with their environment.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
            // Temp VizQL session rows point at a process only optionally and without cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");
                });
            // Temp user name rows are deleted with their server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
            // The environment is the only cascading link. The initial view, parent session and
            // process links are optional, and WithMany() without names gives none of those
            // principals a collection of sessions.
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
            // The workbook exposes its connections as DataConnections and deletes them with
            // itself.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("DataConnections")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
            // The project link is optional and does not cascade. The site link is required,
            // cascades, and appears on the site as DataSources.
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
            // Domains are deleted with their environment, which has no collection of them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
            // The server exposes its processes as AllTableauProcesses and deletes them with
            // itself, and their history rows cascade in turn.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("AllTableauProcesses")
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
            // History rows are deleted with their process.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "Process")
                        .WithMany()
                        .HasForeignKey("ProcessId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
            // The site exposes its projects as Projects. Together with the aggregate link, this
            // makes deleting a site remove its projects and their daily aggregates.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Projects")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
            // The environment exposes its sites as Sites. The chain then continues: environment to
            // site, site to workbook, workbook to view and data connection, all cascading.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany("Sites")
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
            // The workbook exposes its views as Views and deletes them with itself.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("Views")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
            // Both principals call their collection Workbooks, each on its own type. Only the site
            // link cascades; the project link stays optional.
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
            // WithMany() without a name gives the palette no collection of users, yet deleting the
            // palette still cascades to them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
            // Both links of the user and role join cascade, and neither principal has a collection
            // of these rows.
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
