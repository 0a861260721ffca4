/*
 * Widens the HttpMethod column of the PostgreSQL table gatewayrequest from an eight-character
 * limit to no length limit, and puts the limit back when the migration is rolled back. Up and Down
 * each issue a single AlterColumn operation, and the column stays NOT NULL in both directions.
 * BuildTargetModel leaves the database alone. It rebuilds the whole entity model as it stands once
 * Up has run: properties, keys, indexes and table names first, then every relationship in a second
 * pass. The GatewayRequest entity in that model declares HttpMethod as required with no maximum
 * length, which matches the column Up produces.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Ties the migration to PostgresMasterServiceDbContext, so only that context's migrator finds
    /// it. The ID string in the Migration attribute fixes its place in the ordered list of
    /// migrations and is the value written to the migrations history table once it has been
    /// applied.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20170505141021_WidenGatewayRequestHttpMethodColumn")]
    public class WidenGatewayRequestHttpMethodColumn : Migration
    {

        /// <summary>
        /// Runs when the database is migrated forward past this migration. It changes only the type
        /// of one existing column and adds, drops or renames nothing.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // No maxLength is passed, so the new column has no limit; under Npgsql an unbounded
            // string maps to text, while oldMaxLength: 8 describes the previous eight-character
            // type. Widening cuts no stored value. After Up, a nine-character value such as
            // PROPPATCH, which the old column rejected, can be stored. nullable: false restates
            // NOT NULL so nulls are still refused.
            migrationBuilder.AlterColumn<string>(
                name: "HttpMethod",
                table: "gatewayrequest",
                nullable: false,
                oldClrType: typeof(string),
                oldMaxLength: 8
            );
        }

        /// <summary>
        /// Runs when the database is rolled back below this migration and undoes exactly what Up
        /// changed: the HttpMethod column alone, with every other table untouched.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Restores the eight-character limit; oldClrType without oldMaxLength describes the
            // unbounded column Up left. PostgreSQL converts existing values with an assignment
            // cast when a column type changes. So if any row holds a HttpMethod longer than 8
            // characters, such as a nine-character PROPPATCH stored after Up, this statement fails
            // rather than truncating the value.
            migrationBuilder.AlterColumn<string>(
                name: "HttpMethod",
                table: "gatewayrequest",
                maxLength: 8,
                nullable: false,
                oldClrType: typeof(string)
            );
        }

        /// <summary>
        /// Fills the migration's target model: the entity model as it stands after Up. EF Core uses
        /// this model description alongside the operations but never runs it as SQL, so editing a
        /// line here changes no table. Keep it in step with Up, as the GatewayRequest block below
        /// does for HttpMethod.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // SerialColumn on the model is the default value-generation strategy for integer keys.
            // Key properties with no annotation of their own, such as the Id of ColorPalette,
            // still fall under it. The ProductVersion annotation records the EF Core version
            // string that produced the model.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn)
                .HasAnnotation("ProductVersion", "1.1.1");

            // Entity types are named by string rather than by CLR type, so the second pass of
            // Entity calls further down can add relationships to types registered here. Agent maps
            // to the agent table with an int key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
            {
                // ValueGeneratedOnAdd leaves the key to the database on insert. The explicit
                // serial annotation repeats the model-wide default set above.
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                b.Property<bool>("IsConnected");

                // Key is a non-nullable Guid, so every agent row carries one. No index or
                // uniqueness rule is declared for it in this model.
                b.Property<Guid>("Key");

                b.Property<DateTime>("LastCommunicationTimestampUtc");

                // Name and Url are both required; Name holds at most 512 characters and Url at
                // most 4000. An insert that breaks either rule is rejected.
                b.Property<string>("Name")
                    .IsRequired()
                    .HasMaxLength(512);

                b.Property<DateTime>("RegisteredTimestampUtc");

                b.Property<int>("ServerId");

                b.Property<string>("Url")
                    .IsRequired()
                    .HasMaxLength(4000);

                b.HasKey("Id");

                // The unique index on ServerId allows at most one agent per server. It backs the
                // one-to-one Agent relationship configured further down, and inserting a second
                // agent for the same server violates the index.
                b.HasIndex("ServerId")
                    .IsUnique();

                b.ToTable("agent");
            });

            // ColorPalette has only an optional Name of up to 512 characters. Swatches and users
            // point to a palette through their ColorPaletteId columns, configured below.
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

                // The CLR byte type limits a swatch's Index to the range 0 to 255.
                b.Property<byte>("Index");

                b.HasKey("Id");

                // A non-unique index on ColorPaletteId, so one palette can own many swatches. It
                // serves the ColorSwatches collection configured in the relationship pass.
                b.HasIndex("ColorPaletteId");

                b.ToTable("colorswatch");
            });

            // DailyAggregate uses a long serial key. All of its totals are non-nullable longs, so
            // each row stores a number for every total, zero included.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                // DateUtc is a plain DateTime. Nothing in the model makes the pair of date and
                // project unique, so two rows with the same date and project are not prevented
                // here.
                b.Property<DateTime>("DateUtc");

                b.Property<long>("TableauProjectId");

                b.Property<long>("TotalExtractDiskSpaceKB");

                b.Property<long>("TotalExtractQueryDurationMilliseconds");

                b.Property<long>("TotalExtractRefreshTaskDurationMilliseconds");

                b.Property<long>("TotalQueryDurationMilliseconds");

                b.Property<long>("TotalViewRequestDurationMilliseconds");

                b.HasKey("Id");

                // Indexes the required project foreign key that the relationship pass ties to the
                // tableauproject table with cascade delete.
                b.HasIndex("TableauProjectId");

                b.ToTable("dailyaggregate");
            });

            // Incident uses a long serial key. ClosedTimestampUtc and EndTimestampUtc are
            // nullable, so an incident row may lack either time, while StartTimestampUtc is always
            // required.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                b.Property<DateTime?>("ClosedTimestampUtc");

                // Description and Trigger are capped at 512 characters. Details has no length
                // limit, so long text belongs there.
                b.Property<string>("Description")
                    .HasMaxLength(512);

                b.Property<string>("Details");

                b.Property<DateTime?>("EndTimestampUtc");

                // ServerEnvironmentId, ServerId and the process id below are all nullable. An
                // incident can be tied to any mix of environment, server and process, or to none
                // of them; each is an optional foreign key set up in the relationship pass.
                b.Property<int?>("ServerEnvironmentId");

                b.Property<int?>("ServerId");

                // Severity and Type are single bytes, giving each a range of 0 to 255.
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

            // An int-keyed table whose name starts with a double underscore. AppVersion has no
            // length limit, and no relationship or index is declared for this entity.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.PTSUpgradeHistory", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<string>("AppVersion");

                b.Property<DateTime>("TimestampUtc");

                b.HasKey("Id");

                b.ToTable("__ptsupgradehistory");
            });

            // Role holds only an optional Name of up to 512 characters. The userinrole table links
            // roles to users.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Role", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<string>("Name")
                    .HasMaxLength(512);

                b.HasKey("Id");

                b.ToTable("role");
            });

            // Server uses an int serial key. HostName and Name are required with 512 characters
            // each, and Description is optional with up to 2048.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                // ColorPaletteIndex and CurrentTableauPlatform are single bytes. ColorPaletteIndex
                // is a plain number, with no relationship to the colorpalette table declared here.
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

                // ServerEnvironmentId is non-nullable, so every server belongs to exactly one
                // environment. The relationship pass makes deleting an environment delete its
                // servers.
                b.Property<int>("ServerEnvironmentId");

                b.HasKey("Id");

                b.HasIndex("ServerEnvironmentId");

                b.ToTable("server");
            });

            // ServerEnvironment has an int key. Servers, sites and other rows below hang off it,
            // most of them through cascading foreign keys.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<string>("ApiUsername")
                    .HasMaxLength(512);

                // The property name ends in Value while HasColumnName keeps the column as
                // CurrentTableauVersion. SQL written against the table must use the column name,
                // and LINQ must use the property name.
                b.Property<decimal>("CurrentTableauVersionValue")
                    .HasColumnName("CurrentTableauVersion");

                // Both password properties are byte arrays, stored as raw bytes (bytea under
                // Npgsql) with no length limit, and either may be null.
                b.Property<byte[]>("EncryptedApiPassword");
                b.Property<byte[]>("EncryptedRepoPassword");

                // GatewayUrl is required with up to 2048 characters. Identifier and Name below are
                // required with up to 512 each.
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

                // RepoPort is a nullable int, so an environment may have no port stored. The other
                // repository fields here are optional strings of up to 512 characters.
                b.Property<int?>("RepoPort");

                b.Property<string>("RepoServer")
                    .HasMaxLength(512);

                b.Property<string>("RepoUsername")
                    .HasMaxLength(512);

                b.HasKey("Id");

                b.ToTable("serverenvironment");
            });

            // BackgrounderTask has a long key. Its start and end timestamps are both nullable, so
            // a task row may exist before either time is known.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime?>("EndTimestampUtc");

                b.Property<string>("ErrorMessage");

                // Name is optional and capped at 256 characters; ErrorMessage above has no limit.
                b.Property<string>("Name")
                    .HasMaxLength(256);

                b.Property<int>("ProcessIndex");

                b.Property<int>("ServerId");

                b.Property<DateTime?>("StartTimestampUtc");

                // Status, TableauTaskId and Type are non-nullable ints stored as given.
                // ProcessIndex above is also a plain int with no relationship.
                b.Property<int>("Status");

                b.Property<int>("TableauTaskId");

                b.Property<int>("Type");

                b.HasKey("Id");

                b.HasIndex("ServerId");

                b.ToTable("backgroundertask");
            });

            // A link row joining one ExtractRefresh to one Incident. Both foreign keys are
            // required and indexed, and the relationship pass cascades deletes from either side.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                // SiteId is nullable, so an extract refresh may exist without a site. TaskId below
                // is required and cascades from backgroundertask.
                b.Property<long?>("SiteId");

                b.Property<long>("TableauEntityId");

                // TableauEntityName is required with up to 256 characters. The entity and site
                // entity ids beside it are plain longs with no relationship declared.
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

            // GatewayRequest is the entity whose table this migration changes. Its block shows the
            // column shape that Up produces.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("EndTimestampUtc");

                // Required with no HasMaxLength, which is the unbounded NOT NULL column that Up
                // creates. Adding a max length here without a matching column change would leave
                // this model out of step with the database.
                b.Property<string>("HttpMethod")
                    .IsRequired();

                // The property holding raw address bytes is IPAddressValue, but the column is
                // named IPAddress. The same pattern maps XForwardedForIPAddressValue to
                // XForwardedForIPAddress below.
                b.Property<byte[]>("IPAddressValue")
                    .HasColumnName("IPAddress");

                // Nullable, unlike the required start and end timestamps of the request.
                b.Property<DateTime?>("NewestVizQLSessionTimestamp");

                b.Property<int>("Port");

                // Request and response content lengths are non-nullable longs, so a size is always
                // stored, zero included.
                b.Property<long>("RequestContentLength");

                b.Property<byte>("RequestType");

                b.Property<int>("ResponseCode");

                b.Property<long>("ResponseContentLength");

                b.Property<int>("ServerId");

                b.Property<DateTime>("StartTimestampUtc");

                // The 100-character cap on TableauRequestId is the same on all six entities in
                // this model that carry that property.
                b.Property<string>("TableauRequestId")
                    .HasMaxLength(100);

                b.Property<long?>("TableauSiteId");

                // The property is TableauUsernameValue and the column is TableauUsername, capped
                // at 256 characters. The same mapping appears on the temporary username table and
                // on VizQLSession.
                b.Property<string>("TableauUsernameValue")
                    .HasMaxLength(256)
                    .HasColumnName("TableauUsername");

                b.Property<long?>("TableauViewId");

                b.Property<string>("Url")
                    .IsRequired()
                    .HasMaxLength(4000);

                b.Property<byte>("ViewRequestType");

                // VizQLRequestType is a short, while RequestType and ViewRequestType above are
                // single bytes.
                b.Property<short>("VizQLRequestType");

                // Here VizQLSessionId is a nullable long foreign key to vizqlsession.Id. On
                // VizQLSession itself and on the temporary session table, a property of that name
                // is a string of up to 512 characters instead.
                b.Property<long?>("VizQLSessionId");

                b.Property<byte[]>("XForwardedForIPAddressValue")
                    .HasColumnName("XForwardedForIPAddress");

                b.HasKey("Id");

                // One non-unique index per foreign key on this entity: ServerId, TableauSiteId,
                // TableauViewId and VizQLSessionId.
                b.HasIndex("ServerId");

                b.HasIndex("TableauSiteId");

                b.HasIndex("TableauViewId");

                b.HasIndex("VizQLSessionId");

                b.ToTable("gatewayrequest");
            });

            // PerformanceValue has a long key. Each row has a required server and timestamp, and
            // every measured figure is optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                // CpuCoreNumber, Percentage and ScalarValue are all nullable, so a row can fill
                // only the value that fits its Type and leave the others null.
                b.Property<int?>("CpuCoreNumber");

                b.Property<decimal?>("Percentage");

                b.Property<decimal?>("ScalarValue");

                b.Property<int>("ServerId");

                // ServerNetworkAdapterId and TableauProcessId are optional foreign keys. Only
                // ServerId is required.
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

            // ServerCpu belongs to a system-specs row through a required SystemSpecsId. Clock and
            // Cores are plain ints, and Name has no length limit.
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

            // ServerNetworkAdapter stores Bandwidth as a long and has an unbounded optional Name.
            // Like ServerCpu, it cascades from its system-specs row.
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

            // ServerSystemSpecs indexes ServerId without uniqueness, so a server may have several
            // spec rows. StartTimestampUtc is nullable.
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

            // A link row from an Incident to one query execution. Both keys are required and
            // indexed, and deleting either side deletes the link.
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

            // A link row from an Incident to one GatewayRequest. It cascades from both, so
            // deleting a gateway request also removes the links that point at it.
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

            // TableauDataQuery requires Hash, capped at 32 characters, and QueryText, which has no
            // limit. ConnectionId is optional and EnvironmentId is required.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                b.Property<long?>("ConnectionId");

                // DataSourceAttributes and ProtocolAttributes have no length limit.
                // DataSourceCaption and DataSourceName are capped at 256 characters.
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

            // TableauDataQueryExecution has optional GatewayRequestId and QueryId keys and a
            // required ServerId. ResultCount is a non-nullable long.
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

            // The key is the string property SerializedKey, stored in a column named Id and capped
            // at 2048 characters. Lookups by key therefore go through that string.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
            {
                b.Property<string>("SerializedKey")
                    .ValueGeneratedOnAdd()
                    .HasMaxLength(2048)
                    .HasColumnName("Id");

                // RunningIncidentId is an optional link to an incident, and both trigger
                // timestamps may be null.
                b.Property<long?>("RunningIncidentId");

                b.Property<DateTime?>("TriggerEndTimestampUtc");

                b.Property<DateTime?>("TriggerStartTimestampUtc");

                b.HasKey("SerializedKey");

                b.HasIndex("RunningIncidentId");

                b.ToTable("temphardwaretriggerstate");
            });

            // TempProtocolConstruct has an int serial key and a required ServerId with cascade
            // delete.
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

                // ProcessId and ThreadId are plain nullable longs. Unlike the process ids
                // elsewhere in this model, ProcessId has no relationship or index here.
                b.Property<long?>("ProcessId");

                b.Property<string>("ProtocolAttributes");

                // ProtocolId and SessionId are capped at 512 characters each. The data source
                // fields below repeat the 256-character caps used on TableauDataQuery.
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

            // TempRequestView carries an IsUsed flag and a required ServerEnvironmentId, and
            // deleting the environment deletes these rows.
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

                // TableauViewId is a nullable long with no relationship or index configured,
                // unlike the same column on GatewayRequest.
                b.Property<long?>("TableauViewId");

                b.Property<DateTime>("TimestampUtc");

                // ViewContentUrl and WorkbookContentUrl share the 4000-character cap of
                // SiteContentUrl above; ViewName is capped at 256.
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

            // TempRequestVizQLSession also carries IsUsed. Its only relationship is an optional
            // one to tableauprocess, and its ServerEnvironmentId has neither a relationship nor an
            // index.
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

                // A string session id of up to 512 characters, not the long foreign key that
                // GatewayRequest uses under the same name.
                b.Property<string>("VizQLSessionId")
                    .HasMaxLength(512);

                b.HasKey("Id");

                b.HasIndex("TableauProcessId");

                b.ToTable("temprequestvizqlsession");
            });

            // TempTableauUsernameTableauRequestId pairs a username with a request id. It has a
            // required ServerId with cascade delete and an IsUsed flag.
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
                    .HasMaxLength(256)
                    .HasColumnName("TableauUsername");

                b.Property<DateTime>("TimestampUtc");

                b.HasKey("Id");

                b.HasIndex("ServerId");

                b.ToTable("temptableauusernametableaurequestid");
            });

            // VizQLSession has a long key and four foreign keys: a required environment and three
            // optional links to a view, a parent session and a process.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime?>("EndTimestampUtc");

                b.Property<int>("EnvironmentId");

                // Hash is optional here with up to 32 characters, unlike the required Hash on
                // TableauDataQuery.
                b.Property<string>("Hash")
                    .HasMaxLength(32);

                b.Property<DateTime?>("InitialLoadEndTimestampUtc");

                b.Property<long?>("InitialTableauViewId");

                b.Property<bool>("IsPopulated");

                // A nullable foreign key back into vizqlsession itself, so a session can point to
                // another session as its parent or to none.
                b.Property<long?>("ParentVizQLSessionId");

                b.Property<DateTime?>("StartTimestampUtc");

                b.Property<int?>("TableauProcessId");

                b.Property<string>("TableauUsernameValue")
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

            // TableauDataConnection belongs to a workbook through a required WorkbookId and is
            // deleted along with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                // AttributesJson is capped at 2048 characters, and ConnectionTypeValue at 512.
                b.Property<string>("AttributesJson")
                    .HasMaxLength(2048);

                b.Property<string>("ConnectionTypeValue")
                    .HasMaxLength(512);

                // IsDeleted and IsPopulated are non-nullable flags. The same pair appears on data
                // source, project, site, view and workbook.
                b.Property<bool>("IsDeleted");

                b.Property<bool>("IsPopulated");

                b.Property<string>("Name")
                    .HasMaxLength(256);

                b.Property<long>("WorkbookId");

                b.HasKey("Id");

                b.HasIndex("WorkbookId");

                b.ToTable("tableaudataconnection");
            });

            // TableauDataSource requires a site and may have a project. Both its int id and its
            // Guid id from the source system are nullable.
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

                // OwnerUsernameValue maps to the column OwnerUsername with a 256-character cap;
                // TableauWorkbook uses the same mapping.
                b.Property<string>("OwnerUsernameValue")
                    .HasMaxLength(256)
                    .HasColumnName("OwnerUsername");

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

            // TableauProcess stores Status as a byte and Type as a short. Its ServerId is required
            // and cascades from server.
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

            // TableauProcessHistory is int-keyed and cascades from its process through ProcessId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<int?>("EndStatusCode");

                b.Property<DateTime?>("EndTimestampUtc");

                // PID and ParentPID are non-nullable longs. EndStatusCode and EndTimestampUtc
                // above may be null.
                b.Property<long>("PID");

                b.Property<long>("ParentPID");

                b.Property<int>("ProcessId");

                // StartArguments is pinned to the PostgreSQL text type with HasColumnType.
                // StartCommand below is capped at 2048 characters.
                b.Property<string>("StartArguments")
                    .HasColumnType("text");

                b.Property<string>("StartCommand")
                    .HasMaxLength(2048);

                b.Property<DateTime>("StartTimestampUtc");

                b.HasKey("Id");

                b.HasIndex("ProcessId");

                b.ToTable("tableauprocesshistory");
            });

            // TableauProject requires a site and stores an optional int id and Guid id. Hash is
            // capped at 32 characters and Name at 256.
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

                b.Property<int?>("TableauProjectId");

                b.Property<Guid?>("TableauProjectLuid");

                b.HasKey("Id");

                b.HasIndex("SiteId");

                b.ToTable("tableauproject");
            });

            // TableauSite requires an environment. ContentUrl is capped at 4000 characters, and
            // its int id and Guid id are both optional.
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

                b.Property<int?>("TableauSiteId");

                b.Property<Guid?>("TableauSiteLuid");

                b.HasKey("Id");

                b.HasIndex("EnvironmentId");

                b.ToTable("tableausite");
            });

            // TableauView requires a workbook, and deleting the workbook deletes its views. Its
            // ids from the source system are nullable.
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

                b.Property<int?>("TableauViewId");

                b.Property<Guid?>("TableauViewLuid");

                b.Property<long>("WorkbookId");

                b.HasKey("Id");

                b.HasIndex("WorkbookId");

                b.ToTable("tableauview");
            });

            // TableauWorkbook requires a site and may have a project. Its ids and timestamps from
            // the source system are nullable.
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
                    .HasMaxLength(256)
                    .HasColumnName("OwnerUsername");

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

            // User is int-keyed. PasswordHash is capped at 512 characters, SecurityStamp at 64 and
            // Username at 256, and all three may be null.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                // ColorPaletteId is required, so every user must reference an existing palette.
                b.Property<int>("ColorPaletteId");

                // The three login-provider strings are each capped at 2048 characters and
                // optional.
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

            // UserInRole links a user to a role through two required keys. The model has only
            // separate non-unique indexes on RoleId and UserId, so it does not itself stop the
            // same pair from being stored twice.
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

            // Relationship pass. The foreign key sits on Agent, and with the unique ServerId index
            // this is one-to-one. Cascade means deleting a server deletes its agent.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithOne("Agent")
                    .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Each swatch belongs to one palette, reachable from the palette's ColorSwatches
            // collection. Deleting the palette deletes its swatches.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                    .WithMany("ColorSwatches")
                    .HasForeignKey("ColorPaletteId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // WithMany() with no argument gives the project no collection pointing back. Deleting
            // a project still cascades to its daily aggregates.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "TableauProject")
                    .WithMany()
                    .HasForeignKey("TableauProjectId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // All three incident links are optional and no delete behavior is written. The model's
            // default for optional relationships therefore applies, not cascade.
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

            // Deleting an environment cascades to its servers and, through them, further. For
            // example, removing one environment removes its servers, then each server's agent,
            // processes and their history rows, along with monitoring rows that cascade from
            // server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                    .WithMany("Servers")
                    .HasForeignKey("ServerEnvironmentId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // BackgrounderTask rows go with their server. Extract refreshes cascade from the task,
            // and extract failure links cascade from those refreshes.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany()
                    .HasForeignKey("ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Both sides cascade. The Incident side is exposed as the ExtractFailureContexts
            // collection, and the refresh side has no collection back.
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

            // The site link is optional with no delete behavior written, while the task link is
            // required and cascades.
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

            // Only the server link cascades. The site, view and VizQL session links are optional,
            // and the session side exposes them as its Requests collection.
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

            // Deleting a server deletes its performance values. The adapter and process links are
            // optional and carry no written delete behavior.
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

            // CPUs belong to a specs row through its Cpus collection, and they are deleted with
            // it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                    .WithMany("Cpus")
                    .HasForeignKey("SystemSpecsId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Network adapters belong to a specs row through its NetworkAdapters collection and
            // are deleted with it. PerformanceValue refers to adapters only through its optional
            // link.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                    .WithMany("NetworkAdapters")
                    .HasForeignKey("SystemSpecsId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Specs rows cascade from server, so deleting a server removes its specs, CPUs and
            // adapters in turn.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany()
                    .HasForeignKey("ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // The incident side is the SlowQueryContexts collection, and deleting the query
            // execution also deletes the link.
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

            // The incident side is the SlowViewContexts collection. Deleting a gateway request
            // cascades to these links, and deleting a server cascades to the gateway requests
            // themselves.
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

            // The connection link is optional with no delete behavior written. The environment
            // link is required and cascades.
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

            // GatewayRequest exposes its executions as DataQueryExecutions. The request and query
            // links are optional, and only the server link cascades.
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

            // An optional link to the incident currently running for this trigger state, with no
            // delete behavior written.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "RunningIncident")
                    .WithMany()
                    .HasForeignKey("RunningIncidentId");
            });

            // Temporary protocol rows are deleted with their server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany()
                    .HasForeignKey("ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Temporary view rows are deleted with their environment.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                    .WithMany()
                    .HasForeignKey("ServerEnvironmentId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // The process link is optional and has no written delete behavior.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                    .WithMany()
                    .HasForeignKey("TableauProcessId");
            });

            // Temporary username rows are deleted with their server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany()
                    .HasForeignKey("ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Only the environment link cascades. The view, parent-session and process links are
            // optional with no written delete behavior.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                    .WithMany()
                    .HasForeignKey("EnvironmentId")
                    .OnDelete(DeleteBehavior.Cascade);

                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "InitialTableauView")
                    .WithMany()
                    .HasForeignKey("InitialTableauViewId");

                // A self-reference with no collection back, so a parent session does not list its
                // children in the model.
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "ParentVizQLSession")
                    .WithMany()
                    .HasForeignKey("ParentVizQLSessionId");

                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                    .WithMany()
                    .HasForeignKey("TableauProcessId");
            });

            // Workbook exposes its connections as DataConnections, and they are deleted with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                    .WithMany("DataConnections")
                    .HasForeignKey("WorkbookId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // The project link is optional. The site link is required, cascades, and shows up as
            // the site's DataSources collection.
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

            // Server exposes its processes as AllTableauProcesses. Deleting the server deletes
            // them, and their history rows cascade in turn.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany("AllTableauProcesses")
                    .HasForeignKey("ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // History rows are deleted together with their process.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "Process")
                    .WithMany()
                    .HasForeignKey("ProcessId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Site exposes Projects, and deleting a site deletes its projects along with their
            // daily aggregates.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                    .WithMany("Projects")
                    .HasForeignKey("SiteId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Environment exposes Sites, so deleting an environment also removes its sites and
            // everything that cascades from them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                    .WithMany("Sites")
                    .HasForeignKey("EnvironmentId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Workbook exposes Views, and views are deleted with their workbook.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                    .WithMany("Views")
                    .HasForeignKey("WorkbookId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // A workbook is reachable from both its site and its project, and both sides expose a
            // Workbooks collection. Only the site link is required and cascades; the project link
            // is optional with no written delete behavior.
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

            // The required palette link cascades, so deleting a palette deletes every user that
            // references it and then, through UserInRole, their role links.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                    .WithMany()
                    .HasForeignKey("ColorPaletteId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Both links are required and cascade. Deleting either a role or a user removes the
            // matching link rows.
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
