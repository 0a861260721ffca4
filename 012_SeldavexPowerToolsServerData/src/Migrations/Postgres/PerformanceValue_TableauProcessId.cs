/*
 * Lets each performancevalue row point at a tableauprocess row, and carries the full entity model
 * as it stands after that change. Up adds a nullable TableauProcessId column, indexes it, and then
 * ties it to tableauprocess.Id with a restricting foreign key. Down removes the same three objects
 * in reverse order. BuildTargetModel does not touch the database: it rebuilds the model by entity
 * name, first every entity's properties, keys, indexes and tables, then every relationship. The
 * two attributes bind the class to PostgresMasterServiceDbContext and place it among that
 * context's migrations by its id string.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Binds the migration to this context type, so the migrations tooling picks it up only when it
    /// works against PostgresMasterServiceDbContext.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20160726205841_PerformanceValue_TableauProcessId")]
    public class PerformanceValue_TableauProcessId : Migration
    {
        /// <summary>
        /// Runs the three schema steps in dependency order. The column must exist before an index
        /// or a key can use it, and the index is created before the key so it is in place when the
        /// constraint starts checking rows.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable so that rows already in performancevalue can simply take null. A non-null
            // int column on a populated table would need a value for every existing row, and this
            // step supplies none.
            migrationBuilder.AddColumn<int>(
                name: "TableauProcessId",
                table: "performancevalue",
                nullable: true);

            // Indexes the new key column. Without it, finding the performancevalue rows for one
            // process would scan the whole table, and so would the check run whenever a
            // tableauprocess row is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_performancevalue_TableauProcessId",
                table: "performancevalue",
                column: "TableauProcessId");

            // Restrict makes the database refuse to delete a tableauprocess row while any
            // performancevalue row still references it, and that includes deletes reached through
            // a cascade. Rows whose TableauProcessId is null are not checked at all.
            migrationBuilder.AddForeignKey(
                name: "FK_performancevalue_tableauprocess_TableauProcessId",
                table: "performancevalue",
                column: "TableauProcessId",
                principalTable: "tableauprocess",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }

        /// <summary>
        /// Undoes Up in exact reverse, so that each object is removed before anything it depends
        /// on. Afterwards the table matches its shape before this migration, and any process links
        /// stored in the column are lost.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The constraint goes first because it is built on the column and, in the model, pairs
            // with the index. Dropping the column first would leave that name to be removed
            // implicitly, and the next named drop would then fail.
            migrationBuilder.DropForeignKey(
                name: "FK_performancevalue_tableauprocess_TableauProcessId",
                table: "performancevalue");

            // The index name must match the one created in Up exactly, because the drop looks it
            // up by name.
            migrationBuilder.DropIndex(
                name: "IX_performancevalue_TableauProcessId",
                table: "performancevalue");

            // Runs last, once nothing refers to the column. Every value stored in it is discarded.
            migrationBuilder.DropColumn(
                name: "TableauProcessId",
                table: "performancevalue");
        }

        /// <summary>
        /// Describes the whole model as it is after Up has run, using entity names as strings
        /// rather than CLR types, so it keeps working even if the model classes change later. EF
        /// Core exposes this as the migration's target model. Running it changes nothing in the
        /// database.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Records the EF Core build that produced this model. It is metadata only and creates
            // no schema.
            modelBuilder
                .HasAnnotation("ProductVersion", "1.0.0-rtm-21431");

            // Each entity is declared by its full type-name string. Relationships are configured
            // in a second pass further down, after every entity already has its key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // The database supplies the key on insert, so a new Agent keeps Id at its
                    // default until it is saved.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("IsConnected");

                    b.Property<Guid>("Key");

                    b.Property<DateTime>("LastCommunicationDateUtc");

                    // IsRequired makes the column non-null. The MaxLength annotation caps the
                    // string at 512 characters in the model.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 512);

                    b.Property<DateTime>("RegisteredDateUtc");

                    b.Property<int>("ServerId");

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 4000);

                    b.HasKey("Id");

                    // A unique index on ServerId allows at most one agent per server, which
                    // matches the one-to-one relationship configured at 955. Inserting a second
                    // agent for the same ServerId fails.
                    b.HasIndex("ServerId")
                        .IsUnique();

                    // Maps the entity to a lower-case table name. The Up and Down steps use these
                    // same names, such as performancevalue and tableauprocess.
                    b.ToTable("agent");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // Name has no IsRequired, so unlike most Name columns in this model it may be
                    // null.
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

                    // Indexed because it is the foreign key to colorpalette. Swatches are fetched
                    // per palette, and deleting a palette cascades to its swatches.
                    b.Property<int>("ColorPaletteId");

                    // Stored as a single byte, so Index can only range from 0 to 255.
                    b.Property<byte>("Index");

                    b.HasKey("Id");

                    b.HasIndex("ColorPaletteId");

                    b.ToTable("colorswatch");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    // Incident keys are long rather than int, which gives room for far more rows
                    // than the int keys used on configuration tables such as role and server.
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    // The date columns here are nullable DateTime values, so an incident can be
                    // open with no ClosedDateUtc or EndDateUtc. StartDateUtc is not nullable.
                    b.Property<DateTime?>("ClosedDateUtc");

                    b.Property<DateTime?>("EndDateUtc");

                    b.Property<string>("IncidentTypeKey")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("MessageTemplate");

                    // Both scope keys are nullable, so an incident can belong to a server, to an
                    // environment, to both, or to neither. The matching relationships at 976 and
                    // 980 are optional.
                    b.Property<int?>("ServerEnvironmentId");

                    b.Property<int?>("ServerId");

                    b.Property<byte>("Severity");

                    b.Property<DateTime>("StartDateUtc");

                    b.Property<string>("Summary");

                    b.Property<int>("TriggerId");

                    b.HasKey("Id");

                    // Each foreign key column of the entity gets its own single-column index. The
                    // string key IncidentTypeKey is indexed just like the int keys.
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

                    // Both keys are 256-character strings that must match the MaxLength of the Key
                    // columns on IncidentType and NotificationType they reference.
                    b.Property<string>("IncidentTypeKey")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("NotificationTypeKey")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 256);

                    // Deleting the referenced user cascades to these subscription rows, as
                    // configured at 1002.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.IncidentType", b =>
                {
                    // A string primary key with no ValueGeneratedOnAdd, so the application must
                    // supply Key itself. Two types with the same Key cannot both be saved.
                    b.Property<string>("Key")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("Description")
                        .HasAnnotation("MaxLength", 2048);

                    // GroupKey is required and points at IncidentTypeGroup.Key. Deleting a group
                    // cascades to its types, then to the incidents, triggers and subscriptions
                    // that use those types.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.NotificationType", b =>
                {
                    b.Property<string>("Key")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("Description")
                        .HasAnnotation("MaxLength", 2048);

                    // NotificationType caps Name at 256 characters, while the two incident lookup
                    // tables allow 512.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // Stored as one byte, which limits the value to 0 to 255.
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

                    // Required, so every server belongs to exactly one environment. Deleting that
                    // environment removes the server and everything that cascades from it.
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

                    // HasColumnName separates the property name from the column name. Here the
                    // CurrentTableauVersionValue property is stored in a column called
                    // CurrentTableauVersion, and raw SQL must use the column name.
                    b.Property<decimal>("CurrentTableauVersionValue")
                        .HasColumnName("CurrentTableauVersion");

                    // Stored as raw bytes with no length limit. The model itself does nothing to
                    // transform these bytes.
                    b.Property<byte[]>("EncryptedApiPassword");

                    // Required with a 2048-character cap, so an environment cannot be saved
                    // without a GatewayUrl.
                    b.Property<string>("GatewayUrl")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 2048);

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

                    // Both timestamps are nullable, so a task row can be stored before it has
                    // started or finished.
                    b.Property<DateTime?>("EndTimestamp");

                    b.Property<string>("ErrorMessage");

                    // ProcessIndex is a plain int. It is not a foreign key, and no index is
                    // defined on it.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    // Unlike BackgrounderTask, both timestamps here are required, so a request row
                    // is written only once both its start and end are known.
                    b.Property<DateTime>("EndTimestamp");

                    // Capped at 8 characters. Standard method names fit, for example OPTIONS at 7
                    // characters.
                    b.Property<string>("HttpMethod")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 8);

                    // Maps the IPAddressValue property to a byte column named IPAddress. The
                    // forwarded address at 407 is stored the same way.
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

                    // An optional link to tableausite, configured at 1047 with no delete rule.
                    b.Property<long?>("TableauSiteId");

                    b.Property<string>("TableauUsernameValue")
                        .HasColumnName("TableauUsername")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 4000);

                    // An optional link to a ViewRequestGroup. That group lists these rows through
                    // its Requests navigation, configured at 1051.
                    b.Property<long?>("ViewRequestGroupId");

                    b.Property<byte>("ViewRequestType");

                    // A short, so values run from -32768 to 32767, unlike the byte-sized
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    // Every measurement field except Timestamp and Type is nullable, so one table
                    // can hold readings of different kinds and each row fills only the fields its
                    // kind uses.
                    b.Property<int?>("CpuCoreNumber");

                    b.Property<decimal?>("Percentage");

                    b.Property<decimal?>("ScalarValue");

                    b.Property<int>("ServerId");

                    // The model gives the two optional links an index each, which matches the
                    // nullable columns. ServerId has no index and no relationship here.
                    b.Property<int?>("ServerNetworkAdapterId");

                    // This is the property that Up adds to the database. It is nullable, so
                    // readings that are not tied to a process leave it null.
                    b.Property<int?>("TableauProcessId");

                    b.Property<DateTime>("Timestamp");

                    b.Property<byte>("Type");

                    b.HasKey("Id");

                    b.HasIndex("ServerNetworkAdapterId");

                    // Matches the IX_performancevalue_TableauProcessId index that Up creates, so
                    // the model and the schema agree after this migration.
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

                    // Required and cascading, so removing a specs row removes its CPU rows, as
                    // configured at 1069.
                    b.Property<int>("SystemSpecsId");

                    b.HasKey("Id");

                    b.HasIndex("SystemSpecsId");

                    b.ToTable("servercpu");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // Bandwidth is a long, so values larger than int's maximum of 2147483647 fit.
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

                    // Ram is a long, so sizes beyond 2147483647 can be stored.
                    b.Property<long>("Ram");

                    b.Property<int>("ServerId");

                    b.Property<DateTime?>("StartDate");

                    b.HasKey("Id");

                    // The index on ServerId is not unique, so a server can have several specs
                    // rows. The relationship at 1085 is one-to-many.
                    b.HasIndex("ServerId");

                    b.ToTable("serversystemspecs");
                });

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

                    // Required with no length cap, unlike the other string columns on this entity.
                    b.Property<string>("QueryText")
                        .IsRequired();

                    b.Property<long>("ResultCount");

                    b.Property<int>("ServerId");

                    b.Property<DateTime>("StartTimestamp");

                    b.Property<string>("TableauRequestId")
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    // Both links are optional. A query row can be stored before it is matched to a
                    // data connection or a gateway request.
                    b.HasIndex("ConnectionId");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("ServerId");

                    b.ToTable("tableaudataquery");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("DataSourceAttributes")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("DataSourceName")
                        .HasAnnotation("MaxLength", 256);

                    // ProcessId and ThreadId are nullable longs with no relationship. ServerId is
                    // the only foreign key on this entity.
                    b.Property<long?>("ProcessId");

                    b.Property<string>("ProtocolAttributes")
                        .HasAnnotation("MaxLength", 2048);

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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("ServerId");

                    b.Property<string>("TableauRequestId")
                        .HasAnnotation("MaxLength", 512);

                    // Like GatewayRequest, this entity keeps the username in a column named
                    // TableauUsername behind a property with a Value suffix.
                    b.Property<string>("TableauUsernameValue")
                        .HasColumnName("TableauUsername")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<DateTime>("Timestamp");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("temptableauusernametableaurequestid");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempViewRequestSession", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    // ServerEnvironmentId is required but has no index and no relationship
                    // configured, so nothing in the model ties it to serverenvironment.
                    b.Property<int>("ServerEnvironmentId");

                    b.Property<string>("TableauRequestId")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<DateTime>("Timestamp");

                    b.Property<string>("VizQLSessionId")
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    b.ToTable("tempviewrequestsession");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ViewRequestGroup", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    // Capped at 32 characters. The same cap applies to the Hash columns on
                    // project, site, view and workbook.
                    b.Property<string>("Hash")
                        .HasAnnotation("MaxLength", 32);

                    b.Property<bool>("IsPopulated");

                    // An optional link to tableauview, configured at 1125 with no delete rule.
                    b.Property<long?>("TableauViewId");

                    b.Property<string>("VizQLSessionId")
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    b.HasIndex("TableauViewId");

                    b.ToTable("viewrequestgroup");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("AttributesJson")
                        .HasAnnotation("MaxLength", 2048);

                    // Capped at 512 characters. The ConnectionTypeValue name is the property name,
                    // and no HasColumnName renames it.
                    b.Property<string>("ConnectionTypeValue")
                        .HasAnnotation("MaxLength", 512);

                    // IsDeleted and IsPopulated are plain booleans. The same pair appears on every
                    // content entity from here to TableauWorkbook.
                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<long>("WorkbookId");

                    b.HasKey("Id");

                    b.HasIndex("WorkbookId");

                    b.ToTable("tableaudataconnection");
                });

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

                    // Three identity fields sit side by side: the long surrogate Id, the nullable
                    // TableauDataSourceId and the nullable TableauDataSourceLuid. Only Id is the
                    // key.
                    b.Property<long?>("TableauDataSourceId");

                    b.Property<Guid?>("TableauDataSourceLuid");

                    // Links to the site through the relationship at 1144. That relationship has no
                    // navigation on this side, and the site reaches these rows through
                    // DataSources.
                    b.Property<long?>("TableauSiteId");

                    b.Property<DateTime?>("UpdatedAt");

                    b.HasKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("TableauSiteId");

                    b.ToTable("tableaudatasource");
                });

            // The principal of the key that Up adds. Its int Id matches the int type of the
            // TableauProcessId column.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("IsVital");

                    b.Property<int>("Port");

                    b.Property<int>("ServerId");

                    // Status is a byte from 0 to 255, and Type is a short.
                    b.Property<byte>("Status");

                    b.Property<short>("Type");

                    b.HasKey("Id");

                    // Indexed for the cascade at 1151. Deleting a server deletes its processes,
                    // unless the restricting key from Up blocks a process that readings still
                    // reference.
                    b.HasIndex("ServerId");

                    b.ToTable("tableauprocess");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("EndStatusCode");

                    b.Property<DateTime?>("EndTimestamp");

                    // Both PID and ProcessId are longs with no index and no relationship
                    // configured.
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

                    // Required, so every project belongs to one site. Deleting the site removes
                    // the project, as configured at 1159.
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

                    // Links a site to its environment. The relationship at 1167 cascades, so
                    // removing an environment removes its sites and, through them, their projects
                    // and workbooks.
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

                    // Required and cascading, as configured at 1175, so deleting a workbook
                    // removes its views.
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

                    // A workbook must have a site but may lack a project. Deleting the site
                    // cascades to the workbook directly, whatever ProjectId holds.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // Required, and the relationship at 1195 cascades, so deleting a palette
                    // deletes every user that points at it.
                    b.Property<int>("ColorPaletteId");

                    b.Property<string>("LoginProvider")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("LoginProviderDisplayName")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("LoginProviderKey")
                        .HasAnnotation("MaxLength", 2048);

                    // Up to 512 characters. A user may have a null PasswordHash, and may also have
                    // null login-provider fields.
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

                    // A join row between users and roles with its own generated key. No unique
                    // index covers the RoleId and UserId pair, so nothing in the model stops the
                    // same pair from being stored twice.
                    b.Property<int>("RoleId");

                    b.Property<int>("UserId");

                    b.HasKey("Id");

                    b.HasIndex("RoleId");

                    b.HasIndex("UserId");

                    b.ToTable("userinrole");
                });

            // From here on the model configures relationships only. Each HasOne names its
            // principal by string, so each name must match an entity declared above.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // The one-to-one pairing is backed by the unique ServerId index at 81. Agent
                    // is the dependent side, which is why HasForeignKey names the Agent entity
                    // explicitly.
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

            // The type and trigger links cascade. The environment and server links have no
            // OnDelete, which fits their nullable keys.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.IncidentType", "IncidentType")
                        .WithMany()
                        .HasForeignKey("IncidentTypeKey")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId");

                    // Cascading from the trigger means that deleting a trigger deletes the
                    // incidents it raised. Deleting an incident type also removes its triggers, as
                    // configured at 1010, and through them more incidents.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.IncidentTrigger", "Trigger")
                        .WithMany()
                        .HasForeignKey("TriggerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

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

                    // Together with the cascade at 1208, deleting a user removes that user's
                    // subscriptions and role links.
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
                    // The root of the incident cascade chain: group, then type, then trigger,
                    // subscription and incident.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.IncidentTypeGroup", "Group")
                        .WithMany()
                        .HasForeignKey("GroupKey")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    // Deleting an environment deletes its servers here, and its sites through the
                    // relationship at 1167.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany("Servers")
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    // Every server-monitoring table with a required ServerId cascades from Server,
                    // so deleting a server clears its tasks, requests, specs, queries and temp
                    // rows.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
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

                    // WithMany("Requests") gives ViewRequestGroup a collection of its requests.
                    // The nullable ViewRequestGroupId makes the link optional.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ViewRequestGroup", "Group")
                        .WithMany("Requests")
                        .HasForeignKey("ViewRequestGroupId");
                });

            // Neither link sets OnDelete, so the model gives these two optional relationships no
            // delete rule of their own.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", "ServerNetworkAdapter")
                        .WithMany()
                        .HasForeignKey("ServerNetworkAdapterId");

                    // The model side of the key created in Up. It has no inverse collection, so
                    // TableauProcess does not list its readings.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    // Both links are optional with no delete rule, unlike the required Server link
                    // below, which cascades.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "Project")
                        .WithMany()
                        .HasForeignKey("ProjectId");

                    // HasOne has no navigation name here, so TableauDataSource has no Site
                    // property, while TableauSite still exposes DataSources.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite")
                        .WithMany("DataSources")
                        .HasForeignKey("TableauSiteId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    // WithMany("TableauProcesses") gives Server a collection of its processes.
                    // Cascade means deleting a server tries to delete them, and the restricting
                    // key from Up can block that for any process that readings still reference.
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
                    // The project link is optional with no delete rule. The site link below is
                    // required and cascades.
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
                    // Every user row depends on a palette. Because of this cascade, removing a
                    // palette also removes the users that use it, along with their role links and
                    // subscriptions.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.UserInRole", b =>
                {
                    // Both sides of the join cascade, so deleting either a role or a user removes
                    // the join rows that reference it.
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
