/*
 * Adds a non-unique index named IX_vizqlsession_VizQLSessionId on the string column VizQLSessionId
 * of the vizqlsession table, and removes it again when the migration is rolled back. Up and Down
 * act on the same index name and are exact inverses, so after Down the table returns to its
 * earlier shape and its data is untouched. BuildTargetModel sends nothing to the database. It
 * rebuilds the whole model the context is expected to describe once this migration has run, using
 * entity type names held as strings together with annotations. All entity shapes come first and
 * all relationships afterwards, so every principal type is already described when a foreign key
 * refers to it.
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
    /// The DbContext attribute ties this migration to PostgresMasterServiceDbContext, so it is
    /// applied only through that context. The Migration attribute supplies the identifier that EF
    /// Core writes to its migrations history table and sorts on to decide the order of migrations.
    /// The numeric prefix of that identifier is what places this migration after earlier ones.
    /// Changing the identifier moves the migration in that order, and a database that already
    /// recorded the old identifier would treat the renamed one as not yet applied.
    /// </summary>
    [DbContext(typeof (PostgresMasterServiceDbContext))]
    [Migration("20161118203817_Add_Index_VizQLSession_VizQLSessionId")]
    public class Add_Index_VizQLSession_VizQLSessionId : Migration
    {
        /// <summary>
        /// Uses the IX_&lt;table&gt;_&lt;column&gt; naming pattern, and Down depends on that exact
        /// name. A null schema leaves the table unqualified, so PostgreSQL resolves it through the
        /// connection's search path, just like the other tables of this context. Because unique is
        /// false, several rows may hold the same VizQLSessionId value and null values are allowed
        /// too. The index only speeds up lookups on that column, which the target model limits to
        /// 512 characters.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // This targets the text column on vizqlsession, not the numeric VizQLSessionId foreign
            // key on gatewayrequest, which the target model indexes separately.
            migrationBuilder.CreateIndex(
                    name: "IX_vizqlsession_VizQLSessionId",
                    schema: null,
                    table: "vizqlsession",
                    column: "VizQLSessionId",
                    unique: false);
        }

        /// <summary>
        /// Reverses Up by dropping the index by name. The name must stay identical to the one used
        /// in Up, or the rollback fails because no index of that name exists. Dropping an index
        /// removes no rows, so Down can run on a populated table.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropIndex(
                    name: "IX_vizqlsession_VizQLSessionId",
                    schema: null,
                    table: "vizqlsession");
        }

        /// <summary>
        /// Describes the model as it stands after this migration, naming every entity by its fully
        /// qualified type name as a string, so the description does not depend on the entity
        /// classes still existing in their present form. Each Entity call either creates the
        /// builder for that name or reopens an existing one, which is how the relationship section
        /// further down extends entities already described here.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Records the ProductVersion annotation as model metadata; it changes no table or
            // column.
            modelBuilder
                    .HasAnnotation("ProductVersion", "1.0.1");

            // The entity blocks share these rules. ValueGeneratedOnAdd on a numeric Id lets the
            // database assign the key on insert. IsRequired makes a column NOT NULL, and a
            // MaxLength annotation bounds a string column's length. A nullable CLR type such as
            // int? or DateTime? gives a nullable column, while a plain value type gives a NOT NULL
            // column. The lowercase table names passed to ToTable can be written unquoted in
            // PostgreSQL, which folds unquoted identifiers to lowercase, but mixed-case column
            // names such as ServerId still need double quotes in raw SQL.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    b.Property<int>("Id")
                            .ValueGeneratedOnAdd();

                    b.Property<bool>("IsConnected");

                    // A non-nullable Guid, so every agent row carries a value, but no index here
                    // makes it unique.
                    b.Property<Guid>("Key");

                    b.Property<DateTime>("LastCommunicationTimestampUtc");

                    // A required name of up to 512 characters; inserting a null name fails the NOT
                    // NULL constraint.
                    b.Property<string>("Name")
                            .IsRequired()
                            .HasAnnotation("MaxLength", 512);

                    b.Property<DateTime>("RegisteredTimestampUtc");

                    b.Property<int>("ServerId");

                    // The URL is required and may hold up to 4000 characters, the same limit used
                    // for the other URL and content-URL columns in this model.
                    b.Property<string>("Url")
                            .IsRequired()
                            .HasAnnotation("MaxLength", 4000);

                    b.HasKey("Id");

                    // The unique index on ServerId, together with the one-to-one relationship
                    // declared later, lets each server have at most one agent. Inserting a second
                    // agent with the same ServerId fails with a unique violation.
                    b.HasIndex("ServerId")
                            .IsUnique();

                    b.ToTable("agent");
                });

            // A palette holds only an optional name; its swatches point back to it through
            // ColorSwatch.ColorPaletteId.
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

                    // Color is a plain int column. How the colour is packed into it is decided
                    // outside this model.
                    b.Property<int>("Color");

                    b.Property<int>("ColorPaletteId");

                    // A byte holds 0 to 255, so a swatch position must fit in that range. Nothing
                    // here stops two swatches of one palette from sharing the same Index.
                    b.Property<byte>("Index");

                    b.HasKey("Id");

                    // Indexes the foreign key so that loading a palette's swatches, and cascading
                    // deletes from a palette, can find the rows without scanning the table.
                    b.HasIndex("ColorPaletteId");

                    b.ToTable("colorswatch");
                });

            // Incident uses a long key, and its three links to environment, server and process are
            // all nullable. An incident row can therefore exist with any combination of those
            // links missing.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                            .ValueGeneratedOnAdd();

                    // Closed and end timestamps are nullable, so an incident that is still open
                    // keeps them null, while StartTimestampUtc is always required.
                    b.Property<DateTime?>("ClosedTimestampUtc");

                    b.Property<string>("Description")
                            .HasAnnotation("MaxLength", 512);

                    // No MaxLength is set, so Details is an unbounded text column, unlike the
                    // 512-character Description and Trigger.
                    b.Property<string>("Details");

                    b.Property<DateTime?>("EndTimestampUtc");

                    b.Property<int?>("ServerEnvironmentId");

                    b.Property<int?>("ServerId");

                    // Severity and Type are stored as bytes, so any enumeration mapped onto them
                    // must fit in 0 to 255.
                    b.Property<byte>("Severity");

                    b.Property<DateTime>("StartTimestampUtc");

                    b.Property<int?>("TableauProcessId");

                    b.Property<string>("Trigger")
                            .HasAnnotation("MaxLength", 512);

                    b.Property<byte>("Type");

                    b.HasKey("Id");

                    // Each nullable foreign key gets its own index, which serves lookups of
                    // incidents by environment, by server or by process.
                    b.HasIndex("ServerEnvironmentId");

                    b.HasIndex("ServerId");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("incident");
                });

            // A role has only an id and an optional name; users are linked to roles through the
            // userinrole table.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Role", b =>
                {
                    b.Property<int>("Id")
                            .ValueGeneratedOnAdd();

                    b.Property<string>("Name")
                            .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    b.ToTable("role");
                });

            // ColorPaletteIndex is a plain byte, not a foreign key, so no constraint ties it to a
            // palette or a swatch.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.Property<int>("Id")
                            .ValueGeneratedOnAdd();

                    b.Property<byte>("ColorPaletteIndex");

                    b.Property<byte>("CurrentTableauPlatform");

                    b.Property<string>("Description")
                            .HasAnnotation("MaxLength", 2048);

                    // HostName and Name are both required and limited to 512 characters;
                    // Description is optional and may hold up to 2048.
                    b.Property<string>("HostName")
                            .IsRequired()
                            .HasAnnotation("MaxLength", 512);

                    // A plain boolean flag. Nothing in this model limits how many servers of one
                    // environment may have it set.
                    b.Property<bool>("IsPrimary");

                    b.Property<string>("Name")
                            .IsRequired()
                            .HasAnnotation("MaxLength", 512);

                    // A non-nullable int, so every server must belong to an environment. The
                    // relationship declared later deletes the server when its environment is
                    // deleted.
                    b.Property<int>("ServerEnvironmentId");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("server");
                });

            // No index covers Identifier or Name, so nothing here makes either value unique across
            // environments.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
                {
                    b.Property<int>("Id")
                            .ValueGeneratedOnAdd();

                    b.Property<string>("ApiUsername")
                            .HasAnnotation("MaxLength", 512);

                    // The decimal property CurrentTableauVersionValue is stored in a column named
                    // CurrentTableauVersion, the property name without its Value suffix. No
                    // precision is set, so the provider's default decimal mapping applies.
                    b.Property<decimal>("CurrentTableauVersionValue")
                            .HasColumnName("CurrentTableauVersion");

                    // Stored as a nullable byte array with no length limit. The model itself
                    // applies no transformation to the value.
                    b.Property<byte[]>("EncryptedApiPassword");

                    // GatewayUrl is required and allows 2048 characters, half of the 4000 allowed
                    // for the URL columns of other tables.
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

            // A long key suits a table that gains rows for every task seen. Status and Type are
            // ints, and TableauTaskId is a plain int column with no relationship, so no constraint
            // checks it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.Property<long>("Id")
                            .ValueGeneratedOnAdd();

                    // Both timestamps are nullable, so a task row may be stored before it has
                    // started or finished.
                    b.Property<DateTime?>("EndTimestampUtc");

                    // ErrorMessage has no length limit and is nullable.
                    b.Property<string>("ErrorMessage");

                    b.Property<string>("Name")
                            .HasAnnotation("MaxLength", 256);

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

            // Links an incident to an extract refresh through its own surrogate key rather than a
            // composite one. The same pair of ids may therefore appear more than once.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
                {
                    b.Property<long>("Id")
                            .ValueGeneratedOnAdd();

                    b.Property<long>("ExtractRefreshId");

                    b.Property<long>("IncidentId");

                    b.HasKey("Id");

                    // Both foreign keys are indexed, which serves lookups from either side and the
                    // cascades declared later.
                    b.HasIndex("ExtractRefreshId");

                    b.HasIndex("IncidentId");

                    b.ToTable("extractfailureincidentcontext");
                });

            // TaskId is a long that matches BackgrounderTask's long key; the relationship section
            // turns it into a cascading foreign key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.Property<long>("Id")
                            .ValueGeneratedOnAdd();

                    b.Property<long>("TableauEntityId");

                    // TableauEntityName is required with a 256-character limit, while
                    // TableauEntityId and TableauEntityType are plain numbers with no
                    // relationship.
                    b.Property<string>("TableauEntityName")
                            .IsRequired()
                            .HasAnnotation("MaxLength", 256);

                    b.Property<int>("TableauEntityType");

                    b.Property<long>("TaskId");

                    b.HasKey("Id");

                    b.HasIndex("TaskId");

                    b.ToTable("extractrefresh");
                });

            // One row per request. Only ServerId is required, while the site and the session links
            // are nullable.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.Property<long>("Id")
                            .ValueGeneratedOnAdd();

                    b.Property<DateTime>("EndTimestampUtc");

                    // HttpMethod is required and capped at 8 characters; a longer value is
                    // rejected by the column length.
                    b.Property<string>("HttpMethod")
                            .IsRequired()
                            .HasAnnotation("MaxLength", 8);

                    // The IP address is stored as raw bytes in a column named IPAddress. No length
                    // is set, so both 4-byte and 16-byte addresses fit.
                    b.Property<byte[]>("IPAddressValue")
                            .HasColumnName("IPAddress");

                    // Nullable, so a request can be stored without any session timestamp.
                    b.Property<DateTime?>("NewestVizQLSessionTimestamp");

                    b.Property<int>("Port");

                    // Content lengths are longs, so sizes beyond the 2,147,483,647 limit of an int
                    // still fit.
                    b.Property<long>("RequestContentLength");

                    b.Property<byte>("RequestType");

                    b.Property<int>("ResponseCode");

                    b.Property<long>("ResponseContentLength");

                    b.Property<int>("ServerId");

                    b.Property<DateTime>("StartTimestampUtc");

                    // TableauRequestId is limited to 100 characters here and in every other table
                    // that has this column, so the values can be compared across those tables.
                    b.Property<string>("TableauRequestId")
                            .HasAnnotation("MaxLength", 100);

                    b.Property<long?>("TableauSiteId");

                    b.Property<string>("TableauUsernameValue")
                            .HasColumnName("TableauUsername")
                            .HasAnnotation("MaxLength", 256);

                    b.Property<string>("Url")
                            .IsRequired()
                            .HasAnnotation("MaxLength", 4000);

                    b.Property<byte>("ViewRequestType");

                    // VizQLRequestType is a short while RequestType and ViewRequestType are bytes,
                    // so only this one allows values above 255.
                    b.Property<short>("VizQLRequestType");

                    // A nullable long that becomes a foreign key to VizQLSession.Id. It is
                    // unrelated to the string VizQLSessionId column that Up indexes on
                    // vizqlsession.
                    b.Property<long?>("VizQLSessionId");

                    // The X-Forwarded-For address is stored as nullable raw bytes in a column
                    // named XForwardedForIPAddress.
                    b.Property<byte[]>("XForwardedForIPAddressValue")
                            .HasColumnName("XForwardedForIPAddress");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.HasIndex("TableauSiteId");

                    // The numeric session foreign key here already has its own index, separate
                    // from the one Up creates.
                    b.HasIndex("VizQLSessionId");

                    b.ToTable("gatewayrequest");
                });

            // Each performance row links to one server and, optionally, to a network adapter, a
            // process or a CPU core number. Either Percentage or ScalarValue may be null,
            // depending on the kind of sample.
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

                    // Type is a byte, so the kinds of sample it stores must fit in 0 to 255.
                    b.Property<byte>("Type");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.HasIndex("ServerNetworkAdapterId");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("performancevalue");
                });

            // A CPU row belongs to one system-specs row through SystemSpecsId, which is required
            // and cascades later.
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

                    // Bandwidth is a long, so values beyond the int range can be stored.
                    b.Property<long>("Bandwidth");

                    b.Property<string>("Name");

                    b.Property<int>("SystemSpecsId");

                    b.HasKey("Id");

                    b.HasIndex("SystemSpecsId");

                    b.ToTable("servernetworkadapter");
                });

            // The index on ServerId is not unique, so a server may have several system-specs rows,
            // each with an optional start timestamp.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.Property<int>("Id")
                            .ValueGeneratedOnAdd();

                    // Ram is a long, so memory sizes beyond the int range can be stored.
                    b.Property<long>("Ram");

                    b.Property<int>("ServerId");

                    b.Property<DateTime?>("StartTimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("serversystemspecs");
                });

            // Links an incident to one query execution, with a surrogate key and both foreign keys
            // required.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
                {
                    b.Property<long>("Id")
                            .ValueGeneratedOnAdd();

                    b.Property<long>("IncidentId");

                    b.Property<long>("TableauDataQueryExecutionId");

                    b.HasKey("Id");

                    b.HasIndex("IncidentId");

                    b.HasIndex("TableauDataQueryExecutionId");

                    b.ToTable("slowqueryincidentcontext");
                });

            // Links an incident to one gateway request in the same shape as the slow-query
            // context.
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

            // A query row belongs to a required environment and may point to a data connection.
            // Hash is required and capped at 32 characters but has no index, so duplicate hashes
            // are not rejected.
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

                    b.Property<int>("EnvironmentId");

                    b.Property<string>("Hash")
                            .IsRequired()
                            .HasAnnotation("MaxLength", 32);

                    b.Property<string>("ProtocolAttributes")
                            .HasAnnotation("MaxLength", 2048);

                    // QueryText is required and unbounded, so very long query texts fit without
                    // truncation.
                    b.Property<string>("QueryText")
                            .IsRequired();

                    b.HasKey("Id");

                    b.HasIndex("ConnectionId");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableaudataquery");
                });

            // Both GatewayRequestId and QueryId are nullable, so an execution can be stored before
            // it is matched to a request or a query. ServerId is required.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
                {
                    b.Property<long>("Id")
                            .ValueGeneratedOnAdd();

                    b.Property<DateTime>("EndTimestampUtc");

                    b.Property<long?>("GatewayRequestId");

                    b.Property<long?>("QueryId");

                    // ResultCount is a long, allowing counts beyond the int range.
                    b.Property<long>("ResultCount");

                    b.Property<int>("ServerId");

                    b.Property<DateTime>("StartTimestampUtc");

                    b.Property<string>("TableauRequestId")
                            .HasAnnotation("MaxLength", 100);

                    b.HasKey("Id");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("QueryId");

                    b.HasIndex("ServerId");

                    b.ToTable("tableaudataqueryexecution");
                });

            // This is the only entity here whose key is not generated. SerializedKey is a string
            // stored in a column named Id, and the caller must supply it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.Property<string>("SerializedKey")
                            .HasColumnName("Id")
                            .HasAnnotation("MaxLength", 2048);

                    b.Property<long?>("RunningIncidentId");

                    b.Property<DateTime?>("TriggerEndTimestampUtc");

                    b.Property<DateTime?>("TriggerStartTimestampUtc");

                    // With a string key and no ValueGeneratedOnAdd, inserting a row whose
                    // SerializedKey already exists fails with a primary-key violation.
                    b.HasKey("SerializedKey");

                    // RunningIncidentId is nullable, so a trigger state may exist with no incident
                    // attached.
                    b.HasIndex("RunningIncidentId");

                    b.ToTable("temphardwaretriggerstate");
                });

            // ProcessId and ThreadId are nullable longs with no relationship declared, so no
            // foreign key constraint backs them. Only ServerId is linked.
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

                    b.Property<DateTime>("StartTimestampUtc");

                    b.Property<string>("TableauRequestId")
                            .HasAnnotation("MaxLength", 100);

                    b.Property<long?>("ThreadId");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tempprotocolconstruct");
                });

            // The string VizQLSessionId here has the same 512-character limit as the one in
            // vizqlsession, so values can be copied between the two tables unchanged.
            // ServerEnvironmentId is required, but no relationship is declared for it, so it
            // carries no foreign key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
                {
                    b.Property<long>("Id")
                            .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedTimestampUtc");

                    // IsUsed is a plain boolean; nothing in the model removes rows whose flag is
                    // set.
                    b.Property<bool>("IsUsed");

                    b.Property<int>("ServerEnvironmentId");

                    b.Property<int?>("TableauProcessId");

                    b.Property<string>("TableauRequestId")
                            .HasAnnotation("MaxLength", 100);

                    b.Property<DateTime>("TimestampUtc");

                    b.Property<string>("VizQLSessionId")
                            .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("temprequestvizqlsession");
                });

            // A pairing of a username with a request id per server, with the same IsUsed and
            // timestamp columns as the request/session table.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    b.Property<long>("Id")
                            .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedTimestampUtc");

                    b.Property<bool>("IsUsed");

                    b.Property<int>("ServerId");

                    b.Property<string>("TableauRequestId")
                            .HasAnnotation("MaxLength", 100);

                    // The property TableauUsernameValue is stored in a column named
                    // TableauUsername, the same mapping used by GatewayRequest and VizQLSession.
                    b.Property<string>("TableauUsernameValue")
                            .HasColumnName("TableauUsername")
                            .HasAnnotation("MaxLength", 256);

                    b.Property<DateTime>("TimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("temptableauusernametableaurequestid");
                });

            // Process and view links are optional. The string VizQLSessionId column is declared
            // below, and its index in the database comes from this migration's Up.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
                    b.Property<long>("Id")
                            .ValueGeneratedOnAdd();

                    b.Property<DateTime?>("EndTimestampUtc");

                    b.Property<string>("Hash")
                            .HasAnnotation("MaxLength", 32);

                    b.Property<DateTime?>("InitialLoadEndTimestampUtc");

                    // IsPopulated is a required boolean, so every session row stores true or false
                    // explicitly.
                    b.Property<bool>("IsPopulated");

                    b.Property<DateTime?>("StartTimestampUtc");

                    b.Property<int?>("TableauProcessId");

                    b.Property<string>("TableauUsernameValue")
                            .HasColumnName("TableauUsername")
                            .HasAnnotation("MaxLength", 256);

                    b.Property<long?>("TableauViewId");

                    b.Property<byte>("Type");

                    // The column that Up indexes. It is nullable and limited to 512 characters.
                    b.Property<string>("VizQLSessionId")
                            .HasAnnotation("MaxLength", 512);

                    // Only TableauProcessId and TableauViewId get indexes in this block; the
                    // VizQLSessionId index is created by Up.
                    b.HasKey("Id");

                    b.HasIndex("TableauProcessId");

                    b.HasIndex("TableauViewId");

                    b.ToTable("vizqlsession");
                });

            // A connection belongs to a required workbook and is deleted with it. AttributesJson
            // is limited to 2048 characters, so longer JSON is rejected by the column length.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    b.Property<long>("Id")
                            .ValueGeneratedOnAdd();

                    b.Property<string>("AttributesJson")
                            .HasAnnotation("MaxLength", 2048);

                    // ConnectionTypeValue is stored under its own name, since no HasColumnName is
                    // set here.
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

            // Both ProjectId and TableauSiteId are nullable. The site link is declared later
            // without a navigation on this side.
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

                    // OwnerUsernameValue is stored in a column named OwnerUsername, the same
                    // mapping that TableauWorkbook uses.
                    b.Property<string>("OwnerUsernameValue")
                            .HasColumnName("OwnerUsername")
                            .HasAnnotation("MaxLength", 256);

                    b.Property<long?>("ProjectId");

                    b.Property<long?>("TableauDataSourceId");

                    // The nullable Guid and the nullable long id are separate columns, and neither
                    // is unique here.
                    b.Property<Guid?>("TableauDataSourceLuid");

                    b.Property<long?>("TableauSiteId");

                    b.Property<DateTime?>("UpdatedTimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("TableauSiteId");

                    b.ToTable("tableaudatasource");
                });

            // ServerId is nullable, so a process row can exist without a server. Type is a short
            // and Status a byte.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.Property<int>("Id")
                            .ValueGeneratedOnAdd();

                    // IsDeleted is a flag on the row, so a process marked deleted stays in the
                    // table and keeps its foreign keys valid.
                    b.Property<bool>("IsDeleted");

                    b.Property<int>("Port");

                    b.Property<int?>("ServerId");

                    b.Property<byte>("Status");

                    b.Property<short>("Type");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tableauprocess");
                });

            // No relationships are declared for this entity, so ProcessId is a plain long column
            // with no foreign key constraint and no index.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.Property<int>("Id")
                            .ValueGeneratedOnAdd();

                    b.Property<int?>("EndStatusCode");

                    b.Property<DateTime?>("EndTimestampUtc");

                    b.Property<long>("PID");

                    b.Property<long>("ProcessId");

                    // HasColumnType sets the PostgreSQL text type explicitly, so StartArguments
                    // has no length limit, while StartCommand is capped at 2048.
                    b.Property<string>("StartArguments")
                            .HasColumnType("text");

                    b.Property<string>("StartCommand")
                            .HasAnnotation("MaxLength", 2048);

                    b.Property<DateTime>("StartTimestampUtc");

                    b.HasKey("Id");

                    b.ToTable("tableauprocesshistory");
                });

            // A project belongs to a required site and is deleted with it. Its own id columns are
            // nullable and not indexed.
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

            // A site belongs to a required environment through EnvironmentId and is deleted with
            // it.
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

            // A view belongs to a required workbook and is deleted with it.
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

            // A workbook requires a site and may have a project, so it can exist directly under a
            // site with ProjectId null.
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

            // Each user must reference a color palette through a non-nullable ColorPaletteId.
            // Username has no index, so nothing here makes it unique.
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

                    // PasswordHash is nullable and limited to 512 characters, so a user row can
                    // exist without one, for example when only the LoginProvider columns are
                    // filled.
                    b.Property<string>("PasswordHash")
                            .HasAnnotation("MaxLength", 512);

                    b.Property<bool>("RefreshRoles");

                    b.Property<string>("Username")
                            .HasAnnotation("MaxLength", 256);

                    b.HasKey("Id");

                    b.HasIndex("ColorPaletteId");

                    b.ToTable("user");
                });

            // Role membership uses its own surrogate key instead of a composite key. Nothing in
            // this model stops the same user and role pair from appearing twice.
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

            // This second pass reopens entities by name to add relationships. HasOne names the
            // principal type and this side's navigation, and WithOne or WithMany names the inverse
            // navigation, if any. HasForeignKey names the column, and Cascade means deleting the
            // principal also deletes these rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // In a one-to-one relationship either end could hold the key, so HasForeignKey
                    // names Agent as the dependent that carries ServerId. Deleting a server
                    // deletes its agent.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                            .WithOne("Agent")
                            .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                            .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    // Deleting a palette deletes all its swatches through ColorPaletteId.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                            .WithMany("ColorSwatches")
                            .HasForeignKey("ColorPaletteId")
                            .OnDelete(DeleteBehavior.Cascade);
                });

            // None of the three incident links sets OnDelete, and all of them are nullable, so the
            // default behavior for optional relationships applies and an incident is not
            // cascade-deleted with its environment, server or process.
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

            // Cascades fan out from here. Deleting an environment deletes its servers. Each
            // server's agent, backgrounder tasks, gateway requests, performance values, system
            // specs and other server-linked rows with Cascade go with it, and the cpus and network
            // adapters of those system specs go as well.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                            .WithMany("Servers")
                            .HasForeignKey("ServerEnvironmentId")
                            .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    // Chain: deleting a server deletes its backgrounder tasks, then the extract
                    // refreshes whose TaskId points at them, then the extract-failure contexts of
                    // those refreshes.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                            .WithMany()
                            .HasForeignKey("ServerId")
                            .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
                {
                    // A context row is removed when either its extract refresh or its incident is
                    // deleted, since both links cascade.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", "ExtractRefresh")
                            .WithMany()
                            .HasForeignKey("ExtractRefreshId")
                            .OnDelete(DeleteBehavior.Cascade);

                    // ExtractFailureContexts is the incident's collection of these rows; deleting
                    // the incident deletes them.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                            .WithMany("ExtractFailureContexts")
                            .HasForeignKey("IncidentId")
                            .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    // Deleting a backgrounder task deletes every extract refresh that names it in
                    // TaskId.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", "Task")
                            .WithMany()
                            .HasForeignKey("TaskId")
                            .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    // Only the server link cascades. Site and session are optional and set no
                    // delete behavior.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                            .WithMany()
                            .HasForeignKey("ServerId")
                            .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "TableauSite")
                            .WithMany()
                            .HasForeignKey("TableauSiteId");

                    // Links to VizQLSession.Id through the nullable numeric key. The session's
                    // Requests collection is the inverse, and deleting a session does not cascade
                    // to its requests.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                            .WithMany("Requests")
                            .HasForeignKey("VizQLSessionId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    // Deleting a server deletes its performance values. The adapter and process
                    // links set no delete behavior, so they follow the optional default.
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
                    // Deleting a system-specs row deletes its cpus through its Cpus collection.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                            .WithMany("Cpus")
                            .HasForeignKey("SystemSpecsId")
                            .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    // Deleting a system-specs row deletes its network adapters. Performance values
                    // that point at an adapter are handled by their own optional link, which does
                    // not cascade.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
                {
                    // Deleting an incident deletes its slow-query contexts through
                    // SlowQueryContexts.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                            .WithMany("SlowQueryContexts")
                            .HasForeignKey("IncidentId")
                            .OnDelete(DeleteBehavior.Cascade);

                    // Deleting a query execution deletes the slow-query contexts that reference
                    // it.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", "TableauDataQueryExecution")
                            .WithMany()
                            .HasForeignKey("TableauDataQueryExecutionId")
                            .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowViewIncidentContext", b =>
                {
                    // Deleting a gateway request deletes the slow-view contexts that reference it,
                    // and the incident link below cascades in the same way.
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
                    // The connection link is optional with no delete behavior set, so deleting a
                    // connection does not delete its queries.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", "Connection")
                            .WithMany()
                            .HasForeignKey("ConnectionId");

                    // Deleting an environment deletes its queries through EnvironmentId.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                            .WithMany()
                            .HasForeignKey("EnvironmentId")
                            .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
                {
                    // GatewayRequest exposes these rows as DataQueryExecutions. Both this link and
                    // the query link are optional and do not cascade, while the server link does.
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
                    // A trigger state may point at a running incident; that link is optional and
                    // sets no delete behavior.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "RunningIncident")
                            .WithMany()
                            .HasForeignKey("RunningIncidentId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    // Deleting a server deletes its protocol constructs.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                            .WithMany()
                            .HasForeignKey("ServerId")
                            .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
                {
                    // The only relationship of this entity, optional and not cascading; its
                    // ServerEnvironmentId column has none.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                            .WithMany()
                            .HasForeignKey("TableauProcessId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    // Deleting a server deletes its username/request-id rows.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                            .WithMany()
                            .HasForeignKey("ServerId")
                            .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
                    // Both session links are optional and set no delete behavior, so sessions are
                    // not deleted with a process or a view.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                            .WithMany()
                            .HasForeignKey("TableauProcessId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "TableauView")
                            .WithMany()
                            .HasForeignKey("TableauViewId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    // Deleting a workbook deletes its data connections through the DataConnections
                    // collection.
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

                    // No navigation is named on the data-source side, so this relationship is
                    // reachable only through the site's DataSources collection. It is optional and
                    // does not cascade.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite")
                            .WithMany("DataSources")
                            .HasForeignKey("TableauSiteId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    // ServerId is optional, and Server exposes these rows as AllTableauProcesses.
                    // Deleting a server does not cascade to its processes.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                            .WithMany("AllTableauProcesses")
                            .HasForeignKey("ServerId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    // Deleting a site deletes its projects.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                            .WithMany("Projects")
                            .HasForeignKey("SiteId")
                            .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    // Deleting an environment deletes its sites, and through them their projects
                    // and workbooks.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                            .WithMany("Sites")
                            .HasForeignKey("EnvironmentId")
                            .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    // Deleting a workbook deletes its views.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                            .WithMany("Views")
                            .HasForeignKey("WorkbookId")
                            .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
                {
                    // The project link is optional and does not cascade, so deleting a project
                    // leaves its workbooks in place. Deleting the site does delete them through
                    // the required SiteId below.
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
                    // A required link with Cascade, so deleting a palette deletes every user whose
                    // ColorPaletteId points at it.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                            .WithMany()
                            .HasForeignKey("ColorPaletteId")
                            .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.UserInRole", b =>
                {
                    // Deleting either the role or the user deletes the membership rows that
                    // reference it.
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
