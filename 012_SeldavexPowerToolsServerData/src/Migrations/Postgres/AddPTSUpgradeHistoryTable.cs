/*
 * Defines one Entity Framework Core migration for PostgreSQL that adds an upgrade-history table
 * and records the model as it stands once that table exists. Up creates "__ptsupgradehistory" with
 * a serial integer key, a nullable version string and a required UTC timestamp, and Down drops it
 * again. BuildTargetModel touches no database: it rebuilds the model snapshot in two passes, first
 * each entity's columns, keys, indexes and table name, then each relationship, and EF Core reads
 * that snapshot as this migration's target model. The two class attributes tie the migration to
 * the Postgres context and give it the identifier that orders it among that context's migrations.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Binds the migration to PostgresMasterServiceDbContext, so it is listed and applied only when
    /// that context is migrated. The identifier in the Migration attribute is the key EF Core sorts
    /// migrations by and records as applied, so renaming it makes the database treat this migration
    /// as new and run Up a second time.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20161213211038_AddPTSUpgradeHistoryTable")]
    public class AddPTSUpgradeHistoryTable : Migration
    {
        /// <summary>
        /// Creates the new table in one operation. The table has no foreign keys in or out and no
        /// indexes beyond its primary key, so creating it does not depend on any other table and
        /// never requires existing rows to be rewritten.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Npgsql quotes identifiers, so the table is created under exactly this lower-case
            // name, leading underscores included, and the snapshot below maps the entity to the
            // same string. The Id column is a non-null int carrying the SerialColumn strategy, so
            // PostgreSQL fills it from a sequence on insert (first row 1, next 2, and so on).
            // AppVersion accepts null, while TimestampUtc must always be supplied.
            migrationBuilder.CreateTable(
                name: "__ptsupgradehistory",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn),
                    AppVersion = table.Column<string>(nullable: true),
                    TimestampUtc = table.Column<DateTime>(nullable: false)
                },
                constraints: table =>
                {
                    // Names the primary key constraint explicitly rather than letting a default
                    // name be derived. Down drops the whole table, and the constraint goes with
                    // it, so no separate step removes it.
                    table.PrimaryKey("PK_ptsupgradehistory", x => x.Id);
                });
        }
        
        /// <summary>
        /// Reverses Up by dropping the table. Every upgrade row recorded since Up ran is lost with
        /// it, because nothing here copies the rows elsewhere first. No other table references this
        /// one, so no foreign key has to be removed before the drop.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "__ptsupgradehistory");
        }
        
        /// <summary>
        /// Rebuilds the full entity model as it is after this migration, without running SQL.
        /// Entities are addressed by string name instead of by CLR type, so the snapshot does not
        /// depend on those classes still existing or keeping their shape. Each entity is opened
        /// twice: once below for scalar properties, keys, indexes and table names, and again after
        /// all of them for relationships, because a relationship can point at an entity declared
        /// further down in the first pass.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Sets SerialColumn as the model-wide value generation strategy, so any integer key
            // marked ValueGeneratedOnAdd without its own annotation falls back to a
            // sequence-backed column. ColorPalette and the upgrade-history entity rely on that
            // fallback. The second annotation records which EF Core build wrote the snapshot.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn)
                .HasAnnotation("ProductVersion", "1.1.0-rtm-22752");

            // Key is a Guid with no value generation configured, so the application must supply it
            // on insert. The unique index on ServerId, together with the one-to-one relationship
            // declared in the second pass, allows at most one agent per server: a second agent row
            // with ServerId 5 is rejected by the index while the first still exists.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                b.Property<bool>("IsConnected");

                b.Property<Guid>("Key");

                b.Property<DateTime>("LastCommunicationTimestampUtc");

                // IsRequired makes the column NOT NULL, and HasMaxLength becomes a bounded varchar
                // on PostgreSQL, so a Name longer than 512 characters is rejected by the database
                // rather than cut short. Url below follows the same pattern with a 4000-character
                // bound.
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

            // The Id here has no annotation of its own, so it takes the SerialColumn default from
            // the model-level annotation above. Name has a length bound but is not required, so a
            // palette may have no name at all.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<string>("Name")
                    .HasMaxLength(512);

                b.HasKey("Id");

                b.ToTable("colorpalette");
            });

            // Index is a byte, so it only holds values from 0 to 255. ColorPaletteId is indexed
            // because it is the foreign key of the cascading palette relationship declared later,
            // and deleting a palette looks up its swatches through that column.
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

            // The key is a long, and the three owner references (environment, server, process) are
            // all nullable. An incident can therefore point at any one of these, several of them,
            // or none. Severity and Type are bytes. The two nullable end and close timestamps stay
            // null until they are set. Details has no length bound, unlike Description and
            // Trigger, which are limited to 512 characters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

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

            // Mirrors the table that Up creates: the same three columns and the same table name.
            // AppVersion has no length bound, matching the unbounded nullable string column in Up.
            // The key gets its serial strategy from the model-level default rather than from an
            // annotation of its own.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.PTSUpgradeHistory", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<string>("AppVersion");

                b.Property<DateTime>("TimestampUtc");

                b.HasKey("Id");

                b.ToTable("__ptsupgradehistory");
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

            // ServerEnvironmentId is a non-nullable int, so every server belongs to exactly one
            // environment, and the cascading relationship in the second pass removes a server
            // together with its environment. HostName and Name are required; Description is
            // optional but bounded at 2048 characters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<string>("ApiUsername")
                    .HasMaxLength(512);

                // The CLR property keeps its Value suffix, but the column is named without it. Any
                // raw SQL or external tooling must use the column name shown here, not the
                // property name.
                b.Property<decimal>("CurrentTableauVersionValue")
                    .HasColumnName("CurrentTableauVersion");

                // A byte array maps to a PostgreSQL bytea column with no length bound. The
                // snapshot only stores the bytes; nothing here shows how they are produced or read
                // back.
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

            // Start and end timestamps are nullable, so a row can be stored before the task has
            // begun or finished. Status and Type are plain ints. The remaining int id field has no
            // relationship configured and is stored as a bare number. ServerId is required and
            // indexed for its cascading relationship.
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

                b.Property<int>("TableauTaskId");

                b.Property<int>("Type");

                b.HasKey("Id");

                b.HasIndex("ServerId");

                b.ToTable("backgroundertask");
            });

            // Acts purely as a link row between an incident and an extract refresh. Both foreign
            // keys are indexed, and both relationships cascade in the second pass, so deleting
            // either side removes the link rows that point at it.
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

            // TaskId is a long so that it matches the long key of the background task it
            // references. The entity id and type pair has no relationship configured and is stored
            // as plain values. The entity name is required, with a limit of 256 characters.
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

            // Only HttpMethod and Url are required strings, limited to 8 and 4000 characters. The
            // three indexes on ServerId, the site id and the session id match the three foreign
            // keys added in the second pass. Request and response lengths are longs, so sizes
            // beyond the int range fit.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("EndTimestampUtc");

                b.Property<string>("HttpMethod")
                    .IsRequired()
                    .HasMaxLength(8);

                // Addresses are stored as raw bytes in bytea columns whose names drop the Value
                // suffix that the properties carry. Both address columns can be null.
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

                // Another property-to-column rename: the column is TableauUsername with no suffix,
                // limited to 256 characters. The same mapping appears again on the session tables
                // further down.
                b.Property<string>("TableauUsernameValue")
                    .HasColumnName("TableauUsername")
                    .HasMaxLength(256);

                b.Property<string>("Url")
                    .IsRequired()
                    .HasMaxLength(4000);

                b.Property<byte>("ViewRequestType");

                b.Property<short>("VizQLRequestType");

                b.Property<long?>("VizQLSessionId");

                b.Property<byte[]>("XForwardedForIPAddressValue")
                    .HasColumnName("XForwardedForIPAddress");

                b.HasKey("Id");

                b.HasIndex("ServerId");

                b.HasIndex("TableauSiteId");

                b.HasIndex("VizQLSessionId");

                b.ToTable("gatewayrequest");
            });

            // Only ServerId, TimestampUtc and Type are required. The decimals map to numeric, and
            // every other field is nullable, so one row can carry a percentage, a scalar value or
            // both, optionally tied to a core number, a network adapter or a process. Each of
            // those optional references has its own index.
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

            // A CPU row belongs to one system-specs row through SystemSpecsId. The index on that
            // column serves the cascading relationship, so deleting a specs row removes its CPU
            // rows. The network adapter entity below follows the same pattern.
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

            // The index on ServerId is not unique, so one server can have several specs rows over
            // time. StartTimestampUtc can be null. Ram is a long so that byte counts beyond the
            // int range fit.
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

            // A link row between an incident and one query execution. Both references cascade, so
            // the row disappears when either of its ends is deleted. The next entity links
            // incidents to gateway requests in the same way.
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

            // Hash is required and limited to 32 characters, and QueryText is required with no
            // length bound. EnvironmentId must always be present, while the connection reference
            // is optional. Each of the two references has an index.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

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

                b.Property<string>("QueryText")
                    .IsRequired();

                b.HasKey("Id");

                b.HasIndex("ConnectionId");

                b.HasIndex("EnvironmentId");

                b.ToTable("tableaudataquery");
            });

            // The gateway request and query references are both nullable, so an execution can be
            // stored before either is known. ServerId is required and cascades from the server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
            {
                // The key is the string property SerializedKey, stored in a column named Id and
                // limited to 2048 characters. It is the only entity in this snapshot keyed by a
                // string instead of a number.
                b.Property<string>("SerializedKey")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("Id")
                    .HasMaxLength(2048);

                // Points at the incident currently running for this trigger state, if there is
                // one. It is null while no incident is linked.
                b.Property<long?>("RunningIncidentId");

                b.Property<DateTime?>("TriggerEndTimestampUtc");

                b.Property<DateTime?>("TriggerStartTimestampUtc");

                b.HasKey("SerializedKey");

                b.HasIndex("RunningIncidentId");

                b.ToTable("temphardwaretriggerstate");
            });

            // Holds per-request data with mostly optional string fields, each bounded by a length
            // limit. The process and thread ids are nullable longs with no relationship
            // configured. Only the server reference is a foreign key, and it cascades.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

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

                b.Property<DateTime>("StartTimestampUtc");

                b.Property<string>("TableauRequestId")
                    .HasMaxLength(100);

                b.Property<long?>("ThreadId");

                b.HasKey("Id");

                b.HasIndex("ServerId");

                b.ToTable("tempprotocolconstruct");
            });

            // IsUsed and CreatedTimestampUtc sit next to the event TimestampUtc, so rows carry
            // their own usage flag and creation time. The session id here is a plain string of up
            // to 512 characters with no relationship. This differs from the gateway request's long
            // session id, which is a foreign key to the session entity's numeric Id.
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

            // Requests reference this entity through its long Id, while the separate string
            // session id field, limited to 512 characters, holds an identifier that is matched as
            // plain text. IsPopulated is required, while the time fields, the process reference
            // and the view reference may all be null.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime?>("EndTimestampUtc");

                b.Property<string>("Hash")
                    .HasMaxLength(32);

                b.Property<DateTime?>("InitialLoadEndTimestampUtc");

                b.Property<bool>("IsPopulated");

                b.Property<DateTime?>("StartTimestampUtc");

                b.Property<int?>("TableauProcessId");

                b.Property<string>("TableauUsernameValue")
                    .HasColumnName("TableauUsername")
                    .HasMaxLength(256);

                b.Property<long?>("TableauViewId");

                b.Property<byte>("Type");

                b.Property<string>("VizQLSessionId")
                    .HasMaxLength(512);

                b.HasKey("Id");

                b.HasIndex("TableauProcessId");

                b.HasIndex("TableauViewId");

                b.ToTable("vizqlsession");
            });

            // Follows the pattern shared by the catalog entities in this snapshot: a long serial
            // key of its own, IsDeleted and IsPopulated flags, bounded names, and a required
            // parent reference, here WorkbookId, that cascades.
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

            // Both the project reference and the site reference are nullable and indexed. The
            // external numeric id and the Guid are also nullable, so a row can exist before they
            // are known. Owner username uses the suffix-dropping column rename.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                b.Property<string>("ContentUrl")
                    .HasMaxLength(4000);

                b.Property<DateTime?>("CreatedTimestampUtc");

                b.Property<string>("DataSourceTypeValue")
                    .HasMaxLength(256);

                b.Property<bool>("IsDeleted");

                b.Property<bool>("IsPopulated");

                b.Property<string>("Name")
                    .HasMaxLength(256);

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

            // ServerId is nullable, so a process row can exist without a server. Status is a byte
            // and Type is a short.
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

            // The process id here is a long with no relationship or index configured, so nothing
            // in this model ties it to the process entity's int key. Two nullable columns hold the
            // end status code and end time.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<int?>("EndStatusCode");

                b.Property<DateTime?>("EndTimestampUtc");

                b.Property<long>("PID");

                b.Property<long>("ProcessId");

                // HasColumnType pins the store type to PostgreSQL text directly. StartCommand
                // below is instead bounded by a maximum length.
                b.Property<string>("StartArguments")
                    .HasColumnType("text");

                b.Property<string>("StartCommand")
                    .HasMaxLength(2048);

                b.Property<DateTime>("StartTimestampUtc");

                b.HasKey("Id");

                b.ToTable("tableauprocesshistory");
            });

            // SiteId is required and cascades from the site. The nullable external id and Guid may
            // be empty, and Hash is limited to 32 characters. The site, view and workbook entities
            // below repeat this shape.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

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

            // SiteId is required, while ProjectId is optional. A workbook therefore always belongs
            // to a site but may have no project, and only the site relationship cascades when its
            // parent is deleted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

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

            // ColorPaletteId is a required int, so every user row must point at an existing
            // palette. PasswordHash is limited to 512 characters, and each of the three login
            // provider fields to 2048.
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

                b.Property<string>("Username")
                    .HasMaxLength(256);

                b.HasKey("Id");

                b.HasIndex("ColorPaletteId");

                b.ToTable("user");
            });

            // A join row between a user and a role, with its own serial Id as key. RoleId and
            // UserId are indexed separately, one index per foreign key.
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

            // The second pass begins here: the same entity names are opened again to add
            // relationships only. For a one-to-one relationship EF Core cannot tell which side
            // holds the key, so HasForeignKey names the agent entity explicitly. Deleting a server
            // deletes its agent.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithOne("Agent")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a palette deletes all of its swatches. Through the user relationship near
            // the end, it also deletes every user that points at that palette.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany("ColorSwatches")
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // None of these three relationships sets OnDelete, and their keys are nullable, so
            // each one uses EF Core's default delete behavior for an optional relationship.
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

            // This cascade starts the longest chain in the model. Deleting an environment deletes
            // its servers, and each server deletion then reaches its agent, tasks, gateway
            // requests, performance values, specs rows (with their CPUs and adapters) and the
            // other server-owned rows that are set to cascade.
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

            // Deleting a background task deletes its extract refreshes. Each of those deletions
            // then removes the extract-failure link rows that point at the refresh.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", "Task")
                        .WithMany()
                        .HasForeignKey("TaskId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Only the server relationship cascades. The site and session references are optional,
            // and the session side exposes its requests through a Requests collection.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "TableauSite")
                        .WithMany()
                        .HasForeignKey("TableauSiteId");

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

                    // The adapter reference is optional and sets no delete behavior, unlike the
                    // adapter's own relationship to its specs row, which cascades.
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

            // Completes the chain from server to specs to CPUs and adapters: deleting a server
            // removes its specs rows, and those deletions remove the CPU and adapter rows beneath
            // them.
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

            // The connection reference is optional, while the environment reference is required
            // and cascades. Deleting an environment therefore also deletes its stored queries.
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
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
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

            // HasOne is given no navigation name here, so the data source has no property leading
            // to its site. Only the site side exposes the DataSources collection, and the nullable
            // site id acts as the foreign key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "Project")
                        .WithMany()
                        .HasForeignKey("ProjectId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite")
                        .WithMany("DataSources")
                        .HasForeignKey("TableauSiteId");
                });

            // The server exposes its processes through the AllTableauProcesses collection.
            // ServerId is nullable and no OnDelete is set.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("AllTableauProcesses")
                        .HasForeignKey("ServerId");
                });

            // The catalog chain: an environment owns sites, a site owns projects and workbooks,
            // and a workbook owns views and data connections, all through cascading relationships.
            // Deleting one site therefore removes its projects, workbooks, views and connections.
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

            // A workbook belongs to a site through a cascading required relationship and to a
            // project through an optional one without OnDelete. A workbook's rows are therefore
            // removed through its site, not through its project.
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
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Both relationships cascade, so deleting either a role or a user removes the join
            // rows that reference it.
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
