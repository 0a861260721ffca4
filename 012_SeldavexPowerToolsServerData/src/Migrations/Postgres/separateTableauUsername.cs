/*
 * Splits user strings of the form "DOMAIN\name" or "name@host" into a name column and a new domain
 * column on five PostgreSQL tables, and can join them back again. Up adds each nullable domain
 * column and then runs two raw SQL UPDATEs on that table: the backslash split first, then the '@'
 * split. Down writes each domain back in front of its name with a backslash and only then drops
 * the column. BuildTargetModel records the full entity model as it stands after this step, and
 * Entity Framework Core compares against that record when it scaffolds the next migration. The
 * three methods share no state and work only through the builder each one is handed.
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
    /// <summary>
    /// The DbContext attribute binds this migration to the Postgres context, and the Migration
    /// attribute's id orders it among the other migrations. Entity Framework Core stores that id in
    /// its history table to know which steps have run, so the id must not change once the migration
    /// has been applied anywhere.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20170412201706_separateTableauUsername")]
    public class separateTableauUsername : Migration
    {
        /// <summary>
        /// For each table the column is added before its UPDATEs, because the SQL writes into it;
        /// after that come the backslash split and then the '@' split. PostgreSQL evaluates every
        /// expression in a SET list against the row as it was before the update. So in each UPDATE
        /// the name and domain expressions both read the original combined string, whatever order
        /// they are written in.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing rows start with NULL, and NULL stays the domain of any value
            // that contains neither separator. maxLength 256 gives a varchar(256) column, the same
            // limit the target model below sets for OwnerUserDomain.
            migrationBuilder.AddColumn<string>(
                name: "OwnerUserDomain",
                table: "tableauworkbook",
                maxLength: 256,
                nullable: true);

            // Only rows containing a backslash change. The name keeps the text after the first
            // backslash, and the domain keeps the text before the last one. For "CORP\jdoe"
            // (length 9, backslash at 5), Right keeps 9-5=4 characters, "jdoe"; REVERSE also finds
            // the backslash at 5, so Left keeps 4, "CORP". With two backslashes, "A\B\c" becomes
            // name "B\c" and domain "A\B". E'\\' is PostgreSQL escape syntax for a single
            // backslash, and the verbatim C# string passes both characters through as written.
            migrationBuilder.Sql(@"
UPDATE tableauworkbook
   SET ""OwnerUsername"" = Right( ""OwnerUsername"", length( ""OwnerUsername"") - strpos(""OwnerUsername"",E'\\'))
      ,""OwnerUserDomain"" = Left( ""OwnerUsername"", length( ""OwnerUsername"") - strpos(REVERSE(""OwnerUsername""),E'\\'))
 WHERE strpos(""OwnerUsername"",E'\\') > 0;");

            migrationBuilder.Sql(@"
UPDATE tableauworkbook
   SET ""OwnerUsername"" = Left( ""OwnerUsername"", length( ""OwnerUsername"") - strpos(REVERSE(""OwnerUsername""),'@'))
      ,""OwnerUserDomain"" = Right( ""OwnerUsername"", length( ""OwnerUsername"") - strpos(""OwnerUsername"",'@'))
 WHERE ""OwnerUsername"" like '%@%';");

            // Same sequence as the workbook table (add the column, split on backslash, split on
            // '@'), applied to the owner column of tableaudatasource.
            migrationBuilder.AddColumn<string>(
                name: "OwnerUserDomain",
                table: "tableaudatasource",
                maxLength: 256,
                nullable: true);

            // Same expressions as the workbook backslash split. A NULL owner name makes strpos
            // return NULL, so the WHERE test is not true and the row is skipped.
            migrationBuilder.Sql(@"
UPDATE tableaudatasource
   SET ""OwnerUsername"" = Right( ""OwnerUsername"", length( ""OwnerUsername"") - strpos(""OwnerUsername"",E'\\'))
      ,""OwnerUserDomain"" = Left( ""OwnerUsername"", length( ""OwnerUsername"") - strpos(REVERSE(""OwnerUsername""),E'\\'))
 WHERE strpos(""OwnerUsername"",E'\\') > 0;");

            // In LIKE only '%' and '_' are wildcards, so '%@%' matches any name containing an '@'.
            // Names already split by the backslash step are tested again on their shortened value.
            migrationBuilder.Sql(@"
UPDATE tableaudatasource
   SET ""OwnerUsername"" = Left( ""OwnerUsername"", length( ""OwnerUsername"") - strpos(REVERSE(""OwnerUsername""),'@'))
      ,""OwnerUserDomain"" = Right( ""OwnerUsername"", length( ""OwnerUsername"") - strpos(""OwnerUsername"",'@'))
 WHERE ""OwnerUsername"" like '%@%';");

            // From here on, the column pair is TableauUsername/TableauUserDomain instead of
            // OwnerUsername/OwnerUserDomain. The SQL double-quotes these mixed-case names, written
            // as "" inside the verbatim string, because PostgreSQL folds unquoted identifiers to
            // lower case and would not find the columns.
            migrationBuilder.AddColumn<string>(
                name: "TableauUserDomain",
                table: "vizqlsession",
                maxLength: 256,
                nullable: true);

            // Backslash split for vizqlsession. Both SET expressions read the unsplit
            // TableauUsername, so "CORP\jdoe" yields "jdoe" and "CORP" exactly as in the workbook
            // trace.
            migrationBuilder.Sql(@"
UPDATE vizqlsession
   SET ""TableauUsername"" = Right( ""TableauUsername"", length( ""TableauUsername"") - strpos(""TableauUsername"",E'\\'))
      ,""TableauUserDomain"" = Left( ""TableauUsername"", length( ""TableauUsername"") - strpos(REVERSE(""TableauUsername""),E'\\'))
 WHERE strpos(""TableauUsername"",E'\\') > 0;");

            // '@' split for vizqlsession. It must stay after the backslash split, or a value
            // holding both separators would end up with the other segment as its domain.
            migrationBuilder.Sql(@"
UPDATE vizqlsession
   SET ""TableauUsername"" = Left( ""TableauUsername"", length( ""TableauUsername"") - strpos(REVERSE(""TableauUsername""),'@'))
      ,""TableauUserDomain"" = Right( ""TableauUsername"", length( ""TableauUsername"") - strpos(""TableauUsername"",'@'))
 WHERE ""TableauUsername"" like '%@%';");

            // Adds the domain column to temptableauusernametableaurequestid, matching the
            // 256-character nullable TableauUserDomain mapping in the target model for that
            // entity.
            migrationBuilder.AddColumn<string>(
                name: "TableauUserDomain",
                table: "temptableauusernametableaurequestid",
                maxLength: 256,
                nullable: true);

            // Backslash split on the request-id table. Only rows with a backslash are touched, and
            // the rest keep a NULL domain until the next statement.
            migrationBuilder.Sql(@"
UPDATE temptableauusernametableaurequestid
   SET ""TableauUsername"" = Right( ""TableauUsername"", length( ""TableauUsername"") - strpos(""TableauUsername"",E'\\'))
      ,""TableauUserDomain"" = Left( ""TableauUsername"", length( ""TableauUsername"") - strpos(REVERSE(""TableauUsername""),E'\\'))
 WHERE strpos(""TableauUsername"",E'\\') > 0;");

            // '@' split on the request-id table. It overwrites any domain set by the previous
            // statement when the shortened name still contains an '@'.
            migrationBuilder.Sql(@"
UPDATE temptableauusernametableaurequestid
   SET ""TableauUsername"" = Left( ""TableauUsername"", length( ""TableauUsername"") - strpos(REVERSE(""TableauUsername""),'@'))
      ,""TableauUserDomain"" = Right( ""TableauUsername"", length( ""TableauUsername"") - strpos(""TableauUsername"",'@'))
 WHERE ""TableauUsername"" like '%@%';");

            // The last table, gatewayrequest, gets the same column and the same two updates. Its
            // model entry below maps TableauUserDomainValue to this column.
            migrationBuilder.AddColumn<string>(
                name: "TableauUserDomain",
                table: "gatewayrequest",
                maxLength: 256,
                nullable: true);

            // Backslash split for gatewayrequest. Each UPDATE here scans the whole table but
            // writes only matching rows.
            migrationBuilder.Sql(@"
UPDATE gatewayrequest
   SET ""TableauUsername"" = Right( ""TableauUsername"", length( ""TableauUsername"") - strpos(""TableauUsername"",E'\\'))
      ,""TableauUserDomain"" = Left( ""TableauUsername"", length( ""TableauUsername"") - strpos(REVERSE(""TableauUsername""),E'\\'))
 WHERE strpos(""TableauUsername"",E'\\') > 0;");

            // '@' split for gatewayrequest, which completes Up. After it, rows whose name held
            // neither separator still have a NULL domain.
            migrationBuilder.Sql(@"
UPDATE gatewayrequest
   SET ""TableauUsername"" = Left( ""TableauUsername"", length( ""TableauUsername"") - strpos(REVERSE(""TableauUsername""),'@'))
      ,""TableauUserDomain"" = Right( ""TableauUsername"", length( ""TableauUsername"") - strpos(""TableauUsername"",'@'))
 WHERE ""TableauUsername"" like '%@%';");


        }

        /// <summary>
        /// Reverses Up table by table, in the same order. Each UPDATE must run before its
        /// DropColumn, or the domain text would be gone before it could be joined back. Every
        /// domain is rejoined with a backslash, whichever separator Up split on: "jdoe@host"
        /// becomes name "jdoe" with domain "host" after Up, and "host\jdoe" after Down.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {

            // || is PostgreSQL string concatenation, so domain "CORP" and name "jdoe" give
            // "CORP\jdoe". The WHERE clause matters because || with a NULL operand yields NULL,
            // which would otherwise blank out every name that never had a domain.
            migrationBuilder.Sql(@"
UPDATE tableauworkbook
   SET ""OwnerUsername"" = ""OwnerUserDomain"" || E'\\' || ""OwnerUsername""
 WHERE ""OwnerUserDomain"" IS NOT NULL;");

            // Dropped only after the UPDATE above has copied its value into OwnerUsername.
            migrationBuilder.DropColumn(
                name: "OwnerUserDomain",
                table: "tableauworkbook");

            // Same rejoin for data source owners. Rows whose domain is NULL keep their name
            // unchanged.
            migrationBuilder.Sql(@"
UPDATE tableaudatasource
   SET ""OwnerUsername"" = ""OwnerUserDomain"" || E'\\' || ""OwnerUsername""
 WHERE ""OwnerUserDomain"" IS NOT NULL;");

            // Removes the data source domain column once its values have been folded back into
            // OwnerUsername.
            migrationBuilder.DropColumn(
                name: "OwnerUserDomain",
                table: "tableaudatasource");

            // Rejoin for vizqlsession, using the TableauUsername/TableauUserDomain pair.
            migrationBuilder.Sql(@"
UPDATE vizqlsession
   SET ""TableauUsername"" = ""TableauUserDomain"" || E'\\' || ""TableauUsername""
 WHERE ""TableauUserDomain"" IS NOT NULL;");

            // Drops the vizqlsession domain column after the rejoin above.
            migrationBuilder.DropColumn(
                name: "TableauUserDomain",
                table: "vizqlsession");

            // Rejoin for the request-id table, built from the same concatenation and NULL guard.
            migrationBuilder.Sql(@"
UPDATE temptableauusernametableaurequestid
   SET ""TableauUsername"" = ""TableauUserDomain"" || E'\\' || ""TableauUsername""
 WHERE ""TableauUserDomain"" IS NOT NULL;");

            // Drops the request-id table's domain column after its values are merged back.
            migrationBuilder.DropColumn(
                name: "TableauUserDomain",
                table: "temptableauusernametableaurequestid");

            // Rejoin for gatewayrequest, the last table Up touched.
            migrationBuilder.Sql(@"
UPDATE gatewayrequest
   SET ""TableauUsername"" = ""TableauUserDomain"" || E'\\' || ""TableauUsername""
 WHERE ""TableauUserDomain"" IS NOT NULL;");

            // Final drop. Once it runs, all five tables are back to a single user string column.
            migrationBuilder.DropColumn(
                name: "TableauUserDomain",
                table: "gatewayrequest");

        }

        /// <summary>
        /// Describes every entity, property, key, index and relationship as the model stands once
        /// this migration is applied. Entities are named by string rather than by CLR type, so this
        /// record builds without the model classes. Each entity is configured twice: once for its
        /// columns, key, indexes and table, and again near the end for its relationships. Both
        /// calls extend the same entity.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Sets SerialColumn as the model-wide key-generation strategy. Integer keys marked
            // ValueGeneratedOnAdd therefore get a PostgreSQL serial column even where the entity
            // does not repeat the annotation, as with ColorPalette and Role.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn)
                .HasAnnotation("ProductVersion", "1.1.1");

            // Agent: required Name of up to 512 characters and required Url of up to 4000. Its key
            // carries the serial annotation explicitly.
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

                    // The unique index on ServerId backs the one-to-one link to Server declared
                    // further down. The database rejects a second agent row for the same server.
                    b.HasIndex("ServerId")
                        .IsUnique();

                    b.ToTable("agent");
                });

            // ColorPalette has only an optional Name; its swatches point back to it through
            // ColorSwatch.ColorPaletteId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("colorpalette");
                });

            // ColorSwatch stores Color as an int and Index as a byte, so a swatch position lies
            // between 0 and 255.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("Color");

                    b.Property<int>("ColorPaletteId");

                    b.Property<byte>("Index");

                    b.HasKey("Id");

                    // A plain, non-unique index on ColorPaletteId, so any number of swatches can
                    // share a palette.
                    b.HasIndex("ColorPaletteId");

                    b.ToTable("colorswatch");
                });

            // DailyAggregate uses a long serial key, and its totals are long columns, so sums past
            // the int range still fit.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<DateTime>("DateUtc");

                    b.Property<long>("TableauProjectId");

                    b.Property<long>("TotalExtractDiskSpaceKB");

                    b.Property<long>("TotalExtractQueryDurationMilliseconds");

                    b.Property<long>("TotalExtractRefreshTaskDurationMilliseconds");

                    b.Property<long>("TotalQueryDurationMilliseconds");

                    b.Property<long>("TotalViewRequestDurationMilliseconds");

                    b.HasKey("Id");

                    // The index on TableauProjectId is not unique, so nothing here stops two rows
                    // from sharing a project and DateUtc.
                    b.HasIndex("TableauProjectId");

                    b.ToTable("dailyaggregate");
                });

            // Incident: ServerEnvironmentId, ServerId and TableauProcessId are all nullable, so an
            // incident can be tied to any of them or none.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    // ClosedTimestampUtc and EndTimestampUtc are nullable, while StartTimestampUtc
                    // is required. An open incident is one whose end values are still NULL.
                    b.Property<DateTime?>("ClosedTimestampUtc");

                    b.Property<string>("Description")
                        .HasMaxLength(512);

                    b.Property<string>("Details");

                    b.Property<DateTime?>("EndTimestampUtc");

                    b.Property<int?>("ServerEnvironmentId");

                    b.Property<int?>("ServerId");

                    // Severity and Type are single bytes.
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

            // PTSUpgradeHistory maps to a table whose name starts with two underscores. AppVersion
            // is an unbounded nullable string.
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

            // Server requires HostName and Name, each up to 512 characters, and allows an optional
            // Description of up to 2048.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    // ColorPaletteIndex and CurrentTableauPlatform are bytes, each limited to
                    // 0–255.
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

            // ServerEnvironment requires GatewayUrl, Identifier and Name. The repository
            // connection fields are all optional, RepoPort included, which is a nullable int.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ApiUsername")
                        .HasMaxLength(512);

#pragma warning disable CS0618 // Type or member is obsolete
                    b.Property<decimal>("CurrentTableauVersionValue")
                        .HasColumnName("CurrentTableauVersion");
#pragma warning restore CS0618 // Type or member is obsolete
                    // Both password columns are byte arrays, which Npgsql maps to bytea.
                    b.Property<byte[]>("EncryptedApiPassword");

                    b.Property<byte[]>("EncryptedRepoPassword");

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

                    b.Property<int?>("RepoPort");

                    b.Property<string>("RepoServer")
                        .HasMaxLength(512);

                    b.Property<string>("RepoUsername")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("serverenvironment");
                });

            // BackgrounderTask has a long key without its own annotation, so the model-wide serial
            // strategy applies. Start and end timestamps are nullable.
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

            // ExtractFailureIncidentContext is a pure link row between an incident and an extract
            // refresh. Both foreign keys are required and cascade further down.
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

            // ExtractRefresh requires TableauEntityName (up to 256 characters), TaskId and
            // TableauEntityId, while SiteId is optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<long?>("SiteId");

                    b.Property<long>("TableauEntityId");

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

            // GatewayRequest maps to gatewayrequest, the table whose TableauUserDomain column Up
            // adds. HttpMethod is required and limited to 8 characters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("EndTimestampUtc");

                    b.Property<string>("HttpMethod")
                        .IsRequired()
                        .HasMaxLength(8);

#pragma warning disable CS0618 // Type or member is obsolete
                    // The request IP address is stored as raw bytes in a column named IPAddress;
                    // the Value suffix exists only on the property name.
                    b.Property<byte[]>("IPAddressValue")
                        .HasColumnName("IPAddress");
#pragma warning restore CS0618 // Type or member is obsolete
                    // NewestVizQLSessionTimestamp is nullable and separate from the required start
                    // and end timestamps.
                    b.Property<DateTime?>("NewestVizQLSessionTimestamp");

                    b.Property<int>("Port");

                    b.Property<long>("RequestContentLength");

                    b.Property<byte>("RequestType");

                    b.Property<int>("ResponseCode");

                    b.Property<long>("ResponseContentLength");

                    b.Property<int>("ServerId");

                    b.Property<DateTime>("StartTimestampUtc");

                    b.Property<string>("TableauRequestId")
                        .HasMaxLength(100);

                    b.Property<long?>("TableauSiteId");

#pragma warning disable CS0618 // Type or member is obsolete
                    // Maps TableauUserDomainValue to the TableauUserDomain column created in Up,
                    // with the same 256-character limit.
                    b.Property<string>("TableauUserDomainValue")
                        .HasMaxLength(256)
                        .HasColumnName("TableauUserDomain");
#pragma warning restore CS0618 // Type or member is obsolete
#pragma warning disable CS0618 // Type or member is obsolete
                    // TableauUsernameValue maps to TableauUsername. After Up, this column holds
                    // only the name part of the split strings.
                    b.Property<string>("TableauUsernameValue")
                        .HasMaxLength(256)
                        .HasColumnName("TableauUsername");
#pragma warning restore CS0618 // Type or member is obsolete
                    b.Property<long?>("TableauViewId");

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasMaxLength(4000);

                    b.Property<byte>("ViewRequestType");

                    // VizQLRequestType is a short, while RequestType and ViewRequestType are
                    // bytes.
                    b.Property<short>("VizQLRequestType");

                    b.Property<long?>("VizQLSessionId");

#pragma warning disable CS0618 // Type or member is obsolete
                    // The forwarded-for address is also stored as raw bytes, in column
                    // XForwardedForIPAddress.
                    b.Property<byte[]>("XForwardedForIPAddressValue")
                        .HasColumnName("XForwardedForIPAddress");
#pragma warning restore CS0618 // Type or member is obsolete
                    b.HasKey("Id");

                    // One index per foreign key on this entity: server, site, view and session.
                    b.HasIndex("ServerId");

                    b.HasIndex("TableauSiteId");

                    b.HasIndex("TableauViewId");

                    b.HasIndex("VizQLSessionId");

                    b.ToTable("gatewayrequest");
                });

            // PerformanceValue keeps optional decimal Percentage and ScalarValue and an optional
            // CPU core number, so one row type can hold readings of different kinds, selected by
            // the byte Type.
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

            // ServerCpu stores Clock and Cores as ints and belongs to one ServerSystemSpecs row
            // through SystemSpecsId.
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

            // ServerNetworkAdapter keeps Bandwidth as a long and also hangs off ServerSystemSpecs.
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

            // ServerSystemSpecs holds Ram as a long and an optional start time. Its CPUs and
            // adapters reference it rather than the server directly.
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

            // SlowQueryIncidentContext links an incident to one query execution. Both keys are
            // required.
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

            // SlowViewIncidentContext links an incident to one gateway request.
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

            // TableauDataQuery requires Hash (up to 32 characters) and QueryText. QueryText has no
            // maximum length, so it maps to an unbounded text column.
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

                    // ConnectionId is nullable, so a query can exist without a data connection,
                    // while EnvironmentId is required.
                    b.HasIndex("ConnectionId");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableaudataquery");
                });

            // TableauDataQueryExecution points optionally to a gateway request and a query, and
            // requires a server. ResultCount is a long.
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

            // TempHardwareTriggerState is keyed by a string, not a number: SerializedKey, stored
            // in a column named Id and limited to 2048 characters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
#pragma warning disable CS0618 // Type or member is obsolete
                    b.Property<string>("SerializedKey")
                        .ValueGeneratedOnAdd()
                        .HasMaxLength(2048)
                        .HasColumnName("Id");
#pragma warning restore CS0618 // Type or member is obsolete
                    b.Property<long?>("RunningIncidentId");

                    b.Property<DateTime?>("TriggerEndTimestampUtc");

                    b.Property<DateTime?>("TriggerStartTimestampUtc");

                    // The key is SerializedKey itself, so two trigger states with the same
                    // serialized text cannot coexist.
                    b.HasKey("SerializedKey");

                    b.HasIndex("RunningIncidentId");

                    b.ToTable("temphardwaretriggerstate");
                });

            // TempProtocolConstruct keeps optional protocol and data source text fields and
            // requires a server and two timestamps.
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

            // TempRequestView carries an IsUsed flag alongside its content URLs, each up to 4000
            // characters.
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

            // TempRequestVizQLSession stores the session id as a string of up to 512 characters,
            // unlike the long VizQLSessionId foreign key on GatewayRequest.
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

            // TempTableauUsernameTableauRequestId maps to temptableauusernametableaurequestid,
            // another of the tables Up splits.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedTimestampUtc");

                    b.Property<bool>("IsUsed");

                    b.Property<int>("ServerId");

                    b.Property<string>("TableauRequestId")
                        .HasMaxLength(100);

#pragma warning disable CS0618 // Type or member is obsolete
                    // The domain column added in Up, with the same 256-character, nullable shape.
                    b.Property<string>("TableauUserDomainValue")
                        .HasMaxLength(256)
                        .HasColumnName("TableauUserDomain");
#pragma warning restore CS0618 // Type or member is obsolete
#pragma warning disable CS0618 // Type or member is obsolete
                    b.Property<string>("TableauUsernameValue")
                        .HasMaxLength(256)
                        .HasColumnName("TableauUsername");
#pragma warning restore CS0618 // Type or member is obsolete
                    b.Property<DateTime>("TimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("temptableauusernametableaurequestid");
                });

            // VizQLSession requires only EnvironmentId among its links. The initial view, parent
            // session and process are all optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime?>("EndTimestampUtc");

                    b.Property<int>("EnvironmentId");

                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.Property<DateTime?>("InitialLoadEndTimestampUtc");

                    b.Property<long?>("InitialTableauViewId");

                    b.Property<bool>("IsPopulated");

                    // ParentVizQLSessionId refers back to this same entity, so sessions can form a
                    // chain; a session with no parent has NULL here.
                    b.Property<long?>("ParentVizQLSessionId");

                    b.Property<DateTime?>("StartTimestampUtc");

                    b.Property<int?>("TableauProcessId");

#pragma warning disable CS0618 // Type or member is obsolete
                    // TableauUserDomainValue maps to the vizqlsession domain column that Up fills
                    // from TableauUsername.
                    b.Property<string>("TableauUserDomainValue")
                        .HasMaxLength(256)
                        .HasColumnName("TableauUserDomain");
#pragma warning restore CS0618 // Type or member is obsolete
#pragma warning disable CS0618 // Type or member is obsolete
                    b.Property<string>("TableauUsernameValue")
                        .HasMaxLength(256)
                        .HasColumnName("TableauUsername");
#pragma warning restore CS0618 // Type or member is obsolete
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

            // TableauDataConnection belongs to one workbook through the required WorkbookId and
            // stores its attributes as text of up to 2048 characters.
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

            // TableauDataSource requires TableauSiteId but has an optional ProjectId. Its external
            // id is a nullable int, and its Luid is a nullable Guid.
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

#pragma warning disable CS0618 // Type or member is obsolete
                    // OwnerUserDomainValue maps to the OwnerUserDomain column Up adds to
                    // tableaudatasource.
                    b.Property<string>("OwnerUserDomainValue")
                        .HasMaxLength(256)
                        .HasColumnName("OwnerUserDomain");
#pragma warning restore CS0618 // Type or member is obsolete
#pragma warning disable CS0618 // Type or member is obsolete
                    b.Property<string>("OwnerUsernameValue")
                        .HasMaxLength(256)
                        .HasColumnName("OwnerUsername");
#pragma warning restore CS0618 // Type or member is obsolete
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

            // TableauProcess stores Status as a byte and Type as a short. IsDeleted is a flag, so
            // rows remain in the table when a process goes away.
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

            // TableauProcessHistory records PID and ParentPID as longs and allows a missing end
            // time and exit code for processes still running.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("EndStatusCode");

                    b.Property<DateTime?>("EndTimestampUtc");

                    b.Property<long>("PID");

                    b.Property<long>("ParentPID");

                    b.Property<int>("ProcessId");

                    // StartArguments is forced to PostgreSQL text, so it has no length limit,
                    // unlike StartCommand's 2048.
                    b.Property<string>("StartArguments")
                        .HasColumnType("text");

                    b.Property<string>("StartCommand")
                        .HasMaxLength(2048);

                    b.Property<DateTime>("StartTimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ProcessId");

                    b.ToTable("tableauprocesshistory");
                });

            // TableauProject requires SiteId. The pair of IsDeleted and IsPopulated flags recurs
            // on site, view, workbook, data source and connection.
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

            // TableauSite requires EnvironmentId, and its nullable TableauSiteId and
            // TableauSiteLuid may both be absent.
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

            // TableauView requires WorkbookId, so every view belongs to exactly one workbook.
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

            // TableauWorkbook requires SiteId but allows a NULL ProjectId.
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

#pragma warning disable CS0618 // Type or member is obsolete
                    // OwnerUserDomainValue maps to the OwnerUserDomain column that Up adds to
                    // tableauworkbook and Down drops again.
                    b.Property<string>("OwnerUserDomainValue")
                        .HasMaxLength(256)
                        .HasColumnName("OwnerUserDomain");
#pragma warning restore CS0618 // Type or member is obsolete
#pragma warning disable CS0618 // Type or member is obsolete
                    b.Property<string>("OwnerUsernameValue")
                        .HasMaxLength(256)
                        .HasColumnName("OwnerUsername");
#pragma warning restore CS0618 // Type or member is obsolete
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

            // User stores PasswordHash (up to 512 characters), SecurityStamp (up to 64) and three
            // external-login fields (up to 2048 each), all optional, and requires a
            // ColorPaletteId.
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

            // UserInRole has its own Id key. Its RoleId and UserId indexes are not unique, so the
            // same user-role pair can appear more than once.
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

            // Relationship blocks start here. WithOne makes Server–Agent one-to-one, and because
            // either side could hold the key, HasForeignKey names Agent as the type that holds
            // ServerId. Cascade means deleting a server deletes its agent.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithOne("Agent")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    // Deleting a palette deletes its swatches, and the palette reaches them
                    // through its ColorSwatches collection.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany("ColorSwatches")
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    // WithMany() has no argument, so TableauProject has no collection pointing
                    // back to its daily aggregates. Deleting a project removes them.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "TableauProject")
                        .WithMany()
                        .HasForeignKey("TableauProjectId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // None of Incident's three references sets OnDelete, unlike the cascading ones around
            // it, and all three keys are nullable.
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
                    // Deleting an environment cascades to its servers and from there to everything
                    // that cascades from Server: agent, tasks, performance values, specs,
                    // processes and more.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany("Servers")
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    // A BackgrounderTask goes with its server, and an ExtractRefresh cascades from
                    // its task in turn.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
                {
                    // The context row disappears when either its extract refresh or its incident
                    // is deleted. Incident lists these rows through ExtractFailureContexts.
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
                    // The site link is optional and sets no delete behaviour, while the task link
                    // is required and cascades.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany()
                        .HasForeignKey("SiteId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", "Task")
                        .WithMany()
                        .HasForeignKey("TaskId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    // Only the server link cascades; site, view and session are nullable
                    // references.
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

                    // VizQLSession exposes its gateway requests through the Requests collection.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                        .WithMany("Requests")
                        .HasForeignKey("VizQLSessionId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    // Performance values are deleted with their server. The adapter and process
                    // references are optional.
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
                    // CPUs and network adapters are removed with their system specs, which are
                    // themselves removed with the server.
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
                    // Deleting an incident or the referenced query execution removes the
                    // slow-query context row.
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
                    // Deleting the gateway request or the incident removes the slow-view context
                    // row.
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
                    // Connection is optional without cascade, and Environment is required with
                    // cascade.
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
                    // GatewayRequest lists its executions through DataQueryExecutions. The link is
                    // optional, so an execution can stand without a request.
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
                    // RunningIncidentId is nullable, so a trigger state with no running incident
                    // holds NULL here.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "RunningIncident")
                        .WithMany()
                        .HasForeignKey("RunningIncidentId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    // Temporary protocol constructs are removed with their server.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
                {
                    // Temporary request views are removed with their environment.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
                {
                    // The process link is optional and sets no delete behaviour.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    // Rows of the username/request-id table are deleted with their server.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
                    // Only the environment link cascades. The initial view, parent session and
                    // process links are optional.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "InitialTableauView")
                        .WithMany()
                        .HasForeignKey("InitialTableauViewId");

                    // Self-reference with WithMany() and no argument: a session knows its parent,
                    // but the parent has no collection of its children.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "ParentVizQLSession")
                        .WithMany()
                        .HasForeignKey("ParentVizQLSessionId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    // Deleting a workbook deletes its data connections, listed through
                    // DataConnections.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("DataConnections")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    // The project link is optional, and the site link is required, cascades, and
                    // appears as DataSources on the site.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "Project")
                        .WithMany()
                        .HasForeignKey("ProjectId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "TableauSite")
                        .WithMany("DataSources")
                        .HasForeignKey("TableauSiteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    // Server reaches its processes through AllTableauProcesses, and deleting the
                    // server removes them.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("AllTableauProcesses")
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    // Process history rows go with their process.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "Process")
                        .WithMany()
                        .HasForeignKey("ProcessId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    // Deleting a site deletes its projects, and through the next links also its
                    // workbooks and data sources.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Projects")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    // Sites cascade from their environment, which puts them on the same delete
                    // path as servers.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany("Sites")
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    // Views are deleted with their workbook and listed through Views.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("Views")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
                {
                    // Both TableauProject and TableauSite expose a Workbooks collection. Only the
                    // site side cascades, since ProjectId is optional.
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
                    // Per the model, deleting a palette cascades to every user whose
                    // ColorPaletteId points at it.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.UserInRole", b =>
                {
                    // A role assignment is removed when either its role or its user is deleted.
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
