/*
 * Renames the RequestId column to TableauRequestId in three PostgreSQL tables, and records the
 * full entity model as it stands once that rename is in place. Up performs the three renames. Down
 * performs the mirror-image renames, so rolling back restores the earlier column names. EF Core's
 * migrations runner calls both against the database of PostgresMasterServiceDbContext.
 * BuildTargetModel declares every entity by string name, first with its columns, keys and indexes,
 * then in a second pass with its relationships; EF Core exposes this as the schema state the
 * migration leaves behind. A rename keeps the values already stored in each column, so no row data
 * is touched.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Binds this migration to PostgresMasterServiceDbContext, so the migrations tooling picks it
    /// up only for that context. The id in the Migration attribute fixes its place in the apply
    /// order, because migrations are applied sorted by id. That id is also the value written to the
    /// migrations history table once Up succeeds.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20160725191227_Rename_RequestId_Column_to_TableauRequestId")]
    public class Rename_RequestId_Column_to_TableauRequestId : Migration
    {
        /// <summary>
        /// Each rename targets a different table, so the order of the three calls does not matter.
        /// Each one does need the old RequestId column to exist: if a table lacks it, the statement
        /// fails and the migration stops there. The tables gatewayrequest and
        /// tempviewrequestsession also carry TableauRequestId in the target model, yet this method
        /// does not rename them, so it relies on them already using that name.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // RenameColumn changes only the name, so the stored identifiers and the column's type
            // and length stay as they were. The table name matches the ToTable call for
            // TempTableauUsernameTableauRequestId in the model below, where the column is declared
            // with MaxLength 512.
            migrationBuilder.RenameColumn(
                name: "RequestId",
                table: "temptableauusernametableaurequestid",
                newName: "TableauRequestId");

            // Same rename for tempprotocolconstruct. Npgsql quotes identifiers, so the new name
            // keeps its mixed case, and raw SQL must refer to it in double quotes to match.
            migrationBuilder.RenameColumn(
                name: "RequestId",
                table: "tempprotocolconstruct",
                newName: "TableauRequestId");

            // Same rename for tableaudataquery. After Up, any raw SQL that still names RequestId
            // on these three tables fails, because PostgreSQL no longer knows that column.
            migrationBuilder.RenameColumn(
                name: "RequestId",
                table: "tableaudataquery",
                newName: "TableauRequestId");
        }

        /// <summary>
        /// Reverses Up table by table, giving each of the same three tables its RequestId column
        /// back. The table list must match Up exactly: a table missing here would keep
        /// TableauRequestId after rollback while the earlier model expects RequestId.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Undoes the first rename in Up; it fails if the table has no TableauRequestId column
            // at that point.
            migrationBuilder.RenameColumn(
                name: "TableauRequestId",
                table: "temptableauusernametableaurequestid",
                newName: "RequestId");

            // Undoes the tempprotocolconstruct rename; the stored values carry over unchanged,
            // just as they do going up.
            migrationBuilder.RenameColumn(
                name: "TableauRequestId",
                table: "tempprotocolconstruct",
                newName: "RequestId");

            // Undoes the tableaudataquery rename, the last of the three.
            migrationBuilder.RenameColumn(
                name: "TableauRequestId",
                table: "tableaudataquery",
                newName: "RequestId");
        }

        /// <summary>
        /// Describes the complete model after this migration, not only the three renamed columns.
        /// Entities are named by string rather than by CLR type, so this method keeps compiling and
        /// describes the same schema even if the model classes are later renamed, moved or removed.
        /// Calls inside one Entity block only describe metadata, so their order within a block has
        /// no effect on the schema.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Records the EF Core tooling version string that produced this model; it is metadata
            // only and changes no column.
            modelBuilder
                .HasAnnotation("ProductVersion", "1.0.0-rtm-21431");

            // One row per agent. The unique index on ServerId below, combined with the WithOne
            // relationship declared in the second pass, makes this a one-to-one link: a second
            // agent row for the same server is rejected by the index.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // ValueGeneratedOnAdd means the database supplies Id on insert. Inserts leave
                    // it unset, and every int or long Id in this model follows the same rule.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("IsConnected");

                    // Guid is a value type, so Key is a NOT NULL column even without IsRequired.
                    b.Property<Guid>("Key");

                    b.Property<DateTime>("LastCommunicationDateUtc");

                    // IsRequired makes Name NOT NULL, and the MaxLength annotation caps it at 512
                    // characters. Strings in this model without IsRequired are nullable columns.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 512);

                    b.Property<DateTime>("RegisteredDateUtc");

                    b.Property<int>("ServerId");

                    // 4000 is the longest limit in this model; the same cap is used for
                    // GatewayRequest.Url and for every ContentUrl column.
                    b.Property<string>("Url")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 4000);

                    b.HasKey("Id");

                    // Unique rather than plain: this is what stops two agents from pointing at one
                    // server.
                    b.HasIndex("ServerId")
                        .IsUnique();

                    b.ToTable("agent");
                });

            // Name has no IsRequired, so a palette may have a null name. Per the second pass,
            // deleting a palette cascades both to its ColorSwatch rows and to every User row that
            // references it.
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

                    // Color is stored as a plain int with no range constraint in the model.
                    b.Property<int>("Color");

                    b.Property<int>("ColorPaletteId");

                    // A C# byte, so a swatch position ranges over 0 to 255. No index makes Index
                    // unique within a palette, so two swatches may share a position.
                    b.Property<byte>("Index");

                    b.HasKey("Id");

                    // Each foreign key column in this model gets its own index, as here for the
                    // ColorPalette link.
                    b.HasIndex("ColorPaletteId");

                    b.ToTable("colorswatch");
                });

            // Id is a long, where configuration tables such as Agent or Role use int.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    // ClosedDateUtc and EndDateUtc are nullable and may stay null, while
                    // StartDateUtc must always be set.
                    b.Property<DateTime?>("ClosedDateUtc");

                    b.Property<DateTime?>("EndDateUtc");

                    // Foreign key to IncidentType.Key. Both sides are capped at 256 characters, so
                    // every key value that fits IncidentType also fits here.
                    b.Property<string>("IncidentTypeKey")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("MessageTemplate");

                    // ServerEnvironmentId and ServerId are both optional, so an incident may be
                    // tied to an environment, a server, both or neither. Their relationships below
                    // declare no cascade.
                    b.Property<int?>("ServerEnvironmentId");

                    b.Property<int?>("ServerId");

                    // Severity is a byte, so it ranges over 0 to 255 at most.
                    b.Property<byte>("Severity");

                    b.Property<DateTime>("StartDateUtc");

                    b.Property<string>("Summary");

                    // Required int pointing at IncidentTrigger. Deleting that trigger deletes the
                    // incident.
                    b.Property<int>("TriggerId");

                    b.HasKey("Id");

                    b.HasIndex("IncidentTypeKey");

                    b.HasIndex("ServerEnvironmentId");

                    b.HasIndex("ServerId");

                    b.HasIndex("TriggerId");

                    b.ToTable("incident");
                });

            // Links a user to an incident type and a notification type. All three keys are
            // required and each has its own index. No index is unique across the three, so the
            // model stores the same triple twice if asked to.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.IncidentSubscription", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("IncidentTypeKey")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 256);

                    // Matches NotificationType.Key, which is also capped at 256.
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

            // A trigger carries only its incident type key. Incidents point back at it through
            // TriggerId.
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

            // The string Key is the primary key, so no value is generated and callers must supply
            // it on insert. Key has no IsRequired, but EF Core always treats primary key columns
            // as non-nullable.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.IncidentType", b =>
                {
                    b.Property<string>("Key")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("Description")
                        .HasAnnotation("MaxLength", 2048);

                    // Required link to IncidentTypeGroup.Key; both columns are capped at 256.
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

            // Same string-key pattern as IncidentType: the caller supplies Key, Description is
            // optional and Name is required.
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

            // Same string-key pattern. Name here is capped at 256, half the 512 used for
            // IncidentType and IncidentTypeGroup names.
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

            // Role has only a generated Id and an optional Name. Users reach roles through
            // UserInRole.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Role", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name")
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    b.ToTable("role");
                });

            // HostName and Name are required; ColorPaletteIndex and CurrentTableauPlatform are
            // bytes, so each ranges over 0 to 255.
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

                    // IsPrimary is a plain bool with no unique or filtered index, so the model
                    // does not limit how many servers in an environment have it set.
                    b.Property<bool>("IsPrimary");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 512);

                    // Required link to ServerEnvironment. Deleting an environment cascades to its
                    // servers and, from each server, to the rows that cascade from Server.
                    b.Property<int>("ServerEnvironmentId");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("server");
                });

            // GatewayUrl and Name are required; ApiUsername is optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ApiUsername")
                        .HasAnnotation("MaxLength", 512);

                    // HasColumnName maps the C# property CurrentTableauVersionValue onto the
                    // column CurrentTableauVersion, so the property can be renamed in code without
                    // touching the column. It is a non-nullable decimal.
                    b.Property<decimal>("CurrentTableauVersionValue")
                        .HasColumnName("CurrentTableauVersion");

                    // Stored as raw bytes with no MaxLength, so the model puts no cap on its
                    // length.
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

            // StartTimestamp and EndTimestamp are nullable, so a row can exist before either is
            // known. Status and TaskType are plain ints.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime?>("EndTimestamp");

                    // ErrorMessage has no MaxLength, so it is an unbounded, nullable text column.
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

            // Uses a long key, like the other per-event monitoring tables. ServerId is required
            // and cascades; TableauSiteId and ViewRequestGroupId are optional and do not.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("EndTimestamp");

                    // Required and capped at 8 characters, so a longer method string does not fit
                    // the column.
                    b.Property<string>("HttpMethod")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 8);

                    // Maps IPAddressValue onto the column IPAddress and stores it as a byte array.
                    b.Property<byte[]>("IPAddressValue")
                        .HasColumnName("IPAddress");

                    b.Property<DateTime?>("NewestVizQLSessionTimestamp");

                    b.Property<int>("Port");

                    // Both content lengths are longs, so sizes above the int limit of
                    // 2,147,483,647 bytes still fit.
                    b.Property<long>("RequestContentLength");

                    b.Property<byte>("RequestType");

                    b.Property<int>("ResponseCode");

                    b.Property<long>("ResponseContentLength");

                    b.Property<int>("ServerId");

                    b.Property<DateTime>("StartTimestamp");

                    // Capped at 256 here, while the three renamed TableauRequestId columns allow
                    // 512. A 300-character id therefore fits tableaudataquery but not this table.
                    b.Property<string>("TableauRequestId")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<long?>("TableauSiteId");

                    // Maps TableauUsernameValue onto the column TableauUsername, with the same 256
                    // cap as in TempTableauUsernameTableauRequestId.
                    b.Property<string>("TableauUsernameValue")
                        .HasColumnName("TableauUsername")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 4000);

                    // Optional link to ViewRequestGroup; each group sees its requests through the
                    // Requests navigation declared below.
                    b.Property<long?>("ViewRequestGroupId");

                    b.Property<byte>("ViewRequestType");

                    // A short, so its range is -32,768 to 32,767, unlike the byte-sized
                    // RequestType and ViewRequestType.
                    b.Property<short>("VizQLCommandType");

                    b.Property<byte[]>("XForwardedForIPAddressValue")
                        .HasColumnName("XForwardedForIPAddress");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.HasIndex("TableauSiteId");

                    b.HasIndex("ViewRequestGroupId");

                    b.ToTable("gatewayrequest");
                });

            // One row per sample, whose byte Type sets it apart from the others. CpuCoreNumber,
            // Percentage, ScalarValue and ServerNetworkAdapterId are all nullable, so samples of
            // different shapes share this table.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("CpuCoreNumber");

                    b.Property<decimal?>("Percentage");

                    b.Property<decimal?>("ScalarValue");

                    // ServerId is a required int, but no index and no relationship to Server are
                    // declared for it. Deleting a server therefore does not cascade to these rows
                    // through this model.
                    b.Property<int>("ServerId");

                    b.Property<int?>("ServerNetworkAdapterId");

                    b.Property<DateTime>("Timestamp");

                    b.Property<byte>("Type");

                    b.HasKey("Id");

                    // The only index here; the adapter link it supports is optional and does not
                    // cascade.
                    b.HasIndex("ServerNetworkAdapterId");

                    b.ToTable("performancevalue");
                });

            // Clock and Cores are required ints. Each CPU row belongs to one ServerSystemSpecs row
            // and is deleted with it.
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

                    // Bandwidth is a long, so it can exceed the int range.
                    b.Property<long>("Bandwidth");

                    b.Property<string>("Name");

                    b.Property<int>("SystemSpecsId");

                    b.HasKey("Id");

                    b.HasIndex("SystemSpecsId");

                    b.ToTable("servernetworkadapter");
                });

            // The index on ServerId is not unique, so one server may have several spec rows.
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

            // One row per data query. QueryText is required and unbounded, ResultCount is a long,
            // and TableauRequestId is the column renamed in Up.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<long?>("ConnectionId");

                    // DataSourceAttributes, DataSourceName and ProtocolAttributes have the same
                    // caps as their namesakes in TempProtocolConstruct (2048, 256 and 2048), so
                    // values copied across always fit.
                    b.Property<string>("DataSourceAttributes")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("DataSourceName")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<DateTime>("EndTimestamp");

                    // ConnectionId and GatewayRequestId are optional links with no cascade.
                    // Removing a connection or a gateway request is not configured here to delete
                    // the query.
                    b.Property<long?>("GatewayRequestId");

                    b.Property<string>("ProtocolAttributes")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("QueryText")
                        .IsRequired();

                    b.Property<long>("ResultCount");

                    b.Property<int>("ServerId");

                    b.Property<DateTime>("StartTimestamp");

                    b.Property<string>("TableauRequestId")
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    b.HasIndex("ConnectionId");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("ServerId");

                    b.ToTable("tableaudataquery");
                });

            // Keyed by an int, where the other monitoring tables use long. ProcessId and ThreadId
            // are nullable longs with no relationship declared.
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

                    // ProtocolId and SessionId are capped at 512, the same as TableauRequestId
                    // below.
                    b.Property<string>("ProtocolId")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<int>("ServerId");

                    b.Property<string>("SessionId")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<DateTime>("StartTimestamp");

                    b.Property<string>("TableauRequestId")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<long?>("ThreadId");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tempprotocolconstruct");
                });

            // Pairs a username with a request id for one server at one timestamp. Its
            // TableauRequestId is the first column renamed in Up.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("ServerId");

                    b.Property<string>("TableauRequestId")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<string>("TableauUsernameValue")
                        .HasColumnName("TableauUsername")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<DateTime>("Timestamp");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("temptableauusernametableaurequestid");
                });

            // ServerEnvironmentId is a plain required int with no index and no relationship, so no
            // cascade reaches these rows. VizQLSessionId has the same 512 cap as in
            // ViewRequestGroup.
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

            // Hash is capped at 32 characters. TableauViewId is an optional link with no cascade,
            // so deleting a view is not configured here to delete its groups.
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

            // Required link to a workbook that cascades. IsDeleted is an ordinary column: cascades
            // act only when a row is actually deleted, never when this flag is set.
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

            // TableauDataSourceId and TableauDataSourceLuid are both nullable, so either, both or
            // neither may be known. ProjectId and TableauSiteId are optional links with no
            // cascade.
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

                    // Maps OwnerUsernameValue onto the column OwnerUsername, the same mapping used
                    // in TableauWorkbook.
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

            // Type is a short, Status a byte, and Port a required int. Each row belongs to one
            // server through its TableauProcesses collection.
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

            // ProcessId is a required long with no relationship and no index, so rows here are not
            // deleted with any process. EndStatusCode and EndTimestamp stay null until set.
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

            // SiteId is required and cascades from TableauSite. Workbooks point here optionally,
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

            // EnvironmentId links to ServerEnvironment under the navigation name Environment. The
            // property names differ from those in Server, but the target table is the same.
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

            // WorkbookId is required, so deleting a workbook deletes its views.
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

            // ProjectId is optional and SiteId required. Deleting a project therefore leaves its
            // workbooks in place, while deleting a site deletes them.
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

            // PasswordHash and the three LoginProvider columns are all nullable, so the model
            // accepts a row with any combination of them, including none. No index is declared on
            // Username.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // Required and cascading, so deleting the referenced palette deletes this
                    // user, and through further cascades the user's UserInRole and
                    // IncidentSubscription rows.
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

            // Join rows between users and roles with their own key. No unique index covers the
            // RoleId and UserId pair, so the model does not block duplicate pairs. Deleting either
            // side cascades.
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

            // Second pass over the same entity names: calling Entity again with an existing name
            // adds to that entity's configuration instead of creating a new one. HasForeignKey
            // names Agent explicitly as the dependent, because a one-to-one link has no many side
            // from which EF Core could infer it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithOne("Agent")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // ColorPalette exposes the swatches as ColorSwatches. Here the many side holds the
            // key, so no dependent type is named.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany("ColorSwatches")
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Required links cascade and optional ones declare nothing, a pattern every
            // relationship in this model follows. Deleting an IncidentType reaches its incidents
            // directly and again through its triggers; PostgreSQL accepts both cascade paths.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.IncidentType", "IncidentType")
                        .WithMany()
                        .HasForeignKey("IncidentTypeKey")
                        .OnDelete(DeleteBehavior.Cascade);

                    // No OnDelete for this optional link, so deleting the environment is not
                    // configured here to delete its incidents.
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

            // All three links are required and cascade, so removing the user, the incident type or
            // the notification type removes the subscription.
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

            // Deleting an IncidentTypeGroup cascades to its incident types, and from each type to
            // its triggers, subscriptions and incidents.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.IncidentType", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.IncidentTypeGroup", "Group")
                        .WithMany()
                        .HasForeignKey("GroupKey")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Declares the Servers collection on ServerEnvironment. This cascade starts the chain
            // that removes servers, agents and monitoring rows when an environment is deleted.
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

            // Only the Server link cascades; TableauSite and Group are optional and declare no
            // delete behavior.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "TableauSite")
                        .WithMany()
                        .HasForeignKey("TableauSiteId");

                    // The navigation is named Group, not ViewRequestGroup; the group sees these
                    // rows as Requests.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ViewRequestGroup", "Group")
                        .WithMany("Requests")
                        .HasForeignKey("ViewRequestGroupId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", "ServerNetworkAdapter")
                        .WithMany()
                        .HasForeignKey("ServerNetworkAdapterId");
                });

            // Declares the Cpus collection on ServerSystemSpecs and cascades from it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("Cpus")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Declares the NetworkAdapters collection. Deleting an adapter does not remove
            // PerformanceValue rows, since that link does not cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("NetworkAdapters")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // No collection is declared on Server for its spec rows, but deletion still cascades.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Of the three links, only the Server one cascades.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ViewRequestGroup", b =>
                {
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

            // ProjectId links to TableauProject with a Project navigation on this side.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "Project")
                        .WithMany()
                        .HasForeignKey("ProjectId");

                    // HasOne names only the type, so TableauDataSource has no navigation to its
                    // site; only TableauSite sees these rows, through DataSources.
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
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Projects")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a ServerEnvironment cascades here to its sites, then to their projects and
            // workbooks, and from each workbook to its views and data connections.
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

            // TableauProject and TableauSite both expose the workbooks as Workbooks. Only the
            // required site link cascades.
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

            // WithMany has no collection name, so ColorPalette has no navigation to its users, yet
            // deletion still cascades to them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Both links are required and cascade, so a join row disappears when either its role
            // or its user is deleted.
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
