/*
 * Describes to EF Core and the Npgsql provider the full database model as it stands once this
 * migration has run. BuildTargetModel fills the ModelBuilder it is given in two passes. The first
 * pass sets each entity's columns, key, indexes and table name. The second pass adds the
 * relationships between those entities, so each link names entities and foreign-key properties
 * already declared above. Entities are named by full type-name strings, not CLR types, so this
 * model does not depend on how the classes look today. It is a partial of the migration class
 * whose Up and Down change the schema, and its User entity must agree with the column Up adds.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20170126160647_Add_User_SecurityStamp")]
    partial class Add_User_SecurityStamp
    {
        /// <summary>
        /// Rebuilds the model that holds after Up has run. It only describes the schema and sends
        /// no SQL, so editing it changes nothing in the database by itself. Any change here has to
        /// match what Up and Down actually do to the tables.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // The model-level annotation makes serial columns the default value-generation
            // strategy. Integer keys that carry only ValueGeneratedOnAdd, such as ColorPalette's
            // Id, fall back to it. The ProductVersion annotation is metadata only and shapes no
            // column.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn)
                .HasAnnotation("ProductVersion", "1.1.0-rtm-22752");

            // Agent rows describe one registered agent each. The bool, Guid, DateTime and int
            // properties are non-nullable value types, so their columns are NOT NULL. The Guid Key
            // maps to a PostgreSQL uuid column.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // This Id repeats the serial annotation that the model already sets as the
                    // default. The result is the same: the database assigns the value on insert,
                    // so a new row must not be given its own Id.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<bool>("IsConnected");

                    b.Property<Guid>("Key");

                    b.Property<DateTime>("LastCommunicationTimestampUtc");

                    // IsRequired makes Name non-nullable, and HasMaxLength bounds it at 512
                    // characters. Url below follows the same pattern with a 4000-character bound.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(512);

                    b.Property<DateTime>("RegisteredTimestampUtc");

                    b.Property<int>("ServerId");

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasMaxLength(4000);

                    b.HasKey("Id");

                    // This unique index is what makes the Agent–Server link in the second pass
                    // one-to-one. A second Agent row with an existing ServerId, for example 7,
                    // would break the index and fail on save.
                    b.HasIndex("ServerId")
                        .IsUnique();

                    b.ToTable("agent");
                });

            // ColorPalette holds only an optional Name of up to 512 characters. Swatches point to
            // it through ColorSwatch.ColorPaletteId, and users point to it through
            // User.ColorPaletteId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("colorpalette");
                });

            // ColorSwatch stores Color as a plain int and Index as a byte, so Index only covers 0
            // to 255. No index makes the ColorPaletteId and Index pair unique, so two swatches of
            // one palette may share an Index.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("Color");

                    b.Property<int>("ColorPaletteId");

                    b.Property<byte>("Index");

                    b.HasKey("Id");

                    // This index on the foreign-key column lets lookups by palette, and cascade
                    // deletes from a palette, find their swatch rows without scanning the table.
                    b.HasIndex("ColorPaletteId");

                    b.ToTable("colorswatch");
                });

            // Incident uses a long key, unlike the int keys of the server and environment tables.
            // Its server, environment and process columns are all nullable, so an incident may be
            // tied to any mix of them or to none.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    // ClosedTimestampUtc and EndTimestampUtc are nullable while StartTimestampUtc
                    // is not. A row can therefore be saved with only its start time set, and the
                    // other two filled in later.
                    b.Property<DateTime?>("ClosedTimestampUtc");

                    b.Property<string>("Description")
                        .HasMaxLength(512);

                    // Details has no length limit, unlike Description and Trigger, which are
                    // capped at 512 characters.
                    b.Property<string>("Details");

                    b.Property<DateTime?>("EndTimestampUtc");

                    b.Property<int?>("ServerEnvironmentId");

                    b.Property<int?>("ServerId");

                    // Severity and Type are stored as single bytes, so any value written to them
                    // must fit in 0 to 255.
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

            // The upgrade-history entity keeps a version string with no length limit and a
            // required timestamp. It has no relationships, and it maps to the table name given in
            // ToTable below.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.PTSUpgradeHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("AppVersion");

                    b.Property<DateTime>("TimestampUtc");

                    b.HasKey("Id");

                    b.ToTable("__ptsupgradehistory");
                });

            // Role has an Id and an optional Name of up to 512 characters. Users are linked to
            // roles only through the UserInRole rows further down.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Role", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("role");
                });

            // Server requires a HostName, a Name and a ServerEnvironmentId. The two byte columns
            // hold values in 0 to 255, and Description is optional, up to 2048 characters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<byte>("ColorPaletteIndex");

                    b.Property<byte>("CurrentTableauPlatform");

                    b.Property<string>("Description")
                        .HasMaxLength(2048);

                    b.Property<string>("HostName")
                        .IsRequired()
                        .HasMaxLength(512);

                    // IsPrimary is a plain bool. No unique index or constraint in this model stops
                    // several servers in one environment from all being marked primary.
                    b.Property<bool>("IsPrimary");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(512);

                    b.Property<int>("ServerEnvironmentId");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("server");
                });

            // ServerEnvironment sits at the top of the cascade chains in the second pass. Servers,
            // sites and data-query rows all require an environment and are deleted with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ApiUsername")
                        .HasMaxLength(512);

                    // This property's name ends in Value, but HasColumnName stores it under a
                    // column without that suffix. Renaming the property must keep that column
                    // name, or the model will show a different column. The GatewayRequest and
                    // workbook username and IP columns follow the same pattern.
                    b.Property<decimal>("CurrentTableauVersionValue")
                        .HasColumnName("CurrentTableauVersion");

                    // The byte array maps to a nullable bytea column with no length limit. The
                    // model stores whatever bytes it is handed.
                    b.Property<byte[]>("EncryptedApiPassword");

                    // GatewayUrl is required and bounded at 2048 characters, while Identifier and
                    // Name below are required and bounded at 512.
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

            // BackgrounderTask uses a long key that takes the model-wide serial default. Its start
            // and end timestamps are nullable, so a row can exist before either time is known.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime?>("EndTimestampUtc");

                    // ErrorMessage is nullable and unbounded, so a task with no error simply
                    // leaves it null.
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

            // ExtractFailureIncidentContext joins one Incident to one ExtractRefresh. Both foreign
            // keys are required and, in the second pass, cascade, so the row is removed when
            // either side is deleted.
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

            // ExtractRefresh requires an entity name of up to 256 characters, an int entity type,
            // and a TaskId. TaskId links the row to the BackgrounderTask that ran it.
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

            // GatewayRequest stores one row per request, with timings, sizes, status and
            // addressing. Only ServerId among its links is required. TableauSiteId and
            // VizQLSessionId are nullable and indexed for joins.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("EndTimestampUtc");

                    // HttpMethod is required and capped at 8 characters, so a longer method string
                    // will not fit the column.
                    b.Property<string>("HttpMethod")
                        .IsRequired()
                        .HasMaxLength(8);

                    // Both address properties are raw byte arrays stored under column names
                    // without the Value suffix. They have no length limit, and both are nullable.
                    b.Property<byte[]>("IPAddressValue")
                        .HasColumnName("IPAddress");

                    // This nullable timestamp is the only session-related value on the row that is
                    // not a foreign key.
                    b.Property<DateTime?>("NewestVizQLSessionTimestamp");

                    b.Property<int>("Port");

                    // The request and response content lengths are longs, so sizes above the int
                    // limit of about 2.1 billion bytes still fit.
                    b.Property<long>("RequestContentLength");

                    b.Property<byte>("RequestType");

                    b.Property<int>("ResponseCode");

                    b.Property<long>("ResponseContentLength");

                    b.Property<int>("ServerId");

                    b.Property<DateTime>("StartTimestampUtc");

                    // TableauRequestId uses the same 100-character cap here as in the
                    // data-query-execution, temp-protocol and both temp request entities. Widening
                    // it means changing each of those.
                    b.Property<string>("TableauRequestId")
                        .HasMaxLength(100);

                    b.Property<long?>("TableauSiteId");

                    b.Property<string>("TableauUsernameValue")
                        .HasColumnName("TableauUsername")
                        .HasMaxLength(256);

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasMaxLength(4000);

                    // ViewRequestType is a byte (0 to 255), while VizQLRequestType below is a
                    // short (-32768 to 32767). The two type columns accept different ranges.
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

            // PerformanceValue holds one sample per row. Only ServerId and the timestamp are
            // required. Percentage and ScalarValue are both nullable decimals, so a sample may
            // fill either one, both or neither. The core, adapter and process columns narrow what
            // the sample refers to.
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

            // ServerCpu is one CPU entry of a ServerSystemSpecs row, with clock, core count and
            // name. Its serial key is set explicitly, like the other keys that carry the
            // annotation.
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

            // ServerNetworkAdapter is one adapter entry of a ServerSystemSpecs row. Bandwidth is a
            // long, so values beyond the int range fit.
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

            // ServerSystemSpecs has a non-unique index on ServerId, so a server may have several
            // specs rows. The nullable StartTimestampUtc tells them apart in time when it is set.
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

            // SlowQueryIncidentContext joins an Incident to one data-query execution. Both keys
            // are required longs, and both relationships cascade in the second pass.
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

            // SlowViewIncidentContext joins an Incident to one GatewayRequest. It follows the same
            // shape and cascade rules as the slow-query context above.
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

            // This data-query entity requires a Hash of up to 32 characters and unbounded
            // QueryText. It links to an environment, which is required and cascades, and to a data
            // connection, which is optional.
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

                    // Hash has no index, unique or otherwise, so this model neither speeds up
                    // lookups by hash nor blocks two rows with the same hash.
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

            // A data-query execution row must name a server. The gateway request and the query it
            // ran are both optional, so an execution can be recorded before either is matched.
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

            // This entity's key is a string property, SerializedKey, stored in a column named Id
            // and capped at 2048 characters. HasKey below refers to the property name, not the
            // column name.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.Property<string>("SerializedKey")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Id")
                        .HasMaxLength(2048);

                    // The incident link is nullable. A trigger state with no incident has
                    // RunningIncidentId null.
                    b.Property<long?>("RunningIncidentId");

                    b.Property<DateTime?>("TriggerEndTimestampUtc");

                    b.Property<DateTime?>("TriggerStartTimestampUtc");

                    b.HasKey("SerializedKey");

                    b.HasIndex("RunningIncidentId");

                    b.ToTable("temphardwaretriggerstate");
                });

            // The temp-protocol entity ties to a server through ServerId. ProcessId and ThreadId
            // are nullable longs with no relationship or index, so they are plain values.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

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

            // The temp request-session entity stores VizQLSessionId as a 512-character string.
            // GatewayRequest stores its session link as a long foreign key instead.
            // ServerEnvironmentId here has no relationship and no index.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedTimestampUtc");

                    // IsUsed and CreatedTimestampUtc are plain columns; no index covers either, so
                    // filtering on them scans the table.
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

            // The temp username and request-id entity pairs a username of up to 256 characters,
            // stored in a column without the Value suffix, with a request id for one server. It
            // uses the same IsUsed flag and created timestamp as the entity above.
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

            // The session entity relies on the model-wide serial default for its long key. Its
            // timestamps are all nullable, and IsPopulated is a plain flag. Its process and view
            // links are both optional.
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

            // The data-connection entity requires a WorkbookId. IsDeleted and IsPopulated are
            // ordinary columns. The cascades in the second pass act only when a row is actually
            // deleted, never when a flag is set.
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

            // The data-source entity has optional project and site links. Its owner-username
            // property follows the Value-suffix column mapping used elsewhere.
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

                    // The external numeric id and Guid columns are nullable and unindexed, so the
                    // model does not stop two data-source rows from carrying the same pair.
                    b.Property<long?>("TableauDataSourceId");

                    b.Property<Guid?>("TableauDataSourceLuid");

                    b.Property<long?>("TableauSiteId");

                    b.Property<DateTime?>("UpdatedTimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("TableauSiteId");

                    b.ToTable("tableaudatasource");
                });

            // The process entity uses an int key. Its ServerId is nullable, and in the second pass
            // that link has no cascade.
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

            // The process-history entity declares no relationship in the second pass. Its
            // ProcessId is a long with no index and no foreign-key constraint, while the process
            // entity's key is an int.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("EndStatusCode");

                    b.Property<DateTime?>("EndTimestampUtc");

                    b.Property<long>("PID");

                    b.Property<long>("ProcessId");

                    // StartArguments is given the text column type directly, so it has no length
                    // limit. StartCommand below is capped at 2048 characters.
                    b.Property<string>("StartArguments")
                        .HasColumnType("text");

                    b.Property<string>("StartCommand")
                        .HasMaxLength(2048);

                    b.Property<DateTime>("StartTimestampUtc");

                    b.HasKey("Id");

                    b.ToTable("tableauprocesshistory");
                });

            // The project entity requires a SiteId and uses a Hash of up to 32 characters. Like
            // the other site content, it carries IsDeleted and IsPopulated flags and optional
            // external id and Guid columns.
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

            // The site entity requires an EnvironmentId. Deleting the environment deletes the
            // site, and from there its projects and workbooks.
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

            // The view entity requires a WorkbookId and is deleted with its workbook. The session
            // entity refers to it through an optional link.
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

            // The workbook entity must belong to a site, while its project link is optional. It
            // has the most incoming links of the content tables: views, data connections and the
            // project's Workbooks collection.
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

            // User requires a ColorPaletteId. Its login-provider fields allow up to 2048
            // characters each and PasswordHash up to 512. Username, up to 256 characters, has no
            // unique index in this model.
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

                    // SecurityStamp is the column Up adds: nullable and at most 64 characters.
                    // Keep these two settings matching the AddColumn call in Up.
                    b.Property<string>("SecurityStamp")
                        .HasMaxLength(64);

                    b.Property<string>("Username")
                        .HasMaxLength(256);

                    b.HasKey("Id");

                    b.HasIndex("ColorPaletteId");

                    b.ToTable("user");
                });

            // UserInRole is a join entity with its own Id key. RoleId and UserId have separate
            // non-unique indexes, so nothing here stops the same user and role pair appearing
            // twice.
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

            // From here each block only adds relationships. HasOne names the principal entity and
            // this side's navigation, and WithOne or WithMany names the navigation on the
            // principal, or none when empty.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // In a one-to-one link EF Core cannot infer which side holds the key.
                    // HasForeignKey therefore names Agent as the dependent, and with Cascade,
                    // deleting a server deletes its agent.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithOne("Agent")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    // Deleting a ColorPalette cascades to its ColorSwatch rows through the
                    // ColorSwatches collection.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany("ColorSwatches")
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    // These three links are optional and set no OnDelete, so the provider's
                    // default for optional relationships applies instead of a cascade.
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

            // Deleting an environment cascades to its servers. From each server, the cascades
            // below reach its agent, background tasks, gateway requests, samples, specs, query
            // executions and temp rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany("Servers")
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a server cascades to its BackgrounderTask rows, and through the link below
            // to their ExtractRefresh rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
                {
                    // A context row is reached by two cascade paths: one from Server through
                    // BackgrounderTask and ExtractRefresh, the other from Incident. It is deleted
                    // by whichever comes first.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", "ExtractRefresh")
                        .WithMany()
                        .HasForeignKey("ExtractRefreshId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("ExtractFailureContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    // Each ExtractRefresh must point at an existing BackgrounderTask and is
                    // deleted along with it.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", "Task")
                        .WithMany()
                        .HasForeignKey("TaskId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    // Only the server link cascades here. The site and session links are optional
                    // without OnDelete, so deleting a site or session does not cascade to gateway
                    // requests through these links.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "TableauSite")
                        .WithMany()
                        .HasForeignKey("TableauSiteId");

                    // This is the inverse of the session entity's Requests collection. It is keyed
                    // by the nullable long VizQLSessionId, not the string id stored on the temp
                    // session entity.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                        .WithMany("Requests")
                        .HasForeignKey("VizQLSessionId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    // Samples are removed with their server. The adapter and process links are
                    // optional and do not cascade.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    // ServerCpu is deleted with its specs row, which in turn is deleted with its
                    // server.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("Cpus")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    // ServerNetworkAdapter is deleted with its specs row. It is also the optional
                    // target of PerformanceValue.ServerNetworkAdapterId, which sets no delete
                    // behaviour.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("NetworkAdapters")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    // Deleting a server deletes its specs rows, and through the two links above
                    // their CPU and adapter rows.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
                {
                    // Both links cascade. The query execution is itself deleted with its server,
                    // so a slow-query context also goes when that server is deleted.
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
                    // Both links cascade, and GatewayRequest is deleted with its server, so a
                    // slow-view context goes with either its incident or that server.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", "GatewayRequest")
                        .WithMany()
                        .HasForeignKey("GatewayRequestId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("SlowViewContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    // The connection link is optional and does not cascade, while the environment
                    // link is required and cascades.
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
                    // The gateway-request and query links are optional. Only the server link
                    // cascades, so removing a gateway request does not cascade to its executions
                    // through this link.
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
                    // This optional incident link sets no OnDelete, so deleting an incident does
                    // not cascade to trigger states through it.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "RunningIncident")
                        .WithMany()
                        .HasForeignKey("RunningIncidentId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    // Temp protocol rows are deleted along with their server.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
                {
                    // The temp request-session entity's only relationship is this optional process
                    // link. Its ServerEnvironmentId column stays unlinked.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    // The temp username and request-id rows are deleted along with their server.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
                    // Both session links are optional and do not cascade.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "TableauView")
                        .WithMany()
                        .HasForeignKey("TableauViewId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    // Deleting a workbook cascades to its data connections through the
                    // DataConnections collection.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("DataConnections")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    // The project link is optional and does not cascade.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "Project")
                        .WithMany()
                        .HasForeignKey("ProjectId");

                    // This link names no navigation on the data-source side, only the site's
                    // DataSources collection. It is optional and does not cascade.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite")
                        .WithMany("DataSources")
                        .HasForeignKey("TableauSiteId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    // A process may have no server. Deleting a server does not cascade to its
                    // processes through this AllTableauProcesses link.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("AllTableauProcesses")
                        .HasForeignKey("ServerId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    // Deleting a site cascades to its projects.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Projects")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    // Deleting an environment cascades to its sites, and from there to projects,
                    // workbooks, views and data connections.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany("Sites")
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    // Deleting a workbook cascades to its views.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("Views")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
                {
                    // A workbook is reached two ways. The project link is optional and does not
                    // cascade, while the site link cascades. Deleting a site therefore removes its
                    // workbooks even if some have no project.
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
                    // This link cascades, so deleting a palette deletes every user that refers to
                    // it, and through UserInRole their role links.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.UserInRole", b =>
                {
                    // Both links cascade, so a UserInRole row goes with either its user or its
                    // role.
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
