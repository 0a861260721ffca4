/*
 * An Entity Framework Core migration for the PostgreSQL context that removes 23 single-column
 * indexes and can put them back. Up drops 13 indexes on ArchiveInvalidatedTimestampUtc, 6 on
 * ArchivedTimestampUtc, and 4 more on SiteId, ConnectionId, EnvironmentId and EndTimestampUtc.
 * Down recreates the same 23 indexes with the same names and columns, in the same order.
 * BuildTargetModel describes the full schema after this step: every table, column, key, index and
 * relationship, built against entity names given as strings. None of the three methods changes a
 * column or a table; only index definitions move.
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
    /// The DbContext attribute binds this migration to PostgresMasterServiceDbContext, so it runs
    /// only with that context's migrations. EF Core sorts migrations by the id string in the
    /// Migration attribute and records that id in its history table once Up succeeds. Renaming the
    /// id would make an already-migrated database see this step as new and run Up again, which
    /// fails because the indexes are already gone.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20180319175219_IndexCleanup")]
    public class IndexCleanup : Migration
    {
        /// <summary>
        /// Each DropIndex names the index exactly as EF Core's convention built it,
        /// IX_{table}_{column}, together with its table. The name must match the one in the
        /// database, because the index is found by that name and not by its column. The drops are
        /// independent of one another, so their order has no effect on the result.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Start of the first group: one index on ArchiveInvalidatedTimestampUtc for each of
            // the 13 tables whose target model has that column. The column stays in every table as
            // a non-nullable DateTime; only the index over it goes away.
            migrationBuilder.DropIndex(
                name: "IX_backgroundertask_ArchiveInvalidatedTimestampUtc",
                table: "backgroundertask");

            // extractrefresh keeps its TaskId index in the target model. In this migration it
            // loses two indexes, this one and the one on SiteId further down.
            migrationBuilder.DropIndex(
                name: "IX_extractrefresh_ArchiveInvalidatedTimestampUtc",
                table: "extractrefresh");

            // gatewayrequest loses two indexes here, this one and ArchivedTimestampUtc. Its
            // indexes on ServerId, TableauSiteId, TableauViewId and VizQLSessionId stay, as
            // declared in BuildTargetModel.
            migrationBuilder.DropIndex(
                name: "IX_gatewayrequest_ArchiveInvalidatedTimestampUtc",
                table: "gatewayrequest");

            // incident also loses its ArchivedTimestampUtc index below. Its indexes on
            // ServerEnvironmentId, ServerId and TableauProcessId remain.
            migrationBuilder.DropIndex(
                name: "IX_incident_ArchiveInvalidatedTimestampUtc",
                table: "incident");

            // After this drop, the server table keeps its primary key and the ServerEnvironmentId
            // index that the target model declares.
            migrationBuilder.DropIndex(
                name: "IX_server_ArchiveInvalidatedTimestampUtc",
                table: "server");

            // The target model declares no index on serverenvironment apart from its primary key,
            // so after this drop that table has no secondary index at all.
            migrationBuilder.DropIndex(
                name: "IX_serverenvironment_ArchiveInvalidatedTimestampUtc",
                table: "serverenvironment");

            // tableaudataquery also loses its ConnectionId index later in Up. The EnvironmentId
            // index stays, as the existing comment below explains.
            migrationBuilder.DropIndex(
                name: "IX_tableaudataquery_ArchiveInvalidatedTimestampUtc",
                table: "tableaudataquery");

            // tableaudataqueryexecution loses three indexes in this migration: this one,
            // ArchivedTimestampUtc and EndTimestampUtc. That is more than any other table here.
            migrationBuilder.DropIndex(
                name: "IX_tableaudataqueryexecution_ArchiveInvalidatedTimestampUtc",
                table: "tableaudataqueryexecution");

            // tableauproject keeps only its SiteId index, which backs the cascading relationship
            // from tableausite.
            migrationBuilder.DropIndex(
                name: "IX_tableauproject_ArchiveInvalidatedTimestampUtc",
                table: "tableauproject");

            // tableausite keeps its EnvironmentId index, which backs the cascading relationship
            // from serverenvironment.
            migrationBuilder.DropIndex(
                name: "IX_tableausite_ArchiveInvalidatedTimestampUtc",
                table: "tableausite");

            // tableauview also loses ArchivedTimestampUtc further down. Its WorkbookId index
            // stays.
            migrationBuilder.DropIndex(
                name: "IX_tableauview_ArchiveInvalidatedTimestampUtc",
                table: "tableauview");

            // tableauworkbook keeps its ProjectId and SiteId indexes.
            migrationBuilder.DropIndex(
                name: "IX_tableauworkbook_ArchiveInvalidatedTimestampUtc",
                table: "tableauworkbook");

            // vizqlsession loses two indexes in this migration, this one and EnvironmentId. Its
            // indexes on InitialTableauViewId, ParentVizQLSessionId and TableauProcessId stay.
            migrationBuilder.DropIndex(
                name: "IX_vizqlsession_ArchiveInvalidatedTimestampUtc",
                table: "vizqlsession");

            // Start of the second group: six indexes on the nullable ArchivedTimestampUtc column.
            // The group covers exactly the six tables that have that column in the target model.
            migrationBuilder.DropIndex(
                name: "IX_backgroundertask_ArchivedTimestampUtc",
                table: "backgroundertask");

            // gatewayrequest's second timestamp index. Its ArchiveInvalidatedTimestampUtc index
            // was already dropped in the first group.
            migrationBuilder.DropIndex(
                name: "IX_gatewayrequest_ArchivedTimestampUtc",
                table: "gatewayrequest");

            // incident's second timestamp index. Together with the first group, incident ends up
            // with no index on either archive column.
            migrationBuilder.DropIndex(
                name: "IX_incident_ArchivedTimestampUtc",
                table: "incident");

            // performancevalue appears only in this group. Its target model has
            // ArchivedTimestampUtc but no ArchiveInvalidatedTimestampUtc column, so there was no
            // first-group index to drop for it.
            migrationBuilder.DropIndex(
                name: "IX_performancevalue_ArchivedTimestampUtc",
                table: "performancevalue");

            // This is the second of the three tableaudataqueryexecution indexes that Up removes.
            migrationBuilder.DropIndex(
                name: "IX_tableaudataqueryexecution_ArchivedTimestampUtc",
                table: "tableaudataqueryexecution");

            // tableauview's second timestamp index, matching its ArchiveInvalidatedTimestampUtc
            // drop in the first group.
            migrationBuilder.DropIndex(
                name: "IX_tableauview_ArchivedTimestampUtc",
                table: "tableauview");

            // The remaining drops target single foreign-key or timestamp columns. The foreign keys
            // on SiteId, EnvironmentId and ConnectionId are still declared in the relationships
            // below. IX_tableaudataquery_EnvironmentId stays: the target model keeps it and no
            // other index leads with that column.
            migrationBuilder.DropIndex(
                name: "IX_extractrefresh_SiteId",
                table: "extractrefresh");

            // ConnectionId keeps its foreign key to tableaudataconnection without this index.
            // PostgreSQL needs an index only on the referenced side, not on the referencing
            // column. Without one, deleting or re-keying a tableaudataconnection row has to scan
            // tableaudataquery to check for referencing rows.
            migrationBuilder.DropIndex(
                name: "IX_tableaudataquery_ConnectionId",
                table: "tableaudataquery");

            // EnvironmentId on vizqlsession carries a cascading foreign key to serverenvironment.
            // Deleting an environment then has to scan vizqlsession to find the rows to remove,
            // since this index is gone.
            migrationBuilder.DropIndex(
                name: "IX_vizqlsession_EnvironmentId",
                table: "vizqlsession");

            // EndTimestampUtc is a non-nullable DateTime on tableaudataqueryexecution and stays in
            // the table. This is the third and last index that Up removes from that table.
            migrationBuilder.DropIndex(
                name: "IX_tableaudataqueryexecution_EndTimestampUtc",
                table: "tableaudataqueryexecution");
        }

        /// <summary>
        /// Down rebuilds all 23 indexes in the same order that Up dropped them, and gives each the
        /// same name, table and single column. In PostgreSQL, a CREATE INDEX without CONCURRENTLY
        /// blocks writes to its table while the index is built from a full scan. Rolling back
        /// therefore pauses inserts into the large monitoring tables for the length of each build.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // No CreateIndex call here sets IsUnique or a filter, so each one produces a plain
            // non-unique B-tree index, PostgreSQL's default method. The name must stay equal to
            // the one Up drops, so that running Up again after Down finds the index.
            migrationBuilder.CreateIndex(
                name: "IX_backgroundertask_ArchiveInvalidatedTimestampUtc",
                table: "backgroundertask",
                column: "ArchiveInvalidatedTimestampUtc");

            // Pairs with the extractrefresh drop in Up's first group.
            migrationBuilder.CreateIndex(
                name: "IX_extractrefresh_ArchiveInvalidatedTimestampUtc",
                table: "extractrefresh",
                column: "ArchiveInvalidatedTimestampUtc");

            // Pairs with the first gatewayrequest drop in Up; the ArchivedTimestampUtc index is
            // rebuilt further down.
            migrationBuilder.CreateIndex(
                name: "IX_gatewayrequest_ArchiveInvalidatedTimestampUtc",
                table: "gatewayrequest",
                column: "ArchiveInvalidatedTimestampUtc");

            migrationBuilder.CreateIndex(
                name: "IX_incident_ArchiveInvalidatedTimestampUtc",
                table: "incident",
                column: "ArchiveInvalidatedTimestampUtc");

            // Recreates the only archive-column index that the server table had.
            migrationBuilder.CreateIndex(
                name: "IX_server_ArchiveInvalidatedTimestampUtc",
                table: "server",
                column: "ArchiveInvalidatedTimestampUtc");

            // Recreates the only secondary index that serverenvironment had before Up.
            migrationBuilder.CreateIndex(
                name: "IX_serverenvironment_ArchiveInvalidatedTimestampUtc",
                table: "serverenvironment",
                column: "ArchiveInvalidatedTimestampUtc");

            migrationBuilder.CreateIndex(
                name: "IX_tableaudataquery_ArchiveInvalidatedTimestampUtc",
                table: "tableaudataquery",
                column: "ArchiveInvalidatedTimestampUtc");

            // First of the three tableaudataqueryexecution indexes that Down restores.
            migrationBuilder.CreateIndex(
                name: "IX_tableaudataqueryexecution_ArchiveInvalidatedTimestampUtc",
                table: "tableaudataqueryexecution",
                column: "ArchiveInvalidatedTimestampUtc");

            migrationBuilder.CreateIndex(
                name: "IX_tableauproject_ArchiveInvalidatedTimestampUtc",
                table: "tableauproject",
                column: "ArchiveInvalidatedTimestampUtc");

            migrationBuilder.CreateIndex(
                name: "IX_tableausite_ArchiveInvalidatedTimestampUtc",
                table: "tableausite",
                column: "ArchiveInvalidatedTimestampUtc");

            migrationBuilder.CreateIndex(
                name: "IX_tableauview_ArchiveInvalidatedTimestampUtc",
                table: "tableauview",
                column: "ArchiveInvalidatedTimestampUtc");

            migrationBuilder.CreateIndex(
                name: "IX_tableauworkbook_ArchiveInvalidatedTimestampUtc",
                table: "tableauworkbook",
                column: "ArchiveInvalidatedTimestampUtc");

            // Last index of the first group; all 13 ArchiveInvalidatedTimestampUtc indexes exist
            // again after this call.
            migrationBuilder.CreateIndex(
                name: "IX_vizqlsession_ArchiveInvalidatedTimestampUtc",
                table: "vizqlsession",
                column: "ArchiveInvalidatedTimestampUtc");

            // Second group: the six ArchivedTimestampUtc indexes, rebuilt on the nullable column.
            // PostgreSQL B-tree indexes include NULL entries, so rows that were never archived are
            // indexed too.
            migrationBuilder.CreateIndex(
                name: "IX_backgroundertask_ArchivedTimestampUtc",
                table: "backgroundertask",
                column: "ArchivedTimestampUtc");

            migrationBuilder.CreateIndex(
                name: "IX_gatewayrequest_ArchivedTimestampUtc",
                table: "gatewayrequest",
                column: "ArchivedTimestampUtc");

            migrationBuilder.CreateIndex(
                name: "IX_incident_ArchivedTimestampUtc",
                table: "incident",
                column: "ArchivedTimestampUtc");

            // Restores performancevalue's only archive-column index.
            migrationBuilder.CreateIndex(
                name: "IX_performancevalue_ArchivedTimestampUtc",
                table: "performancevalue",
                column: "ArchivedTimestampUtc");

            migrationBuilder.CreateIndex(
                name: "IX_tableaudataqueryexecution_ArchivedTimestampUtc",
                table: "tableaudataqueryexecution",
                column: "ArchivedTimestampUtc");

            // Last of the six ArchivedTimestampUtc indexes.
            migrationBuilder.CreateIndex(
                name: "IX_tableauview_ArchivedTimestampUtc",
                table: "tableauview",
                column: "ArchivedTimestampUtc");

            // The last four rebuild the foreign-key and EndTimestampUtc indexes. They bring back
            // index support for the SiteId, ConnectionId and EnvironmentId foreign keys, which
            // stay declared throughout.
            migrationBuilder.CreateIndex(
                name: "IX_extractrefresh_SiteId",
                table: "extractrefresh",
                column: "SiteId");

            // Recreating this index lets checks from tableaudataconnection deletes find
            // referencing tableaudataquery rows by index instead of by scan.
            migrationBuilder.CreateIndex(
                name: "IX_tableaudataquery_ConnectionId",
                table: "tableaudataquery",
                column: "ConnectionId");

            // Restores the index behind vizqlsession's cascading EnvironmentId foreign key.
            migrationBuilder.CreateIndex(
                name: "IX_vizqlsession_EnvironmentId",
                table: "vizqlsession",
                column: "EnvironmentId");

            // Third tableaudataqueryexecution index; after this call Down has restored all 23
            // indexes that Up removed.
            migrationBuilder.CreateIndex(
                name: "IX_tableaudataqueryexecution_EndTimestampUtc",
                table: "tableaudataqueryexecution",
                column: "EndTimestampUtc");
        }

        /// <summary>
        /// BuildTargetModel states the whole schema as it stands after Up. EF Core passes it as the
        /// model when it turns Up's operations into SQL. It is fixed text, so later changes to
        /// entity classes do not alter it. Consistent with Up, it declares no index on either
        /// archive timestamp column and none on tableaudataqueryexecution.EndTimestampUtc. Its
        /// indexes otherwise follow the foreign-key columns, plus Agent's unique ServerId index.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // The model-wide annotation makes SerialColumn the default value-generation strategy.
            // Integer keys marked ValueGeneratedOnAdd therefore become serial columns for int and
            // bigserial columns for long, whether or not a property repeats the annotation.
            // ProductVersion records the EF Core tooling version that wrote this snapshot.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn)
                .HasAnnotation("ProductVersion", "1.1.2");

            // Entities are addressed by string name here, not by CLR type. This first pass
            // declares columns, keys, indexes and table names; a second pass further down reopens
            // the same names to add relationships. A misspelt name in either pass would add a
            // separate entity type instead of failing.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
            {
                // The int key with the per-property SerialColumn annotation becomes a serial
                // column, so PostgreSQL fills it from a sequence on insert.
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                b.Property<bool>("IsConnected");

                b.Property<Guid>("Key");

                b.Property<DateTime>("LastCommunicationTimestampUtc");

                // IsRequired with HasMaxLength(512) gives a NOT NULL character varying(512)
                // column. String properties without IsRequired, such as Url's neighbours in other
                // entities, are nullable.
                b.Property<string>("Name")
                    .IsRequired()
                    .HasMaxLength(512);

                b.Property<DateTime>("RegisteredTimestampUtc");

                // ServerId is the dependent side of the one-to-one link to server declared in the
                // relationships pass.
                b.Property<int>("ServerId");

                b.Property<string>("Url")
                    .IsRequired()
                    .HasMaxLength(4000);

                b.HasKey("Id");

                // The unique index on ServerId lets at most one agent row point at any server,
                // which the database enforces for the WithOne relationship declared later. A
                // second insert with the same ServerId fails with a unique violation.
                b.HasIndex("ServerId")
                    .IsUnique();

                // Table names are all lower case and match the names Up and Down pass to DropIndex
                // and CreateIndex. EF quotes identifiers, and PostgreSQL folds unquoted names to
                // lower case, so hand-written SQL can use these names without quotes.
                b.ToTable("agent");
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
            {
                // This key repeats no annotation and relies on the model-wide SerialColumn default
                // set at the top.
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                // Name is optional here, unlike Agent and Server names, so NULL is allowed.
                b.Property<string>("Name")
                    .HasMaxLength(512);

                b.HasKey("Id");

                b.ToTable("colorpalette");
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                // Color is a plain int column; nothing in the model constrains its range.
                b.Property<int>("Color");

                b.Property<int>("ColorPaletteId");

                // Index is a byte, which Npgsql stores as smallint because PostgreSQL has no
                // one-byte integer type. The CLR side still limits it to 0 through 255.
                b.Property<byte>("Index");

                b.HasKey("Id");

                // This index on ColorPaletteId serves the cascade from colorpalette: deleting a
                // palette finds its swatches through it.
                b.HasIndex("ColorPaletteId");

                b.ToTable("colorswatch");
            });

            // DailyAggregate holds per-project totals keyed by DateUtc and TableauProjectId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                // Nothing in the model makes the pair (TableauProjectId, DateUtc) unique, so the
                // database accepts more than one row for the same project and day.
                b.Property<DateTime>("DateUtc");

                b.Property<long>("TableauProjectId");

                // The totals are 64-bit. A 32-bit int would overflow at 2,147,483,647
                // milliseconds, about 24.8 days of accumulated duration, which a long avoids.
                b.Property<long>("TotalExtractDiskSpaceKB");

                b.Property<long>("TotalExtractQueryDurationMilliseconds");

                b.Property<long>("TotalExtractRefreshTaskDurationMilliseconds");

                b.Property<long>("TotalQueryDurationMilliseconds");

                b.Property<long>("TotalViewRequestDurationMilliseconds");

                b.HasKey("Id");

                // The TableauProjectId index backs the cascade from tableauproject, so deleting a
                // project removes its aggregates without a full scan.
                b.HasIndex("TableauProjectId");

                b.ToTable("dailyaggregate");
            });

            // An incident can reference a server environment, a server and a Tableau process. All
            // three foreign keys are nullable, so an incident may be tied to any of them or to
            // none.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                // ArchiveInvalidatedTimestampUtc is non-nullable, so every row must carry a value.
                // ArchivedTimestampUtc beside it may be NULL. Up removed the indexes over both
                // columns.
                b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                b.Property<DateTime?>("ArchivedTimestampUtc");

                b.Property<DateTime?>("ClosedTimestampUtc");

                b.Property<string>("Description")
                    .HasMaxLength(512);

                // Details has no length limit and maps to text, while Description and Trigger are
                // capped at 512 characters.
                b.Property<string>("Details");

                b.Property<DateTime?>("EndTimestampUtc");

                b.Property<int?>("ServerEnvironmentId");

                b.Property<int?>("ServerId");

                // Severity and Type are bytes stored as smallint; their meaning comes from enums
                // that are not declared in this model.
                b.Property<byte>("Severity");

                b.Property<DateTime>("StartTimestampUtc");

                b.Property<int?>("TableauProcessId");

                b.Property<string>("Trigger")
                    .HasMaxLength(512);

                b.Property<byte>("Type");

                b.HasKey("Id");

                // These three indexes back the three optional foreign keys declared for Incident
                // in the relationships pass.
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
                    .HasMaxLength(512);

                b.HasKey("Id");

                b.ToTable("role");
            });

            // Server rows belong to one server environment through a required, cascading foreign
            // key. HostName and Name are mandatory, each up to 512 characters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                // ColorPaletteIndex and CurrentTableauPlatform are bytes stored as smallint.
                b.Property<byte>("ColorPaletteIndex");

                b.Property<byte>("CurrentTableauPlatform");

                b.Property<string>("Description")
                    .HasMaxLength(2048);

                b.Property<string>("HostName")
                    .IsRequired()
                    .HasMaxLength(512);

                // IsPrimary is a plain bool; the model does not limit how many servers in an
                // environment may have it set.
                b.Property<bool>("IsPrimary");

                b.Property<string>("Name")
                    .IsRequired()
                    .HasMaxLength(512);

                b.Property<int>("ServerEnvironmentId");

                b.HasKey("Id");

                // The only secondary index on server, left in place by Up. It backs the cascade
                // from serverenvironment.
                b.HasIndex("ServerEnvironmentId");

                b.ToTable("server");
            });

            // ServerEnvironment is the root of most cascade chains in this model: servers, sites,
            // domains, data queries, VizQL sessions and request-view staging rows all depend on
            // it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<string>("ApiUsername")
                    .HasMaxLength(512);

                b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                // The CLR property CurrentTableauVersionValue is stored in a column named
                // CurrentTableauVersion. Raw SQL must use the column name, and decimal maps to
                // PostgreSQL numeric.
                b.Property<decimal>("CurrentTableauVersionValue")
                    .HasColumnName("CurrentTableauVersion");

                // Both encrypted password properties are nullable byte arrays stored as bytea.
                // This model only stores the bytes; nothing here encrypts or decrypts them.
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

                // RepoPort is nullable, so an environment may have no repository port recorded.
                b.Property<int?>("RepoPort");

                b.Property<string>("RepoServer")
                    .HasMaxLength(512);

                b.Property<string>("RepoUsername")
                    .HasMaxLength(512);

                b.HasKey("Id");

                b.ToTable("serverenvironment");
            });

            // BackgrounderTask rows hang off a server. Status and Type are ints, and the start and
            // end times are nullable, so a task can be stored before it has run or finished.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                b.Property<DateTime?>("ArchivedTimestampUtc");

                b.Property<DateTime?>("EndTimestampUtc");

                b.Property<string>("ErrorMessage");

                b.Property<string>("Name")
                    .HasMaxLength(256);

                b.Property<int>("ProcessIndex");

                b.Property<int>("ServerId");

                b.Property<DateTime?>("StartTimestampUtc");

                b.Property<int>("Status");

                // TableauTaskId is a plain int with no relationship declared, so the database does
                // not check it against any table.
                b.Property<int>("TableauTaskId");

                b.Property<int>("Type");

                b.HasKey("Id");

                // After Up, ServerId is the only secondary index on backgroundertask.
                b.HasIndex("ServerId");

                b.ToTable("backgroundertask");
            });

            // ExtractFailureIncidentContext is a link row between an incident and an extract
            // refresh. Both foreign keys cascade, so deleting either side removes the link.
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

            // ExtractRefresh points to a backgrounder task through a required key and to a site
            // through an optional one.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                // SiteId is nullable, and its relationship has no cascade. Up dropped the index
                // named for this column.
                b.Property<long?>("SiteId");

                b.Property<long>("TableauEntityId");

                b.Property<string>("TableauEntityName")
                    .IsRequired()
                    .HasMaxLength(256);

                b.Property<int>("TableauEntityType");

                // TableauSiteEntityId is a plain long with no relationship attached, so it is not
                // checked against tableausite.
                b.Property<long>("TableauSiteEntityId");

                b.Property<long>("TaskId");

                b.HasKey("Id");

                b.HasIndex("SiteId");

                // The TaskId index backs the cascade from backgroundertask and is the one the
                // target model keeps on extractrefresh.
                b.HasIndex("TaskId");

                b.ToTable("extractrefresh");
            });

            // GatewayRequest is the widest monitoring table. It holds request timing, sizes,
            // response code, and optional links to a site, a view and a VizQL session.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                b.Property<DateTime?>("ArchivedTimestampUtc");

                // Unlike Incident and BackgrounderTask, gateway requests always have both start
                // and end timestamps (non-nullable).
                b.Property<DateTime>("EndTimestampUtc");

                b.Property<string>("HttpMethod")
                    .IsRequired();

                // IP addresses are stored as raw bytes in bytea columns named IPAddress and
                // XForwardedForIPAddress. The CLR property names carry a Value suffix that the
                // columns do not have.
                b.Property<byte[]>("IPAddressValue")
                    .HasColumnName("IPAddress");

                b.Property<DateTime?>("NewestVizQLSessionTimestamp");

                b.Property<int>("Port");

                // The content lengths are 64-bit, so bodies above 2,147,483,647 bytes do not
                // overflow.
                b.Property<long>("RequestContentLength");

                b.Property<byte>("RequestType");

                b.Property<int>("ResponseCode");

                b.Property<long>("ResponseContentLength");

                b.Property<int>("ServerId");

                b.Property<DateTime>("StartTimestampUtc");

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

                // VizQLRequestType is a short, while RequestType and ViewRequestType are bytes.
                // All three map to PostgreSQL smallint.
                b.Property<short>("VizQLRequestType");

                b.Property<long?>("VizQLSessionId");

                b.Property<byte[]>("XForwardedForIPAddressValue")
                    .HasColumnName("XForwardedForIPAddress");

                b.HasKey("Id");

                // These four indexes back the relationships from gatewayrequest to server,
                // tableausite, tableauview and vizqlsession.
                b.HasIndex("ServerId");

                b.HasIndex("TableauSiteId");

                b.HasIndex("TableauViewId");

                b.HasIndex("VizQLSessionId");

                b.ToTable("gatewayrequest");
            });

            // PerformanceValue stores one sample per row, with a timestamp and a type. Percentage
            // and ScalarValue are both nullable numerics, so a row may fill either, both or
            // neither.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                // This table has ArchivedTimestampUtc but, unlike most monitoring tables, no
                // ArchiveInvalidatedTimestampUtc column.
                b.Property<DateTime?>("ArchivedTimestampUtc");

                b.Property<int?>("CpuCoreNumber");

                b.Property<decimal?>("Percentage");

                b.Property<decimal?>("ScalarValue");

                b.Property<int>("ServerId");

                // The optional network-adapter and process keys let a sample refer to a specific
                // adapter or process, or to neither.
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

            // ServerCpu rows belong to a ServerSystemSpecs row and are removed with it through the
            // cascade declared later.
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

            // Bandwidth is a long, and Name has no length limit, so it maps to text.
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

            // ServerSystemSpecs is linked to a server through WithMany and has no unique index on
            // ServerId. A server can therefore hold several specs rows, each with an optional
            // StartTimestampUtc.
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

            // Link row between an incident and a data query execution. Both sides cascade.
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

            // Link row between an incident and a gateway request. Both sides cascade.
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

            // TableauDataQuery stores query text per environment. Hash is required and limited to
            // 32 characters, while QueryText is required with no length limit.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                // ConnectionId is optional; the relationship to tableaudataconnection declares no
                // cascade.
                b.Property<long?>("ConnectionId");

                b.Property<string>("DataSourceAttributes");

                b.Property<string>("DataSourceCaption")
                    .HasMaxLength(256);

                b.Property<string>("DataSourceName")
                    .HasMaxLength(256);

                // EnvironmentId is required and cascades, so deleting an environment removes its
                // queries and, through QueryId, leaves executions pointing at nothing only if no
                // constraint stops it.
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

            // A data query execution always belongs to a server through a required, cascading key.
            // Its links to a gateway request, a query and a VizQL session are optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                b.Property<DateTime?>("ArchivedTimestampUtc");

                b.Property<DateTime>("EndTimestampUtc");

                b.Property<long?>("GatewayRequestId");

                b.Property<long?>("QueryId");

                // ResultCount is a long, so counts above the int range fit.
                b.Property<long>("ResultCount");

                b.Property<int>("ServerId");

                b.Property<DateTime>("StartTimestampUtc");

                b.Property<string>("TableauRequestId")
                    .HasMaxLength(100);

                b.Property<long?>("VizQLSessionId");

                b.HasKey("Id");

                // These indexes back the four foreign keys of tableaudataqueryexecution. After Up
                // they are the only secondary indexes left on that table.
                b.HasIndex("GatewayRequestId");

                b.HasIndex("QueryId");

                b.HasIndex("ServerId");

                b.HasIndex("VizQLSessionId");

                b.ToTable("tableaudataqueryexecution");
            });

            // TempHardwareTriggerState is keyed by a string of up to 2048 characters, stored in a
            // column named Id, rather than by a number. RunningIncidentId optionally points at an
            // incident, with no cascade.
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

            // In this table ParentVizQLSessionId is a string of up to 512 characters with no
            // relationship. DataSessionId is a required foreign key to vizqlsession that cascades.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempParentChildVizQLSession", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                b.Property<DateTime>("CreatedTimestampUtc");

                b.Property<long>("DataSessionId");

                b.Property<bool>("IsUsed");

                b.Property<string>("ParentVizQLSessionId")
                    .HasMaxLength(512);

                b.HasKey("Id");

                b.HasIndex("DataSessionId");

                b.ToTable("tempparentchildvizqlsession");
            });

            // TempProtocolConstruct rows belong to a server through a cascading key. ProcessId and
            // ThreadId are plain nullable longs with no relationship, so the database does not
            // check them.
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

                b.Property<long?>("ProcessId");

                b.Property<string>("ProtocolAttributes");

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

            // TempRequestView references only a server environment. Its TableauViewId is a
            // nullable long with no relationship declared, so it carries no foreign-key
            // constraint.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("CreatedTimestampUtc");

                b.Property<bool>("IsUsed");

                b.Property<int>("ServerEnvironmentId");

                b.Property<string>("SiteContentUrl")
                    .HasMaxLength(4000);

                b.Property<string>("SiteName")
                    .HasMaxLength(256);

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

            // Here VizQLSessionId is a string of up to 512 characters, not the numeric key of
            // vizqlsession. Only TableauProcessId is a foreign key, and it is optional.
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

            // Staging rows that pair a Tableau username and domain with a request id for a server.
            // They are deleted along with the server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("CreatedTimestampUtc");

                b.Property<bool>("IsUsed");

                b.Property<int>("ServerId");

                b.Property<string>("TableauRequestId")
                    .HasMaxLength(100);

                b.Property<string>("TableauUserDomain")
                    .HasMaxLength(256);

                b.Property<string>("TableauUsername")
                    .HasMaxLength(256);

                b.Property<DateTime>("TimestampUtc");

                b.HasKey("Id");

                b.HasIndex("ServerId");

                b.ToTable("temptableauusernametableaurequestid");
            });

            // VizQLSession has both a numeric key Id and a string VizQLSessionId.
            // ParentVizQLSessionId is the numeric self-reference, and nested sessions point at
            // their parent row through it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                b.Property<DateTime?>("EndTimestampUtc");

                b.Property<int>("EnvironmentId");

                b.Property<string>("Hash")
                    .HasMaxLength(32);

                b.Property<DateTime?>("InitialLoadEndTimestampUtc");

                b.Property<long?>("InitialTableauViewId");

                b.Property<bool>("IsPopulated");

                b.Property<long?>("ParentVizQLSessionId");

                b.Property<DateTime?>("StartTimestampUtc");

                b.Property<int?>("TableauProcessId");

                // The explicit column names equal the property names, so these two mappings change
                // nothing about the stored names.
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

                // Up dropped an index named for EnvironmentId on this table. The remaining three
                // indexes back the optional view, parent-session and process links.
                b.HasIndex("EnvironmentId");

                b.HasIndex("InitialTableauViewId");

                b.HasIndex("ParentVizQLSessionId");

                b.HasIndex("TableauProcessId");

                b.ToTable("vizqlsession");
            });

            // TableauDataConnection rows belong to a workbook and are deleted with it.
            // AttributesJson is limited to 2048 characters.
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

            // TableauDataSource carries two external identifiers, an int TableauDataSourceId and a
            // uuid TableauDataSourceLuid, both nullable, next to its own bigserial key.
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

                b.Property<string>("OwnerUserDomain")
                    .HasMaxLength(256);

                // ProjectId is optional and declares no cascade, while TableauSiteId is required
                // and cascades from tableausite.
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

            // TableauDomain rows belong to an environment. Domain and Hash are optional, with Hash
            // limited to 32 characters as in the other tables.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                b.Property<string>("Domain")
                    .HasMaxLength(256);

                b.Property<int>("EnvironmentId");

                b.Property<string>("Hash")
                    .HasMaxLength(32);

                b.HasKey("Id");

                b.HasIndex("EnvironmentId");

                b.ToTable("tableaudomain");
            });

            // TableauProcess uses an IsDeleted flag rather than row deletion to mark removed
            // processes. Rows still go away when their server is deleted, through the cascade.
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

            // TableauProcessHistory stores one row per process run. PID and ParentPID are longs,
            // EndStatusCode and EndTimestampUtc stay NULL until the run ends, and rows cascade
            // from tableauprocess.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<int?>("EndStatusCode");

                b.Property<DateTime?>("EndTimestampUtc");

                b.Property<long>("PID");

                b.Property<long>("ParentPID");

                b.Property<int>("ProcessId");

                // HasColumnType("text") sets an unbounded column explicitly, while StartCommand
                // below is capped at 2048 characters through HasMaxLength.
                b.Property<string>("StartArguments")
                    .HasColumnType("text");

                b.Property<string>("StartCommand")
                    .HasMaxLength(2048);

                b.Property<DateTime>("StartTimestampUtc");

                b.HasKey("Id");

                b.HasIndex("ProcessId");

                b.ToTable("tableauprocesshistory");
            });

            // TableauProject belongs to a site through a required, cascading key.
            // TableauParentProjectId is a nullable uuid with no relationship, so the parent is not
            // checked by the database.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                b.Property<string>("Hash")
                    .HasMaxLength(32);

                b.Property<bool>("IsDeleted");

                b.Property<bool>("IsPopulated");

                b.Property<string>("Name")
                    .HasMaxLength(256);

                b.Property<long>("SiteId");

                b.Property<Guid?>("TableauParentProjectId");

                b.Property<int?>("TableauProjectId");

                b.Property<Guid?>("TableauProjectLuid");

                b.HasKey("Id");

                b.HasIndex("SiteId");

                b.ToTable("tableauproject");
            });

            // TableauSite belongs to an environment and cascades from it. Projects, workbooks and
            // data sources in turn cascade from the site.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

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

            // TableauView belongs to a workbook through a required, cascading key. It has both
            // archive timestamp columns, whose indexes Up removed.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                b.Property<DateTime?>("ArchivedTimestampUtc");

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

            // TableauWorkbook requires a site but has only an optional project. Deleting a site
            // removes its workbooks, while deleting a project has no cascade to them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                b.Property<string>("ContentUrl")
                    .HasMaxLength(4000);

                b.Property<DateTime?>("CreatedTimestampUtc");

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

                b.Property<Guid?>("TableauWorkbookLuid");

                b.Property<DateTime?>("UpdatedTimestampUtc");

                b.HasKey("Id");

                b.HasIndex("ProjectId");

                b.HasIndex("SiteId");

                b.ToTable("tableauworkbook");
            });

            // User rows need a color palette, and the relationship cascades, so deleting a palette
            // deletes the users that reference it. PasswordHash and SecurityStamp are capped at
            // 512 and 64 characters.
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

            // UserInRole joins users to roles through its own serial key. No index makes (UserId,
            // RoleId) unique, so the same pair can be stored twice.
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

            // The relationships pass starts here. Each block reopens an entity declared above by
            // the same name and adds only foreign keys. For the one-to-one Agent–Server link,
            // HasForeignKey also names the dependent entity, because WithOne alone does not say
            // which side holds the key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithOne("Agent")
                    .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Deleting a palette removes its swatches; the ColorSwatches navigation on
            // ColorPalette is the collection side of this link.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                    .WithMany("ColorSwatches")
                    .HasForeignKey("ColorPaletteId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Deleting a project removes its daily aggregates. WithMany() has no argument, so
            // TableauProject has no navigation back to them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "TableauProject")
                    .WithMany()
                    .HasForeignKey("TableauProjectId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // None of these three relationships sets OnDelete, so none of them cascades; only the
            // nullable keys declared earlier tie incidents to their targets.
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

            // Cascades chain from here. Deleting one serverenvironment row removes its servers,
            // and through them the agent, backgroundertask, gatewayrequest, performancevalue,
            // serversystemspecs, tableaudataqueryexecution, tableauprocess, tempprotocolconstruct
            // and temptableauusernametableaurequestid rows of those servers.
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

            // Both sides cascade, so the link row vanishes when either the extract refresh or the
            // incident is deleted. Incident exposes these rows through ExtractFailureContexts.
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

            // The chain server → backgroundertask → extractrefresh → extractfailureincidentcontext
            // cascades all the way down. The optional Site link has no cascade.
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

            // Only the server link cascades. The site, view and VizQL-session links are optional,
            // and VizQLSession reaches its gateway requests through the Requests navigation.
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

            // Samples are deleted with their server. The adapter and process links are optional
            // and have no cascade.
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

            // CPU and network-adapter rows cascade from ServerSystemSpecs, which itself cascades
            // from server. Removing a server therefore clears all three tables.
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

            // Slow-query links cascade from both the incident and the execution. Incident exposes
            // them as SlowQueryContexts.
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

            // Slow-view links cascade from both the gateway request and the incident. Incident
            // exposes them as SlowViewContexts.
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

            // The connection link is optional with no cascade. The environment link is required
            // and cascades, the same as for vizqlsession and tableaudomain.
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

            // GatewayRequest exposes its executions through DataQueryExecutions. Of the four
            // links, only the server link cascades.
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

            // The running incident is optional, and nothing cascades from incident to this table.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "RunningIncident")
                    .WithMany()
                    .HasForeignKey("RunningIncidentId");
            });

            // Deleting a VizQL session removes the staging rows whose DataSessionId points to it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempParentChildVizQLSession", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "DataSession")
                    .WithMany()
                    .HasForeignKey("DataSessionId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Staging rows for protocol constructs are deleted with their server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany()
                    .HasForeignKey("ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Staging rows for request views are deleted with their server environment.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                    .WithMany()
                    .HasForeignKey("ServerEnvironmentId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // The process link is optional with no cascade, so deleting a process does not delete
            // these staging rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                    .WithMany()
                    .HasForeignKey("TableauProcessId");
            });

            // Staging rows pairing usernames with request ids are deleted with their server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany()
                    .HasForeignKey("ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Only the environment link cascades. The self-reference through ParentVizQLSession
            // has no cascade, so deleting a parent session does not delete its children.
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

            // Data connections cascade from their workbook, and the workbook exposes them as
            // DataConnections.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                    .WithMany("DataConnections")
                    .HasForeignKey("WorkbookId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // The site link cascades and is exposed on TableauSite as DataSources. The project
            // link is optional and does not cascade.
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

            // Domains are deleted with their environment.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                    .WithMany()
                    .HasForeignKey("EnvironmentId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Processes cascade from their server, which lists them as AllTableauProcesses.
            // Process history cascades from the process in turn.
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

            // Chain for content: serverenvironment → tableausite → tableauproject, and tableausite
            // → tableauworkbook → tableauview and tableaudataconnection all cascade.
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

            // A workbook appears in both TableauProject.Workbooks and TableauSite.Workbooks. Only
            // the site side cascades, so deleting a project leaves its workbooks in place.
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

            // Users cascade from their color palette.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                    .WithMany()
                    .HasForeignKey("ColorPaletteId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Both sides of the user–role join cascade, so deleting either a user or a role
            // removes its membership rows.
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
