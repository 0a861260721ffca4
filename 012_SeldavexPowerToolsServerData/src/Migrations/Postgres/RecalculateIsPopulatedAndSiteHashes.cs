/*
 * Recalculates derived state in the PostgreSQL schema as an EF Core migration whose Up runs a
 * fixed sequence of raw SQL UPDATE statements over the site, project, workbook, view, data source,
 * VizQL session and data connection tables. Soft-deleted rows lose their Hash and zero
 * TableauSiteId values become null. Each table's IsPopulated flag is reset to false and then set
 * back to true only for rows whose required columns are filled in. Four private helpers build the
 * shared WHERE fragments, and every identifier goes through the shared query helper before it is
 * spliced into the SQL. BuildTargetModel describes the entity model as it stands after this
 * migration.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// The DbContext attribute binds this migration to PostgresMasterServiceDbContext, so EF Core
    /// lists and applies it only for that context. The Migration attribute's id string is the key
    /// EF Core sorts on to place it among that context's migrations, and the value it records in
    /// the migrations history table once Up has completed.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20180201170351_RecalculateIsPopulatedAndSiteHashes")]
    public class RecalculateIsPopulatedAndSiteHashes : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <summary>
        /// A single helper instance shared by Up and the four fragment builders. Every table name,
        /// column name and boolean literal in the generated SQL comes from its QuoteTable,
        /// QuoteColumn, QuoteColumnWithPrefix, True and False methods, so the SQL text takes
        /// whatever quoting and literal forms that class returns.
        /// </summary>
        private readonly PostgresQueryHelper _h = new PostgresQueryHelper();

        /// <summary>
        /// Statements are queued on migrationBuilder in source order and run in that order, and
        /// several depend on it. The zero-to-null TableauSiteId step must come before the
        /// TableauSite IsPopulated recalculation, which requires a non-null TableauSiteId. Each
        /// table's reset to false must come before its set-to-true statements, so that rows no
        /// longer meeting the criteria end up false instead of keeping an older true. Every
        /// statement is a bulk UPDATE with no per-row code, and the hash clearing touches only rows
        /// whose IsDeleted is true.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // ---------------------------------------------------------
            // Set Deleted Site Hashes to Null
            // ---------------------------------------------------------
            migrationBuilder.Sql($"UPDATE {_h.QuoteTable("TableauSite")} SET {_h.QuoteColumn("Hash")} = null WHERE {_h.QuoteColumn("IsDeleted")} = {_h.True()};");
            // The same clearing is repeated for projects, workbooks, views and data sources; in
            // each table only rows already flagged IsDeleted lose their Hash, and live rows keep
            // theirs. Running the block again changes nothing further, since a second pass writes
            // null over null. In the target model each of these Hash columns is an optional string
            // of at most 32 characters, so null is an allowed value.
            migrationBuilder.Sql($"UPDATE {_h.QuoteTable("TableauProject")} SET {_h.QuoteColumn("Hash")} = null WHERE {_h.QuoteColumn("IsDeleted")} = {_h.True()};");
            migrationBuilder.Sql($"UPDATE {_h.QuoteTable("TableauWorkbook")} SET {_h.QuoteColumn("Hash")} = null WHERE {_h.QuoteColumn("IsDeleted")} = {_h.True()};");
            migrationBuilder.Sql($"UPDATE {_h.QuoteTable("TableauView")} SET {_h.QuoteColumn("Hash")} = null WHERE {_h.QuoteColumn("IsDeleted")} = {_h.True()};");
            migrationBuilder.Sql($"UPDATE {_h.QuoteTable("TableauDataSource")} SET {_h.QuoteColumn("Hash")} = null WHERE {_h.QuoteColumn("IsDeleted")} = {_h.True()};");

            // ---------------------------------------------------------
            // Fix Tableau Site IDs
            // ---------------------------------------------------------
            migrationBuilder.Sql($"UPDATE {_h.QuoteTable("TableauSite")} SET {_h.QuoteColumn("TableauSiteId")} = null WHERE {_h.QuoteColumn("TableauSiteId")} = 0;");

            // ---------------------------------------------------------
            // Clear
            // ---------------------------------------------------------
            migrationBuilder.Sql($"UPDATE {_h.QuoteTable("TableauDataConnection")} SET {_h.QuoteColumn("IsPopulated")} = {_h.False()};");
            // TableauDataConnection, just above, and VizQLSession are both reset to false here. No
            // later statement in Up sets TableauDataConnection back to true, so afterwards every
            // one of its rows is false. VizQLSession is then set true when EnvironmentId is
            // positive, the trimmed VizQLSessionId is longer than one character, and either Type =
            // 1 or InitialTableauViewId is positive. For example, "ab" passes, while "a" and " a "
            // (trimmed to "a") fail, and a null VizQLSessionId makes LENGTH null, so that row
            // stays false.
            migrationBuilder.Sql($"UPDATE {_h.QuoteTable("VizQLSession")} SET {_h.QuoteColumn("IsPopulated")} = {_h.False()};");

            // ---------------------------------------------------------
            // Autosetting tables
            // ---------------------------------------------------------
            migrationBuilder.Sql($@"UPDATE {_h.QuoteTable("VizQLSession")} SET {_h.QuoteColumn("IsPopulated")} = {_h.True()}
                                    WHERE {NotNullOrZero(null, "EnvironmentId")}
                                      AND LENGTH(LTRIM(RTRIM({_h.QuoteColumn("VizQLSessionId")}))) > 1
                                      AND (({_h.QuoteColumn("Type")} = 1) OR {NotNullOrZero(null, "InitialTableauViewId")});");
            // This reset relies on the earlier statement that turned TableauSiteId values of 0
            // into null. The update below requires TableauSiteId to be non-null, so a site that
            // stored 0 before this migration now ends with IsPopulated false; a stored 0 would
            // otherwise have passed the is-not-null test.
            migrationBuilder.Sql($"UPDATE {_h.QuoteTable("TableauSite")} SET {_h.QuoteColumn("IsPopulated")} = {_h.False()};");
            // A site counts as populated when EnvironmentId is positive and ContentUrl,
            // TableauSiteLuid and TableauSiteId are all non-null. ContentUrl is only tested for
            // null, not trimmed, so an empty or blank site ContentUrl still qualifies here, unlike
            // the Name and ContentUrl tests on projects, workbooks and views, which go through
            // NotNullOrEmpty.
            migrationBuilder.Sql($@"UPDATE {_h.QuoteTable("TableauSite")} SET {_h.QuoteColumn("IsPopulated")} = {_h.True()}
                                    WHERE {NotNullOrZero(null, "EnvironmentId")}
                                      AND {_h.QuoteColumn("ContentUrl")} is not null
                                      AND {_h.QuoteColumn("TableauSiteLuid")} is not null
                                      AND {_h.QuoteColumn("TableauSiteId")} is not null;");

            // Projects are reset first, so any project failing the criteria below ends up false
            // whatever its previous value was.
            migrationBuilder.Sql($"UPDATE {_h.QuoteTable("TableauProject")} SET {_h.QuoteColumn("IsPopulated")} = {_h.False()};");
            // A project needs a positive SiteId, a Name with at least one non-blank character and
            // a non-null TableauProjectLuid. The integer TableauProjectId is not checked, so a
            // project with a null TableauProjectId can still be marked populated.
            migrationBuilder.Sql($@"UPDATE {_h.QuoteTable("TableauProject")} SET {_h.QuoteColumn("IsPopulated")} = {_h.True()}
                                    WHERE {NotNullOrZero(null, "SiteId")}
                                      AND {NotNullOrEmpty(null, "Name")}
                                      AND {_h.QuoteColumn("TableauProjectLuid")} is not null;");

            // Workbooks are split by ContentUrl into the three literal values matched by
            // IsTableauAdminViewWorkbookContentUrl and every other value. After this reset, each
            // group is set true by its own statement with its own criteria.
            migrationBuilder.Sql($"UPDATE {_h.QuoteTable("TableauWorkbook")} SET {_h.QuoteColumn("IsPopulated")} = {_h.False()};");
            // Ordinary workbooks get the strictest test in this migration: positive SiteId and
            // ProjectId; non-blank Name, ContentUrl and OwnerUsername; and non-null LUID, integer
            // id and both timestamps. IsNotTableauAdminViewWorkbookContentUrl compares with <>, so
            // a null ContentUrl makes that fragment null rather than true and the row is not
            // updated. The NotNullOrEmpty test on ContentUrl excludes such a row as well.
            migrationBuilder.Sql($@"UPDATE {_h.QuoteTable("TableauWorkbook")} SET {_h.QuoteColumn("IsPopulated")} = {_h.True()}
                                    WHERE {IsNotTableauAdminViewWorkbookContentUrl(null, "ContentUrl")}
                                      AND {NotNullOrZero(null, "SiteId")}
                                      AND {NotNullOrZero(null, "ProjectId")}
                                      AND {NotNullOrEmpty(null, "Name")}
                                      AND {NotNullOrEmpty(null, "ContentUrl")}
                                      AND {NotNullOrEmpty(null, "OwnerUsername")}
                                      AND {_h.QuoteColumn("TableauWorkbookLuid")} is not null
                                      AND {_h.QuoteColumn("TableauWorkbookId")} is not null
                                      AND {_h.QuoteColumn("CreatedTimestampUtc")} is not null
                                      AND {_h.QuoteColumn("UpdatedTimestampUtc")} is not null;");
            // Workbooks whose ContentUrl is one of the three literal values need only a positive
            // SiteId, a non-blank Name and a non-blank ContentUrl; ProjectId, owner, identifiers
            // and timestamps are not read. A row with ContentUrl 'views', SiteId 3, Name 'Admin'
            // and a null ProjectId is set true here, although it would fail the previous
            // statement.
            migrationBuilder.Sql($@"UPDATE {_h.QuoteTable("TableauWorkbook")} SET {_h.QuoteColumn("IsPopulated")} = {_h.True()}
                                    WHERE {IsTableauAdminViewWorkbookContentUrl(null, "ContentUrl")}
                                      AND {NotNullOrZero(null, "SiteId")}
                                      AND {NotNullOrEmpty(null, "Name")}
                                      AND {NotNullOrEmpty(null, "ContentUrl")};");

            // Views are reset before the two joined updates, which split them by the parent
            // workbook's ContentUrl. Those statements read TableauWorkbook.ContentUrl but never
            // the workbook's IsPopulated, so their outcome does not depend on the workbook
            // statements above having run first.
            migrationBuilder.Sql($"UPDATE {_h.QuoteTable("TableauView")} SET {_h.QuoteColumn("IsPopulated")} = {_h.False()};");
            // UPDATE ... FROM is PostgreSQL's joined update: each TableauView row is paired with
            // the TableauWorkbook whose Id equals its WorkbookId. Columns in the WHERE clause
            // carry table prefixes because both tables have Name and ContentUrl columns. The SET
            // target stays unprefixed, as PostgreSQL expects assignment targets to be columns of
            // the updated table written without its name. A view under an ordinary workbook needs
            // a non-blank Name and ContentUrl and a non-null TableauViewLuid.
            migrationBuilder.Sql($@"UPDATE {_h.QuoteTable("TableauView")} SET {_h.QuoteColumn("IsPopulated")} = {_h.True()}
                                    FROM {_h.QuoteTable("TableauWorkbook")}
                                    WHERE {_h.QuoteColumnWithPrefix("TableauWorkbook", "Id")} = {_h.QuoteColumnWithPrefix("TableauView", "WorkbookId")}
                                      AND {IsNotTableauAdminViewWorkbookContentUrl("TableauWorkbook", "ContentUrl")}
                                      AND {NotNullOrEmpty("TableauView", "Name")}
                                      AND {NotNullOrEmpty("TableauView", "ContentUrl")}
                                      AND {_h.QuoteColumnWithPrefix("TableauView", "TableauViewLuid")} is not null;");
            // Views under a workbook with one of the three literal content URLs need only a
            // non-blank Name and ContentUrl, so TableauViewLuid may be null here. For a non-null
            // workbook ContentUrl the two fragments are mutually exclusive, so each view is set by
            // at most one of these two statements.
            migrationBuilder.Sql($@"UPDATE {_h.QuoteTable("TableauView")} SET {_h.QuoteColumn("IsPopulated")} = {_h.True()}
                                    FROM {_h.QuoteTable("TableauWorkbook")}
                                    WHERE {_h.QuoteColumnWithPrefix("TableauWorkbook", "Id")} = {_h.QuoteColumnWithPrefix("TableauView", "WorkbookId")}
                                      AND {IsTableauAdminViewWorkbookContentUrl("TableauWorkbook", "ContentUrl")}
                                      AND {NotNullOrEmpty("TableauView", "Name")}
                                      AND {NotNullOrEmpty("TableauView", "ContentUrl")};");

            // Data sources are reset before their single recalculation; unlike workbooks and
            // views, they have no special branch for particular content URLs.
            migrationBuilder.Sql($"UPDATE {_h.QuoteTable("TableauDataSource")} SET {_h.QuoteColumn("IsPopulated")} = {_h.False()};");
            // A data source needs a positive TableauSiteId and ProjectId, a non-blank Name and
            // ContentUrl, and a non-null LUID, integer id and both timestamps. Here TableauSiteId
            // is the data source's own required long foreign key to TableauSite. It is not the
            // nullable integer TableauSiteId on the site table that the earlier statement cleared
            // for zero values.
            migrationBuilder.Sql($@"UPDATE {_h.QuoteTable("TableauDataSource")} SET {_h.QuoteColumn("IsPopulated")} = {_h.True()}
                                    WHERE {NotNullOrZero(null, "TableauSiteId")}
                                      AND {NotNullOrZero(null, "ProjectId")}
                                      AND {NotNullOrEmpty(null, "Name")}
                                      AND {NotNullOrEmpty(null, "ContentUrl")}
                                      AND {_h.QuoteColumn("TableauDataSourceLuid")} is not null
                                      AND {_h.QuoteColumn("TableauDataSourceId")} is not null
                                      AND {_h.QuoteColumn("CreatedTimestampUtc")} is not null
                                      AND {_h.QuoteColumn("UpdatedTimestampUtc")} is not null;");
        }

        /// <summary>
        /// Down queues no operations, so reverting this migration runs no SQL. Cleared hashes,
        /// nulled site ids and recalculated IsPopulated flags all remain as Up left them.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }

        #region -------------- Helper Methods ---------------

        /// <summary>
        /// Builds a parenthesised SQL condition that is true when the column equals
        /// 'tabbed_admin_views', 'tabbed_site_views' or 'views'. The comparison is plain text
        /// equality, so ' views' with a leading space does not match. For a null column every
        /// comparison is null, the OR of them is null, and the row is treated as not matching. The
        /// parentheses keep the ORs from binding to the neighbouring AND terms once the fragment is
        /// spliced into a WHERE clause.
        /// </summary>
        private string IsTableauAdminViewWorkbookContentUrl(string tableName, string columnName)
        {
            // columnName is overwritten with whatever QuoteColumnWithPrefix returns for the given
            // table and column, and that one string is reused in all three comparisons, so each of
            // them tests the same identifier.
            columnName = _h.QuoteColumnWithPrefix(tableName, columnName);
            // Called with "TableauWorkbook" and "ContentUrl" in the joined view updates, and with
            // a null table name in the single-table workbook update. Either way, the result is the
            // three equality tests joined by or and wrapped in one pair of parentheses.
            return $@"({columnName} = 'tabbed_admin_views'
                    or {columnName} = 'tabbed_site_views'
                    or {columnName} = 'views')";
        }

        /// <summary>
        /// For any non-null value this is the complement of IsTableauAdminViewWorkbookContentUrl:
        /// three &lt;&gt; tests joined by and, true only when the column differs from all three
        /// literals. For a null column each &lt;&gt; is null, so the conjunction is null and the
        /// row does not qualify. A null ContentUrl therefore falls into neither branch of the
        /// workbook and view updates.
        /// </summary>
        private string IsNotTableauAdminViewWorkbookContentUrl(string tableName, string columnName)
        {
            // Quotes the column exactly as the positive variant does, so both fragments address
            // the same identifier for a given table and column pair.
            columnName = _h.QuoteColumnWithPrefix(tableName, columnName);
            return $@"({columnName} <> 'tabbed_admin_views'
                   and {columnName} <> 'tabbed_site_views'
                   and {columnName} <> 'views')";
        }

        /// <summary>
        /// Builds a condition requiring the column to hold at least one non-blank character. RTRIM
        /// and then LTRIM strip trailing and leading spaces before LENGTH is taken: 'Sales' gives 5
        /// and passes, '   ' trims to '' and gives 0, and null fails at the is not null test. The
        /// one-argument trims remove only spaces, so a value made solely of tabs or newlines keeps
        /// a positive length and passes.
        /// </summary>
        private string NotNullOrEmpty(string tableName, string columnName)
        {
            columnName = _h.QuoteColumnWithPrefix(tableName, columnName);
            // On a null column LENGTH would yield null. The explicit is not null test makes the
            // whole conjunction false instead, since false AND null evaluates to false in SQL.
            return $"({columnName} is not null AND LENGTH(LTRIM(RTRIM({columnName}))) > 0)";
        }

        /// <summary>
        /// Builds a condition requiring a numeric column to be present and strictly positive: 7
        /// passes, 0 and -1 fail, and null fails at the is not null test. Up applies it to
        /// reference columns such as SiteId, ProjectId, EnvironmentId and InitialTableauViewId, so
        /// a stored 0 is treated the same as a missing reference.
        /// </summary>
        private string NotNullOrZero(string tableName, string columnName)
        {
            columnName = _h.QuoteColumnWithPrefix(tableName, columnName);
            // The comparison is against the bare literal 0, so the same fragment serves both the
            // int and the long columns it is used on without a cast.
            return $"({columnName} is not null AND {columnName} > 0)";
        }

        #endregion


        /// <summary>
        /// Describes the complete entity model after this migration in EF Core's string-keyed form;
        /// EF Core reads it through the migration's TargetModel, and it issues no SQL of its own.
        /// Each entity is first declared with its properties, key, indexes and table name. A second
        /// series of Entity calls then adds the relationships between them, naming entities and
        /// navigation properties by string.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // The model-level annotation makes Npgsql's SerialColumn strategy the default for
            // values generated on add. Id properties that repeat the annotation below state the
            // same strategy as this default. ProductVersion records the EF Core version that
            // produced this model.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn)
                .HasAnnotation("ProductVersion", "1.1.2");

            // Agent has a required Name of at most 512 characters, a required Url of at most 4000,
            // a Guid Key, and timestamps for registration and last communication. The unique index
            // on ServerId, together with the one-to-one relationship configured further down,
            // allows at most one agent per server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<bool>("IsConnected");

                    b.Property<System.Guid>("Key");

                    b.Property<System.DateTime>("LastCommunicationTimestampUtc");

                    // IsRequired makes the column NOT NULL, and HasMaxLength bounds its length,
                    // which Npgsql maps to a length-limited character varying column; the same
                    // pattern recurs throughout the model.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(512);

                    b.Property<System.DateTime>("RegisteredTimestampUtc");

                    b.Property<int>("ServerId");

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasMaxLength(4000);

                    b.HasKey("Id");

                    b.HasIndex("ServerId")
                        .IsUnique();

                    b.ToTable("agent");
                });

            // ColorPalette holds only a generated Id and an optional Name of at most 512
            // characters. ColorSwatch rows point to it through ColorPaletteId, and User rows
            // reference a palette the same way.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("colorpalette");
                });

            // Each swatch stores its Color as an int and its position as a byte Index, so Index
            // ranges from 0 to 255. ColorPaletteId is indexed for the cascading relationship to
            // ColorPalette declared below.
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

            // Totals are stored as long values in kilobytes and milliseconds under a generated
            // long Id. TableauProjectId is a required foreign key to TableauProject with cascade
            // delete, so deleting a project also removes its aggregate rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<System.DateTime>("DateUtc");

                    b.Property<long>("TableauProjectId");

                    b.Property<long>("TotalExtractDiskSpaceKB");

                    b.Property<long>("TotalExtractQueryDurationMilliseconds");

                    b.Property<long>("TotalExtractRefreshTaskDurationMilliseconds");

                    b.Property<long>("TotalQueryDurationMilliseconds");

                    b.Property<long>("TotalViewRequestDurationMilliseconds");

                    b.HasKey("Id");

                    b.HasIndex("TableauProjectId");

                    b.ToTable("dailyaggregate");
                });

            // Incident requires StartTimestampUtc but leaves End, Closed and Archived timestamps
            // nullable, while ArchiveInvalidatedTimestampUtc is a non-nullable DateTime.
            // ServerEnvironmentId, ServerId and TableauProcessId are all nullable and indexed, and
            // their relationships further down set no OnDelete.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<System.DateTime?>("ArchivedTimestampUtc");

                    b.Property<System.DateTime?>("ClosedTimestampUtc");

                    b.Property<string>("Description")
                        .HasMaxLength(512);

                    // Details has no HasMaxLength, so unlike the 512-character Description it
                    // carries no length limit in the model.
                    b.Property<string>("Details");

                    b.Property<System.DateTime?>("EndTimestampUtc");

                    b.Property<int?>("ServerEnvironmentId");

                    b.Property<int?>("ServerId");

                    b.Property<byte>("Severity");

                    b.Property<System.DateTime>("StartTimestampUtc");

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

            // Role pairs with UserInRole: each UserInRole row carries a RoleId and a UserId, and
            // both cascade from their principals, which forms a many-to-many link between users
            // and roles.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Role", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("role");
                });

            // HostName and Name are required strings of at most 512 characters, and Description
            // allows 2048. Each server belongs to one ServerEnvironment through a required
            // ServerEnvironmentId with cascade delete. Removing an environment therefore removes
            // its servers and, through their own cascades, their agent, processes and most
            // server-bound monitoring rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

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

            // CurrentTableauVersionValue is stored under the column name CurrentTableauVersion.
            // The API and repository passwords appear only as the byte arrays EncryptedApiPassword
            // and EncryptedRepoPassword, and RepoPort is a nullable int. GatewayUrl, Identifier
            // and Name are required.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ApiUsername")
                        .HasMaxLength(512);

                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<decimal>("CurrentTableauVersionValue")
                        .HasColumnName("CurrentTableauVersion");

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

            // BackgrounderTask bounds Name to 256 characters and leaves ErrorMessage unbounded;
            // Start and End timestamps are both nullable. Status and Type are plain ints. ServerId
            // cascades from Server, and ExtractRefresh rows hang off a task through their required
            // TaskId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<System.DateTime?>("ArchivedTimestampUtc");

                    b.Property<System.DateTime?>("EndTimestampUtc");

                    b.Property<string>("ErrorMessage");

                    b.Property<string>("Name")
                        .HasMaxLength(256);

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

            // Link rows between an Incident and an ExtractRefresh. Both foreign keys are required
            // and cascade, so deleting either side removes the link row.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<long>("ExtractRefreshId");

                    b.Property<long>("IncidentId");

                    b.HasKey("Id");

                    b.HasIndex("ExtractRefreshId");

                    b.HasIndex("IncidentId");

                    b.ToTable("extractfailureincidentcontext");
                });

            // TableauEntityName is required and bounded to 256 characters. SiteId is an optional
            // link to TableauSite, while TableauSiteEntityId and TableauEntityId are plain longs
            // with no relationship configured.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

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

            // HttpMethod and Url are required, and request and response sizes are longs. ServerId
            // is required and cascades from Server, while the site, view and VizQL session links
            // are nullable and indexed.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<System.DateTime?>("ArchivedTimestampUtc");

                    b.Property<System.DateTime>("EndTimestampUtc");

                    b.Property<string>("HttpMethod")
                        .IsRequired();

                    // IP addresses are kept as byte arrays, and HasColumnName stores this property
                    // under the column name IPAddress; XForwardedForIPAddressValue is mapped the
                    // same way below.
                    b.Property<byte[]>("IPAddressValue")
                        .HasColumnName("IPAddress");

                    b.Property<System.DateTime?>("NewestVizQLSessionTimestamp");

                    b.Property<int>("Port");

                    b.Property<long>("RequestContentLength");

                    b.Property<byte>("RequestType");

                    b.Property<int>("ResponseCode");

                    b.Property<long>("ResponseContentLength");

                    b.Property<int>("ServerId");

                    b.Property<System.DateTime>("StartTimestampUtc");

                    b.Property<string>("TableauRequestId")
                        .HasMaxLength(100);

                    b.Property<long?>("TableauSiteId");

                    b.Property<string>("TableauUserDomain")
                        .HasMaxLength(256);

                    b.Property<string>("TableauUsername")
                        .HasMaxLength(256);

                    b.Property<long?>("TableauViewId");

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

                    b.HasIndex("TableauViewId");

                    b.HasIndex("VizQLSessionId");

                    b.ToTable("gatewayrequest");
                });

            // Each PerformanceValue row is one sample at TimestampUtc with optional CpuCoreNumber,
            // Percentage and ScalarValue. The optional ServerNetworkAdapterId and TableauProcessId
            // narrow what the sample refers to, and only the ServerId relationship cascades.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime?>("ArchivedTimestampUtc");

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

            // Clock and Cores are ints and Name is unbounded. The required SystemSpecsId ties each
            // CPU row to one ServerSystemSpecs row.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<int>("Clock");

                    b.Property<int>("Cores");

                    b.Property<string>("Name");

                    b.Property<int>("SystemSpecsId");

                    b.HasKey("Id");

                    b.HasIndex("SystemSpecsId");

                    b.ToTable("servercpu");
                });

            // Bandwidth is a long. Besides its cascading link to ServerSystemSpecs, an adapter may
            // be referenced by PerformanceValue rows through their nullable
            // ServerNetworkAdapterId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<long>("Bandwidth");

                    b.Property<string>("Name");

                    b.Property<int>("SystemSpecsId");

                    b.HasKey("Id");

                    b.HasIndex("SystemSpecsId");

                    b.ToTable("servernetworkadapter");
                });

            // ServerSystemSpecs belongs to a Server and owns Cpus and NetworkAdapters through
            // cascading SystemSpecsId keys. Deleting a specs row removes its CPU and adapter rows,
            // and deleting the server cascades through the specs to both.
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

            // Link rows between an Incident and a TableauDataQueryExecution. Both keys are
            // required and cascade, so removing either the incident or the execution removes the
            // link.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<long>("IncidentId");

                    b.Property<long>("TableauDataQueryExecutionId");

                    b.HasKey("Id");

                    b.HasIndex("IncidentId");

                    b.HasIndex("TableauDataQueryExecutionId");

                    b.ToTable("slowqueryincidentcontext");
                });

            // Link rows between an Incident and a GatewayRequest, following the same required,
            // cascading two-key pattern as the other incident context tables.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowViewIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<long>("GatewayRequestId");

                    b.Property<long>("IncidentId");

                    b.HasKey("Id");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("IncidentId");

                    b.ToTable("slowviewincidentcontext");
                });

            // Hash here is required and bounded to 32 characters, unlike the optional Hash columns
            // Up clears on sites, projects, workbooks, views and data sources. QueryText is
            // required and unbounded. EnvironmentId cascades from ServerEnvironment, and
            // ConnectionId is an optional link to TableauDataConnection.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<long?>("ConnectionId");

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

            // Execution rows have required start and end timestamps and a long ResultCount.
            // ServerId is required and cascades, while GatewayRequestId, QueryId and
            // VizQLSessionId are nullable, indexed links without a configured OnDelete.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<System.DateTime?>("ArchivedTimestampUtc");

                    b.Property<System.DateTime>("EndTimestampUtc");

                    b.Property<long?>("GatewayRequestId");

                    b.Property<long?>("QueryId");

                    b.Property<long>("ResultCount");

                    b.Property<int>("ServerId");

                    b.Property<System.DateTime>("StartTimestampUtc");

                    b.Property<string>("TableauRequestId")
                        .HasMaxLength(100);

                    b.Property<long?>("VizQLSessionId");

                    b.HasKey("Id");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("QueryId");

                    b.HasIndex("ServerId");

                    b.HasIndex("VizQLSessionId");

                    b.ToTable("tableaudataqueryexecution");
                });

            // The key is the string SerializedKey, stored in a column named Id and bounded to 2048
            // characters, rather than a numeric identity. RunningIncidentId is an optional link to
            // an Incident.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.Property<string>("SerializedKey")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Id")
                        .HasMaxLength(2048);

                    b.Property<long?>("RunningIncidentId");

                    b.Property<System.DateTime?>("TriggerEndTimestampUtc");

                    b.Property<System.DateTime?>("TriggerStartTimestampUtc");

                    b.HasKey("SerializedKey");

                    b.HasIndex("RunningIncidentId");

                    b.ToTable("temphardwaretriggerstate");
                });

            // DataSessionId is a required, cascading link to VizQLSession. ParentVizQLSessionId
            // here is a string of at most 512 characters, not a foreign key, unlike the long
            // self-reference of the same name on VizQLSession.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempParentChildVizQLSession", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<System.DateTime>("CreatedTimestampUtc");

                    b.Property<long>("DataSessionId");

                    b.Property<bool>("IsUsed");

                    b.Property<string>("ParentVizQLSessionId")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.HasIndex("DataSessionId");

                    b.ToTable("tempparentchildvizqlsession");
                });

            // Rows carry the server, session, protocol and thread identification as strings and
            // nullable longs. Only ServerId has a relationship configured, and it cascades from
            // Server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<System.DateTime>("CreatedTimestampUtc");

                    b.Property<string>("DataSourceAttributes");

                    b.Property<string>("DataSourceCaption")
                        .HasMaxLength(256);

                    b.Property<string>("DataSourceName")
                        .HasMaxLength(256);

                    b.Property<long?>("ProcessId");

                    b.Property<string>("ProtocolAttributes");

                    b.Property<string>("ProtocolId")
                        .HasMaxLength(512);

                    b.Property<int>("ServerId");

                    b.Property<string>("SessionId")
                        .HasMaxLength(512);

                    b.Property<System.DateTime>("StartTimestampUtc");

                    b.Property<string>("TableauRequestId")
                        .HasMaxLength(100);

                    b.Property<long?>("ThreadId");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tempprotocolconstruct");
                });

            // Site, workbook and view identification is held as strings, with content URLs of up
            // to 4000 characters, next to an optional TableauViewId. Only ServerEnvironmentId has
            // a relationship configured; TableauViewId is not linked to TableauView.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedTimestampUtc");

                    b.Property<bool>("IsUsed");

                    b.Property<int>("ServerEnvironmentId");

                    b.Property<string>("SiteContentUrl")
                        .HasMaxLength(4000);

                    b.Property<string>("SiteName")
                        .HasMaxLength(256);

                    b.Property<string>("TableauRequestId")
                        .HasMaxLength(100);

                    b.Property<long?>("TableauViewId");

                    b.Property<System.DateTime>("TimestampUtc");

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

            // VizQLSessionId is stored as a string of at most 512 characters, while
            // TableauProcessId is an optional, indexed link to TableauProcess.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedTimestampUtc");

                    b.Property<bool>("IsUsed");

                    b.Property<int>("ServerEnvironmentId");

                    b.Property<int?>("TableauProcessId");

                    b.Property<string>("TableauRequestId")
                        .HasMaxLength(100);

                    b.Property<System.DateTime>("TimestampUtc");

                    b.Property<string>("VizQLSessionId")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("temprequestvizqlsession");
                });

            // Pairs a request id with a username and user domain, each bounded, plus an IsUsed
            // flag; ServerId is required and cascades from Server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedTimestampUtc");

                    b.Property<bool>("IsUsed");

                    b.Property<int>("ServerId");

                    b.Property<string>("TableauRequestId")
                        .HasMaxLength(100);

                    b.Property<string>("TableauUserDomain")
                        .HasMaxLength(256);

                    b.Property<string>("TableauUsername")
                        .HasMaxLength(256);

                    b.Property<System.DateTime>("TimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("temptableauusernametableaurequestid");
                });

            // This entity declares the columns Up's VizQLSession rule reads. EnvironmentId is a
            // non-nullable int, InitialTableauViewId a nullable long, Type a byte, and
            // VizQLSessionId a string of at most 512 characters. Because EnvironmentId cannot be
            // null, only its positivity decides that part of the rule.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<System.DateTime?>("EndTimestampUtc");

                    b.Property<int>("EnvironmentId");

                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.Property<System.DateTime?>("InitialLoadEndTimestampUtc");

                    b.Property<long?>("InitialTableauViewId");

                    b.Property<bool>("IsPopulated");

                    b.Property<long?>("ParentVizQLSessionId");

                    b.Property<System.DateTime?>("StartTimestampUtc");

                    b.Property<int?>("TableauProcessId");

                    // HasColumnName gives the column the same name as the property, so the stored
                    // name matches the default mapping; TableauUsername below is mapped the same
                    // way.
                    b.Property<string>("TableauUserDomain")
                        .HasColumnName("TableauUserDomain")
                        .HasMaxLength(256);

                    b.Property<string>("TableauUsername")
                        .HasColumnName("TableauUsername")
                        .HasMaxLength(256);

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

            // IsPopulated here is the flag Up resets to false for every row. WorkbookId is a
            // required link to TableauWorkbook with cascade delete, so removing a workbook removes
            // its data connections.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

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

            // TableauSiteId on this entity is the required long foreign key that Up's
            // NotNullOrZero tests for data sources. TableauDataSourceId is a nullable int, and
            // TableauDataSourceLuid is a nullable Guid. ProjectId is optional, which is why the
            // data source rule checks it for both null and zero.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<string>("ContentUrl")
                        .HasMaxLength(4000);

                    b.Property<System.DateTime?>("CreatedTimestampUtc");

                    b.Property<string>("DataSourceTypeValue")
                        .HasMaxLength(256);

                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name")
                        .HasMaxLength(256);

                    b.Property<string>("OwnerUserDomain")
                        .HasMaxLength(256);

                    b.Property<long?>("ProjectId");

                    b.Property<int?>("TableauDataSourceId");

                    b.Property<System.Guid?>("TableauDataSourceLuid");

                    b.Property<long>("TableauSiteId");

                    b.Property<System.DateTime?>("UpdatedTimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("TableauSiteId");

                    b.ToTable("tableaudatasource");
                });

            // Domain is bounded to 256 characters and Hash to 32; EnvironmentId is required and
            // cascades from ServerEnvironment.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<string>("Domain")
                        .HasMaxLength(256);

                    b.Property<int>("EnvironmentId");

                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableaudomain");
                });

            // Type is a short and Status a byte, and IsDeleted flags rows. ServerId is required
            // and cascades from Server. TableauProcessHistory rows cascade from the process in
            // turn, while incidents, performance values and sessions link to it only optionally.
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

            // StartArguments uses the explicit column type text, so it carries no length bound,
            // whereas StartCommand is limited to 2048 characters. PID and ParentPID are longs, and
            // EndStatusCode is nullable.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("EndStatusCode");

                    b.Property<System.DateTime?>("EndTimestampUtc");

                    b.Property<long>("PID");

                    b.Property<long>("ParentPID");

                    b.Property<int>("ProcessId");

                    b.Property<string>("StartArguments")
                        .HasColumnType("text");

                    b.Property<string>("StartCommand")
                        .HasMaxLength(2048);

                    b.Property<System.DateTime>("StartTimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ProcessId");

                    b.ToTable("tableauprocesshistory");
                });

            // SiteId is a required long, so NotNullOrZero on it in Up only rejects non-positive
            // values. TableauProjectLuid and TableauParentProjectId are nullable Guids, and
            // TableauProjectId is a nullable int.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name")
                        .HasMaxLength(256);

                    b.Property<long>("SiteId");

                    b.Property<System.Guid?>("TableauParentProjectId");

                    b.Property<int?>("TableauProjectId");

                    b.Property<System.Guid?>("TableauProjectLuid");

                    b.HasKey("Id");

                    b.HasIndex("SiteId");

                    b.ToTable("tableauproject");
                });

            // TableauSiteId is a nullable int in this model, which is what allows Up to replace a
            // stored 0 with null. EnvironmentId is a required int, and ContentUrl allows up to
            // 4000 characters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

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

                    b.Property<System.Guid?>("TableauSiteLuid");

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableausite");
                });

            // WorkbookId is a required long linking each view to one workbook; the joined updates
            // in Up match on it. TableauViewLuid is a nullable Guid and TableauViewId a nullable
            // int.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<System.DateTime?>("ArchivedTimestampUtc");

                    b.Property<string>("ContentUrl")
                        .HasMaxLength(4000);

                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name")
                        .HasMaxLength(256);

                    b.Property<int?>("TableauViewId");

                    b.Property<System.Guid?>("TableauViewLuid");

                    b.Property<long>("WorkbookId");

                    b.HasKey("Id");

                    b.HasIndex("WorkbookId");

                    b.ToTable("tableauview");
                });

            // Every column the ordinary-workbook rule in Up checks is declared here. ProjectId,
            // TableauWorkbookId, TableauWorkbookLuid and both timestamps are nullable, so the rule
            // has to test them, while SiteId is a required long.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<string>("ContentUrl")
                        .HasMaxLength(4000);

                    b.Property<System.DateTime?>("CreatedTimestampUtc");

                    b.Property<string>("Hash")
                        .HasMaxLength(32);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name")
                        .HasMaxLength(256);

                    b.Property<string>("OwnerUserDomain")
                        .HasMaxLength(256);

                    b.Property<string>("OwnerUsername")
                        .HasMaxLength(256);

                    b.Property<long?>("ProjectId");

                    b.Property<long>("SiteId");

                    b.Property<int?>("TableauWorkbookId");

                    b.Property<System.Guid?>("TableauWorkbookLuid");

                    b.Property<System.DateTime?>("UpdatedTimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("SiteId");

                    b.ToTable("tableauworkbook");
                });

            // LoginProvider fields allow up to 2048 characters, PasswordHash 512 and SecurityStamp
            // 64. ColorPaletteId is required and cascades from ColorPalette, so deleting a palette
            // deletes the users that reference it.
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

            // A plain join row with its own generated Id; no unique index is declared on RoleId
            // and UserId together.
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

            // One-to-one between Server and Agent: WithOne("Agent") with the foreign key on
            // Agent.ServerId makes Server the principal, and together with the unique index
            // declared above, each server has at most one agent. Deleting a server deletes its
            // agent.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithOne("Agent")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // ColorPalette exposes its swatches through the ColorSwatches navigation, and the
            // cascade removes them when their palette is deleted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany("ColorSwatches")
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "TableauProject")
                        .WithMany()
                        .HasForeignKey("TableauProjectId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // None of the three incident relationships sets OnDelete. EF Core's default delete
            // behavior for an optional foreign key applies to them, not the Cascade used by the
            // required relationships.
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

            // ServerEnvironment exposes its servers through the Servers navigation; this required,
            // cascading key starts the chain by which deleting an environment reaches server-bound
            // rows.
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

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("ExtractFailureContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // ExtractRefresh links optionally to TableauSite through SiteId and requiredly to
            // BackgrounderTask through TaskId. Only the task link cascades, so deleting a task
            // removes its refreshes and, through ExtractFailureIncidentContext, their incident
            // links.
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

            // GatewayRequest cascades only from Server. Its site, view and VizQL session links are
            // optional, and VizQLSession lists its requests through the Requests navigation.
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

            // ServerSystemSpecs exposes its CPUs through the Cpus navigation, and the
            // NetworkAdapters navigation below works the same way for adapters.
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

            // TableauDataQuery cascades from ServerEnvironment through EnvironmentId, while its
            // optional ConnectionId link to TableauDataConnection sets no OnDelete.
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

            // GatewayRequest lists its executions through DataQueryExecutions. Only the Server
            // link cascades, so deleting a gateway request, query or session does not cascade
            // through these optional keys.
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

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                        .WithMany()
                        .HasForeignKey("VizQLSessionId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "RunningIncident")
                        .WithMany()
                        .HasForeignKey("RunningIncidentId");
                });

            // The required DataSessionId cascades, so deleting a VizQLSession removes the
            // temporary parent-child rows that point at it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempParentChildVizQLSession", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "DataSession")
                        .WithMany()
                        .HasForeignKey("DataSessionId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId")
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

            // ParentVizQLSessionId makes VizQLSession refer to another row of its own table.
            // InitialTableauViewId links to TableauView and is the column Up's VizQLSession rule
            // accepts as the alternative to Type = 1. Only the Environment link cascades.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "InitialTableauView")
                        .WithMany()
                        .HasForeignKey("InitialTableauViewId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "ParentVizQLSession")
                        .WithMany()
                        .HasForeignKey("ParentVizQLSessionId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("DataConnections")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // TableauSite lists its data sources through DataSources and cascades to them; the
            // Project link is optional and sets no OnDelete.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Server lists all of its processes through AllTableauProcesses, and deleting a server
            // removes them, which cascades on to their TableauProcessHistory rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("AllTableauProcesses")
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "Process")
                        .WithMany()
                        .HasForeignKey("ProcessId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // With the cascades to follow, a delete flows ServerEnvironment to TableauSite to
            // TableauProject, and from a project on to its DailyAggregate rows.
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

            // Deleting a workbook cascades to its views and, through the relationship configured
            // earlier, to its data connections.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("Views")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // A workbook reaches its site two ways: directly through the required SiteId, which
            // cascades, and indirectly through the optional ProjectId, whose project has its own
            // SiteId. Only the direct path cascades, and TableauProject lists its workbooks
            // through the Workbooks navigation.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Both keys of UserInRole are required and cascade, so deleting either a user or a
            // role removes the matching join rows.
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
