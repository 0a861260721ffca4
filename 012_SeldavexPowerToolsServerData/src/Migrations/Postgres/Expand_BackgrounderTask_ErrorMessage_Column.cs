/*
 * Widens the ErrorMessage column of the backgroundertask table from a 2048-character limit to no
 * length limit, and records the whole entity model as it stands after that change. Entity
 * Framework Core runs Up when the database migrates forward to this migration and Down when it is
 * rolled back past it. Both directions keep the column nullable, so only its length changes.
 * BuildTargetModel never touches the database: the tooling reads it as the model state this
 * migration leaves behind. It first declares every entity's columns, keys, indexes and table
 * names, then declares every relationship and its delete behavior in a second pass.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// The context type binds this migration to the Postgres context. The id string orders it among
    /// that context's other migrations, and the same id is written to the migrations history table
    /// once Up has run, so it must not change after the migration has been applied anywhere.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20160712142026_Expand_BackgrounderTask_ErrorMessage_Column")]
    public class Expand_BackgrounderTask_ErrorMessage_Column : Migration
    {
        /// <summary>
        /// Forward step. It only alters the column's type and leaves existing rows and their values
        /// unchanged.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // With no maxLength argument, the string column is re-declared without a length cap. A
            // 3000-character message, rejected under the old 2048 limit, now fits. Passing
            // nullable: true again keeps NULLs allowed, because AlterColumn describes the complete
            // new column definition rather than a delta.
            migrationBuilder.AlterColumn<string>(
                name: "ErrorMessage",
                table: "backgroundertask",
                nullable: true);
        }

        /// <summary>
        /// Reverse step. It restores the exact column definition that existed before Up ran.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Narrows the column back to 2048 characters. Any row already holding a longer
            // message, for example one of 3000 characters written after Up, cannot be converted to
            // the narrower type, so PostgreSQL rejects the alteration until such rows are
            // shortened or removed.
            migrationBuilder.AlterColumn<string>(
                name: "ErrorMessage",
                table: "backgroundertask",
                maxLength: 2048,
                nullable: true);
        }

        /// <summary>
        /// Snapshot of the complete model after this migration. The tooling compares it with the
        /// next model change to decide what a later migration must contain. Editing it by hand
        /// changes what future migrations generate, not the live schema.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Records the tooling annotation that produced this snapshot. It is metadata only and
            // produces no schema change.
            modelBuilder
                .HasAnnotation("ProductVersion", "1.0.0-rtm-21431");

            // Entities are referenced by fully qualified type-name strings rather than CLR types,
            // so the snapshot still loads if those classes are later renamed or removed. The
            // string must match exactly across both passes for the two configurations to merge
            // into one entity.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // ValueGeneratedOnAdd on an integer key lets the database assign the id on
                    // insert, so new rows are inserted without an id and read it back afterwards.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("IsConnected");

                    b.Property<Guid>("Key");

                    b.Property<DateTime>("LastCommunicationDateUtc");

                    // IsRequired makes the column NOT NULL. The MaxLength annotation caps the
                    // stored string at 512 characters, so longer names are rejected by the
                    // database.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 512);

                    b.Property<DateTime>("RegisteredDateUtc");

                    b.Property<int>("ServerId");

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 4000);

                    b.HasKey("Id");

                    // The unique index on ServerId lets each server have at most one agent. It
                    // backs the one-to-one relationship declared in the second pass. Inserting a
                    // second agent for the same server fails with a unique-constraint violation.
                    b.HasIndex("ServerId")
                        .IsUnique();

                    // Table names are all lower case while column names keep their Pascal case.
                    // Hand-written SQL against these tables therefore has to quote the column
                    // names to match their case.
                    b.ToTable("agent");
                });

            // Palette entity. Its swatches are attached through the ColorSwatches collection
            // configured in the relationship pass.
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

                    // The color is kept as a single integer, so any packing of its channels is
                    // done by the model class rather than by the database.
                    b.Property<int>("Color");

                    b.Property<int>("ColorPaletteId");

                    // A byte index limits a palette to positions 0 through 255. No unique index
                    // covers ColorPaletteId plus Index, so the database does not stop two swatches
                    // from claiming the same position.
                    b.Property<byte>("Index");

                    b.HasKey("Id");

                    b.HasIndex("ColorPaletteId");

                    b.ToTable("colorswatch");
                });

            // Incident ids are 64-bit, unlike the 32-bit ids of configuration tables such as
            // Server, so this table can hold more rows than an int key allows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    // Nullable timestamps let an incident be open, meaning both ClosedDateUtc and
                    // EndDateUtc are NULL, with only StartDateUtc required.
                    b.Property<DateTime?>("ClosedDateUtc");

                    b.Property<DateTime?>("EndDateUtc");

                    // This string is a foreign key to the IncidentType key. Its 256-character
                    // limit matches the key's own limit, so any valid key value fits here.
                    b.Property<string>("IncidentTypeKey")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("MessageTemplate");

                    // Both nullable ids let an incident be tied to an environment, a server, both,
                    // or neither. The matching relationships below are optional.
                    b.Property<int?>("ServerEnvironmentId");

                    b.Property<int?>("ServerId");

                    // Severity is stored as a single byte, so the mapped enum or value is limited
                    // to 0 through 255.
                    b.Property<byte>("Severity");

                    b.Property<DateTime>("StartDateUtc");

                    b.Property<string>("Summary");

                    b.Property<int>("TriggerId");

                    b.HasKey("Id");

                    // Each foreign-key column gets its own index. Lookups and cascade deletes from
                    // the parent side can then find child rows without scanning the table.
                    b.HasIndex("IncidentTypeKey");

                    b.HasIndex("ServerEnvironmentId");

                    b.HasIndex("ServerId");

                    b.HasIndex("TriggerId");

                    b.ToTable("incident");
                });

            // Links a user to an incident type and a notification type. It has a surrogate long
            // key, so the same combination of user, incident type and notification type may be
            // inserted more than once.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.IncidentSubscription", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("IncidentTypeKey")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("NotificationTypeKey")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 256);

                    b.Property<int>("UserId");

                    b.HasKey("Id");

                    b.HasIndex("IncidentTypeKey");

                    b.HasIndex("NotificationTypeKey");

                    b.HasIndex("UserId");

                    b.ToTable("incidentsubscription");
                });

            // A trigger references exactly one incident type through its required key. Incidents
            // point back to triggers through TriggerId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.IncidentTrigger", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("IncidentTypeKey")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 256);

                    b.HasKey("Id");

                    b.HasIndex("IncidentTypeKey");

                    b.ToTable("incidenttrigger");
                });

            // The incident type, incident type group and notification type entities use a natural
            // string key instead of a generated id. Dependants therefore store readable key
            // strings.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.IncidentType", b =>
                {
                    // The key carries no IsRequired call because a primary key column is always
                    // NOT NULL. The 256-character limit applies to every foreign key that points
                    // here.
                    b.Property<string>("Key")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("Description")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("GroupKey")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 512);

                    // Declaring Key as the primary key gives these rows a unique index. Inserting
                    // an incident type whose key already exists fails.
                    b.HasKey("Key");

                    b.HasIndex("GroupKey");

                    b.ToTable("incidenttype");
                });

            // Group rows are the parents of incident types. Deleting a group cascades to its
            // types, and from there to their incidents, triggers and subscriptions.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.IncidentTypeGroup", b =>
                {
                    b.Property<string>("Key")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("Description")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Key");

                    b.ToTable("incidenttypegroup");
                });

            // Notification types are referenced only by subscriptions. Deleting one removes every
            // subscription that uses it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.NotificationType", b =>
                {
                    b.Property<string>("Key")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("Description")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 256);

                    b.HasKey("Key");

                    b.ToTable("notificationtype");
                });

            // Roles hold only an optional name. Users are linked to roles through the separate
            // UserInRole rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Role", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name")
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    b.ToTable("role");
                });

            // A Server row belongs to exactly one environment through the required
            // ServerEnvironmentId, and most monitoring tables hang off it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // A byte-sized position into a color palette. No relationship is declared for
                    // it, so the database does not check it against any swatch Index.
                    b.Property<byte>("ColorPaletteIndex");

                    b.Property<byte>("CurrentTableauPlatform");

                    b.Property<string>("Description")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("HostName")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 512);

                    // IsPrimary is a plain flag with no index or constraint, so the database does
                    // not prevent several servers in one environment from being marked primary.
                    b.Property<bool>("IsPrimary");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 512);

                    b.Property<int>("ServerEnvironmentId");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("server");
                });

            // The environment is the root of the server and content hierarchies. Servers, sites
            // and users all cascade from it in the relationship pass.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ApiUsername")
                        .HasAnnotation("MaxLength", 512);

                    // HasColumnName maps the version property to a column without the Value
                    // suffix, so SQL and the C# model use different names for the same data. The
                    // decimal type maps to PostgreSQL numeric.
                    b.Property<decimal>("CurrentTableauVersionValue")
                        .HasColumnName("CurrentTableauVersion");

                    // The password is stored as raw bytes, which map to a bytea column. Encrypting
                    // and decrypting it happen outside the database.
                    b.Property<byte[]>("EncryptedApiPassword");

                    b.Property<string>("GatewayUrl")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    b.ToTable("serverenvironment");
                });

            // The table whose ErrorMessage column this migration alters. Its rows cascade away
            // when their server is deleted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime?>("EndTimestamp");

                    // This property has no MaxLength annotation, which matches the unbounded
                    // column Up creates. If the snapshot disagreed with Up, the next generated
                    // migration would try to change the column again.
                    b.Property<string>("ErrorMessage");

                    // The process index and the task's own id are plain integers with no
                    // relationship, so they are not checked against any other table.
                    b.Property<int>("ProcessIndex");

                    b.Property<int>("ServerId");

                    b.Property<DateTime?>("StartTimestamp");

                    b.Property<int>("Status");

                    b.Property<int>("TaskId");

                    // TaskName keeps a 256-character cap even though the error message is now
                    // unbounded.
                    b.Property<string>("TaskName")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<int>("TaskType");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("backgroundertask");
                });

            // A logged HTTP request. Only ServerId is required among its links; the site, user and
            // view-group links are nullable and can be filled in later.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("EndTimestamp");

                    // Eight characters covers standard HTTP method names such as OPTIONS, which
                    // has seven letters. A longer method string is rejected on insert.
                    b.Property<string>("HttpMethod")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 8);

                    // The client address is stored as raw bytes under the column name IPAddress. A
                    // 4-byte IPv4 or 16-byte IPv6 address fits the same column.
                    b.Property<byte[]>("IPAddressValue")
                        .HasColumnName("IPAddress");

                    // Nullable because a request may carry no session timestamp. No index covers
                    // it.
                    b.Property<DateTime?>("NewestVizQLSessionTimestamp");

                    b.Property<int>("Port");

                    // Content lengths are 64-bit, so bodies larger than 2 GB can be recorded
                    // without overflow.
                    b.Property<long>("RequestContentLength");

                    b.Property<byte>("RequestType");

                    b.Property<int>("ResponseCode");

                    b.Property<long>("ResponseContentLength");

                    b.Property<int>("ServerId");

                    b.Property<DateTime>("StartTimestamp");

                    b.Property<string>("TableauRequestId")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<long?>("TableauSiteId");

                    b.Property<long?>("TableauUserId");

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 4000);

                    // Optional link to a view request group. Many requests can share one group,
                    // and the group reaches them through its Requests collection.
                    b.Property<long?>("ViewRequestGroupId");

                    b.Property<byte>("ViewRequestType");

                    // Stored as a 16-bit value, which allows more command kinds than the
                    // byte-sized request type columns next to it.
                    b.Property<short>("VizQLCommandType");

                    // The forwarded-for address uses the same byte encoding as the client address,
                    // with the Value suffix dropped from its column name.
                    b.Property<byte[]>("XForwardedForIPAddressValue")
                        .HasColumnName("XForwardedForIPAddress");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.HasIndex("TableauSiteId");

                    b.HasIndex("TableauUserId");

                    b.HasIndex("ViewRequestGroupId");

                    b.ToTable("gatewayrequest");
                });

            // One measured sample per row. Its Type byte decides whether Percentage or ScalarValue
            // carries the reading, so both are nullable.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("CpuCoreNumber");

                    // Nullable decimals map to numeric columns, so samples keep their exact
                    // decimal value instead of being rounded as floating point.
                    b.Property<decimal?>("Percentage");

                    b.Property<decimal?>("ScalarValue");

                    b.Property<int>("ServerId");

                    // Optional link to a network adapter, for readings that belong to one adapter
                    // rather than to the whole server.
                    b.Property<int?>("ServerNetworkAdapterId");

                    b.Property<DateTime>("Timestamp");

                    b.Property<byte>("Type");

                    b.HasKey("Id");

                    b.HasIndex("ServerNetworkAdapterId");

                    b.ToTable("performancevalue");
                });

            // Unlike the other request-level tables, this one uses a 32-bit id. Its row count is
            // therefore capped at the int range.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ProtocolConstruct", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // The attribute strings are capped at 2048 characters, so longer attribute
                    // payloads are rejected on insert.
                    b.Property<string>("DataSourceAttributes")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("DataSourceName")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<int?>("ProcessId");

                    b.Property<string>("ProtocolAttributes")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("ProtocolId")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<string>("RequestId")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<int>("ServerId");

                    b.Property<string>("SessionId")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<DateTime>("StartTimestamp");

                    b.Property<int?>("ThreadId");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("protocolconstruct");
                });

            // CPU and network adapter rows belong to a system-specs row, not directly to a server.
            // They are removed when that specs row is deleted.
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

                    // Bandwidth is a 64-bit value, so rates beyond the int range can be stored.
                    b.Property<long>("Bandwidth");

                    b.Property<string>("Name");

                    b.Property<int>("SystemSpecsId");

                    b.HasKey("Id");

                    b.HasIndex("SystemSpecsId");

                    b.ToTable("servernetworkadapter");
                });

            // A snapshot of one server's hardware. The nullable StartDate lets a row exist before
            // its start time is known, and there may be several rows per server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // Ram is a 64-bit count, so totals beyond the int range can be stored without
                    // overflow.
                    b.Property<long>("Ram");

                    b.Property<int>("ServerId");

                    b.Property<DateTime?>("StartDate");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("serversystemspecs");
                });

            // One recorded data query. QueryText is required but has no MaxLength, so it maps to
            // an unbounded NOT NULL string column.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<long?>("ConnectionId");

                    b.Property<string>("DataSourceAttributes")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("DataSourceName")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<DateTime>("EndTimestamp");

                    // Optional links to the gateway request and data connection let a query be
                    // stored before, or without, being matched to either of them.
                    b.Property<long?>("GatewayRequestId");

                    b.Property<string>("ProtocolAttributes")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("QueryText")
                        .IsRequired();

                    b.Property<string>("RequestId")
                        .HasAnnotation("MaxLength", 512);

                    // ResultCount is 64-bit and NOT NULL, so a query with no rows must store 0
                    // rather than NULL.
                    b.Property<long>("ResultCount");

                    b.Property<int>("ServerId");

                    b.Property<DateTime>("StartTimestamp");

                    b.HasKey("Id");

                    b.HasIndex("ConnectionId");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("ServerId");

                    b.ToTable("tableaudataquery");
                });

            // Pairs a user id with a request id at a timestamp. Both its server and its user links
            // are required and cascade on delete.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauUsernameTableauRequestId", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("RequestId")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<int>("ServerId");

                    b.Property<long>("TableauUserId");

                    b.Property<DateTime>("Timestamp");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.HasIndex("TableauUserId");

                    b.ToTable("tableauusernametableaurequestid");
                });

            // Rows here hold a request id and a session id side by side. Its only
            // foreign-key-shaped column, ServerEnvironmentId, has no index.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempViewRequestSession", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("ServerEnvironmentId");

                    b.Property<string>("TableauRequestId")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<DateTime>("Timestamp");

                    b.Property<string>("VizQLSessionId")
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    b.ToTable("tempviewrequestsession");
                });

            // Hash strings across these entities are capped at 32 characters, and a longer hash is
            // rejected on insert.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ViewRequestGroup", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Hash")
                        .HasAnnotation("MaxLength", 32);

                    // The IsPopulated flags on this and the content entities let a row exist as a
                    // placeholder before its details are filled in.
                    b.Property<bool>("IsPopulated");

                    b.Property<long?>("TableauViewId");

                    b.Property<string>("VizQLSessionId")
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    b.HasIndex("TableauViewId");

                    b.ToTable("viewrequestgroup");
                });

            // A workbook's data connection. It is deleted together with its workbook through the
            // cascade on WorkbookId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("AttributesJson")
                        .HasAnnotation("MaxLength", 2048);

                    // The connection type is stored as its string form, capped at 512 characters.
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

            // Data sources have optional owner, project and site links, so a row can be stored
            // before any of them is known.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ContentUrl")
                        .HasAnnotation("MaxLength", 4000);

                    b.Property<DateTime?>("CreatedAt");

                    b.Property<string>("DataSourceTypeValue")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<long?>("OwnerId");

                    b.Property<long?>("ProjectId");

                    // The external numeric id and Luid are both nullable and unindexed, so lookups
                    // by them scan the table.
                    b.Property<long?>("TableauDataSourceId");

                    b.Property<Guid?>("TableauDataSourceLuid");

                    b.Property<long?>("TableauSiteId");

                    b.Property<DateTime?>("UpdatedAt");

                    b.HasKey("Id");

                    b.HasIndex("OwnerId");

                    b.HasIndex("ProjectId");

                    b.HasIndex("TableauSiteId");

                    b.ToTable("tableaudatasource");
                });

            // A process row per server. Its Status byte and Type short limit each value to 0–255
            // and the 16-bit range respectively.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("IsVital");

                    b.Property<int>("Port");

                    b.Property<int>("ServerId");

                    b.Property<byte>("Status");

                    b.Property<short>("Type");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tableauprocess");
                });

            // History rows keep a 64-bit PID and nullable end fields, so a row can describe a
            // process that is still running.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("EndStatusCode");

                    b.Property<DateTime?>("EndTimestamp");

                    b.Property<long>("PID");

                    b.Property<int>("ProcessId");

                    b.Property<string>("StartArguments")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("StartCommand")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<DateTime>("StartTimestamp");

                    b.HasKey("Id");

                    b.ToTable("tableauprocesshistory");
                });

            // A project always belongs to a site through the required SiteId. It owns workbooks
            // through the Workbooks collection.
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

            // Sites hang off an environment through EnvironmentId and carry Projects, Workbooks
            // and DataSources collections.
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

            // Links one user to one site. The Guid column is NOT NULL because Guid is a value
            // type, so every row must carry a Luid.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSiteUser", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("IsPopulated");

                    b.Property<long?>("TableauLegacyUserId");

                    b.Property<long>("TableauSiteId");

                    b.Property<long>("TableauUserId");

                    b.Property<Guid>("TableauUserLuid")
                        .HasAnnotation("MaxLength", 36);

                    b.HasKey("Id");

                    b.HasIndex("TableauSiteId");

                    b.HasIndex("TableauUserId");

                    b.ToTable("tableausiteuser");
                });

            // Users are scoped to an environment. UsernameHash shares the 32-character cap used by
            // the other Hash columns.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauUser", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Domain")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<int>("EnvironmentId");

                    b.Property<string>("FullName")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Username")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("UsernameHash")
                        .HasAnnotation("MaxLength", 32);

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableauuser");
                });

            // Views belong to a workbook through the required WorkbookId and are removed with it.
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

            // Workbooks require a site but may lack an owner or project, which is why only SiteId
            // is non-nullable among their links.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ContentUrl")
                        .HasAnnotation("MaxLength", 4000);

                    b.Property<DateTime?>("CreatedAt");

                    b.Property<string>("Hash")
                        .HasAnnotation("MaxLength", 32);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<long?>("OwnerId");

                    b.Property<long?>("ProjectId");

                    b.Property<long>("SiteId");

                    b.Property<long?>("TableauWorkbookId");

                    b.Property<Guid?>("TableauWorkbookLuid");

                    b.Property<DateTime?>("UpdatedAt");

                    b.HasKey("Id");

                    b.HasIndex("OwnerId");

                    b.HasIndex("ProjectId");

                    b.HasIndex("SiteId");

                    b.ToTable("tableauworkbook");
                });

            // The application's own login account, distinct from the environment users above.
            // Every user must reference a color palette.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("ColorPaletteId");

                    b.Property<string>("LoginProvider")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("LoginProviderDisplayName")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("LoginProviderKey")
                        .HasAnnotation("MaxLength", 2048);

                    // Only a hash of the password is stored, capped at 512 characters. External
                    // login fields sit beside it, so a user may have either kind of login.
                    b.Property<string>("PasswordHash")
                        .HasAnnotation("MaxLength", 512);

                    // RefreshRoles is a plain flag, and the database takes no action when it
                    // changes.
                    b.Property<bool>("RefreshRoles");

                    b.Property<string>("Username")
                        .HasAnnotation("MaxLength", 256);

                    b.HasKey("Id");

                    b.HasIndex("ColorPaletteId");

                    b.ToTable("user");
                });

            // One row per user-role pair with a surrogate id. Nothing in the model stops the same
            // pair from being inserted twice.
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

            // Second pass: calling Entity again with the same name adds relationships to the
            // entity already declared above. All properties must exist before these foreign keys
            // can name them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // One-to-one: Agent is the dependent and holds ServerId. Deleting a server
                    // deletes its agent.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithOne("Agent")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    // Deleting a palette deletes all of its swatches. The ColorSwatches collection
                    // is the palette's view of them.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany("ColorSwatches")
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    // Deleting an incident type deletes its incidents. WithMany with no name means
                    // IncidentType has no collection navigation back to them.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.IncidentType", "IncidentType")
                        .WithMany()
                        .HasForeignKey("IncidentTypeKey")
                        .OnDelete(DeleteBehavior.Cascade);

                    // No OnDelete call is recorded for these two optional links, and their
                    // nullable columns mean an incident may exist without an environment or
                    // server.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId");

                    // Deleting a trigger deletes every incident it produced.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.IncidentTrigger", "Trigger")
                        .WithMany()
                        .HasForeignKey("TriggerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.IncidentSubscription", b =>
                {
                    // Subscriptions disappear when their incident type, notification type or user
                    // is deleted, through any of the three cascades here.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.IncidentType", "IncidentType")
                        .WithMany()
                        .HasForeignKey("IncidentTypeKey")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.NotificationType", "NotificationType")
                        .WithMany()
                        .HasForeignKey("NotificationTypeKey")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.IncidentTrigger", b =>
                {
                    // Triggers cascade from their incident type. Deleting a type therefore also
                    // reaches incidents through their triggers, as well as through
                    // IncidentTypeKey.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.IncidentType", "IncidentType")
                        .WithMany()
                        .HasForeignKey("IncidentTypeKey")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.IncidentType", b =>
                {
                    // Cascade chain example: deleting a group deletes its types, which deletes
                    // their triggers, incidents and subscriptions.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.IncidentTypeGroup", "Group")
                        .WithMany()
                        .HasForeignKey("GroupKey")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    // Cascade chain example: deleting an environment deletes its servers. Each
                    // server then removes its agent, processes, specs and the cascading monitoring
                    // rows.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany("Servers")
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    // Task rows are removed with their server. No collection on Server lists them.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    // Gateway requests cascade from their server. Their site, user and group links
                    // are optional and have no delete behavior recorded.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "TableauSite")
                        .WithMany()
                        .HasForeignKey("TableauSiteId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauUser", "TableauUser")
                        .WithMany()
                        .HasForeignKey("TableauUserId");

                    // Group and Requests are the two ends of one relationship, so the view group
                    // can list its requests and each request can reach its group.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ViewRequestGroup", "Group")
                        .WithMany("Requests")
                        .HasForeignKey("ViewRequestGroupId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    // Optional adapter link. No delete behavior is recorded here, unlike the
                    // cascading Server links.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", "ServerNetworkAdapter")
                        .WithMany()
                        .HasForeignKey("ServerNetworkAdapterId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ProtocolConstruct", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    // CPUs and adapters cascade from their system-specs row, which itself cascades
                    // from its server. Deleting a server clears all three levels.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    // Both links are optional, so a data query keeps its row even when it has no
                    // matched connection or gateway request.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", "Connection")
                        .WithMany()
                        .HasForeignKey("ConnectionId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", "GatewayRequest")
                        .WithMany()
                        .HasForeignKey("GatewayRequestId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauUsernameTableauRequestId", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // A row here is removed if either its server or its user is deleted.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauUser", "TableauUser")
                        .WithMany()
                        .HasForeignKey("TableauUserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ViewRequestGroup", b =>
                {
                    // Optional view link, so a group can exist before its view is resolved.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "TableauView")
                        .WithMany()
                        .HasForeignKey("TableauViewId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    // Data connections cascade from their workbook, which lists them in
                    // DataConnections.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("DataConnections")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauUser", "Owner")
                        .WithMany()
                        .HasForeignKey("OwnerId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "Project")
                        .WithMany()
                        .HasForeignKey("ProjectId");

                    // No navigation name is given on the data source side: only the site can reach
                    // these rows, through its DataSources collection, and the foreign key is
                    // TableauSiteId.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite")
                        .WithMany("DataSources")
                        .HasForeignKey("TableauSiteId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    // Processes are removed with their server and are listed on it as
                    // TableauProcesses.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("TableauProcesses")
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    // Deleting a site deletes its projects. Workbook rows go too, through the
                    // required SiteId cascade below.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Projects")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    // Sites cascade from their environment, so removing an environment removes all
                    // content beneath it.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany("Sites")
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSiteUser", b =>
                {
                    // Site-user rows disappear when either their site or their user is deleted.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "TableauSite")
                        .WithMany()
                        .HasForeignKey("TableauSiteId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauUser", "TableauUser")
                        .WithMany("TableauSiteUsers")
                        .HasForeignKey("TableauUserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauUser", b =>
                {
                    // Users cascade from their environment, so an environment deletion reaches
                    // users, their site-user rows and anything else that cascades from a user.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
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
                    // Owner and Project are optional with no delete behavior recorded. Only the
                    // Site link cascades.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauUser", "Owner")
                        .WithMany()
                        .HasForeignKey("OwnerId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "Project")
                        .WithMany("Workbooks")
                        .HasForeignKey("ProjectId");

                    // Workbooks cascade from their site, and their views and data connections
                    // cascade from them in turn.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Workbooks")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    // Deleting a palette deletes every user that references it, along with those
                    // users' role links and subscriptions.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.UserInRole", b =>
                {
                    // A user-role row goes away when either its role or its user is deleted.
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
