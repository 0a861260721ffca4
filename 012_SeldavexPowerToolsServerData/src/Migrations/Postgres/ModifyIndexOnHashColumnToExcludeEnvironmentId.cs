/*
 * Changes the uniqueness rule on the Hash column of tableaudataquery, and records the whole entity
 * model as it stands after that change. Up drops the unique index over (Hash, EnvironmentId) and
 * creates a unique index over Hash alone, and Down reverses both steps in the opposite order.
 * Neither method reads or rewrites rows. Only indexes change, so the row data decides whether Up
 * can succeed. BuildTargetModel runs no SQL. It first declares every entity's columns, keys and
 * indexes, then makes a second pass over the same entity names to add their relationships and
 * delete behaviors.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Binds this migration to PostgresMasterServiceDbContext, so EF Core applies it only when
    /// migrating that context's database. Migrations listed for any other context never see it.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20180712202357_ModifyIndexOnHashColumnToExcludeEnvironmentId")]
    public class ModifyIndexOnHashColumnToExcludeEnvironmentId : Migration
    {
        /// <summary>
        /// Makes Hash unique across the whole table instead of unique within each environment.
        /// Afterward, looking a query up by hash returns at most one row, whatever its
        /// EnvironmentId is.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Removes the composite unique index. The name must match the one created by the
            // earlier index definition exactly, or PostgreSQL reports that the index does not
            // exist and the migration stops here.
            migrationBuilder.DropIndex(
                name: "IX_tableaudataquery_Hash_EnvironmentId",
                table: "tableaudataquery");

            // PostgreSQL checks existing rows when it builds a unique index. Rows (Id 1, Hash h,
            // EnvironmentId 1) and (Id 2, Hash h, EnvironmentId 2) were legal under the old index,
            // but they make this call fail with a duplicate-key error until one of them is removed
            // or given another hash. The target model marks Hash as required, so NULLs, which a
            // PostgreSQL unique index would not count as duplicates, do not arise here.
            migrationBuilder.CreateIndex(
                name: "IX_tableaudataquery_Hash",
                table: "tableaudataquery",
                column: "Hash",
                unique: true);
        }

        /// <summary>
        /// Restores per-environment uniqueness. Rolling back from the state Up leaves cannot fail
        /// on data: if every Hash is unique on its own, every (Hash, EnvironmentId) pair is unique
        /// as well.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Drops the single-column index first, so that after Down only the composite index
            // constrains Hash. Leaving it in place would keep the stricter whole-table rule in
            // force.
            migrationBuilder.DropIndex(
                name: "IX_tableaudataquery_Hash",
                table: "tableaudataquery");

            // Hash is the leading column, so this B-tree index can still serve lookups that filter
            // by Hash alone, as well as lookups that filter by Hash and EnvironmentId together.
            // Any rows added after Up already satisfy the stricter rule, so none of them can break
            // this index.
            migrationBuilder.CreateIndex(
                name: "IX_tableaudataquery_Hash_EnvironmentId",
                table: "tableaudataquery",
                columns: new[] { "Hash", "EnvironmentId" },
                unique: true);
        }

        /// <summary>
        /// Rebuilds, through string entity names and property names, the model that EF Core exposes
        /// as this migration's TargetModel. Because it only describes state, editing it changes no
        /// table. The live database is shaped only by Up and Down, here and in the other
        /// migrations.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Sets serial columns as the model-wide default way Npgsql generates keys. An int key
            // becomes serial and a long key becomes bigserial. Keys below that call
            // ValueGeneratedOnAdd without their own annotation fall back to this default.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn)
                .HasAnnotation("ProductVersion", "1.1.2");

            // Each Entity call in this first pass lists scalar properties, the key, indexes and
            // the table name. The same name is configured again in the relationship pass further
            // down, and both calls build up one entity type rather than two.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // Database-assigned int key. With SerialColumn the insert omits Id and
                    // PostgreSQL fills it from the column's sequence.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<bool>("IsConnected");

                    b.Property<Guid>("Key");

                    b.Property<DateTime>("LastCommunicationTimestampUtc");

                    // IsRequired makes the column NOT NULL. HasMaxLength(512) maps it to a varchar
                    // of 512 characters, so a longer value is rejected by the database rather than
                    // truncated. String properties without IsRequired stay nullable.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(512);

                    b.Property<DateTime>("RegisteredTimestampUtc");

                    b.Property<int>("ServerId");

                    // A length of 4000 is the largest bound used on any column in this model. It
                    // appears on URL-like columns here and on ContentUrl fields later.
                    b.Property<string>("Url")
                        .IsRequired()
                        .HasMaxLength(4000);

                    b.HasKey("Id");

                    // Unique index on the foreign key, paired with the WithOne relationship below,
                    // so at most one agent row can point at a given server. A second agent row
                    // with the same ServerId fails on insert.
                    b.HasIndex("ServerId")
                        .IsUnique();

                    // All table names are lowercase. PostgreSQL folds unquoted identifiers to
                    // lowercase, so these names work in handwritten SQL without quotes. Mixed-case
                    // column names such as Hash or ServerId keep their case and must be quoted.
                    b.ToTable("agent");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
                {
                    // No explicit annotation here. The key still uses the model-wide SerialColumn
                    // default set at the top of this method.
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

                    // An int column on its own. Nothing in this model splits it into parts or
                    // limits its range.
                    b.Property<int>("Color");

                    b.Property<int>("ColorPaletteId");

                    // Npgsql stores a byte property as smallint, because PostgreSQL has no
                    // one-byte integer type. The 0 to 255 range is enforced only by the .NET type
                    // when values are read back.
                    b.Property<byte>("Index");

                    b.HasKey("Id");

                    // Non-unique index on the foreign key that ties each swatch to its palette.
                    // Many swatches can share one ColorPaletteId.
                    b.HasIndex("ColorPaletteId");

                    b.ToTable("colorswatch");
                });

            // Uses a long key, as do the other high-volume tables below, so the serial default
            // becomes bigserial rather than serial.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<DateTime>("DateUtc");

                    // Required foreign key to TableauProject. The relationship pass configures it
                    // with cascade delete, so deleting a project removes its daily aggregate rows.
                    b.Property<long>("TableauProjectId");

                    // The totals are plain long columns. The units in their names are not checked
                    // or converted anywhere in this model.
                    b.Property<long>("TotalExtractDiskSpaceKB");

                    b.Property<long>("TotalExtractQueryDurationMilliseconds");

                    b.Property<long>("TotalExtractRefreshTaskDurationMilliseconds");

                    b.Property<long>("TotalQueryDurationMilliseconds");

                    b.Property<long>("TotalViewRequestDurationMilliseconds");

                    b.HasKey("Id");

                    b.HasIndex("TableauProjectId");

                    b.ToTable("dailyaggregate");
                });

            // Carries three optional foreign keys (environment, server, process), so an incident
            // row can exist with none of them set.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    // ArchiveInvalidatedTimestampUtc is a non-nullable DateTime. Every incident
                    // row therefore holds a value for it, while ArchivedTimestampUtc and
                    // ClosedTimestampUtc may be NULL.
                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<DateTime?>("ArchivedTimestampUtc");

                    b.Property<DateTime?>("ClosedTimestampUtc");

                    b.Property<string>("Description")
                        .HasMaxLength(512);

                    // No length limit is set, so Details maps to PostgreSQL text and can hold
                    // strings of any size.
                    b.Property<string>("Details");

                    b.Property<DateTime?>("EndTimestampUtc");

                    // Nullable int foreign keys like this one make the matching relationships
                    // below optional. Those relationships set no cascade.
                    b.Property<int?>("ServerEnvironmentId");

                    b.Property<int?>("ServerId");

                    // Severity and Type are stored as byte, which becomes smallint in PostgreSQL.
                    // This model gives the stored numbers no meaning.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Role", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("role");
                });

            // Each server belongs to exactly one ServerEnvironment through a required foreign key.
            // It also owns the per-server monitoring tables declared further down.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<byte>("ColorPaletteIndex");

                    b.Property<byte>("CurrentTableauPlatform");

                    b.Property<string>("Description")
                        .HasMaxLength(2048);

                    // HostName and Name are required and limited to 512 characters. Description is
                    // optional and allows up to 2048.
                    b.Property<string>("HostName")
                        .IsRequired()
                        .HasMaxLength(512);

                    b.Property<bool>("IsPrimary");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(512);

                    b.Property<bool>("PendingDeletion");

                    // Non-nullable, so a server row cannot exist without its environment. The
                    // relationship pass attaches it to the environment's Servers collection with
                    // cascade delete.
                    b.Property<int>("ServerEnvironmentId");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("server");
                });

            // Root of most ownership chains in this model. Servers, sites, data queries, domains,
            // VizQL sessions and temporary view records all hold a required foreign key to it with
            // cascade delete.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ApiUsername")
                        .HasMaxLength(512);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    // The property name and the column name differ. Code refers to
                    // CurrentTableauVersionValue, while the table column is CurrentTableauVersion.
                    // A decimal maps to PostgreSQL numeric.
                    b.Property<decimal>("CurrentTableauVersionValue")
                        .HasColumnName("CurrentTableauVersion");

                    // byte[] properties map to bytea. The model sets no length limit on these
                    // columns.
                    b.Property<byte[]>("EncryptedApiPassword");

                    b.Property<byte[]>("EncryptedRepoPassword");

                    b.Property<string>("GatewayUrl")
                        .IsRequired()
                        .HasMaxLength(2048);

                    // Identifier and GatewayUrl are required. RepoServer, RepoDatabase,
                    // RepoUsername and RepoPort are all nullable, so an environment row can be
                    // stored without any repository settings.
                    b.Property<string>("Identifier")
                        .IsRequired()
                        .HasMaxLength(512);

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(512);

                    b.Property<bool>("PendingDeletion");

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

            // Long key with ValueGeneratedOnAdd but no annotation of its own, so it takes the
            // bigserial default.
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

                    // StartTimestampUtc and EndTimestampUtc are both nullable here, so a task row
                    // can be stored before either time is known.
                    b.Property<DateTime?>("StartTimestampUtc");

                    b.Property<int>("Status");

                    b.Property<int>("TableauTaskId");

                    b.Property<int>("Type");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("backgroundertask");
                });

            // Link row between an Incident and an ExtractRefresh. Both foreign keys are required
            // and cascade, so deleting either side removes the link.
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

            // TaskId is required and cascades from BackgrounderTask. SiteId is optional and has no
            // cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<long?>("SiteId");

                    b.Property<long>("TableauEntityId");

                    // The only required string here. Inserting an extract refresh without an
                    // entity name fails on the NOT NULL constraint.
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

            // Widest monitoring table in the model. Only ServerId is a required foreign key. The
            // site, view and VizQL session links are nullable.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<DateTime?>("ArchivedTimestampUtc");

                    b.Property<DateTime>("EndTimestampUtc");

                    // Required but without a length limit, so it maps to NOT NULL text. Url below
                    // follows the same rule.
                    b.Property<string>("HttpMethod")
                        .IsRequired();

                    // Mapped to the column IPAddress and stored as raw bytea.
                    // XForwardedForIPAddressValue below is mapped the same way to
                    // XForwardedForIPAddress.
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
                        .HasMaxLength(100);

                    b.Property<long?>("TableauSiteId");

                    b.Property<string>("TableauUserDomain")
                        .HasMaxLength(256);

                    b.Property<string>("TableauUsername")
                        .HasMaxLength(256);

                    b.Property<long?>("TableauViewId");

                    b.Property<string>("Url")
                        .IsRequired();

                    b.Property<byte>("ViewRequestType");

                    // Stored as short, which maps to PostgreSQL smallint. This is wider than the
                    // byte used for RequestType and ViewRequestType.
                    b.Property<short>("VizQLRequestType");

                    // Nullable foreign key to VizQLSession. The relationship pass gives it the
                    // inverse collection Requests on the session.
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

            // Each row holds one sample for one server. Percentage and ScalarValue are both
            // nullable numeric columns, so a row may carry either one or neither.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime?>("ArchivedTimestampUtc");

                    // The optional CpuCoreNumber, ServerNetworkAdapterId and TableauProcessId
                    // narrow a sample below server level. Only ServerId is required.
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

            // CPU entries hang off ServerSystemSpecs through SystemSpecsId, not directly off
            // Server.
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

            // Same shape as ServerCpu. Adapters belong to a ServerSystemSpecs row and are removed
            // with it.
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

            // ServerId has only a non-unique index. Unlike Agent, a server can have several
            // system-spec rows, each with its own nullable StartTimestampUtc.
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

            // Link row between an Incident and one TableauDataQueryExecution. Both keys are
            // required and both relationships cascade.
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

            // Link row between an Incident and one GatewayRequest. Both foreign keys cascade on
            // delete.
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

            // The entity whose table this migration re-indexes. Each row keeps a required
            // EnvironmentId, but after Up its Hash must be unique across all environments.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<long?>("ConnectionId");

                    b.Property<string>("DataSourceAttributes");

                    b.Property<string>("DataSourceCaption")
                        .HasMaxLength(256);

                    b.Property<string>("DataSourceName")
                        .HasMaxLength(256);

                    // Still a required foreign key with cascade delete. Making Hash unique on its
                    // own does not change whether a query row belongs to an environment.
                    b.Property<int>("EnvironmentId");

                    // Required and limited to 32 characters. After Up the database rejects a
                    // second row with the same value, whatever EnvironmentId that row has.
                    b.Property<string>("Hash")
                        .IsRequired()
                        .HasMaxLength(32);

                    b.Property<DateTime?>("LastExecutedTimestampUtc");

                    b.Property<string>("ProtocolAttributes");

                    // Required and unbounded, so it maps to NOT NULL text. Rows are told apart by
                    // Hash, not by comparing this text.
                    b.Property<string>("QueryText")
                        .IsRequired();

                    b.HasKey("Id");

                    b.HasIndex("ConnectionId");

                    // Separate non-unique index on the foreign key. It stays in place when Up
                    // drops the composite index, so filtering by environment can still use an
                    // index.
                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableaudataquery");
                });

            // Each execution row points to at most one TableauDataQuery through the nullable
            // QueryId. Many executions can share one query row.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc");

                    b.Property<DateTime?>("ArchivedTimestampUtc");

                    b.Property<DateTime>("EndTimestampUtc");

                    b.Property<long?>("GatewayRequestId");

                    // Nullable, and its relationship has no cascade. An execution can be recorded
                    // without a query, or left in place when the query row is removed.
                    b.Property<long?>("QueryId");

                    b.Property<long>("ResultCount");

                    b.Property<int>("ServerId");

                    b.Property<DateTime>("StartTimestampUtc");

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

            // The only entity here keyed by a string. The property SerializedKey is stored in a
            // column named Id of up to 2048 characters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    // ValueGeneratedOnAdd on a string key does not create a sequence, because
                    // serial applies only to integer types. A new row needs its key value
                    // supplied.
                    b.Property<string>("SerializedKey")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Id")
                        .HasMaxLength(2048);

                    b.Property<long?>("RunningIncidentId");

                    b.Property<DateTime?>("TriggerEndTimestampUtc");

                    b.Property<DateTime?>("TriggerStartTimestampUtc");

                    // Primary key on the string property. Two trigger states with the same
                    // serialized key cannot both be stored.
                    b.HasKey("SerializedKey");

                    b.HasIndex("RunningIncidentId");

                    b.ToTable("temphardwaretriggerstate");
                });

            // Int serial key. The row is tied to a server with cascade delete, and its request,
            // session, process and thread fields are stored as plain values without relationships.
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

            // IsUsed and CreatedTimestampUtc are plain columns. This model puts no index on either
            // one.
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

            // VizQLSessionId here is a string of up to 512 characters with no relationship. It is
            // not the long foreign key that other tables use to reach VizQLSession.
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

            // Keyed to a server with cascade delete. The username, domain and request id are
            // stored as text values, not foreign keys.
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

            // Has both a long Id, which other tables reference, and a string VizQLSessionId of up
            // to 512 characters. The string is neither the key nor unique in this model.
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

                    // Self-reference: ParentVizQLSessionId points to another row of this same
                    // table. It is optional and has no cascade.
                    b.Property<long?>("ParentVizQLSessionId");

                    b.Property<DateTime?>("StartTimestampUtc");

                    b.Property<int?>("TableauProcessId");

                    // HasColumnName repeats the property name, so the column is still called
                    // TableauUserDomain. The same holds for TableauUsername below.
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

            // Each connection belongs to one workbook through a required WorkbookId, which
            // cascades from TableauWorkbook.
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

            // Has its own bigserial Id alongside the nullable TableauDataSourceId and
            // TableauDataSourceLuid. Only Id is the key. The other two carry no unique index.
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

                    b.Property<string>("OwnerUsername")
                        .HasMaxLength(256);

                    // Optional project link. TableauSiteId below is required and cascades from the
                    // site.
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

            // Every domain row belongs to one environment. Its Hash has a length limit but no
            // unique index in this model.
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

            // Int key without an explicit annotation, so it uses the model's serial default. Rows
            // reference their server through a required, cascading ServerId.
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

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("EndStatusCode");

                    b.Property<DateTime?>("EndTimestampUtc");

                    // PID and ParentPID are long columns. ProcessId, by contrast, is the int
                    // foreign key to TableauProcess.
                    b.Property<long>("PID");

                    b.Property<long>("ParentPID");

                    b.Property<int>("ProcessId");

                    // HasColumnType forces the PostgreSQL text type directly, where other
                    // unbounded strings get text through the provider's mapping.
                    b.Property<string>("StartArguments")
                        .HasColumnType("text");

                    b.Property<string>("StartCommand")
                        .HasMaxLength(2048);

                    b.Property<DateTime>("StartTimestampUtc");

                    b.HasKey("Id");

                    b.HasIndex("ProcessId");

                    b.ToTable("tableauprocesshistory");
                });

            // Required SiteId with cascade from TableauSite. TableauParentProjectId is a nullable
            // Guid with no relationship, so projects are not linked to each other in this model.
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

            // Every site belongs to one environment and cascades from it. Projects, workbooks and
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

            // Views belong to a workbook through a required WorkbookId. GatewayRequest and
            // VizQLSession refer to views only through nullable keys.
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

            // SiteId is required and cascades. ProjectId is optional and does not cascade, so a
            // workbook can outlive its project row under the relationship defaults.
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

            // Every user row must reference a ColorPalette. The relationship cascades, so deleting
            // a palette deletes the users that point to it.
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

                    // SecurityStamp and PasswordHash are plain bounded strings. Neither has an
                    // index or uniqueness rule, and Username has none either.
                    b.Property<string>("SecurityStamp")
                        .HasMaxLength(64);

                    b.Property<string>("Username")
                        .HasMaxLength(256);

                    b.HasKey("Id");

                    b.HasIndex("ColorPaletteId");

                    b.ToTable("user");
                });

            // Join row between User and Role with its own Id. There are only separate non-unique
            // indexes on RoleId and UserId, so the model itself does not prevent the same pair
            // being stored twice.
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

            // Second pass: relationships are declared only after every entity type exists, so each
            // HasOne target name resolves to a type already in the model. The navigation names
            // given here must match the entity classes' property names.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // One-to-one relationship whose foreign key is on Agent. With the unique
                    // ServerId index, deleting a server cascades to its single agent row.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithOne("Agent")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    // Palette-to-swatches relationship with the inverse collection ColorSwatches.
                    // Deleting a palette removes all of its swatches.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany("ColorSwatches")
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // WithMany with no argument means TableauProject has no navigation back to its
            // aggregates. The cascade still removes them when the project is deleted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "TableauProject")
                        .WithMany()
                        .HasForeignKey("TableauProjectId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // None of these three relationships calls OnDelete, so each uses the default behavior
            // for an optional relationship rather than Cascade. Deleting an environment, server or
            // process does not take incidents with it.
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

            // Example cascade chain: deleting one ServerEnvironment deletes its servers. Each
            // server deletion then removes its agent, processes, gateway requests, performance
            // values, system specs, background tasks, execution rows and temporary rows, all of
            // which cascade from Server below.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany("Servers")
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Background tasks cascade from their server, and extract refreshes cascade from their
            // task. Removing a server therefore reaches ExtractFailureIncidentContext rows two
            // levels down.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Both ends of the link cascade. Deleting either the extract refresh or the incident
            // removes the context row.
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

            // Only the task side cascades. The optional site link keeps the default delete
            // behavior for an optional relationship.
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

            // Of the four relationships on a gateway request, only the server one is required and
            // cascading. The VizQL session side exposes this table as its Requests collection.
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

            // Server deletion cascades to performance samples. The optional adapter and process
            // links do not.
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

            // Cpus and NetworkAdapters are the inverse collections on ServerSystemSpecs, and both
            // cascade from it.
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

            // Cascade from Server to ServerSystemSpecs completes the chain Server to specs to CPUs
            // and adapters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The incident side appears as SlowQueryContexts on Incident. Both sides cascade, so
            // deleting an execution row also removes its slow-query link.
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

            // The incident side appears as SlowViewContexts on Incident. Deleting the gateway
            // request or the incident removes the link row.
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

            // Relationships of the re-indexed table: the data connection link is optional and has
            // no cascade, while the environment link is required and cascades. So deleting an
            // environment deletes its query rows, and with them the hashes they held under the new
            // unique index.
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

            // Only the server relationship cascades. The gateway request, query and session links
            // are nullable, so those parents can be removed under the default behavior for
            // optional relationships.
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

            // Optional link from a trigger state to the incident it is running. No cascade is
            // configured.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "RunningIncident")
                        .WithMany()
                        .HasForeignKey("RunningIncidentId");
                });

            // Temporary protocol rows cascade from their server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Temporary request-view rows hang off the environment directly, not off a server, and
            // cascade from it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The only relationship on this table is optional, so deleting a process does not
            // cascade to these rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");
                });

            // Cascades from Server, as the other temporary per-server tables do.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Four relationships, of which only Environment cascades. The parent-session link
            // points back into vizqlsession itself and, being optional with no cascade, does not
            // remove child sessions when a parent goes away.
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

            // DataConnections is the workbook's inverse collection. Deleting a workbook removes
            // its connections.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("DataConnections")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Data sources cascade from the site through its DataSources collection. The optional
            // project link does not cascade.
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

            // Domains cascade from their environment. There is no inverse collection on
            // ServerEnvironment.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // AllTableauProcesses is the inverse collection on Server, and it cascades. Process
            // history rows below cascade from each process in turn.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("AllTableauProcesses")
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Removing a TableauProcess deletes its history rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "Process")
                        .WithMany()
                        .HasForeignKey("ProcessId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Projects appear as Site.Projects and cascade from the site.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Projects")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Sites appear as ServerEnvironment.Sites. This cascade connects the environment to
            // the whole site, project, workbook, view and data connection tree.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany("Sites")
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Views appear as Workbook.Views and cascade from it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("Views")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // A workbook is reachable from both Project.Workbooks and Site.Workbooks. Only the
            // site side cascades, so a workbook is removed with its site but not with its project.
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

            // Users cascade from their ColorPalette. WithMany without a name means the palette has
            // no collection of users.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Both sides of the join cascade. Deleting either a role or a user removes the
            // matching UserInRole rows.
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
