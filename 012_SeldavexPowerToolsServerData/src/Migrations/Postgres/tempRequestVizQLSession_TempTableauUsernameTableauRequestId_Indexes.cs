/*
 * Adds a two-column index on CreatedTimestampUtc and IsUsed to the
 * temptableauusernametableaurequestid and temprequestvizqlsession tables of the PostgreSQL
 * database, marks each as its table's clustering index, and can drop both again. Entity Framework
 * Core calls Up when it applies the migration and Down when it reverts it; BuildTargetModel
 * describes the whole entity model as it stands after this step, and the tooling compares against
 * it when it generates the next migration. Up's steps must stay in order, because each SQL
 * statement names an index created just before it. The index names are repeated as literal text in
 * Up and Down and must stay identical in both.
 */
using Seldavex.PowerTools.Server.Data.Postgres;
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Ties the migration to PostgresMasterServiceDbContext, so the EF Core tools list and apply it
    /// only for that context's database.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20161116161342_tempRequestVizQLSession_TempTableauUsernameTableauRequestId_Indexes")]
    public class tempRequestVizQLSession_TempTableauUsernameTableauRequestId_Indexes : Migration
    {
        /// <summary>
        /// Queues four operations in this order: the index on temptableauusernametableaurequestid,
        /// its CLUSTER ON, the index on temprequestvizqlsession, and its CLUSTER ON. Each ALTER
        /// TABLE names an index that must already exist, so moving a CreateIndex below its Sql line
        /// makes that statement fail when the migration is applied. Neither index is unique, so
        /// many rows may share the same (CreatedTimestampUtc, IsUsed) pair.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Creates an ordinary B-tree index with CreatedTimestampUtc first and IsUsed second.
            // Lookups or range scans on CreatedTimestampUtc, optionally narrowed by IsUsed, can
            // use it, but a filter on IsUsed alone cannot seek through it. The name is exactly 63
            // characters (3 + 35 + 1 + 19 + 1 + 4), which is PostgreSQL's identifier limit. A
            // longer name would be cut to 63, and the CLUSTER ON and DropIndex calls would then
            // have to use the cut text.
            migrationBuilder.CreateIndex("ix_temptableauusernametableaurequestid_createdtimestamputc_isus", "temptableauusernametableaurequestid", new string[] { "CreatedTimestampUtc", "IsUsed" });
            // CLUSTER ON only records this index as the default for later CLUSTER commands on the
            // table. It does not reorder existing rows and does not keep new rows in index order,
            // so rows are physically sorted only when CLUSTER is actually run. The table name is
            // quoted and the index name is not. PostgreSQL folds an unquoted name to lower case,
            // which still matches here because the name is already all lower case.
            migrationBuilder.Sql("ALTER TABLE \"temptableauusernametableaurequestid\" CLUSTER ON ix_temptableauusernametableaurequestid_createdtimestamputc_isus;");
            // Creates the same two-column index on the VizQL session table. Its name is 53
            // characters (3 + 23 + 1 + 19 + 1 + 6), below the 63 limit, so it keeps the full
            // isused ending where the first index name ends in isus.
            migrationBuilder.CreateIndex("ix_temprequestvizqlsession_createdtimestamputc_isused", "temprequestvizqlsession", new string[] { "CreatedTimestampUtc", "IsUsed" });
            // Marks the second index as the clustering index of temprequestvizqlsession. As with
            // the first table, rows are reordered only by a later CLUSTER run. A table carries at
            // most one such mark, so marking another index later replaces this one.
            migrationBuilder.Sql("ALTER TABLE \"temprequestvizqlsession\" CLUSTER ON ix_temprequestvizqlsession_createdtimestamputc_isused;");
        }

        /// <summary>
        /// Reverts Up by dropping both indexes. No statement undoes CLUSTER ON, because PostgreSQL
        /// stores the clustering mark with the index and dropping the index removes the mark as
        /// well. Any row order left behind by an earlier CLUSTER run stays as it is.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The name must match the Up call character for character, including the isus ending;
            // otherwise the drop targets an index that does not exist.
            migrationBuilder.DropIndex("ix_temptableauusernametableaurequestid_createdtimestamputc_isus", "temptableauusernametableaurequestid");
            // Does not depend on the first drop, so the two lines can run in either order and
            // leave the same result.
            migrationBuilder.DropIndex("ix_temprequestvizqlsession_createdtimestamputc_isused", "temprequestvizqlsession");
        }

        /// <summary>
        /// Describes the complete model after this migration, not just the change it makes. Each
        /// entity is declared first with its columns, key, indexes and table, and the relationships
        /// follow in a second pass. Entities are named by string, so this code compiles whether or
        /// not a class with that name exists. Nothing here runs against the database, so editing
        /// this method changes no table.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Stores the EF Core version string as model metadata only; it affects no column, key
            // or relationship.
            modelBuilder
                .HasAnnotation("ProductVersion", "1.0.1");

            // Each entity block lists its scalar properties, key, indexes and table name. The
            // foreign-key relationships for the same entity are declared again in the second pass
            // further down, so a change to one entity means checking both of its blocks.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
            {
                // ValueGeneratedOnAdd on the key means the database assigns Id on insert and EF
                // reads it back. Every generated key below follows the same pattern. Entities with
                // a long key instead of an int raise the ceiling from 2,147,483,647 to
                // 9,223,372,036,854,775,807.
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<bool>("IsConnected");

                b.Property<Guid>("Key");

                b.Property<DateTime>("LastCommunicationTimestampUtc");

                // IsRequired makes Name non-nullable, and the MaxLength annotation caps it at 512
                // characters. Url below follows the same pattern with a 4000 cap. String
                // properties without IsRequired, such as ColorPalette.Name, accept null.
                b.Property<string>("Name")
                    .IsRequired()
                    .HasAnnotation("MaxLength", 512);

                b.Property<DateTime>("RegisteredTimestampUtc");

                b.Property<int>("ServerId");

                b.Property<string>("Url")
                    .IsRequired()
                    .HasAnnotation("MaxLength", 4000);

                b.HasKey("Id");

                // Together with the WithOne relationship declared later, this unique index on
                // ServerId lets a Server have at most one Agent. A second agent row for the same
                // server violates the index.
                b.HasIndex("ServerId")
                    .IsUnique();

                b.ToTable("agent");
            });

            // ColorSwatch rows belong to a palette through ColorPaletteId, and User rows point to
            // a palette the same way. Both relationships are declared with cascade further down,
            // so deleting a palette also deletes its swatches and every user that references it.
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

                // Index is a byte, so its values range from 0 to 255. ColorPaletteId has a plain,
                // non-unique index of its own.
                b.Property<byte>("Index");

                b.HasKey("Id");

                b.HasIndex("ColorPaletteId");

                b.ToTable("colorswatch");
            });

            // Incidents use a long key and have three optional links: environment, server and
            // Tableau process. Each link column is nullable, so an incident can be tied to any of
            // them or to none. StartTimestampUtc is required, while ClosedTimestampUtc and
            // EndTimestampUtc may be null.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime?>("ClosedTimestampUtc");

                b.Property<string>("Description")
                    .HasAnnotation("MaxLength", 512);

                b.Property<string>("Details");

                b.Property<DateTime?>("EndTimestampUtc");

                b.Property<int?>("ServerEnvironmentId");

                b.Property<int?>("ServerId");

                // Severity and Type are stored as single bytes, so any code mapped onto them must
                // fit in 0–255.
                b.Property<byte>("Severity");

                b.Property<DateTime>("StartTimestampUtc");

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

            // Each Server belongs to one ServerEnvironment through a required, cascading key, and
            // most monitoring rows hang off it. Deleting a server cascades to its agent,
            // backgrounder tasks, gateway requests, performance values, system specs, data query
            // executions, protocol constructs and username/request-id rows. Incidents and Tableau
            // processes link to a server only optionally, with no cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                // ColorPaletteIndex is a plain byte with no relationship to ColorPalette, so no
                // foreign key checks its value.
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

            // ServerEnvironment sits at the top of the hierarchy. Servers, Tableau sites and
            // TableauDataQuery rows depend on it with cascade. For example, deleting an
            // environment removes its sites; each site's projects and workbooks go with the site,
            // and each workbook's views and data connections go with the workbook.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<string>("ApiUsername")
                    .HasAnnotation("MaxLength", 512);

                // HasColumnName maps the property CurrentTableauVersionValue to the column
                // CurrentTableauVersion. Raw SQL must use the column name, while LINQ queries use
                // the property name. No precision is declared for this decimal.
                b.Property<decimal>("CurrentTableauVersionValue")
                    .HasColumnName("CurrentTableauVersion");

                // A byte array with no length limit and no IsRequired, so the column accepts null
                // and values of any length.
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

            // Only ServerId is a foreign key here. Status, Type, ProcessIndex and TableauTaskId
            // are plain ints with no relationships, and both timestamps are nullable.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime?>("EndTimestampUtc");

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

            // Links one Incident to one ExtractRefresh. Both keys are required and both
            // relationships cascade, so this row is deleted when either side is deleted. The row
            // has its own generated long Id as its key.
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

            // TaskId points to BackgrounderTask with cascade. Combined with the task's cascade
            // from Server, deleting a server removes its tasks, then their extract refreshes, then
            // the extract-failure contexts that reference those refreshes.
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

            // GatewayRequest requires a server, whose delete cascades to it. It may also point to
            // a Tableau site and a VizQL session, with no cascade declared for either.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("EndTimestampUtc");

                // HttpMethod is required and limited to 8 characters.
                b.Property<string>("HttpMethod")
                    .IsRequired()
                    .HasAnnotation("MaxLength", 8);

                // Addresses are stored as raw bytes, not text, in the IPAddress column.
                // XForwardedForIPAddressValue below does the same under XForwardedForIPAddress,
                // and both columns accept null.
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

                // TableauRequestId is capped at 100 characters here and in
                // TableauDataQueryExecution, TempProtocolConstruct, TempRequestVizQLSession and
                // TempTableauUsernameTableauRequestId, so values compared across those tables
                // share one limit.
                b.Property<string>("TableauRequestId")
                    .HasAnnotation("MaxLength", 100);

                b.Property<long?>("TableauSiteId");

                // The property TableauUsernameValue maps to the column TableauUsername with a
                // 256-character cap. VizQLSession and TempTableauUsernameTableauRequestId map it
                // the same way.
                b.Property<string>("TableauUsernameValue")
                    .HasColumnName("TableauUsername")
                    .HasAnnotation("MaxLength", 256);

                b.Property<string>("Url")
                    .IsRequired()
                    .HasAnnotation("MaxLength", 4000);

                b.Property<byte>("ViewRequestType");

                b.Property<short>("VizQLRequestType");

                // This long value is the foreign key to VizQLSession.Id. It is not VizQLSession's
                // own string VizQLSessionId column, so the same name holds different things in the
                // two tables.
                b.Property<long?>("VizQLSessionId");

                b.Property<byte[]>("XForwardedForIPAddressValue")
                    .HasColumnName("XForwardedForIPAddress");

                b.HasKey("Id");

                b.HasIndex("ServerId");

                b.HasIndex("TableauSiteId");

                b.HasIndex("VizQLSessionId");

                b.ToTable("gatewayrequest");
            });

            // Each sample belongs to a server, which it is deleted with, and may also point to a
            // network adapter or a Tableau process. CpuCoreNumber, Percentage and ScalarValue are
            // all nullable, and the model requires none of them.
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

            // ServerCpu and ServerNetworkAdapter rows belong to a ServerSystemSpecs row through a
            // required, cascading SystemSpecsId, and the specs row belongs to a Server the same
            // way. Deleting a server therefore removes its specs, CPUs and adapters.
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

            // A server can have several specs rows, because ServerId has a plain, non-unique
            // index. StartTimestampUtc may be null.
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

            // Links an Incident to a TableauDataQueryExecution. Both keys are required and
            // cascade, so this row is deleted when either its incident or its execution is
            // deleted.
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

            // Links an Incident to a GatewayRequest, with both sides required and cascading. A
            // server delete reaches these rows through its gateway requests.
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

            // EnvironmentId is required and cascades from ServerEnvironment, while ConnectionId is
            // optional with no cascade. Hash is required and at most 32 characters; QueryText is
            // required and has no length cap.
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

                b.Property<string>("QueryText")
                    .IsRequired();

                b.HasKey("Id");

                b.HasIndex("ConnectionId");

                b.HasIndex("EnvironmentId");

                b.ToTable("tableaudataquery");
            });

            // Ties one query run to a server through a required, cascading key. It may also link
            // to the GatewayRequest and the TableauDataQuery it belongs to; if either link is
            // null, the row still stands. Both timestamps are non-nullable.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("EndTimestampUtc");

                b.Property<long?>("GatewayRequestId");

                b.Property<long?>("QueryId");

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

            // Keyed by a string instead of a generated number. The property SerializedKey is
            // stored in the column Id, up to 2048 characters. Because HasKey below makes it the
            // primary key, every row needs a distinct value supplied by the caller.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
            {
                b.Property<string>("SerializedKey")
                    .HasColumnName("Id")
                    .HasAnnotation("MaxLength", 2048);

                // Optional link to an Incident, with no cascade declared.
                b.Property<long?>("RunningIncidentId");

                b.Property<DateTime?>("TriggerEndTimestampUtc");

                b.Property<DateTime?>("TriggerStartTimestampUtc");

                b.HasKey("SerializedKey");

                b.HasIndex("RunningIncidentId");

                b.ToTable("temphardwaretriggerstate");
            });

            // Uses an int key and a required ServerId that cascades from Server. ProcessId and
            // ThreadId are nullable longs with no relationship declared.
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

            // One of the two tables that Up indexes. CreatedTimestampUtc and IsUsed are both
            // non-nullable, so every row has an entry in the new (CreatedTimestampUtc, IsUsed)
            // index.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("CreatedTimestampUtc");

                b.Property<bool>("IsUsed");

                // ServerEnvironmentId is a required int, but no relationship is declared for it,
                // so the model places no foreign key on it. Only TableauProcessId links to another
                // table.
                b.Property<int>("ServerEnvironmentId");

                b.Property<int?>("TableauProcessId");

                b.Property<string>("TableauRequestId")
                    .HasAnnotation("MaxLength", 100);

                b.Property<DateTime>("TimestampUtc");

                // A string identifier of up to 512 characters, separate from any generated long
                // Id.
                b.Property<string>("VizQLSessionId")
                    .HasAnnotation("MaxLength", 512);

                b.HasKey("Id");

                b.HasIndex("TableauProcessId");

                b.ToTable("temprequestvizqlsession");
            });

            // Carries the same CreatedTimestampUtc/IsUsed pair that Up indexes. Unlike
            // TempRequestVizQLSession, it links to Server through a required, cascading ServerId,
            // so deleting a server removes its rows here.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("CreatedTimestampUtc");

                b.Property<bool>("IsUsed");

                b.Property<int>("ServerId");

                b.Property<string>("TableauRequestId")
                    .HasAnnotation("MaxLength", 100);

                b.Property<string>("TableauUsernameValue")
                    .HasColumnName("TableauUsername")
                    .HasAnnotation("MaxLength", 256);

                b.Property<DateTime>("TimestampUtc");

                b.HasKey("Id");

                b.HasIndex("ServerId");

                b.ToTable("temptableauusernametableaurequestid");
            });

            // Sessions optionally link to a TableauProcess and a TableauView, with no cascade
            // declared for either. GatewayRequest rows point back to a session through their own
            // nullable VizQLSessionId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime?>("EndTimestampUtc");

                b.Property<string>("Hash")
                    .HasAnnotation("MaxLength", 32);

                b.Property<DateTime?>("InitialLoadEndTimestampUtc");

                b.Property<bool>("IsPopulated");

                b.Property<DateTime?>("StartTimestampUtc");

                b.Property<int?>("TableauProcessId");

                b.Property<string>("TableauUsernameValue")
                    .HasColumnName("TableauUsername")
                    .HasAnnotation("MaxLength", 256);

                b.Property<long?>("TableauViewId");

                b.Property<byte>("Type");

                // The session identifier as a string of up to 512 characters. It is distinct from
                // the long Id that GatewayRequest.VizQLSessionId refers to.
                b.Property<string>("VizQLSessionId")
                    .HasAnnotation("MaxLength", 512);

                b.HasKey("Id");

                b.HasIndex("TableauProcessId");

                b.HasIndex("TableauViewId");

                b.ToTable("vizqlsession");
            });

            // Belongs to a workbook through a required, cascading WorkbookId. IsDeleted is a
            // stored flag that is separate from actual row deletion; cascades apply only when a
            // row is really deleted.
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

            // ProjectId and TableauSiteId are both optional with no cascade. Deleting a project or
            // a site therefore does not remove data sources through this model.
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

            // ServerId is nullable, so a process row can exist without a server. Status and Type
            // are stored as byte and short, and IsDeleted as bool.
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

            // ProcessId and PID are required longs, but no relationship is declared for either, so
            // neither is checked against TableauProcess.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<int?>("EndStatusCode");

                b.Property<DateTime?>("EndTimestampUtc");

                b.Property<long>("PID");

                b.Property<long>("ProcessId");

                // StartArguments uses column type text with no length limit, while StartCommand
                // below is capped at 2048 characters.
                b.Property<string>("StartArguments")
                    .HasColumnType("text");

                b.Property<string>("StartCommand")
                    .HasAnnotation("MaxLength", 2048);

                b.Property<DateTime>("StartTimestampUtc");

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

                b.Property<long>("SiteId");

                b.Property<long?>("TableauProjectId");

                b.Property<Guid?>("TableauProjectLuid");

                b.HasKey("Id");

                b.HasIndex("SiteId");

                b.ToTable("tableauproject");
            });

            // Sites belong to a ServerEnvironment through a required, cascading EnvironmentId, and
            // they own projects and workbooks with cascade. TableauSiteId and TableauSiteLuid are
            // nullable and separate from the generated Id.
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

            // ColorPaletteId is required and cascades, so a user row needs an existing palette and
            // is deleted along with it. PasswordHash, Username and the three login-provider
            // strings are all optional.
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

            // Join rows between User and Role. Both sides are required and cascade, so deleting a
            // user or a role removes the matching rows. The key is a separate generated Id, and
            // RoleId and UserId each have their own non-unique index.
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

            // Second pass: relationships. HasOne names the principal type and the navigation on
            // this side; WithOne or WithMany names the navigation on the other side, and is left
            // empty when there is none; HasForeignKey names the key column on this entity.
            // OnDelete(Cascade) means deleting the principal also deletes its dependents; where no
            // OnDelete appears, no cascade is recorded.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
            {
                // One-to-one between Agent and Server, with the foreign key on Agent. The unique
                // ServerId index declared above keeps it one-to-one in the database, and the
                // cascade deletes the agent with its server.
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

            // All three links use nullable keys and declare no cascade, so deleting an
            // environment, server or process does not delete incidents through this model.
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

            // A required link to the environment with cascade. This is the path by which deleting
            // an environment reaches every one of its servers and, through the server cascades,
            // their monitoring rows.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", "ExtractRefresh")
                    .WithMany()
                    .HasForeignKey("ExtractRefreshId")
                    .OnDelete(DeleteBehavior.Cascade);

                // Fills Incident's ExtractFailureContexts collection. SlowQueryContexts and
                // SlowViewContexts below work the same way, and each context is deleted with its
                // incident.
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                    .WithMany("ExtractFailureContexts")
                    .HasForeignKey("IncidentId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
            {
                // The navigation is named Task, but the key column is TaskId and the principal is
                // BackgrounderTask. BackgrounderTask has no collection back to its refreshes.
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", "Task")
                    .WithMany()
                    .HasForeignKey("TaskId")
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

                // An optional link back to the session, with Requests as the collection on
                // VizQLSession. No cascade is declared, so deleting a session does not remove its
                // requests through this model.
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                    .WithMany("Requests")
                    .HasForeignKey("VizQLSessionId");
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany()
                    .HasForeignKey("ServerId")
                    .OnDelete(DeleteBehavior.Cascade);

                // The adapter and process links are optional and declare no cascade; only the
                // server link removes performance values.
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", "ServerNetworkAdapter")
                    .WithMany()
                    .HasForeignKey("ServerNetworkAdapterId");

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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                    .WithMany("SlowQueryContexts")
                    .HasForeignKey("IncidentId")
                    .OnDelete(DeleteBehavior.Cascade);

                // Also cascades from the execution, so a slow-query context is deleted with either
                // its incident or its execution. An execution is itself deleted when its server
                // is.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
            {
                // GatewayRequest exposes DataQueryExecutions through this optional link. Neither
                // the request link nor the query link cascades; only the server link below does.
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

            // Declares only the process link, which is optional and has no cascade, whereas
            // TempTableauUsernameTableauRequestId below links to Server with cascade.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                    .WithMany()
                    .HasForeignKey("TableauProcessId");

                // An optional view link with no cascade. Because views are deleted when their
                // workbook is, sessions that point to those views are not removed through this
                // model.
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

                // The site link has no navigation name on TableauDataSource, only the DataSources
                // collection on TableauSite.
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite")
                    .WithMany("DataSources")
                    .HasForeignKey("TableauSiteId");
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
            {
                // An optional server link, with AllTableauProcesses as the server's collection. No
                // cascade is declared, so processes are not removed with their server through this
                // model.
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany("AllTableauProcesses")
                    .HasForeignKey("ServerId");
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
            {
                // Projects belong to a site through a required, cascading SiteId and are deleted
                // with it.
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                    .WithMany("Projects")
                    .HasForeignKey("SiteId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
            {
                // Sites belong to an environment through a required, cascading key. This is the
                // first step of the environment → site → workbook → view cascade chain.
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
                // A workbook has two parents. The project link is optional and does not cascade,
                // while the site link below is required and cascades. A workbook is therefore
                // deleted with its site but not with its project.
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
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                    .WithMany()
                    .HasForeignKey("ColorPaletteId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.UserInRole", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Role", "Role")
                    .WithMany()
                    .HasForeignKey("RoleId")
                    .OnDelete(DeleteBehavior.Cascade);

                // The second cascading side of the join. A UserInRole row goes when either its
                // user or its role is deleted, and users themselves go when their palette is
                // deleted.
                b.HasOne("Tableau.PowerTools.Server.Data.Models.User", "User")
                    .WithMany()
                    .HasForeignKey("UserId")
                    .OnDelete(DeleteBehavior.Cascade);
            });
        }
    }
}
