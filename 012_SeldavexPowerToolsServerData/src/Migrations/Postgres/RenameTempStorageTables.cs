/*
 * Renames two PostgreSQL tables to names with a temp prefix, and records the full entity model as
 * it stands once that rename is in place. Up performs the two renames and Down performs the
 * inverse pair, so applying and then reverting leaves the schema with its earlier table names.
 * BuildTargetModel works in two passes: the first declares each entity's columns, keys, indexes
 * and table name, and the second revisits entities by the same name strings to attach
 * relationships and delete behavior. The two renamed entities map to the new names, which ties
 * this model to the schema that Up produces. All three methods are protected overrides that the EF
 * Core migrations runtime invokes.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// DbContext binds this migration to PostgresMasterServiceDbContext, so it is only found when
    /// migrating that context. The Migration ID string sets where this migration sorts among the
    /// others and is the key written to the migrations history table. Changing the ID makes EF
    /// treat this as a new, unapplied migration on a database that already ran it.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20160722194329_Rename-Temp-Storage-Tables")]
    public class RenameTempStorageTables : Migration
    {
        /// <summary>
        /// Each RenameTable becomes an ALTER TABLE ... RENAME TO statement on PostgreSQL. Rows,
        /// columns, indexes and foreign keys stay with the table. The rename does not change index
        /// or constraint names, so those keep names based on the old table names. The statement
        /// fails if the source table is missing or the target name is already taken.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The new name must equal the ToTable name of the protocol construct entity in
            // BuildTargetModel ("tempprotocolconstruct"). Otherwise the model and the real schema
            // would disagree after this migration.
            migrationBuilder.RenameTable(
                name: "protocolconstruct",
                newName: "tempprotocolconstruct");

            // The two renames do not depend on each other, so their order here does not matter.
            // This one must likewise match the ToTable name of the username/request-id entity in
            // the target model.
            migrationBuilder.RenameTable(
                name: "tableauusernametableaurequestid",
                newName: "temptableauusernametableaurequestid");
        }

        /// <summary>
        /// Down reverts Up by renaming each table back. A database that ran Up and then Down ends
        /// with the table names it had before Up. The two renames are independent, so running them
        /// in the same order as Up is enough.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.RenameTable(
                name: "tempprotocolconstruct",
                newName: "protocolconstruct");

            migrationBuilder.RenameTable(
                name: "temptableauusernametableaurequestid",
                newName: "tableauusernametableaurequestid");
        }

        /// <summary>
        /// Describes the entity model as it stands once this migration has been applied. The
        /// migrations tooling uses this as its picture of the schema at this point, so it must
        /// agree with what Up leaves in the database. Each Entity call names its type by a full
        /// type-name string, so this model does not depend on the CLR classes existing with those
        /// shapes.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // The ProductVersion annotation is metadata on the model. It creates no table, column
            // or constraint.
            modelBuilder
                .HasAnnotation("ProductVersion", "1.0.0-rtm-21431");

            // First pass for Agent: columns, key, index and table only. Its relationship to Server
            // is added later, in the second pass that starts with the repeated Agent entry.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // ValueGeneratedOnAdd on the integer key lets the database assign Id on
                    // insert. Inserting code leaves Id at 0 and reads the assigned value back. The
                    // same pattern recurs for every int and long Id below.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("IsConnected");

                    b.Property<Guid>("Key");

                    b.Property<DateTime>("LastCommunicationDateUtc");

                    // IsRequired makes the column NOT NULL, and MaxLength caps it at 512
                    // characters. String properties without IsRequired, such as ColorPalette.Name,
                    // accept NULL.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 512);

                    b.Property<DateTime>("RegisteredDateUtc");

                    b.Property<int>("ServerId");

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 4000);

                    b.HasKey("Id");

                    // The unique index on ServerId, together with the WithOne("Agent") mapping in
                    // the second pass, allows at most one agent per server. Inserting a second
                    // agent row with the same ServerId fails on this index.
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

                    // Index is a byte column, so it holds 0 to 255. No unique index covers
                    // ColorPaletteId with Index, so two swatches in one palette may carry the same
                    // Index value.
                    b.Property<byte>("Index");

                    b.HasKey("Id");

                    b.HasIndex("ColorPaletteId");

                    b.ToTable("colorswatch");
                });

            // Incident uses a long key and a NOT NULL StartDateUtc. ClosedDateUtc and EndDateUtc
            // are nullable, so a row can exist with neither set.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime?>("ClosedDateUtc");

                    b.Property<DateTime?>("EndDateUtc");

                    // The 256-character limit matches the length of IncidentType.Key, so any valid
                    // type key fits this foreign-key column. The same holds for
                    // IncidentSubscription and IncidentTrigger.
                    b.Property<string>("IncidentTypeKey")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("MessageTemplate");

                    // ServerEnvironmentId and ServerId are nullable. Their relationships in the
                    // second pass are therefore optional, and an incident may refer to neither,
                    // one, or both.
                    b.Property<int?>("ServerEnvironmentId");

                    b.Property<int?>("ServerId");

                    b.Property<byte>("Severity");

                    b.Property<DateTime>("StartDateUtc");

                    b.Property<string>("Summary");

                    // TriggerId is a required int. The second pass makes it a cascading foreign
                    // key, so deleting an IncidentTrigger deletes its incidents.
                    b.Property<int>("TriggerId");

                    b.HasKey("Id");

                    b.HasIndex("IncidentTypeKey");

                    b.HasIndex("ServerEnvironmentId");

                    b.HasIndex("ServerId");

                    b.HasIndex("TriggerId");

                    b.ToTable("incident");
                });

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

            // IncidentType's key is a string with no value generation. Callers must supply Key
            // themselves, and a duplicate Key violates the primary key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.IncidentType", b =>
                {
                    b.Property<string>("Key")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("Description")
                        .HasAnnotation("MaxLength", 2048);

                    // GroupKey is required and references IncidentTypeGroup.Key, which is also
                    // capped at 256. Every type therefore belongs to exactly one group.
                    b.Property<string>("GroupKey")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Key");

                    b.HasIndex("GroupKey");

                    b.ToTable("incidenttype");
                });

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

            // NotificationType also uses a caller-supplied string key of up to 256 characters.
            // IncidentSubscription.NotificationTypeKey refers to it.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Role", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name")
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    b.ToTable("role");
                });

            // Server has no unique constraint on IsPrimary, HostName or Name. The model lets
            // several servers in one environment share these values or all be flagged primary.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // ColorPaletteIndex is a plain byte column. No relationship or index links it
                    // to ColorPalette or ColorSwatch.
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

                    b.Property<int>("ServerEnvironmentId");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("server");
                });

            // ServerEnvironment is the principal for Servers and Sites, both with cascade delete.
            // Deleting an environment row removes its servers and sites, and from there every row
            // that cascades from those.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ApiUsername")
                        .HasAnnotation("MaxLength", 512);

                    // HasColumnName separates the property name from the column name. Here a
                    // property ending in Value is stored in a column without that suffix. The same
                    // pattern applies to IPAddressValue → IPAddress and OwnerUsernameValue →
                    // OwnerUsername below.
                    b.Property<decimal>("CurrentTableauVersionValue")
                        .HasColumnName("CurrentTableauVersion");

                    // A byte array with no MaxLength, and nullable because it is a reference type
                    // without IsRequired. The model sets no length limit on it.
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

            // StartTimestamp and EndTimestamp are nullable, so a task row can be stored before
            // either time is known. Only ServerId is indexed.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime?>("EndTimestamp");

                    b.Property<string>("ErrorMessage");

                    b.Property<int>("ProcessIndex");

                    b.Property<int>("ServerId");

                    b.Property<DateTime?>("StartTimestamp");

                    b.Property<int>("Status");

                    b.Property<int>("TaskId");

                    b.Property<string>("TaskName")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<int>("TaskType");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("backgroundertask");
                });

            // GatewayRequest has required start and end timestamps and a required Url of up to
            // 4000 characters. Its indexes cover the three foreign keys: server, site and view
            // request group.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("EndTimestamp");

                    // HttpMethod allows up to 8 characters. "DELETE" (6) and "OPTIONS" (7) fit,
                    // and any longer value is rejected by the column.
                    b.Property<string>("HttpMethod")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 8);

                    // Both address properties are byte arrays stored under column names without
                    // the Value suffix. Neither has a length limit or IsRequired, so both accept
                    // NULL.
                    b.Property<byte[]>("IPAddressValue")
                        .HasColumnName("IPAddress");

                    b.Property<DateTime?>("NewestVizQLSessionTimestamp");

                    b.Property<int>("Port");

                    b.Property<long>("RequestContentLength");

                    b.Property<byte>("RequestType");

                    b.Property<int>("ResponseCode");

                    b.Property<long>("ResponseContentLength");

                    b.Property<int>("ServerId");

                    b.Property<DateTime>("StartTimestamp");

                    b.Property<string>("TableauRequestId")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<long?>("TableauSiteId");

                    b.Property<string>("TableauUsernameValue")
                        .HasColumnName("TableauUsername")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 4000);

                    // ViewRequestGroupId is nullable. A request can be stored before it belongs to
                    // a group, and the second pass maps it to the group's Requests collection.
                    b.Property<long?>("ViewRequestGroupId");

                    b.Property<byte>("ViewRequestType");

                    // VizQLCommandType is a short and RequestType and ViewRequestType are bytes.
                    // Their ranges are −32768..32767 and 0..255 respectively.
                    b.Property<short>("VizQLCommandType");

                    b.Property<byte[]>("XForwardedForIPAddressValue")
                        .HasColumnName("XForwardedForIPAddress");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.HasIndex("TableauSiteId");

                    b.HasIndex("ViewRequestGroupId");

                    b.ToTable("gatewayrequest");
                });

            // In this model, PerformanceValue.ServerId is a plain required int with no index and
            // no relationship. The database does not check it against Server, and deleting a
            // server leaves these rows in place.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    // CpuCoreNumber, Percentage, ScalarValue and ServerNetworkAdapterId are all
                    // nullable, so each row may fill any subset of them. Only
                    // ServerNetworkAdapterId is indexed and related.
                    b.Property<int?>("CpuCoreNumber");

                    b.Property<decimal?>("Percentage");

                    b.Property<decimal?>("ScalarValue");

                    b.Property<int>("ServerId");

                    b.Property<int?>("ServerNetworkAdapterId");

                    b.Property<DateTime>("Timestamp");

                    b.Property<byte>("Type");

                    b.HasKey("Id");

                    b.HasIndex("ServerNetworkAdapterId");

                    b.ToTable("performancevalue");
                });

            // ServerCpu rows belong to one ServerSystemSpecs row through SystemSpecsId, which
            // cascades. Deleting a specs row deletes its CPUs.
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

                    b.Property<long>("Bandwidth");

                    b.Property<string>("Name");

                    b.Property<int>("SystemSpecsId");

                    b.HasKey("Id");

                    b.HasIndex("SystemSpecsId");

                    b.ToTable("servernetworkadapter");
                });

            // The index on ServerId is not unique, so a server may have several specs rows.
            // StartDate is nullable.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<long>("Ram");

                    b.Property<int>("ServerId");

                    b.Property<DateTime?>("StartDate");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("serversystemspecs");
                });

            // The data query entity's QueryText is required with no MaxLength, so it is an
            // unbounded NOT NULL text column. ConnectionId and GatewayRequestId are nullable and
            // indexed for their optional relationships.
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

                    b.Property<long?>("GatewayRequestId");

                    b.Property<string>("ProtocolAttributes")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("QueryText")
                        .IsRequired();

                    b.Property<string>("RequestId")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<long>("ResultCount");

                    b.Property<int>("ServerId");

                    b.Property<DateTime>("StartTimestamp");

                    b.HasKey("Id");

                    b.HasIndex("ConnectionId");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("ServerId");

                    b.ToTable("tableaudataquery");
                });

            // This is the first renamed table. Its ToTable name below equals the name Up assigns,
            // and its int key differs from the long key of the other renamed table. Its indexed
            // ServerId cascades from Server in the second pass.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("DataSourceAttributes")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("DataSourceName")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<long?>("ProcessId");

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

                    b.Property<long?>("ThreadId");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    // This must stay equal to the newName in Up and the name in Down, or the model
                    // and database would disagree.
                    b.ToTable("tempprotocolconstruct");
                });

            // This is the second renamed table, with a long key, a required Timestamp and a
            // username stored under a column without the Value suffix. Its ToTable name must match
            // the newName in Up.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("RequestId")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<int>("ServerId");

                    b.Property<string>("TableauUsernameValue")
                        .HasColumnName("TableauUsername")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<DateTime>("Timestamp");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("temptableauusernametableaurequestid");
                });

            // TempViewRequestSession is not touched by Up or Down. It declares no index and no
            // relationship, so its ServerEnvironmentId is not checked against ServerEnvironment
            // and survives deletion of that environment.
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

            // ViewRequestGroup caps Hash at 32 characters. TableauViewId is nullable and optional,
            // so a group may exist with no view, and its Requests collection is filled from
            // GatewayRequest.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ViewRequestGroup", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Hash")
                        .HasAnnotation("MaxLength", 32);

                    b.Property<bool>("IsPopulated");

                    b.Property<long?>("TableauViewId");

                    b.Property<string>("VizQLSessionId")
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    b.HasIndex("TableauViewId");

                    b.ToTable("viewrequestgroup");
                });

            // The data connection's WorkbookId is required and cascades from the workbook.
            // IsDeleted is an ordinary column, and the cascade acts only when the workbook row
            // itself is deleted.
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

            // The data source has two nullable links: one to a project and one to a site through
            // the site id. The second pass sets no delete behavior on either, so both
            // relationships are optional.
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

                    b.Property<string>("OwnerUsernameValue")
                        .HasColumnName("OwnerUsername")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<long?>("ProjectId");

                    b.Property<long?>("TableauDataSourceId");

                    b.Property<Guid?>("TableauDataSourceLuid");

                    b.Property<long?>("TableauSiteId");

                    b.Property<DateTime?>("UpdatedAt");

                    b.HasKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("TableauSiteId");

                    b.ToTable("tableaudatasource");
                });

            // The process entity has a required ServerId, and it cascades from Server into the
            // TableauProcesses collection. Type is a short and Status is a byte.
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

            // The process history entity's ProcessId and PID are plain long columns with no index
            // or relationship. The history table has no foreign keys in this model, so no cascade
            // reaches it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("EndStatusCode");

                    b.Property<DateTime?>("EndTimestamp");

                    b.Property<long>("PID");

                    b.Property<long>("ProcessId");

                    b.Property<string>("StartArguments")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("StartCommand")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<DateTime>("StartTimestamp");

                    b.HasKey("Id");

                    b.ToTable("tableauprocesshistory");
                });

            // The project's SiteId is required and cascades from the site into its Projects
            // collection. The nullable external id and Guid columns are unconstrained.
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

            // The site's EnvironmentId is a required int. It is the foreign key for the cascading
            // link from ServerEnvironment.Sites.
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

            // The workbook has a required SiteId and a nullable ProjectId. Deleting a site reaches
            // its workbooks directly through SiteId, whether or not each workbook has a project.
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

                    b.Property<string>("OwnerUsernameValue")
                        .HasColumnName("OwnerUsername")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<long?>("ProjectId");

                    b.Property<long>("SiteId");

                    b.Property<long?>("TableauWorkbookId");

                    b.Property<Guid?>("TableauWorkbookLuid");

                    b.Property<DateTime?>("UpdatedAt");

                    b.HasKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("SiteId");

                    b.ToTable("tableauworkbook");
                });

            // User.ColorPaletteId is required and cascades, so deleting a palette deletes the
            // users that reference it. That in turn deletes their subscriptions and role
            // memberships. Username is nullable and not unique in this model.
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

                    b.Property<string>("PasswordHash")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<bool>("RefreshRoles");

                    b.Property<string>("Username")
                        .HasAnnotation("MaxLength", 256);

                    b.HasKey("Id");

                    b.HasIndex("ColorPaletteId");

                    b.ToTable("user");
                });

            // UserInRole uses its own generated Id rather than a composite key. With only separate
            // indexes on RoleId and UserId, the same user–role pair can be stored twice.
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

            // The second pass re-enters entities already declared above, by the same name strings,
            // and adds only relationships. Each HasOne names the principal type and the dependent
            // navigation, WithOne/WithMany names the principal's navigation, and HasForeignKey
            // names a column declared in the first pass.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // One-to-one: the foreign key sits on Agent.ServerId, and Cascade removes the
                    // agent when its server is deleted.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithOne("Agent")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a ColorPalette deletes its swatches through the ColorSwatches collection.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany("ColorSwatches")
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    // An empty WithMany() gives IncidentType no collection navigation back to
                    // incidents. The cascade still applies, so deleting a type deletes its
                    // incidents.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.IncidentType", "IncidentType")
                        .WithMany()
                        .HasForeignKey("IncidentTypeKey")
                        .OnDelete(DeleteBehavior.Cascade);

                    // These two optional relationships have nullable foreign keys and no OnDelete
                    // call here. Unlike the required ones, they are not declared as cascading.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.IncidentTrigger", "Trigger")
                        .WithMany()
                        .HasForeignKey("TriggerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // A subscription depends on a type, a notification type and a user, all through
            // cascading required keys. Deleting any one of the three deletes the subscription.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.IncidentSubscription", b =>
                {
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
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.IncidentType", "IncidentType")
                        .WithMany()
                        .HasForeignKey("IncidentTypeKey")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.IncidentType", b =>
                {
                    // Deleting an IncidentTypeGroup cascades to its types, and from each type to
                    // its incidents, subscriptions and triggers. An incident can be reached both
                    // through its type and through its trigger.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.IncidentTypeGroup", "Group")
                        .WithMany()
                        .HasForeignKey("GroupKey")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    // Server.ServerEnvironmentId feeds the environment's Servers collection. From
                    // Server, cascades continue into agents, processes, backgrounder tasks,
                    // gateway requests, specs, data queries and both renamed tables.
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

            // The site and group links here are optional and set no delete behavior. Only the
            // Server link cascades.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "TableauSite")
                        .WithMany()
                        .HasForeignKey("TableauSiteId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ViewRequestGroup", "Group")
                        .WithMany("Requests")
                        .HasForeignKey("ViewRequestGroupId");
                });

            // The network adapter link is optional and declares no cascade. A performance value
            // can keep its row when its adapter is removed, subject to the database's default
            // handling.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", "ServerNetworkAdapter")
                        .WithMany()
                        .HasForeignKey("ServerNetworkAdapterId");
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

            // Specs cascade from Server, and CPUs and adapters cascade from specs. Deleting a
            // server therefore also removes its specs' CPUs and network adapters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The data query's connection and gateway request links are optional. Only its Server
            // link is declared to cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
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

            // This cascade keeps working after the rename, because PostgreSQL keeps the foreign
            // key with the table. The constraint keeps its earlier name.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // As with the other renamed table, rows here are removed when their server is deleted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ViewRequestGroup", b =>
                {
                    // A view request group may point at a view, but this link is optional and does
                    // not cascade.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "TableauView")
                        .WithMany()
                        .HasForeignKey("TableauViewId");
                });

            // Deleting a workbook removes its data connections through the DataConnections
            // collection.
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

                    // HasOne is given no navigation name, so the data source has no property
                    // leading to its site. The site's DataSources collection is the only
                    // navigation, and TableauSiteId is the nullable foreign key.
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
                    // A site's Projects collection cascades, so deleting a site removes its
                    // projects.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Projects")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    // Sites cascade from ServerEnvironment through EnvironmentId. Deleting an
                    // environment reaches sites, then projects and workbooks, then views and data
                    // connections.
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

            // The workbook's link to a project is optional and non-cascading. Its link to a site
            // is required and cascading, so the site path is the one that removes workbooks.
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
                    // This required cascading link means a palette cannot be deleted while it is
                    // referenced without also deleting those users.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // A membership row is removed when either its role or its user is deleted. Neither
            // Role nor User exposes a collection of memberships.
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
