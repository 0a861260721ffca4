/*
 * Adds a B-tree index on the TableauRequestId column of the PostgreSQL table
 * tableaudataqueryexecution, and records the EF Core model as it stands once that step is applied.
 * Up sends the CREATE INDEX as raw SQL, Down drops the index by name, and BuildTargetModel
 * rebuilds the full set of entities, keys, indexes and relationships as a snapshot. EF Core runs
 * Up or Down when a database is moved forward or back past this migration. It compares the
 * snapshot with the next migration's model to work out later changes. The new index lives only in
 * the SQL and is absent from that snapshot.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Migrations.Postgres;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Binds the migration to PostgresMasterServiceDbContext, so it runs only for that context. The
    /// Migration attribute's ID string orders it among the context's migrations and is the value
    /// written to the history table once Up succeeds. If that ID changed, a database that already
    /// ran Up would treat the migration as new and run Up again, and the CREATE INDEX would then
    /// fail because the index name already exists.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20170112220446_Add_TableauDataQueryExecution_TableauRequestId_Index")]
    public class Add_TableauDataQueryExecution_TableauRequestId_Index : Migration
    {
        /// <summary>
        /// Creates the index with raw SQL instead of the builder's CreateIndex call. The raw
        /// statement spells out the access method, the collation and the FILLFACTOR storage
        /// parameter exactly as PostgreSQL should receive them.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // In the C# verbatim string each doubled quote becomes one double quote, so PostgreSQL
            // receives quoted identifiers. The index name and the mixed-case column
            // TableauRequestId must stay quoted, or PostgreSQL would fold them to lower case and
            // miss the column. The lower-case table name needs no quotes. FILLFACTOR 90 fills leaf
            // pages to 90 percent at build time, leaving about a tenth of each page free for later
            // inserts. Without CONCURRENTLY, the build blocks writes to the table until it
            // finishes.
            migrationBuilder.Sql(@"
CREATE INDEX ""IX_tableaudataqueryexecution_TableauRequestId""
  ON tableaudataqueryexecution
  USING btree
  (""TableauRequestId"" COLLATE pg_catalog.""default"")
  WITH(FILLFACTOR= 90);
");
        }

        /// <summary>
        /// Reverses Up by dropping the index by name alone, with no table or schema passed.
        /// PostgreSQL indexes belong to a schema rather than to a table, so the bare name is
        /// resolved through the search_path.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // This name must match the quoted name in Up character for character, capitals
            // included, because the quoted name keeps its case in the catalog.
            migrationBuilder.DropIndex("IX_tableaudataqueryexecution_TableauRequestId");
        }

        /// <summary>
        /// Describes the whole model after this migration. Entities are named by string, so the
        /// snapshot doesn't bind to the current CLR classes. A first pass declares each entity's
        /// columns, key, indexes and table, and a second pass adds the relationships. Only what is
        /// stated in this method takes part in the model comparison, so the index created in Up
        /// never appears in it.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Model-wide settings. Keys without a strategy annotation of their own fall back to
            // the SerialColumn strategy set here, meaning PostgreSQL serial columns fed by a
            // sequence. ProductVersion records the EF Core version the snapshot was made with.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn)
                .HasAnnotation("ProductVersion", "1.1.0-rtm-22752");

            // Each agent belongs to one server. The unique index on ServerId, together with the
            // WithOne relationship in the second pass, forms the model's only one-to-one link, so
            // a second agent row for the same server is rejected. Name and Url are both required,
            // and Url may be up to 4000 characters.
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

                b.HasIndex("ServerId")
                    .IsUnique();

                b.ToTable("agent");
            });

            // A palette holds only an optional name. Its colors live in colorswatch rows that
            // point back to it through ColorPaletteId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<string>("Name")
                    .HasMaxLength(512);

                b.HasKey("Id");

                b.ToTable("colorpalette");
            });

            // Color is an int, and Index is a byte, so Index holds 0 to 255. Only ColorPaletteId
            // is indexed, and nothing in the model makes Index unique within a palette.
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

            // Incident keys are long serial values. All three links out of an incident, to an
            // environment, a server and a TableauProcess, are nullable, so an incident can exist
            // with any of them unset. StartTimestampUtc is required while ClosedTimestampUtc and
            // EndTimestampUtc are optional. Severity and Type are single bytes, limited to 0 to
            // 255.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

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

            // Maps to a table whose name starts with two underscores. A row holds an AppVersion
            // string with no length limit and a timestamp, and the entity has no relationships.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.PTSUpgradeHistory", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<string>("AppVersion");

                b.Property<DateTime>("TimestampUtc");

                b.HasKey("Id");

                b.ToTable("__ptsupgradehistory");
            });

            // A role holds just a name. Users are attached to roles through userinrole rows, not
            // through a column here.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Role", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<string>("Name")
                    .HasMaxLength(512);

                b.HasKey("Id");

                b.ToTable("role");
            });

            // A server must have a HostName and a Name and must belong to a ServerEnvironment
            // through the non-nullable ServerEnvironmentId. ColorPaletteIndex and
            // CurrentTableauPlatform are bytes, limited to 0 to 255. Many monitoring tables
            // cascade from Server, so deleting one server removes its agent, tasks, gateway
            // requests, performance values, system specs and query executions, along with the rows
            // of two of the temp tables.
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

                b.Property<bool>("IsPrimary");

                b.Property<string>("Name")
                    .IsRequired()
                    .HasMaxLength(512);

                b.Property<int>("ServerEnvironmentId");

                b.HasKey("Id");

                b.HasIndex("ServerEnvironmentId");

                b.ToTable("server");
            });

            // The property CurrentTableauVersionValue is stored in a column named
            // CurrentTableauVersion, so hand-written SQL must use the column name. It is a
            // non-null decimal. GatewayUrl, Identifier and Name are required, while ApiUsername
            // and the EncryptedApiPassword bytes are optional. Deleting an environment cascades to
            // its servers, sites and data queries, and on through everything those rows cascade
            // to.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<string>("ApiUsername")
                    .HasMaxLength(512);

                b.Property<decimal>("CurrentTableauVersionValue")
                    .HasColumnName("CurrentTableauVersion");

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

            // A task row needs a ServerId. Its start and end timestamps are nullable, so a row can
            // be stored before either is known. Status, Type and TableauTaskId are ints, and
            // ErrorMessage has no length limit.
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

            // Link row tying one Incident to one ExtractRefresh. Both foreign keys are required
            // and indexed, and deleting either side removes the link.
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

            // Each refresh points at a BackgrounderTask through the required TaskId, and
            // TableauEntityName is required, at most 256 characters. A server delete reaches these
            // rows in steps: server to task, task to refresh, then refresh to any failure context
            // that names it.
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

            // HttpMethod is required and capped at 8 characters. IPAddressValue and
            // XForwardedForIPAddressValue are byte arrays stored in columns named IPAddress and
            // XForwardedForIPAddress, and TableauUsernameValue is stored in TableauUsername.
            // VizQLSessionId here is a nullable long that refers to VizQLSession.Id, not to that
            // entity's string column of the same name.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("EndTimestampUtc");

                b.Property<string>("HttpMethod")
                    .IsRequired()
                    .HasMaxLength(8);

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

                // Capped at 100 characters, the same cap the TableauRequestId field has in each
                // entity that carries it.
                b.Property<string>("TableauRequestId")
                    .HasMaxLength(100);

                b.Property<long?>("TableauSiteId");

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

            // One row per recorded value. ServerId is required, while the core number, adapter
            // link and process link are nullable. Percentage and ScalarValue are both nullable
            // decimals, so a row may hold either, both or neither. Type is a byte.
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

            // CPU rows hang off a ServerSystemSpecs row through the required SystemSpecsId and are
            // deleted with it. Clock and Cores are ints, and Name has no length limit.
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

            // Follows the same pattern as ServerCpu under ServerSystemSpecs, with Bandwidth as a
            // long. PerformanceValue rows may refer to an adapter through a nullable key that has
            // no cascade recorded.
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

            // Holds Ram as a long and an optional start time. ServerId carries no uniqueness, so
            // one server may have several specs rows, each with its own CPUs and adapters.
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

            // Link row between an Incident and a TableauDataQueryExecution. Both keys are required
            // and indexed, and deleting either side removes the link. Because executions cascade
            // from Server, deleting a server also removes the slow-query links of its executions.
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

            // Same shape as the slow-query link, except the second side is a GatewayRequest
            // instead of a query execution.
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

            // QueryText is required and has no length limit, and Hash is required and capped at 32
            // characters. Neither is declared unique. EnvironmentId is required and cascades from
            // ServerEnvironment, while ConnectionId is optional with no cascade recorded.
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

            // This is the table that Up indexes. The index from Up is missing from the HasIndex
            // calls below, so model comparison neither knows about it nor tries to drop it. An
            // execution must belong to a server, and may belong to a GatewayRequest and to a
            // TableauDataQuery.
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

                // Nullable and not unique, so many executions may share a request id or have none.
                // PostgreSQL B-tree indexes store null entries too, so null rows are also part of
                // the new index.
                b.Property<string>("TableauRequestId")
                    .HasMaxLength(100);

                b.HasKey("Id");

                b.HasIndex("GatewayRequestId");

                b.HasIndex("QueryId");

                b.HasIndex("ServerId");

                b.ToTable("tableaudataqueryexecution");
            });

            // The key is the string property SerializedKey, stored in a column named Id and capped
            // at 2048 characters, so SQL against this table sees Id as text rather than a number.
            // RunningIncidentId optionally points at an Incident.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
            {
                b.Property<string>("SerializedKey")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("Id")
                    .HasMaxLength(2048);

                b.Property<long?>("RunningIncidentId");

                b.Property<DateTime?>("TriggerEndTimestampUtc");

                b.Property<DateTime?>("TriggerStartTimestampUtc");

                b.HasKey("SerializedKey");

                b.HasIndex("RunningIncidentId");

                b.ToTable("temphardwaretriggerstate");
            });

            // Stores data source and protocol attributes together with a TableauRequestId per
            // server. ProcessId and ThreadId are plain nullable longs with no relationship
            // declared, and ServerId is the only indexed or constrained column.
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

            // Pairs a TableauRequestId with a VizQLSessionId string; both are plain columns.
            // ServerEnvironmentId is a required int that the relationship pass never links to
            // ServerEnvironment, so TableauProcessId is the only foreign key in this entity.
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

            // Pairs a request id with a username for each server. As in GatewayRequest and
            // VizQLSession, TableauUsernameValue is stored in the TableauUsername column. ServerId
            // is required and cascades from Server.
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

            // The long Id is the key that GatewayRequest.VizQLSessionId refers to, while the
            // VizQLSessionId property here is a separate string of up to 512 characters. Links to
            // TableauProcess and TableauView are optional.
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

            // Each connection belongs to a workbook through the required WorkbookId and is deleted
            // with it. The IsDeleted and IsPopulated flag pair also appears on data sources,
            // projects, sites, views and workbooks.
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

            // Both foreign keys here, ProjectId and TableauSiteId, are nullable.
            // TableauDataSourceId and TableauDataSourceLuid are plain nullable columns, kept apart
            // from the serial Id key.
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

            // ServerId is nullable and has no cascade recorded; the server's AllTableauProcesses
            // collection is its inverse. Port is an int, Status a byte and Type a short.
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

            // StartArguments is given the text column type explicitly, while StartCommand is
            // capped at 2048. ProcessId and PID are required longs with no relationship declared,
            // so nothing in this model ties a history row to a TableauProcess row.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<int?>("EndStatusCode");

                b.Property<DateTime?>("EndTimestampUtc");

                b.Property<long>("PID");

                b.Property<long>("ProcessId");

                b.Property<string>("StartArguments")
                    .HasColumnType("text");

                b.Property<string>("StartCommand")
                    .HasMaxLength(2048);

                b.Property<DateTime>("StartTimestampUtc");

                b.HasKey("Id");

                b.ToTable("tableauprocesshistory");
            });

            // A project belongs to a site through the required SiteId and is deleted with it.
            // Workbooks and data sources point back at projects only through optional keys with no
            // cascade.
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

            // A site belongs to a ServerEnvironment and cascades from it. Workbooks cascade from
            // the site directly through SiteId, not only through projects, so removing a site
            // removes its workbooks even where ProjectId is null.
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

            // A view belongs to a workbook and is deleted with it. VizQLSession rows refer to a
            // view through a nullable key with no cascade recorded.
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

            // SiteId is required and ProjectId is optional. TableauWorkbookId and
            // TableauWorkbookLuid are plain columns, separate from the serial Id key.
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

            // The three LoginProvider fields are capped at 2048, PasswordHash at 512 and Username
            // at 256. None is required, and Username carries no unique index. ColorPaletteId is
            // required and has the only index.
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

            // Link row with its own int key. RoleId and UserId each have their own index, and no
            // unique constraint spans the pair, so the same user and role can be stored twice.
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

            // Second pass: calling Entity with a name already declared reopens that entity, so
            // these blocks add relationships to the entities configured above. WithOne makes
            // ServerId the dependent key of a one-to-one link, and deleting a server deletes its
            // agent.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithOne("Agent")
                    .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Deleting a palette deletes all its swatches.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                    .WithMany("ColorSwatches")
                    .HasForeignKey("ColorPaletteId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // None of these three nullable keys is given an OnDelete, so the default for optional
            // relationships applies and no cascade happens. An incident is not removed along with
            // the server, environment or process it names.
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

            // This required link carries a ServerEnvironment delete down to that environment's
            // servers.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                    .WithMany("Servers")
                    .HasForeignKey("ServerEnvironmentId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Example of the cascade chain: deleting server 7 removes its backgrounder tasks, each
            // such task removes its extract refreshes, and each refresh removes its
            // extract-failure contexts. The incidents those contexts belonged to stay.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", "Task")
                    .WithMany()
                    .HasForeignKey("TaskId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Only the server link cascades; the site and session links are optional. The session
            // link's inverse is VizQLSession's Requests collection.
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

            // The adapter and process links are optional with no cascade, unlike the required
            // server link.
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

            // Together with the two blocks below, forms the chain from server to specs to hardware
            // rows. Deleting a server cascades through each specs row to every CPU and adapter row
            // under it.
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

            // Deleting the incident or the execution removes this link row, but never the other
            // side.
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

            // The connection link is optional, while the environment link is required and
            // cascades.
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

            // The GatewayRequest and Query links are nullable with no cascade, and the request
            // side fills the request's DataQueryExecutions collection. Only the server link
            // removes executions.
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

            // Optional link to an Incident. Deleting that incident does not cascade to the trigger
            // state row.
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

            // The only relationship in this entity. It is optional, so its ServerEnvironmentId
            // column stays unlinked.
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

            // Both links are optional with no cascade, so a session outlives its process or view
            // under the default rules.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                    .WithMany()
                    .HasForeignKey("TableauProcessId");

                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "TableauView")
                    .WithMany()
                    .HasForeignKey("TableauViewId");
            });

            // Data connections are deleted with their workbook, which fills the workbook's
            // DataConnections collection.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                    .WithMany("DataConnections")
                    .HasForeignKey("WorkbookId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // The site link has no navigation on this side, so only the target type is named; its
            // inverse is the site's DataSources collection.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "Project")
                    .WithMany()
                    .HasForeignKey("ProjectId");

                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite")
                    .WithMany("DataSources")
                    .HasForeignKey("TableauSiteId");
            });

            // An optional server link, with no cascade recorded.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany("AllTableauProcesses")
                    .HasForeignKey("ServerId");
            });

            // Example of the site tree: deleting an environment removes its sites, each site
            // removes its projects and, directly, its workbooks, and each workbook removes its
            // views and data connections.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                    .WithMany("Projects")
                    .HasForeignKey("SiteId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // This required link starts the site tree's cascade from ServerEnvironment.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                    .WithMany("Sites")
                    .HasForeignKey("EnvironmentId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Views are deleted with their workbook.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                    .WithMany("Views")
                    .HasForeignKey("WorkbookId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // The project link is optional with no cascade, while the site link is required and
            // cascades. A workbook is therefore removed by deleting its site, not its project.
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

            // Required and cascading, so deleting a palette deletes each user pointing at it, and
            // through the block below, those users' role links as well.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                    .WithMany()
                    .HasForeignKey("ColorPaletteId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Deleting either a role or a user removes the matching link rows.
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
