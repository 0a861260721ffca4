/*
 * Adds a millisecond Duration column to five monitoring tables in PostgreSQL, fills it from each
 * row's start and end timestamps, and keeps it current with a per-table trigger. It also adds
 * InitialLoadDuration to vizqlsession and recomputes session fields from the sessions' gateway
 * requests. Up runs UpForTable once per table, which adds the column, back-fills it with the SQL
 * from BuildUpdateSql and then installs the function and trigger from BuildTriggerSql; the
 * aggregation query from BuildUpdateAggregationQuery runs last, once the column it writes exists.
 * Down undoes the steps in reverse order, dropping each trigger function with CASCADE before its
 * column. FunctionName and TriggerName derive names from the lowercased table name, so Up and Down
 * must lower names the same way to find each other's objects.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Server.Data.Postgres;
using Seldavex.PowerTools.Server.Data;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// The DbContext attribute binds this migration to the PostgreSQL context, and the Migration id
    /// string places it in that context's migration order and is the key recorded in the
    /// applied-migrations history, so changing it changes both where it runs and whether an applied
    /// database recognises it.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20161129223928_AddDurationColumns")]
    public class AddDurationColumns : Migration
    {
        /// <summary>
        /// Order matters here: each table is back-filled before its trigger exists,
        /// InitialLoadDuration is added before the aggregation SQL that writes it, and the
        /// VizQLSession trigger is already installed when the aggregation updates session start and
        /// end timestamps, so that update also recomputes Duration for every session it touches.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // GatewayRequest and TableauDataQueryExecution get a non-nullable Duration; the target
            // model below maps both of their timestamps as non-nullable DateTime, so the back-fill
            // has two values to subtract on those rows.
            UpForTable(migrationBuilder, "GatewayRequest", false);
            UpForTable(migrationBuilder, "TableauDataQueryExecution", false);
            // BackgrounderTask, Incident and VizQLSession get a nullable Duration, matching the
            // model, where at least one of each table's two timestamps is nullable; a row missing
            // either timestamp ends up with a null Duration.
            UpForTable(migrationBuilder, "BackgrounderTask", true);
            UpForTable(migrationBuilder, "Incident", true);
            UpForTable(migrationBuilder, "VizQLSession", true);

            // Passes the lowercase table name directly, since these calls do not go through
            // UpForTable's ToLowerInvariant step; it has to match the mapped table name
            // vizqlsession exactly.
            migrationBuilder.AddColumn<long>("InitialLoadDuration", "vizqlsession", nullable: true);

            // The helper supplies the quoting of tables and columns and the date-difference
            // expression that BuildUpdateAggregationQuery splices into its SQL text.
            var qh = new PostgresQueryHelper();

            // Called without ids, so the generated query has no id filter and recomputes every
            // session that is referenced by at least one gateway request.
            migrationBuilder.Sql(BuildUpdateAggregationQuery(qh));
        }

        /// <summary>
        /// Reverses Up step by step: InitialLoadDuration is dropped first, then each table in the
        /// opposite order to Up. Only schema objects are removed; the values the aggregation wrote
        /// into session start, end, initial-load end, username and type remain as they are after
        /// Down.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn("InitialLoadDuration", "vizqlsession");

            // Each call drops that table's trigger function, the trigger depending on it and its
            // Duration column, as DownForTable describes.
            DownForTable(migrationBuilder, "VizQLSession");
            DownForTable(migrationBuilder, "Incident");
            DownForTable(migrationBuilder, "BackgrounderTask");
            DownForTable(migrationBuilder, "TableauDataQueryExecution");
            DownForTable(migrationBuilder, "GatewayRequest");
        }

        /// <summary>
        /// Builds one UPDATE ... FROM statement with a CTE: rv groups gateway requests by their
        /// session foreign key and computes per-session aggregates, and the outer update writes
        /// them onto the matching vizqlsession rows. Enum members are cast to byte and embedded as
        /// number literals, so the SQL text follows whatever values the enums have when it is
        /// built. Sessions with no gateway requests, or whose text VizQLSessionId is null, are left
        /// untouched because the update only joins to rows present in rv and filters on that
        /// column.
        /// </summary>
        private string BuildUpdateAggregationQuery(IQueryHelper qh, IEnumerable<long> ids = null)
        {
            // Stays empty when no ids are given, leaving the CTE's where clause with only the
            // not-null test on the session link.
            var sqlIds = string.Empty;
            if (ids != null)
            {
                // With ids, narrows the CTE to requests of those sessions; for ids 4 and 9 the
                // clause reads "and r.VizQLSessionId in(4,9)" with the helper's quoting applied,
                // the longs being joined as plain numbers.
                sqlIds = $"and {qh.QuoteColumnWithPrefix("r", "VizQLSessionId")} in({string.Join(",",ids)})";
            }

            // In rv, newstart is the earliest request start and newend the latest request end,
            // while newinitialend and newusername look only at Load view requests, taking the
            // earliest end and the lowest username in sort order. A session with a Load request
            // from 10:00:00 to 10:00:02 and another request from 10:00:05 to 10:00:09 becomes
            // 10:00:00 to 10:00:09 with initial-load end 10:00:02. reqtype is the largest
            // RequestType code in the group: REST maps to Rendered, HTML to Html, anything else to
            // Unknown. With no Load requests, the initial-load end and username are set to null.
            return
            $@"with rv as
(
select
	{qh.QuoteColumnWithPrefix("r", "VizQLSessionId")} as id,
	min({qh.QuoteColumnWithPrefix("r", "StartTimestampUtc")}) as newstart,
    max({qh.QuoteColumnWithPrefix("r", "EndTimestampUtc")}) as newend,
	min(case when {qh.QuoteColumnWithPrefix("r", "ViewRequestType")} = {(byte)ViewRequestType.Load} then {qh.QuoteColumnWithPrefix("r", "EndTimestampUtc")} else null end) as newinitialend,
	min(case when {qh.QuoteColumnWithPrefix("r", "ViewRequestType")} = {(byte)ViewRequestType.Load} then {qh.QuoteColumnWithPrefix("r", "TableauUsername")} else null end) as newusername,
    max({qh.QuoteColumnWithPrefix("r", "RequestType")}) as reqtype
from {qh.QuoteTable("GatewayRequest")} r
where {qh.QuoteColumnWithPrefix("r", "VizQLSessionId")} is not null
{sqlIds}
group by {qh.QuoteColumnWithPrefix("r", "VizQLSessionId")}
)
update {qh.QuoteTable("VizQLSession")} set
    {qh.QuoteColumn("StartTimestampUtc")} = {qh.QuoteColumnWithPrefix("rv", "newstart")},
    {qh.QuoteColumn("EndTimestampUtc")} = {qh.QuoteColumnWithPrefix("rv", "newend")},
    {qh.QuoteColumn("InitialLoadEndTimestampUtc")} = {qh.QuoteColumnWithPrefix("rv", "newinitialend")},
    {qh.QuoteColumn("InitialLoadDuration")} = {qh.DateDiffMilliseconds("rv", "newstart", "rv", "newinitialend")},
    {qh.QuoteColumn("TableauUsername")} = {qh.QuoteColumnWithPrefix("rv", "newusername")},
    {qh.QuoteColumn("Type")} = case
        when {qh.QuoteColumnWithPrefix("rv", "reqtype")} = {(byte)RequestType.REST} then {(byte)VizQLRequestType.Rendered}
        when {qh.QuoteColumnWithPrefix("rv", "reqtype")} = {(byte)RequestType.HTML} then {(byte)VizQLRequestType.Html}
        else {(byte)VizQLRequestType.Unknown}
    end
from rv
where {qh.QuoteColumnWithPrefix("vizqlsession", "Id")} = rv.id and {qh.QuoteColumnWithPrefix("vizqlsession", "VizQLSessionId")} is not null;";
        }       

        /// <summary>
        /// Handles one table: adds Duration as a bigint column, back-fills existing rows, then
        /// installs the trigger. The back-fill runs first, and inside BuildTriggerSql the function
        /// is created before the trigger that calls it, so the statements must stay in this order.
        /// </summary>
        private void UpForTable(MigrationBuilder migrationBuilder, string tableName, bool nullable)
        {
            // The model maps tables to lowercase names such as gatewayrequest, and the SQL below
            // quotes the name, which makes it case-sensitive in PostgreSQL; without lowering,
            // "GatewayRequest" would name a table that does not exist. The lowered name also feeds
            // FunctionName and TriggerName.
            tableName = tableName.ToLowerInvariant();

            // For non-nullable columns the -1 default gives every existing row a value at the
            // moment the column is added, so the NOT NULL constraint holds before the back-fill
            // replaces it; nullable columns get no default and start as null. The default remains
            // on the column, but the trigger overwrites Duration on every insert.
            migrationBuilder.AddColumn<long>("Duration", tableName, nullable: nullable, defaultValue: nullable? null : (object)-1L);

            // Back-fills existing rows; the trigger does not exist yet, and this statement sets
            // only Duration, so nothing fires.
            migrationBuilder.Sql(BuildUpdateSql(tableName));
            // From here on, inserts and updates that set either timestamp recompute Duration
            // inside the database.
            migrationBuilder.Sql(BuildTriggerSql(tableName));
        }

        /// <summary>
        /// Mirrors UpForTable in reverse, dropping the function before the column. The table name
        /// is lowered the same way so the quoted function name matches the one Up created;
        /// "Incident" becomes incident_Duration.
        /// </summary>
        private void DownForTable(MigrationBuilder migrationBuilder, string tableName)
        {
            tableName = tableName.ToLowerInvariant();

            // CASCADE also removes the trigger that depends on this function, which is why no
            // separate DROP TRIGGER is issued; the empty parentheses give the argument list
            // PostgreSQL uses to identify the function.
            migrationBuilder.Sql($@"DROP FUNCTION ""{FunctionName(tableName)}""() CASCADE;");

            migrationBuilder.DropColumn("Duration", tableName);
        }

        /// <summary>
        /// Combines the lowered table name with a mixed-case suffix, for example
        /// backgroundertask_Duration; each use in the SQL quotes it, so the case is kept and
        /// creation and drop must spell it identically.
        /// </summary>
        private string FunctionName(string tableName)
        {
            return $"{tableName}_Duration";
        }

        /// <summary>
        /// Gives names such as TRG_vizqlsession_Duration; it is used only at creation, since Down
        /// removes the trigger through the CASCADE on its function.
        /// </summary>
        private string TriggerName(string tableName)
        {
            return $"TRG_{tableName}_Duration";
        }

        /// <summary>
        /// Converts both timestamps to seconds since the epoch, subtracts them, multiplies by 1000
        /// and casts to bigint, giving whole milliseconds. Start 12:00:00.000 and end 12:00:01.250
        /// differ by 1.25 seconds, which gives 1250. A null timestamp makes the whole expression
        /// null, and an end earlier than the start gives a negative number. There is no where
        /// clause, so every row of the table is rewritten.
        /// </summary>
        private string BuildUpdateSql(string tableName)
        {
            return $@"
UPDATE ""{tableName}""
SET ""Duration"" = CAST((EXTRACT('epoch' FROM ""EndTimestampUtc"") - EXTRACT('epoch' FROM ""StartTimestampUtc"")) * 1000 AS bigint);
";
        }

        /// <summary>
        /// Creates a plpgsql function that computes Duration on NEW with the same expression as
        /// BuildUpdateSql, then a BEFORE row trigger that calls it. Because it runs before the row
        /// is written, the value assigned to NEW is what gets stored, and returning NEW lets the
        /// insert or update proceed.
        /// </summary>
        private string BuildTriggerSql(string tableName)
        {
            // The trigger fires on every insert, but on updates only when StartTimestampUtc or
            // EndTimestampUtc appears in the SET list; an update that sets only Duration keeps the
            // value it sets, while one that sets either timestamp, even to its old value, has
            // Duration recomputed.
            return $@"
CREATE FUNCTION ""{FunctionName(tableName)}""()
RETURNS trigger AS
$BODY$
BEGIN

    NEW.""Duration"" = CAST((EXTRACT('epoch' FROM NEW.""EndTimestampUtc"") - EXTRACT('epoch' FROM NEW.""StartTimestampUtc"")) * 1000 AS bigint);
    RETURN NEW;

END
$BODY$
LANGUAGE plpgsql IMMUTABLE;

CREATE TRIGGER ""{TriggerName(tableName)}""
BEFORE INSERT OR UPDATE OF ""StartTimestampUtc"", ""EndTimestampUtc""
ON ""{tableName}""
FOR EACH ROW
EXECUTE PROCEDURE ""{FunctionName(tableName)}""();
";
        }

        /// <summary>
        /// Describes the entity model as it stands once this migration is applied, which EF Core
        /// reads through the migration's TargetModel. The first part declares each entity's
        /// properties, key, indexes and table; the second part, starting where Agent is opened
        /// again, adds the relationships. Lengths are kept as MaxLength annotations, and
        /// ValueGeneratedOnAdd marks keys the database fills on insert.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "1.0.1");

            // Name and Url are required. The unique index on ServerId is what makes the
            // Agent-to-Server link declared further down one-to-one: a server can have at most one
            // agent.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<bool>("IsConnected");

                b.Property<Guid>("Key");

                b.Property<DateTime>("LastCommunicationTimestampUtc");

                b.Property<string>("Name")
                    .IsRequired()
                    .HasAnnotation("MaxLength", 512);

                b.Property<DateTime>("RegisteredTimestampUtc");

                b.Property<int>("ServerId");

                b.Property<string>("Url")
                    .IsRequired()
                    .HasAnnotation("MaxLength", 4000);

                b.HasKey("Id");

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

            // Index is a byte, so a palette's swatches can be numbered 0 to 255; ColorPaletteId is
            // indexed for the cascading link to ColorPalette declared later.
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

            // StartTimestampUtc is required, but EndTimestampUtc and ClosedTimestampUtc are
            // nullable, which matches Incident's nullable Duration in Up; an open incident without
            // an end gets a null Duration. The server, environment and process links are all
            // optional and each has its own index.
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

            // HostName and Name are required; ServerEnvironmentId ties each server to one
            // environment, and the relationship below cascades from environment to servers.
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

            // HasColumnName separates property and column names: CurrentTableauVersionValue is
            // stored in the CurrentTableauVersion column. GatewayUrl, Identifier and Name are
            // required.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<string>("ApiUsername")
                    .HasAnnotation("MaxLength", 512);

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

            // Both timestamps are nullable here, which is why BackgrounderTask's Duration is added
            // as nullable; a task that has not started or finished gets a null Duration.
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

            // Joins an incident to an extract refresh; both foreign keys are indexed and both
            // links cascade, so the row disappears with either side.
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

            // Both timestamps are non-nullable, matching the non-nullable Duration with its -1
            // default in Up. VizQLSessionId is the nullable link the aggregation groups on, and
            // ViewRequestType, RequestType and TableauUsername, stored from TableauUsernameValue,
            // are the columns it reads.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("EndTimestampUtc");

                b.Property<string>("HttpMethod")
                    .IsRequired()
                    .HasAnnotation("MaxLength", 8);

                // IPAddressValue and XForwardedForIPAddressValue are byte arrays stored in the
                // IPAddress and XForwardedForIPAddress columns.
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

            // CpuCoreNumber, ServerNetworkAdapterId and TableauProcessId are optional, so a value
            // can belong to the whole server, one core, one adapter or one process; Percentage and
            // ScalarValue are both nullable decimals.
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

            // Cpus and NetworkAdapters hang off this entity through SystemSpecsId, and it hangs
            // off a server, forming a three-level chain that cascades from the server downward.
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

            // Joins an incident to a data query execution; SlowViewIncidentContext below does the
            // same with a gateway request, and both links cascade in each case.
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

            // Hash is required and limited to 32 characters, and QueryText is required with no
            // length limit; ConnectionId is optional while EnvironmentId is required.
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

            // Both timestamps are non-nullable, matching the non-nullable Duration in Up.
            // GatewayRequestId is optional, so an execution need not belong to a gateway request.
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

            // The key is a string property, SerializedKey, stored in a column named Id; it has no
            // ValueGeneratedOnAdd, so callers must supply it.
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

                b.Property<DateTime>("StartTimestampUtc");

                b.Property<string>("TableauRequestId")
                    .HasAnnotation("MaxLength", 100);

                b.Property<long?>("ThreadId");

                b.HasKey("Id");

                b.HasIndex("ServerId");

                b.ToTable("tempprotocolconstruct");
            });

            // VizQLSessionId here is a text column of up to 512 characters, unlike
            // GatewayRequest's numeric link; IsUsed and CreatedTimestampUtc are plain columns with
            // no relationship to VizQLSession.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("CreatedTimestampUtc");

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

            // Both timestamps are nullable, matching the nullable Duration. The aggregation writes
            // start, end, InitialLoadEndTimestampUtc, TableauUsername stored from
            // TableauUsernameValue, and Type, a byte that receives the VizQLRequestType code. The
            // text VizQLSessionId is the column whose null value makes the aggregation skip a row.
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

                b.Property<string>("VizQLSessionId")
                    .HasAnnotation("MaxLength", 512);

                b.HasKey("Id");

                b.HasIndex("TableauProcessId");

                b.HasIndex("TableauViewId");

                b.ToTable("vizqlsession");
            });

            // WorkbookId is required and cascades from the workbook; IsDeleted and IsPopulated are
            // plain flags here and on the other catalogue entities below.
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

            // ProjectId and TableauSiteId are both optional; the site link is declared later
            // without a navigation property on this side.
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

            // ServerId is optional, and Type is stored as a short while Status is a byte.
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

            // StartArguments is mapped to the text column type instead of a MaxLength annotation;
            // no relationship is declared for ProcessId.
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

            // Username and PasswordHash have length limits but are not required; ColorPaletteId is
            // required.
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

            // Relationship part of the model: each block reopens an entity declared above to add
            // its foreign keys. Agent to Server is one-to-one through the unique ServerId index,
            // and removing a server cascades to its agent.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
            {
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

            // None of these three optional links sets DeleteBehavior.Cascade, unlike the required
            // links elsewhere.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                    .WithMany("Servers")
                    .HasForeignKey("ServerEnvironmentId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Deleting a server cascades to its tasks, and ExtractRefresh below cascades from its
            // task, so a server delete reaches extract refreshes and then their failure contexts.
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

            // Server removal cascades to its requests; the site and session links are optional.
            // WithMany("Requests") gives VizQLSession a Requests collection over the same foreign
            // key the aggregation groups on.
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

            // ServerCpu and ServerNetworkAdapter cascade from ServerSystemSpecs, which cascades
            // from Server, so removing a server clears its specs, CPUs and adapters.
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

            // Both sides cascade, so a context row goes when either its incident or its execution
            // goes; SlowViewIncidentContext below works the same way with a gateway request.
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

            // Executions cascade from their server, but the gateway request and query links are
            // optional and do not cascade.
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

            // Both links are optional and indexed; neither cascades.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                    .WithMany()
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

            // This site link names no navigation on the data source, only DataSources on
            // TableauSite.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "Project")
                    .WithMany()
                    .HasForeignKey("ProjectId");

                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite")
                    .WithMany("DataSources")
                    .HasForeignKey("TableauSiteId");
            });

            // WithMany("AllTableauProcesses") gives Server the collection side; ServerId is
            // optional, so a process can exist without a server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany("AllTableauProcesses")
                    .HasForeignKey("ServerId");
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                    .WithMany("Projects")
                    .HasForeignKey("SiteId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Sites cascade from environments, projects and workbooks from sites, and views and
            // connections from workbooks, so removing an environment removes its whole catalogue
            // tree.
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

            // ProjectId is optional and does not cascade, while SiteId is required and does, so
            // workbooks are removed with their site but not with their project.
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

            // ColorPaletteId is required and cascades, so removing a palette removes the users
            // that reference it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                    .WithMany()
                    .HasForeignKey("ColorPaletteId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Each role assignment cascades from both its role and its user.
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
