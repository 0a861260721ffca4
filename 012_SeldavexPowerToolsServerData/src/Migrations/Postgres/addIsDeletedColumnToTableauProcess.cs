/*
 * Adds a required boolean IsDeleted column to the tableauprocess table and records the whole model
 * that results, as an Entity Framework Core migration for the Postgres context. The migrations
 * runner calls Up when it moves the database forward past this migration, and Down when it rolls
 * back past it. Both touch only that one column. BuildTargetModel changes nothing in the database.
 * It rebuilds the snapshot of every entity, key, index and relationship as they stand after Up,
 * and the tooling compares that snapshot with the live model when it generates the next migration.
 * The snapshot and Up must agree on IsDeleted, or the next generated migration would add or drop
 * the column again.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Update.Internal;
using Seldavex.PowerTools.Server.Data;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// DbContext ties this migration to the Postgres context, so only that context's migration set
    /// lists it. The Migration id string sets its place among the others: migrations are applied in
    /// ascending id order, and each applied id is recorded in the database. If the id is renamed,
    /// an already migrated database treats the migration as not yet applied.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20161025134335_addIsDeletedColumnToTableauProcess")]
    public class addIsDeletedColumnToTableauProcess : Migration
    {
        /// <summary>
        /// Runs once for each database, when the runner first applies this id. Later runs skip it
        /// because the id is already recorded.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Setting nullable false together with defaultValue false lets the column be added to
            // a table that already holds rows, because each existing row receives false. Without
            // the default, a NOT NULL column could not be added to a table that has data. Example:
            // a table with three process rows ends with three rows whose IsDeleted is false, and a
            // later SQL insert that omits the column also stores false.
            migrationBuilder.AddColumn<bool>(
                name: "IsDeleted",
                table: "tableauprocess",
                nullable: false,
                defaultValue: false);
        }

        /// <summary>
        /// Reverses Up by dropping the column. Any true values stored in it are lost. Applying Up
        /// again brings the column back with every row set to false, not with the earlier flags.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "IsDeleted",
                table: "tableauprocess");
        }

        /// <summary>
        /// Describes the model as it stands after this migration. Entity types are named by string,
        /// so the snapshot does not depend on the current classes. Everything below is target state
        /// for the migration tooling; none of it issues SQL.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Metadata naming the tooling that wrote this snapshot. It has no effect on any table.
            modelBuilder
                .HasAnnotation("ProductVersion", "1.0.1");

            // Agent rows are tied one-to-one to a server. Name and Url are required strings and so
            // map to NOT NULL columns. The bool, Guid, DateTime and int properties are non-null
            // because they are value types.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // ValueGeneratedOnAdd marks Id as assigned by the database on insert. New
                    // entities are saved without a key set, and the generated value is read back.
                    // Every entity in this snapshot uses this pattern except
                    // TempHardwareTriggerState.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("IsConnected");

                    b.Property<System.Guid>("Key");

                    b.Property<System.DateTime>("LastCommunicationTimestampUtc");

                    // IsRequired makes a string column NOT NULL, and the MaxLength annotation caps
                    // it at 512 characters. String properties without IsRequired, such as
                    // ColorPalette.Name, stay nullable.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 512);

                    b.Property<System.DateTime>("RegisteredTimestampUtc");

                    b.Property<int>("ServerId");

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 4000);

                    b.HasKey("Id");

                    // Because this index is unique, the database rejects a second agent row with
                    // the same ServerId. That is what lets the WithOne mapping further down hold.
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

            // Each swatch belongs to one palette through a required ColorPaletteId. The index on
            // that key is not unique, so one palette can hold many swatches. Index is a byte, so
            // its values run from 0 to 255.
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

            // Incident keys are long, unlike the int keys of the configuration tables.
            // ServerEnvironmentId, ServerId and TableauProcessId are all nullable ints, so an
            // incident may point at an environment, a server, a process, or none of them. Each of
            // the three gets its own index below.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    // ClosedTimestampUtc and EndTimestampUtc may be null, while StartTimestampUtc
                    // is a plain DateTime. Every incident row therefore has a start, but it can
                    // stay open without an end or close time.
                    b.Property<System.DateTime?>("ClosedTimestampUtc");

                    b.Property<string>("Description")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<string>("Details");

                    b.Property<System.DateTime?>("EndTimestampUtc");

                    b.Property<int?>("ServerEnvironmentId");

                    b.Property<int?>("ServerId");

                    b.Property<byte>("Severity");

                    b.Property<System.DateTime>("StartTimestampUtc");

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

            // Server needs a non-null ServerEnvironmentId, which the relationship section makes
            // cascade from the environment. HostName and Name are required strings of up to 512
            // characters, while Description is optional and capped at 2048.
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

                    // HasColumnName separates the property name from the column name:
                    // CurrentTableauVersionValue is stored in a column named
                    // CurrentTableauVersion. A rename on either side changes what the next
                    // generated migration contains.
                    b.Property<decimal>("CurrentTableauVersionValue")
                        .HasColumnName("CurrentTableauVersion");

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

            // StartTimestampUtc and EndTimestampUtc are nullable, so a task row can be stored
            // before it has a start or an end. The task is indexed and cascades by ServerId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime?>("EndTimestampUtc");

                    b.Property<string>("ErrorMessage");

                    b.Property<string>("Name")
                        .HasAnnotation("MaxLength", 256);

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

            // Each row links one incident to one extract refresh. Both keys are required longs
            // with their own index, and both relationships cascade further down, so deleting
            // either end removes the link row.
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

            // TableauEntityName is required and capped at 256 characters. TaskId is a required
            // link to a backgrounder task, indexed for lookups from the task side.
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

            // HttpMethod is required and capped at 8 characters, which holds names such as GET (3
            // characters) or OPTIONS (7). Url is required up to 4000 characters. TableauSiteId and
            // ViewRequestGroupId are nullable, so a request can be stored before it is tied to a
            // site or a group.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("EndTimestampUtc");

                    b.Property<string>("HttpMethod")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 8);

                    // Like the other HasColumnName mappings in this entity, the Value suffix lives
                    // only on the property. The binary address is stored in the IPAddress column,
                    // and in the same way XForwardedForIPAddressValue goes to
                    // XForwardedForIPAddress and TableauUsernameValue to TableauUsername.
                    b.Property<byte[]>("IPAddressValue")
                        .HasColumnName("IPAddress");

                    b.Property<DateTime?>("NewestVizQLSessionTimestamp");

                    b.Property<int>("Port");

                    b.Property<long>("RequestContentLength");

                    b.Property<byte>("RequestType");

                    b.Property<int>("ResponseCode");

                    b.Property<long>("ResponseContentLength");

                    b.Property<int>("ServerId");

                    b.Property<System.DateTime>("StartTimestampUtc");

                    b.Property<string>("TableauRequestId")
                        .HasAnnotation("MaxLength", 100);

                    b.Property<long?>("TableauSiteId");

                    b.Property<string>("TableauUsernameValue")
                        .HasColumnName("TableauUsername")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 4000);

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

            // Each sample row needs a server and a timestamp, and it may link to a network adapter
            // and a process. CpuCoreNumber, Percentage and ScalarValue are all nullable, so a row
            // may leave any of them empty.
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

                    b.Property<System.DateTime>("TimestampUtc");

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

            // Specs hang off a server, and CPU and network adapter rows hang off specs. The
            // ServerId index is not unique, so a server can have several specs rows, each with its
            // own nullable StartTimestampUtc. All three steps cascade, so deleting a server
            // removes its specs, and then their CPU and adapter rows.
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

            // Has the same link shape as ExtractFailureIncidentContext, pairing an incident with a
            // data query. Both keys are required and cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<long>("IncidentId");

                    b.Property<long>("TableauDataQueryId");

                    b.HasKey("Id");

                    b.HasIndex("IncidentId");

                    b.HasIndex("TableauDataQueryId");

                    b.ToTable("slowqueryincidentcontext");
                });

            // Has the same link shape again, pairing an incident with a gateway request.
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

            // QueryText is required but has no MaxLength annotation, so the model does not cap its
            // length. ConnectionId and GatewayRequestId are optional links, and ServerId is
            // required. The three keys are indexed separately.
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

                    b.Property<System.DateTime>("EndTimestampUtc");

                    b.Property<long?>("GatewayRequestId");

                    b.Property<string>("ProtocolAttributes")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("QueryText")
                        .IsRequired();

                    b.Property<long>("ResultCount");

                    b.Property<int>("ServerId");

                    b.Property<System.DateTime>("StartTimestampUtc");

                    b.Property<string>("TableauRequestId")
                        .HasAnnotation("MaxLength", 100);

                    b.HasKey("Id");

                    b.HasIndex("ConnectionId");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("ServerId");

                    b.ToTable("tableaudataquery");
                });

            // The key is the string SerializedKey, stored in a column named Id and capped at 2048
            // characters. Unlike every other entity here, it has no ValueGeneratedOnAdd, so the
            // caller must supply the key. Inserting a second row with an equal string fails on the
            // primary key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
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

                    b.Property<System.DateTime>("StartTimestampUtc");

                    b.Property<string>("TableauRequestId")
                        .HasAnnotation("MaxLength", 100);

                    b.Property<long?>("ThreadId");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tempprotocolconstruct");
                });

            // Holds a request id, a username and two required timestamps for a server, plus an
            // IsUsed flag. Only ServerId is indexed, and rows cascade from their server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedTimestampUtc");

                    b.Property<bool>("IsUsed");

                    b.Property<int>("ServerId");

                    b.Property<string>("TableauRequestId")
                        .HasAnnotation("MaxLength", 100);

                    b.Property<string>("TableauUsernameValue")
                        .HasColumnName("TableauUsername")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<System.DateTime>("TimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("temptableauusernametableaurequestid");
                });

            // ServerEnvironmentId is a required int with no relationship or index in this
            // snapshot. TableauProcessId is an indexed, nullable link to a process.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempViewRequestSession", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedTimestampUtc");

                    b.Property<bool>("IsUsed");

                    b.Property<int>("ServerEnvironmentId");

                    b.Property<int?>("TableauProcessId");

                    b.Property<string>("TableauRequestId")
                        .HasAnnotation("MaxLength", 100);

                    b.Property<System.DateTime>("TimestampUtc");

                    b.Property<string>("VizQLSessionId")
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("tempviewrequestsession");
                });

            // Gateway requests join a group through their own nullable ViewRequestGroupId, which
            // appears as the Requests collection in the relationships below. The group's
            // TableauProcessId and TableauViewId are both optional.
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

            // A data connection must belong to a workbook through a required WorkbookId that
            // cascades further down. AttributesJson is stored as a string of up to 2048
            // characters.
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

            // The project and site links are both nullable. The internal Id is kept apart from
            // TableauDataSourceId and TableauDataSourceLuid, both nullable, so a row can be saved
            // before either of those values is set.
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

            // The IsDeleted property here is the column that Up adds. It must stay in this
            // snapshot so the model after this migration matches the database. Like IsDeleted on
            // the data connection, data source, project, site, view and workbook tables, it is an
            // ordinary non-null bool, and this model puts no filter on it. Unlike those tables,
            // tableauprocess has no IsPopulated flag.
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

            // StartArguments gets an explicit text column type instead of a MaxLength, so the
            // model does not cap its length, while StartCommand is limited to 2048 characters. PID
            // and ProcessId are required longs.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("EndStatusCode");

                    b.Property<System.DateTime?>("EndTimestampUtc");

                    b.Property<long>("PID");

                    b.Property<long>("ProcessId");

                    b.Property<string>("StartArguments")
                        .HasColumnType("text");

                    b.Property<string>("StartCommand")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<System.DateTime>("StartTimestampUtc");

                    b.HasKey("Id");

                    b.ToTable("tableauprocesshistory");
                });

            // A project must belong to a site through a required SiteId that cascades. Through the
            // site, it also belongs to an environment.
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

            // EnvironmentId is required and cascades from the environment. A site then owns its
            // projects and workbooks by cascade, while data sources reach a site only through a
            // nullable key.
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

            // A view must belong to a workbook. Data connections do too, so deleting a workbook
            // removes both its views and its connections.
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

            // A workbook needs a site, but its project is optional: SiteId is a required long that
            // cascades, and ProjectId is a nullable long with no OnDelete recorded.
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

            // Every user needs a color palette. The login fields and PasswordHash are all optional
            // strings, so a row can hold either login-provider data or a password hash, or both.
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

            // From here on the same entity types are configured a second time, now for their
            // relationships. EF merges these blocks with the property blocks above, so each type's
            // definition is split across both halves. HasOne names the principal type and this
            // side's navigation. WithOne or WithMany names the inverse navigation, and WithMany()
            // with no argument means the principal has no collection back to these rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // In a one-to-one relationship EF cannot infer which end holds the key, so
                    // HasForeignKey names Agent as the dependent that carries ServerId. Deleting a
                    // server cascades to its agent.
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

            // None of these three links records an OnDelete, and their keys are nullable, so each
            // link is optional. Only the process side exposes a collection back, named Incidents.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany("Incidents")
                        .HasForeignKey("TableauProcessId");
                });

            // Example of the cascade chain: deleting one environment that has two servers removes
            // both servers. Through the cascades that start at Server, it then removes each
            // server's agent, processes, performance values, gateway requests, data queries,
            // backgrounder tasks and other server-owned rows, as well as the environment's sites.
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

            // Both ends cascade. An extract failure link therefore disappears when either its
            // incident or its extract refresh is deleted.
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

            // Extends the cascade chain by one step. Deleting a server removes its backgrounder
            // tasks, then their extract refreshes, then the extract failure link rows that point
            // at those refreshes.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", "Task")
                        .WithMany()
                        .HasForeignKey("TaskId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The server link cascades, while the site and group links are optional with no
            // OnDelete recorded. The group side lists its requests as Requests.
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

            // The server link is required and cascades. The adapter and process links are
            // optional, and the process side lists its samples as PerformanceValues.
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
                        .WithMany("PerformanceValues")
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

            // A slow query link goes away with its incident or with its data query. Data queries
            // cascade from servers, so deleting a server also removes these link rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("SlowQueryContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", "TableauDataQuery")
                        .WithMany()
                        .HasForeignKey("TableauDataQueryId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The same holds for slow view links. They cascade from both the gateway request and
            // the incident, and gateway requests cascade from servers.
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

            // The connection and gateway request links are optional, and the gateway request side
            // lists its queries as DataQueries. Only the server link cascades.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", "Connection")
                        .WithMany()
                        .HasForeignKey("ConnectionId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", "GatewayRequest")
                        .WithMany("DataQueries")
                        .HasForeignKey("GatewayRequestId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // RunningIncidentId is nullable, so trigger state can be kept without any running
            // incident linked.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempViewRequestSession", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany("TempViewRequestSessions")
                        .HasForeignKey("TableauProcessId");
                });

            // Both links are optional. Only the process side has a collection back,
            // ViewRequestGroups, and the view side has no inverse.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ViewRequestGroup", b =>
                {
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

            // The site link has no navigation on the data source side. HasOne is given only the
            // principal type, so a site reaches its data sources through its DataSources
            // collection alone.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "Project")
                        .WithMany()
                        .HasForeignKey("ProjectId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite")
                        .WithMany("DataSources")
                        .HasForeignKey("TableauSiteId");
                });

            // Processes cascade from their server. Deleting a server removes its tableauprocess
            // rows outright, whatever their IsDeleted value, so the flag plays no part in this
            // path.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("TableauProcesses")
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Required and cascading: deleting a site removes its projects.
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

            // A workbook is reachable from both Project.Workbooks and Site.Workbooks. Only the
            // site link is required and cascades.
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

            // This link is required and cascades. Deleting a palette therefore deletes every user
            // that refers to it, and through the UserInRole cascades below, those users' role
            // memberships as well.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // A membership row is keyed by its own Id rather than by the RoleId and UserId pair.
            // Both links cascade, so deleting either a role or a user removes the memberships that
            // mention it.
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
