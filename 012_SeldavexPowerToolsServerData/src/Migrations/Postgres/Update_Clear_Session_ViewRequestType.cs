/*
 * Rewrites the stored view-request classification of gateway request rows whose request-type code
 * is clearsession or validatesessionname, and records the model that goes with that step. Up and
 * Down each run one raw SQL UPDATE over the same set of rows and differ only in the value they
 * write: Up writes ViewRequestTypes.Normal and Down writes ViewRequestTypes.ClearSession.
 * BuildTargetModel never touches the database. It describes every entity, column, index and
 * foreign key as EF Core should see the model once this step is applied, and EF Core reads it as
 * this migration's target model. The two SQL statements change data only and issue no DDL.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// The DbContext attribute binds this migration to PostgresMasterServiceDbContext, so EF Core
    /// picks it up for that context. The Migration attribute supplies the id. EF Core orders
    /// migrations by sorting these ids, so the leading digits decide where this step runs relative
    /// to the others and must not be edited.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20170315164531_Update_Clear_Session_ViewRequestType")]
    public class Update_Clear_Session_ViewRequestType : Migration
    {
        /// <summary>
        /// Issues a single UPDATE and nothing else, so running it again is harmless: rows that
        /// already hold Normal are overwritten with the same value. Rows whose request-type code is
        /// anything other than the two listed are left alone. If no rows match, the statement
        /// affects zero rows and the migration still succeeds.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // In this verbatim interpolated string each doubled quote emits one double quote, so
            // the column names reach PostgreSQL quoted and are matched case-sensitively; that is
            // why ViewRequestType must keep its exact mixed case. The table name is lower-cased
            // and left unquoted, giving gatewayrequest, which is the name ToTable declares below.
            // The enum casts turn into plain integer literals when the string is built. For
            // example, if Normal were 0 and clearsession were 5, the text would read SET
            // "ViewRequestType" = 0 WHERE ... = 5. Renumbering those enums therefore changes what
            // this migration writes.
            migrationBuilder.Sql($@"
UPDATE {"GatewayRequest".ToLower()}
   SET ""{"ViewRequestType"}"" = {(int)ViewRequestTypes.Normal}
 WHERE ""{"VizQLRequestType"}"" = {(int)VizQLRequestTypes.clearsession}
    OR ""{"VizQLRequestType"}"" = {(int)VizQLRequestTypes.validatesessionname};");
        }

        /// <summary>
        /// Selects rows with the same WHERE clause as Up and writes ClearSession into them. It does
        /// not look at what a row held before Up ran, so every matched row ends up with
        /// ClearSession.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // This text mirrors Up except for the SET value. Any change to the table name, the
            // column names or the conditions has to be made in both statements, or the two
            // directions will cover different rows.
            migrationBuilder.Sql($@"
UPDATE {"GatewayRequest".ToLower()}
   SET ""{"ViewRequestType"}"" = {(int)ViewRequestTypes.ClearSession}
 WHERE ""{"VizQLRequestType"}"" = {(int)VizQLRequestTypes.clearsession}
    OR ""{"VizQLRequestType"}"" = {(int)VizQLRequestTypes.validatesessionname};");
        }

        /// <summary>
        /// Entities are named here by string, not by CLR type, so this description keeps its shape
        /// even if model classes are renamed or moved; only Up and Down depend on live types,
        /// namely the two enums. Each entity appears twice: first with its properties, key, indexes
        /// and table, then again further down with its relationships. EF Core merges both Entity
        /// calls with the same name into one entity type.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // SerialColumn sets the default value-generation strategy for the Npgsql provider, so
            // integer keys marked ValueGeneratedOnAdd are backed by serial columns and get their
            // values from the database on insert. Several keys below repeat the same annotation
            // explicitly, which gives the same result as inheriting it. ProductVersion records the
            // EF Core build that wrote this model and has no effect on the schema.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn)
                .HasAnnotation("ProductVersion", "1.1.0-rtm-22752");

            // Agent: Name and Url are required, so their columns reject null. HasMaxLength caps
            // them at 512 and 4000 characters, which Npgsql maps to varchar of that length.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
            {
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

                // The unique index on ServerId lets at most one agent refer to a given server.
                // Together with the WithOne relationship declared further down, it makes the
                // agent–server link one-to-one, and inserting a second agent for the same server
                // fails with a unique violation.
                b.HasIndex("ServerId")
                    .IsUnique();

                b.ToTable("agent");
            });

            // A palette owns its swatches through ColorSwatch.ColorPaletteId, which is indexed so
            // that lookups by palette do not scan the table.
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

                b.Property<int>("Color");

                b.Property<int>("ColorPaletteId");

                // Index is a byte, so a swatch position loaded into the model must lie between 0
                // and 255.
                b.Property<byte>("Index");

                b.HasKey("Id");

                b.HasIndex("ColorPaletteId");

                b.ToTable("colorswatch");
            });

            // Incident: all three foreign keys are nullable, so an incident can point at an
            // environment, a server, a process, any mix of them, or none. Each key has its own
            // index so incidents can be filtered by any of them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                // ClosedTimestampUtc and EndTimestampUtc are nullable, so an incident can be saved
                // with both left null. StartTimestampUtc is required.
                b.Property<DateTime?>("ClosedTimestampUtc");

                b.Property<string>("Description")
                    .HasMaxLength(512);

                b.Property<string>("Details");

                b.Property<DateTime?>("EndTimestampUtc");

                b.Property<int?>("ServerEnvironmentId");

                b.Property<int?>("ServerId");

                // Severity and Type are bytes, so any enum stored in them must fit in 0 to 255 to
                // load back.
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

            // This table has no relationships. Its name starts with two underscores and is lower
            // case, so hand-written SQL must spell it exactly that way.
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

            // Server: HostName and Name are required and Description may be null (up to 2048
            // characters). ServerEnvironmentId is not nullable and cascades below, so every server
            // belongs to exactly one environment and is removed with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                // The two byte properties here load only values from 0 to 255.
                b.Property<byte>("ColorPaletteIndex");

                b.Property<byte>("CurrentTableauPlatform");

                b.Property<string>("Description")
                    .HasMaxLength(2048);

                b.Property<string>("HostName")
                    .IsRequired()
                    .HasMaxLength(512);

                // IsPrimary is a plain flag. No unique index is declared on it, so the model
                // itself does not limit how many servers per environment can set it.
                b.Property<bool>("IsPrimary");

                b.Property<string>("Name")
                    .IsRequired()
                    .HasMaxLength(512);

                b.Property<int>("ServerEnvironmentId");

                b.HasKey("Id");

                b.HasIndex("ServerEnvironmentId");

                b.ToTable("server");
            });

            // ServerEnvironment is the principal for servers, sites, data queries, incidents and
            // temporary view-request rows. GatewayUrl, Identifier and Name are required.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<string>("ApiUsername")
                    .HasMaxLength(512);

                // This decimal property is stored in a column named without the Value suffix, so
                // SQL must use the column name, not the property name. The same property-to-column
                // renaming recurs for the IP-address, username and owner properties further down.
                b.Property<decimal>("CurrentTableauVersionValue")
                    .HasColumnName("CurrentTableauVersion");

                // Stored as a raw byte array (bytea) with no length limit. The model treats it as
                // opaque bytes and places no constraint on its format.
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

            // BackgrounderTask: the long key carries no explicit strategy annotation and therefore
            // falls back on the model-wide default. The start and end times are nullable, and
            // Status and Type are stored as plain ints.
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

            // A link row that joins one incident to one extract refresh. Both keys are required,
            // indexed and cascade below, so deleting either side removes the link.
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

            // ExtractRefresh: the entity name is required (up to 256 characters). TaskId ties each
            // refresh to one BackgrounderTask.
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

            // GatewayRequest is the table that Up and Down update, and the one that ToTable maps
            // to gatewayrequest below. HttpMethod and Url are required; HttpMethod is limited to 8
            // characters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("EndTimestampUtc");

                b.Property<string>("HttpMethod")
                    .IsRequired()
                    .HasMaxLength(8);

                // Both IP-address properties are stored as raw bytes in columns named without the
                // Value suffix. Either can be null.
                b.Property<byte[]>("IPAddressValue")
                    .HasColumnName("IPAddress");

                b.Property<DateTime?>("NewestVizQLSessionTimestamp");

                b.Property<int>("Port");

                b.Property<long>("RequestContentLength");

                // RequestType is a byte and is separate from the two request-type columns that the
                // migration's SQL touches.
                b.Property<byte>("RequestType");

                b.Property<int>("ResponseCode");

                b.Property<long>("ResponseContentLength");

                b.Property<int>("ServerId");

                b.Property<DateTime>("StartTimestampUtc");

                b.Property<string>("TableauRequestId")
                    .HasMaxLength(100);

                b.Property<long?>("TableauSiteId");

                b.Property<string>("TableauUsernameValue")
                    .HasColumnName("TableauUsername")
                    .HasMaxLength(256);

                b.Property<long?>("TableauViewId");

                b.Property<string>("Url")
                    .IsRequired()
                    .HasMaxLength(4000);

                // This byte column is the one Up sets to Normal and Down sets to ClearSession.
                // Because the C# side reads it as a byte, any value written by hand-written SQL
                // must lie between 0 and 255 to load back.
                b.Property<byte>("ViewRequestType");

                // This short column is the one both WHERE clauses compare against the clearsession
                // and validatesessionname codes.
                b.Property<short>("VizQLRequestType");

                // A nullable long foreign key to the session entity. It is indexed, and the
                // session's Requests collection is built from it.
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

            // PerformanceValue: one sample per row for a required server at TimestampUtc, with
            // optional links to a network adapter and a process. Percentage and ScalarValue are
            // both nullable, so a row may carry either one.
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

            // ServerCpu and ServerNetworkAdapter are children of ServerSystemSpecs through a
            // required SystemSpecsId, and each is indexed for lookups by specs.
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

            // ServerSystemSpecs: the index on ServerId is not unique and the relationship below is
            // WithMany, so a server can have several spec rows. StartTimestampUtc is nullable.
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

            // A link row joining one incident to one data-query execution. Both keys are required
            // and cascade below.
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

            // A link row joining one incident to one gateway request. Both keys are required and
            // cascade below, so deleting the request or the incident removes the link.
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

            // The data-query entity: Hash is required and limited to 32 characters. QueryText is
            // required with no length limit, so it maps to an unbounded column. The connection is
            // optional, while EnvironmentId is required.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                b.Property<long?>("ConnectionId");

                b.Property<string>("DataSourceAttributes")
                    .HasMaxLength(2048);

                b.Property<string>("DataSourceCaption")
                    .HasMaxLength(256);

                b.Property<string>("DataSourceName")
                    .HasMaxLength(256);

                b.Property<int>("EnvironmentId");

                // No unique index is declared on Hash, so the model alone does not stop two
                // queries from sharing one hash.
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

            // The execution entity: GatewayRequestId and QueryId are nullable, so an execution can
            // be recorded before it is matched to a request or a query. ServerId is required.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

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

            // This entity is keyed by a string rather than a number. The property SerializedKey is
            // stored in the column Id and may be up to 2048 characters, so SQL has to refer to the
            // column as Id.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
            {
                b.Property<string>("SerializedKey")
                    .HasColumnName("Id")
                    .ValueGeneratedOnAdd()
                    .HasMaxLength(2048);

                // An optional link to an incident, indexed and declared below with no delete
                // behaviour of its own.
                b.Property<long?>("RunningIncidentId");

                b.Property<DateTime?>("TriggerEndTimestampUtc");

                b.Property<DateTime?>("TriggerStartTimestampUtc");

                b.HasKey("SerializedKey");

                b.HasIndex("RunningIncidentId");

                b.ToTable("temphardwaretriggerstate");
            });

            // TempProtocolConstruct: the server is required and cascades. ProcessId and ThreadId
            // are nullable longs with no relationship declared for them here.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                b.Property<DateTime>("CreatedTimestampUtc");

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

            // TempRequestView: belongs to an environment and cascades with it. The nullable view
            // id on this entity has no relationship declared here, so it is a plain number in this
            // model. IsUsed is a flag.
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

            // The session id here is a string of up to 512 characters, unlike the long foreign key
            // of the same name on GatewayRequest. The two values are not interchangeable.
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

            // This temporary username-to-request-id table belongs to a required server with
            // cascade. Its username property is stored in a column named without the Value suffix.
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

            // The session entity: its session id is a string of up to 512 characters and its Hash
            // up to 32. Its initial-view and process links are both optional and indexed.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime?>("EndTimestampUtc");

                b.Property<string>("Hash")
                    .HasMaxLength(32);

                b.Property<DateTime?>("InitialLoadEndTimestampUtc");

                b.Property<long?>("InitialTableauViewId");

                // IsPopulated is a non-nullable flag, and the same flag appears on the connection,
                // data source, project, site, view and workbook entities below.
                b.Property<bool>("IsPopulated");

                b.Property<DateTime?>("StartTimestampUtc");

                b.Property<int?>("TableauProcessId");

                b.Property<string>("TableauUsernameValue")
                    .HasColumnName("TableauUsername")
                    .HasMaxLength(256);

                b.Property<byte>("Type");

                b.Property<string>("VizQLSessionId")
                    .HasMaxLength(512);

                b.HasKey("Id");

                b.HasIndex("InitialTableauViewId");

                b.HasIndex("TableauProcessId");

                b.ToTable("vizqlsession");
            });

            // A data connection belongs to a required workbook through WorkbookId and cascades
            // with it. AttributesJson is limited to 2048 characters.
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

            // Data source: both ProjectId and the site id are nullable, so a data source can exist
            // without a project or a site. Its identifier and LUID columns are also nullable.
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

            // Process: ServerId is nullable, so a process row can exist without a server. Type is
            // a short and Status a byte, and each must fit its C# type to load.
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

            // Process history: no relationships are declared. ProcessId and PID are plain longs,
            // and the end status and end time may be null.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<int?>("EndStatusCode");

                b.Property<DateTime?>("EndTimestampUtc");

                b.Property<long>("PID");

                b.Property<long>("ProcessId");

                // HasColumnType fixes this column to PostgreSQL text, which has no length limit,
                // instead of the varchar that a max length would produce.
                b.Property<string>("StartArguments")
                    .HasColumnType("text");

                b.Property<string>("StartCommand")
                    .HasMaxLength(2048);

                b.Property<DateTime>("StartTimestampUtc");

                b.HasKey("Id");

                b.ToTable("tableauprocesshistory");
            });

            // Project: SiteId is required and indexed. Hash is limited to 32 characters, and the
            // external id and LUID are nullable.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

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

            // Site: EnvironmentId is required and indexed. ContentUrl may be up to 4000
            // characters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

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

            // View: WorkbookId is required, so every view belongs to one workbook.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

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

            // Workbook: SiteId is required but ProjectId is nullable, so a workbook can belong to
            // a site without a project. Both keys are indexed.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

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

            // User: the password hash is limited to 512 characters and the security stamp to 64.
            // ColorPaletteId is required, so every user references a palette.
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

            // A join entity with its own Id rather than a composite key. The indexes on RoleId and
            // UserId are not unique, so the model does not stop the same user–role pair from being
            // stored twice.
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

            // From here on each entity is revisited to declare its relationships. WithOne("Agent")
            // puts the foreign key on the agent side, and Cascade means deleting a server deletes
            // its agent.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithOne("Agent")
                    .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Deleting a palette cascades to its swatches, which are reachable through the
            // palette's ColorSwatches collection.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                    .WithMany("ColorSwatches")
                    .HasForeignKey("ColorPaletteId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // None of these three optional relationships sets OnDelete, so EF Core's default for
            // optional relationships applies. WithMany() with no argument means the principal
            // exposes no collection of incidents.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                    .WithMany()
                    .HasForeignKey("ServerEnvironmentId");

                // The server link is the second of the three optional incident relationships. It
                // is indexed above.
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany()
                    .HasForeignKey("ServerId");

                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                    .WithMany()
                    .HasForeignKey("TableauProcessId");
            });

            // As an example, deleting one environment cascades to its servers, sites, data queries
            // and temporary view-request rows. Each server then cascades to its agent,
            // backgrounder tasks, gateway requests, performance values, specs, query executions,
            // protocol constructs and username rows. Each site cascades to its projects and
            // workbooks, and each workbook to its views and data connections.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                    .WithMany("Servers")
                    .HasForeignKey("ServerEnvironmentId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Deleting a server removes its backgrounder tasks, which in turn cascade to their
            // extract refreshes through the relationship declared below.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany()
                    .HasForeignKey("ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Both ends cascade, and the incident exposes these rows as ExtractFailureContexts.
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

            // Task is required and cascades, so the chain runs from server to backgrounder task to
            // extract refresh to extract-failure context.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", "Task")
                    .WithMany()
                    .HasForeignKey("TaskId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Only the server link is required and cascades here. The site, view and session links
            // are optional and set no delete behaviour.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany()
                    .HasForeignKey("ServerId")
                    .OnDelete(DeleteBehavior.Cascade);

                // TableauSiteId is nullable, so a request can be stored before its site is known.
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "TableauSite")
                    .WithMany()
                    .HasForeignKey("TableauSiteId");

                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "TableauView")
                    .WithMany()
                    .HasForeignKey("TableauViewId");

                // WithMany("Requests") exposes the session's requests as a collection on the
                // session side.
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                    .WithMany("Requests")
                    .HasForeignKey("VizQLSessionId");
            });

            // The server link is required and cascades. The network-adapter and process links are
            // optional and set no delete behaviour here.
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

            // Specs cascade to their CPUs, which the specs expose as Cpus.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                    .WithMany("Cpus")
                    .HasForeignKey("SystemSpecsId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Specs cascade to their network adapters, which the specs expose as NetworkAdapters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                    .WithMany("NetworkAdapters")
                    .HasForeignKey("SystemSpecsId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Deleting a server deletes its spec rows, and through the two relationships above
            // their CPUs and adapters as well.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany()
                    .HasForeignKey("ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // The incident exposes these rows as SlowQueryContexts. Deleting either the incident
            // or the execution removes the link.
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

            // The incident exposes these rows as SlowViewContexts. Because deleting a server
            // cascades to its gateway requests, it also removes these links.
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

            // The connection link is optional with no delete behaviour set. The environment link
            // is required and cascades.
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

            // The gateway request exposes its executions as DataQueryExecutions. Both that link
            // and the query link are optional, while the server link is required and cascades.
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

            // An optional link to the incident this trigger state refers to. No collection is
            // exposed on the incident side.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "RunningIncident")
                    .WithMany()
                    .HasForeignKey("RunningIncidentId");
            });

            // Protocol-construct rows go with their server when the server is deleted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany()
                    .HasForeignKey("ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // View-request rows go with their environment when the environment is deleted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                    .WithMany()
                    .HasForeignKey("ServerEnvironmentId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // An optional link to a process, with no delete behaviour set here.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                    .WithMany()
                    .HasForeignKey("TableauProcessId");
            });

            // Username rows go with their server when the server is deleted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany()
                    .HasForeignKey("ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Both session links are optional and set no delete behaviour. Neither principal
            // exposes a collection of sessions.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "InitialTableauView")
                    .WithMany()
                    .HasForeignKey("InitialTableauViewId");

                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                    .WithMany()
                    .HasForeignKey("TableauProcessId");
            });

            // Deleting a workbook removes its data connections, which the workbook exposes as
            // DataConnections.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                    .WithMany("DataConnections")
                    .HasForeignKey("WorkbookId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // The project link is optional, and no collection is exposed on the project side.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "Project")
                    .WithMany()
                    .HasForeignKey("ProjectId");

                // No navigation name is given on this side, so the data source has no site
                // property; only the site's DataSources collection exposes the link. The key is
                // nullable and no delete behaviour is set.
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite")
                    .WithMany("DataSources")
                    .HasForeignKey("TableauSiteId");
            });

            // Optional: a process keeps its row when it has no server. The server exposes every
            // process through AllTableauProcesses.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany("AllTableauProcesses")
                    .HasForeignKey("ServerId");
            });

            // Deleting a site removes its projects, which the site exposes as Projects.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                    .WithMany("Projects")
                    .HasForeignKey("SiteId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Deleting an environment removes its sites, and from there their projects, workbooks,
            // views and data connections.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                    .WithMany("Sites")
                    .HasForeignKey("EnvironmentId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Deleting a workbook removes its views, which the workbook exposes as Views.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                    .WithMany("Views")
                    .HasForeignKey("WorkbookId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Both the project and the site expose a Workbooks collection. Only the site link is
            // required and cascades, so a workbook without a project is still reachable through
            // its site.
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

            // Cascade here means deleting a palette also deletes every user that references it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                    .WithMany()
                    .HasForeignKey("ColorPaletteId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Both links are required and cascade, so deleting a role removes its membership rows,
            // and the next relationship does the same for a deleted user.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.UserInRole", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Role", "Role")
                    .WithMany()
                    .HasForeignKey("RoleId")
                    .OnDelete(DeleteBehavior.Cascade);

                // WithMany() with no argument means the user exposes no collection of its role
                // memberships in this model.
                b.HasOne("Tableau.PowerTools.Server.Data.Models.User", "User")
                    .WithMany()
                    .HasForeignKey("UserId")
                    .OnDelete(DeleteBehavior.Cascade);
            });
        }
    }
}
