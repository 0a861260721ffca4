/*
 * Describes, through EF Core's ModelBuilder API, the whole PostgreSQL model as it stands once this
 * migration is applied: each entity's columns and types, keys, indexes and table names, and then
 * every foreign key. BuildTargetModel first sets model-wide annotations. It then declares each
 * entity's scalar properties, key and indexes in one pass, and revisits the entities in a second
 * pass that adds HasOne/WithMany or WithOne links and delete behaviour. Entities and navigations
 * are named by strings, so the model does not depend on the CLR classes as they exist now. Nothing
 * here changes data; the Up and Down methods of the same partial class hold the SQL.
 */
using System;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    partial class FixTableauViewSummaryFirstAverage
    {
        /// <summary>
        /// EF Core reads this override to obtain the migration's target model. Entities are
        /// declared top to bottom with their columns, keys and indexes. Further down, the same
        /// entity names are used again to attach foreign keys, so renaming an entity string means
        /// changing it in both places.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Model-wide settings. Identity-by-default is the key strategy, so keys marked
            // ValueGeneratedOnAdd become PostgreSQL identity columns that still accept an explicit
            // value. 63 is PostgreSQL's identifier length limit, which EF applies when it derives
            // key and index names. ProductVersion records the EF Core version string shown.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.5")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Each Agent belongs to one Server through a required ServerId. The unique index below
            // and the one-to-one link in the second pass allow a server at most one agent, and
            // deleting the server deletes its agent.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // Identity column: an insert that omits Id gets the next value, and an
                    // explicit Id is also accepted. The same four-line pattern repeats for most
                    // int and bigint keys below. The two summary tables that share their owner's
                    // key, and the result types that declare no key, differ.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("BuildVersion")
                        .HasColumnType("text");

                    b.Property<string>("InfoVersion")
                        .HasColumnType("text");

                    b.Property<bool>("IsConnected")
                        .HasColumnType("boolean");

                    // Key is a Guid stored natively as uuid. It is NOT NULL, but no index or
                    // uniqueness is declared on it.
                    b.Property<Guid>("Key")
                        .HasColumnType("uuid");

                    // timestamp without time zone keeps no offset, so the Utc suffix is a
                    // convention the writing code must keep. A DateTime is stored with its clock
                    // value as given.
                    b.Property<DateTime>("LastCommunicationTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // IsRequired makes the column NOT NULL, and varchar(512) makes PostgreSQL
                    // reject a 513-character name on save. EF itself does not check the length
                    // first.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<string>("ProductVersion")
                        .HasColumnType("text");

                    b.Property<DateTime>("RegisteredTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    // Url is NOT NULL and capped at 4000 characters, while the three version
                    // columns above are nullable unbounded text.
                    b.Property<string>("Url")
                        .IsRequired()
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    b.HasKey("Id");

                    // The unique index makes a second Agent row with the same ServerId fail with a
                    // unique violation. This is what holds the Server–Agent link to one-to-one in
                    // the database.
                    b.HasIndex("ServerId")
                        .IsUnique();

                    // Table names are set explicitly in lower case, so SQL can name them unquoted,
                    // as Up's procedure does with gatewayrequest and tableauview. Column names
                    // keep their mixed case and must be double-quoted in SQL.
                    b.ToTable("agent");
                });

            // ColorPalette owns the ColorSwatches collection wired in the second pass. Name is
            // optional here, unlike Agent's Name.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("Name")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("colorpalette");
                });

            // Each swatch belongs to one palette through the required ColorPaletteId, is deleted
            // with it, and is found by palette through the index below.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("Color")
                        .HasColumnType("integer");

                    b.Property<int>("ColorPaletteId")
                        .HasColumnType("integer");

                    // PostgreSQL has no one-byte integer, so Npgsql stores a .NET byte as
                    // smallint. The column accepts a wider range than the 0–255 the property can
                    // hold, and nothing declares Index unique within a palette.
                    b.Property<byte>("Index")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("ColorPaletteId");

                    b.ToTable("colorswatch");
                });

            // DailyAggregate rows have a bigint identity key, a required TableauProjectId that
            // cascades from TableauProject (second pass), and five NOT NULL long totals. Only
            // TableauProjectId is indexed, and no uniqueness on project plus date is declared.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // DateUtc is a full timestamp column, not a date, so any time-of-day part
                    // written with it is kept and compared.
                    b.Property<DateTime>("DateUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long>("TableauProjectId")
                        .HasColumnType("bigint");

                    // The totals are bigint, so sums up to about 9.2e18 fit. Their units are
                    // whatever the property names state, and nothing in the schema converts them.
                    b.Property<long>("TotalExtractDiskSpaceKB")
                        .HasColumnType("bigint");

                    b.Property<long>("TotalExtractQueryDurationMilliseconds")
                        .HasColumnType("bigint");

                    b.Property<long>("TotalExtractRefreshTaskDurationMilliseconds")
                        .HasColumnType("bigint");

                    b.Property<long>("TotalQueryDurationMilliseconds")
                        .HasColumnType("bigint");

                    b.Property<long>("TotalViewRequestDurationMilliseconds")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("TableauProjectId");

                    b.ToTable("dailyaggregate");
                });

            // DataMigrationHistory rows carry a required MigrationId, three NOT NULL flags,
            // elapsed and remaining intervals, a percentage, a last-update time and optional State
            // text. No index or uniqueness is declared on MigrationId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DataMigrationHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // TimeSpan maps to interval, so an Elapsed of 1 h 30 min is stored as interval
                    // '01:30:00' and read back as the same TimeSpan.
                    b.Property<TimeSpan>("Elapsed")
                        .HasColumnType("interval");

                    // Plain numeric has no precision or scale, so PostgreSQL keeps the value as
                    // given. For example, 33.3333333 is stored without rounding.
                    b.Property<decimal>("EstimatedPercentComplete")
                        .HasColumnType("numeric");

                    b.Property<TimeSpan>("EstimatedTimeRemaining")
                        .HasColumnType("interval");

                    b.Property<bool>("IsCompleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsFinalized")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsInitialized")
                        .HasColumnType("boolean");

                    b.Property<DateTime>("LastUpdatedAtUtc")
                        .HasColumnType("timestamp without time zone");

                    // MigrationId is the only required text of this entity.
                    b.Property<string>("MigrationId")
                        .IsRequired()
                        .HasColumnType("text");

                    // State is nullable unbounded text. Its format is set by whatever code writes
                    // it.
                    b.Property<string>("State")
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.ToTable("datamigrationhistory");
                });

            // Journal drained by the procedure that Up installs. Every row whose view can be
            // resolved is read into a snapshot, folded into tableauviewsummary and deleted. No
            // foreign keys are configured, so rows may name requests or views that no longer
            // exist.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.GatewayRequestViewLevelJournal", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // The procedure adds rows with Action 1 to a view's totals and subtracts rows
                    // with Action 2. Rows with any other value count toward neither, but they are
                    // still deleted with the rest of the snapshot.
                    b.Property<int>("Action")
                        .HasColumnType("integer");

                    // The procedure sums this interval per view and turns it into milliseconds
                    // with extract(epoch …) * 1000. For example, 1.5 s becomes 1500 in
                    // RequestDurationSum.
                    b.Property<TimeSpan>("Duration")
                        .HasColumnType("interval");

                    // A plain nullable bigint with no foreign key. When ViewId is null, the
                    // procedure looks up gatewayrequest.TableauViewId through this id. A row where
                    // both give null is left in the journal on every run.
                    b.Property<long?>("GatewayRequestId")
                        .HasColumnType("bigint");

                    // ValueGeneratedOnAddOrUpdate tells EF not to send this column and to read
                    // back the database's value. The procedure reports latency as now() minus
                    // InsertedAtUtc for each drained row.
                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    // When set, ViewId takes precedence over the view reached through
                    // GatewayRequestId.
                    b.Property<long?>("ViewId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    // Only the primary key is declared, with no secondary indexes or
                    // relationships. Up's procedure reads the whole table on each run.
                    b.ToTable("gatewayrequestviewleveljournal");
                });

            // Incident rows may point to an environment, a server and a Tableau process, each
            // optional. The three incident-context tables point back here and are removed with an
            // incident by cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // ArchiveInvalidatedTimestampUtc is NOT NULL while ArchivedTimestampUtc below
                    // is nullable. The same pair recurs on several monitoring tables, so a row may
                    // lack an archived time but always carries the invalidated one.
                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ClosedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("Description")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<string>("Details")
                        .HasColumnType("text");

                    // Nullable bigint marked ValueGeneratedOnAddOrUpdate. EF never writes it and
                    // rereads it after each insert or update, so a value assigned in code is not
                    // saved.
                    b.Property<long?>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // ServerEnvironmentId, ServerId and TableauProcessId are nullable, which makes
                    // each link optional. Each gets its own index below.
                    b.Property<int?>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    b.Property<int?>("ServerId")
                        .HasColumnType("integer");

                    // Severity and Type are bytes stored as smallint. Their meaning is fixed by
                    // the code that reads them, not here.
                    b.Property<byte>("Severity")
                        .HasColumnType("smallint");

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int?>("TableauProcessId")
                        .HasColumnType("integer");

                    // Trigger and Description are capped at 512 characters, while Details is
                    // unbounded text.
                    b.Property<string>("Trigger")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<byte>("Type")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    // One non-unique index per optional foreign key, matching the three links
                    // declared in the second pass.
                    b.HasIndex("ServerEnvironmentId");

                    b.HasIndex("ServerId");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("incident");
                });

            // Role is joined to users through UserInRole, and deleting a role cascades to those
            // link rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Role", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("Name")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("role");
                });

            // Server needs one ServerEnvironment and is the cascade parent of many monitoring
            // tables. Deleting a server deletes its agent, processes, gateway requests, query
            // executions, tasks, performance values, specs and server-linked temp rows. Incidents
            // only reference it optionally.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // ColorPaletteIndex is a byte with no foreign key, so the schema ties it to no
                    // ColorPalette or ColorSwatch row.
                    b.Property<byte>("ColorPaletteIndex")
                        .HasColumnType("smallint");

                    b.Property<byte>("CurrentTableauPlatform")
                        .HasColumnType("smallint");

                    // Description allows 2048 characters, while HostName and Name are required and
                    // capped at 512.
                    b.Property<string>("Description")
                        .HasColumnType("character varying(2048)")
                        .HasMaxLength(2048);

                    b.Property<string>("HostName")
                        .IsRequired()
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    // The property IsInitialNode is stored in a column named IsPrimary. Raw SQL
                    // must use "IsPrimary", while LINQ uses the property name.
                    b.Property<bool>("IsInitialNode")
                        .HasColumnType("boolean")
                        .HasColumnName("IsPrimary");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    // PendingDeletion is a NOT NULL flag. The schema does not act on it, and rows
                    // with it set remain visible to every query.
                    b.Property<bool>("PendingDeletion")
                        .HasColumnType("boolean");

                    b.Property<int>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    // Index on the required environment link that backs the
                    // ServerEnvironment.Servers collection.
                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("server");
                });

            // ServerEnvironment is the root of the cascade tree. Deleting one removes its servers,
            // sites, domains, data queries, VizQL sessions and temp request views, and through
            // those their own dependents.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // ApiUsername and the Repo* fields below are optional and capped at 512
                    // characters.
                    b.Property<string>("ApiUsername")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // CurrentTableauVersionValue is stored in column CurrentTableauVersion as
                    // decimal(18,2). Two decimal places are kept, so 12.345 is rounded by
                    // PostgreSQL to 12.35, and at most 16 digits may precede the point.
                    b.Property<decimal>("CurrentTableauVersionValue")
                        .HasColumnType("decimal(18,2)")
                        .HasColumnName("CurrentTableauVersion");

                    // Both password columns are raw bytea. How the bytes are produced and read
                    // back is not part of the model, which only stores them.
                    b.Property<byte[]>("EncryptedApiPassword")
                        .HasColumnType("bytea");

                    b.Property<byte[]>("EncryptedRepoPassword")
                        .HasColumnType("bytea");

                    // GatewayUrl, Identifier and Name are the only required strings of this
                    // entity. Each is NOT NULL, with GatewayUrl capped at 2048 characters.
                    b.Property<string>("GatewayUrl")
                        .IsRequired()
                        .HasColumnType("character varying(2048)")
                        .HasMaxLength(2048);

                    b.Property<string>("Identifier")
                        .IsRequired()
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<bool>("PendingDeletion")
                        .HasColumnType("boolean");

                    b.Property<string>("RepoDatabase")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    // RepoPort is int?, so an environment without repository settings stores NULL
                    // rather than 0.
                    b.Property<int?>("RepoPort")
                        .HasColumnType("integer");

                    b.Property<string>("RepoServer")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<string>("RepoUsername")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("serverenvironment");
                });

            // BackgrounderTask needs a Server, which cascades to it. It may have one
            // ExtractRefresh attached through that table's unique TaskId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // As on Incident, Duration is nullable and left to the database on insert and
                    // update, so EF reads it back rather than writing it.
                    b.Property<long?>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("ErrorMessage")
                        .HasColumnType("text");

                    b.Property<string>("Name")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    // ProcessIndex, Status, Type and TableauTaskId are NOT NULL ints with no
                    // foreign keys. TableauTaskId is a separate column from the table's own
                    // identity Id.
                    b.Property<int>("ProcessIndex")
                        .HasColumnType("integer");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int>("Status")
                        .HasColumnType("integer");

                    b.Property<int>("TableauTaskId")
                        .HasColumnType("integer");

                    b.Property<int>("Type")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("backgroundertask");
                });

            // Links one Incident to one ExtractRefresh. Both foreign keys are required and
            // cascade, so deleting either side removes the link row. Only separate non-unique
            // indexes are declared on the two ids.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long>("ExtractRefreshId")
                        .HasColumnType("bigint");

                    b.Property<long>("IncidentId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("ExtractRefreshId");

                    b.HasIndex("IncidentId");

                    b.ToTable("extractfailureincidentcontext");
                });

            // ExtractRefresh is one-to-one with a BackgrounderTask (TaskId unique, required,
            // cascading). It may also belong to a TableauSite through SiteId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // SiteId is the optional site link. Unlike TableauSiteEntityId below, it is a
                    // foreign key.
                    b.Property<long?>("SiteId")
                        .HasColumnType("bigint");

                    b.Property<long>("TableauEntityId")
                        .HasColumnType("bigint");

                    // TableauEntityName is required and capped at 256 characters.
                    // TableauEntityType and the entity ids are NOT NULL numbers without foreign
                    // keys.
                    b.Property<string>("TableauEntityName")
                        .IsRequired()
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<int>("TableauEntityType")
                        .HasColumnType("integer");

                    b.Property<long>("TableauSiteEntityId")
                        .HasColumnType("bigint");

                    b.Property<long>("TaskId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("SiteId");

                    // Unique TaskId carries the one-to-one with BackgrounderTask, so inserting a
                    // second refresh for the same task fails.
                    b.HasIndex("TaskId")
                        .IsUnique();

                    b.ToTable("extractrefresh");
                });

            // GatewayRequest must belong to a Server and may point to a site, a view and a VizQL
            // session. Data query executions and slow-view incident contexts point back to it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // Unlike on Incident and BackgrounderTask, Duration here is a NOT NULL long,
                    // and EF still leaves it to the database on insert and update.
                    b.Property<long>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("bigint");

                    // StartTimestampUtc and EndTimestampUtc are both NOT NULL, so a request row is
                    // only stored with both times known.
                    b.Property<DateTime>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // HttpMethod and Url are required unbounded text, so Url has no length limit.
                    b.Property<string>("HttpMethod")
                        .IsRequired()
                        .HasColumnType("text");

                    // IPAddressValue is stored as raw bytes in column IPAddress, and
                    // XForwardedForIPAddressValue in XForwardedForIPAddress. The byte layout is
                    // set by the code that fills them.
                    b.Property<byte[]>("IPAddressValue")
                        .HasColumnType("bytea")
                        .HasColumnName("IPAddress");

                    b.Property<DateTime?>("NewestVizQLSessionTimestamp")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int>("Port")
                        .HasColumnType("integer");

                    b.Property<long>("RequestContentLength")
                        .HasColumnType("bigint");

                    // RequestType and ViewRequestType are bytes, while VizQLRequestType is a
                    // short, and all three are smallint columns.
                    b.Property<byte>("RequestType")
                        .HasColumnType("smallint");

                    b.Property<int>("ResponseCode")
                        .HasColumnType("integer");

                    b.Property<long>("ResponseContentLength")
                        .HasColumnType("bigint");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // TableauRequestId is capped at 100 characters here and in every other table
                    // below that carries it, so the same value fits each of them.
                    b.Property<string>("TableauRequestId")
                        .HasColumnType("character varying(100)")
                        .HasMaxLength(100);

                    b.Property<long?>("TableauSiteId")
                        .HasColumnType("bigint");

                    b.Property<string>("TableauUserDomain")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("TableauUsername")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    // Optional link to TableauView. The aggregation procedure falls back to this
                    // column when a journal row has no ViewId of its own.
                    b.Property<long?>("TableauViewId")
                        .HasColumnType("bigint");

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<byte>("ViewRequestType")
                        .HasColumnType("smallint");

                    b.Property<short>("VizQLRequestType")
                        .HasColumnType("smallint");

                    b.Property<long?>("VizQLSessionId")
                        .HasColumnType("bigint");

                    b.Property<byte[]>("XForwardedForIPAddressValue")
                        .HasColumnType("bytea")
                        .HasColumnName("XForwardedForIPAddress");

                    b.HasKey("Id");

                    // Four non-unique indexes, one per foreign key column of this entity.
                    b.HasIndex("ServerId");

                    b.HasIndex("TableauSiteId");

                    b.HasIndex("TableauViewId");

                    b.HasIndex("VizQLSessionId");

                    b.ToTable("gatewayrequest");
                });

            // PerformanceValue is one sample at TimestampUtc for a required Server. It may also
            // point to a network adapter and a Tableau process, and carry a CPU core number.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // CpuCoreNumber is a plain int? with no foreign key to ServerCpu.
                    b.Property<int?>("CpuCoreNumber")
                        .HasColumnType("integer");

                    // decimal(18,4) keeps four decimal places, so 12.34567 is stored as 12.3457,
                    // and at most 14 digits may precede the point. ScalarValue below has the same
                    // shape.
                    b.Property<decimal?>("Percentage")
                        .HasColumnType("decimal(18,4)");

                    b.Property<decimal?>("ScalarValue")
                        .HasColumnType("decimal(18,4)");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<int?>("ServerNetworkAdapterId")
                        .HasColumnType("integer");

                    b.Property<int?>("TableauProcessId")
                        .HasColumnType("integer");

                    b.Property<DateTime>("TimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<byte>("Type")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.HasIndex("ServerNetworkAdapterId");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("performancevalue");
                });

            // ServerCpu belongs to one ServerSystemSpecs row and is deleted with it. Clock and
            // Cores are NOT NULL ints.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("Clock")
                        .HasColumnType("integer");

                    b.Property<int>("Cores")
                        .HasColumnType("integer");

                    b.Property<string>("Name")
                        .HasColumnType("text");

                    b.Property<int>("SystemSpecsId")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("SystemSpecsId");

                    b.ToTable("servercpu");
                });

            // ServerNetworkAdapter also belongs to a specs row. PerformanceValue rows reference it
            // only optionally, so deleting an adapter does not cascade to samples.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long>("Bandwidth")
                        .HasColumnType("bigint");

                    b.Property<string>("Name")
                        .HasColumnType("text");

                    b.Property<int>("SystemSpecsId")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("SystemSpecsId");

                    b.ToTable("servernetworkadapter");
                });

            // ServerSystemSpecs needs a Server and owns the Cpus and NetworkAdapters collections.
            // The index on ServerId is non-unique, so a server may have several specs rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("OperatingSystemFriendlyName")
                        .HasColumnType("text");

                    // OperatingSystemID is int?, Ram is a NOT NULL bigint and StartTimestampUtc is
                    // optional.
                    b.Property<int?>("OperatingSystemID")
                        .HasColumnType("integer");

                    b.Property<string>("OperatingSystemVersion")
                        .HasColumnType("text");

                    b.Property<long>("Ram")
                        .HasColumnType("bigint");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("serversystemspecs");
                });

            // Links an Incident to a TableauDataQueryExecution. Both links are required and
            // cascade, so deleting either side removes the row.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long>("IncidentId")
                        .HasColumnType("bigint");

                    b.Property<long>("TableauDataQueryExecutionId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("IncidentId");

                    b.HasIndex("TableauDataQueryExecutionId");

                    b.ToTable("slowqueryincidentcontext");
                });

            // Links an Incident to a GatewayRequest. Both links are again required and cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowViewIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long>("GatewayRequestId")
                        .HasColumnType("bigint");

                    b.Property<long>("IncidentId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("IncidentId");

                    b.ToTable("slowviewincidentcontext");
                });

            // TableauDataQuery needs a ServerEnvironment and may name a TableauDataConnection. Its
            // one-to-one TableauDataQuerySummary reuses its Id as key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("ConnectionId")
                        .HasColumnType("bigint");

                    b.Property<string>("ConnectionTypeName")
                        .HasColumnType("text");

                    b.Property<string>("DataSourceAttributes")
                        .HasColumnType("text");

                    // EnvironmentId is the required, cascading environment link. ConnectionId
                    // above is optional.
                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    // Hash is capped at 32 characters and is neither required nor indexed. The
                    // same Hash shape appears on several entities below.
                    b.Property<string>("Hash")
                        .HasColumnType("character varying(32)")
                        .HasMaxLength(32);

                    // Left to the database on insert and update and read back by EF, as on the
                    // journals.
                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("ProtocolAttributes")
                        .HasColumnType("text");

                    // QueryText is required unbounded text, while the two attribute columns above
                    // are nullable.
                    b.Property<string>("QueryText")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.HasIndex("ConnectionId");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableaudataquery");
                });

            // TableauDataQueryExecution must belong to a Server, which cascades to it. Its links
            // to a gateway request, a query and a VizQL session are optional and do not cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // NOT NULL bigint supplied by the database, as on GatewayRequest.
                    b.Property<long>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("bigint");

                    b.Property<DateTime>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("GatewayRequestId")
                        .HasColumnType("bigint");

                    b.Property<long?>("QueryId")
                        .HasColumnType("bigint");

                    b.Property<long>("ResultCount")
                        .HasColumnType("bigint");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("TableauRequestId")
                        .HasColumnType("character varying(100)")
                        .HasMaxLength(100);

                    b.Property<long?>("VizQLSessionId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("QueryId");

                    b.HasIndex("ServerId");

                    b.HasIndex("VizQLSessionId");

                    b.ToTable("tableaudataqueryexecution");
                });

            // TableauDataQuerySummary has no identity. Its Id is both the primary key and the
            // required foreign key to TableauDataQuery, so each query has at most one summary,
            // removed with the query.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuerySummary", b =>
                {
                    // There is no ValueGeneratedOnAdd here, so whoever inserts a summary must
                    // supply an Id equal to the owning query's Id.
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<long>("Count")
                        .HasColumnType("bigint");

                    // DurationSum and DurationAverage are unbounded numeric. ResultCountAverage
                    // below is bigint, which holds no fraction, so an average such as 2.5 cannot
                    // be stored as is.
                    b.Property<decimal>("DurationAverage")
                        .HasColumnType("numeric");

                    b.Property<decimal>("DurationSum")
                        .HasColumnType("numeric");

                    b.Property<long>("ResultCountAverage")
                        .HasColumnType("bigint");

                    b.Property<long>("ResultCountSum")
                        .HasColumnType("bigint");

                    // StartTimestampUtcMax is nullable, unlike the other columns here.
                    b.Property<DateTime?>("StartTimestampUtcMax")
                        .HasColumnType("timestamp without time zone");

                    // UpdatedAtUtc is supplied by the database on insert and update. All three
                    // summary tables share this column.
                    b.Property<DateTime>("UpdatedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.ToTable("tableaudataquerysummary");
                });

            // TempBeginQuery rows need a Server and cascade with it. QueryText is required, and
            // QueryHash is a NOT NULL long.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempBeginQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("ProcessId")
                        .HasColumnType("bigint");

                    // ProtocolId is capped at 50 characters here, against 512 on
                    // TempProtocolConstruct.
                    b.Property<string>("ProtocolId")
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    b.Property<long>("QueryHash")
                        .HasColumnType("bigint");

                    b.Property<string>("QueryText")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<DateTime>("TimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tempbeginquery");
                });

            // TempHardwareTriggerState may point to a running Incident. That link does not
            // cascade, so deleting the incident leaves these rows in place.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("Hash")
                        .HasColumnType("character varying(32)")
                        .HasMaxLength(32);

                    b.Property<long?>("RunningIncidentId")
                        .HasColumnType("bigint");

                    // ServerId and TableauProcessId are plain ints with no foreign key or index,
                    // unlike the server links of TempBeginQuery and TempProtocolConstruct.
                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<int?>("TableauProcessId")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("TriggerEndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // TriggerHash is unbounded text, while Hash above is capped at 32 characters.
                    b.Property<string>("TriggerHash")
                        .HasColumnType("text");

                    b.Property<DateTime?>("TriggerStartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("RunningIncidentId");

                    b.ToTable("temphardwaretriggerstate");
                });

            // TempProtocolConstruct rows need a Server and cascade with it. ProtocolId and
            // SessionId allow 512 characters each.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("DataSourceAttributes")
                        .HasColumnType("text");

                    b.Property<long?>("ProcessId")
                        .HasColumnType("bigint");

                    b.Property<string>("ProtocolAttributes")
                        .HasColumnType("text");

                    b.Property<string>("ProtocolId")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<string>("SessionId")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("TableauRequestId")
                        .HasColumnType("character varying(100)")
                        .HasMaxLength(100);

                    // ProcessId and ThreadId are nullable bigints with no foreign keys.
                    b.Property<long?>("ThreadId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tempprotocolconstruct");
                });

            // TempRequestView rows need a ServerEnvironment, which cascades to them, and may point
            // to a TableauView. Site, workbook and view names and URLs are held as plain strings.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("Hash")
                        .HasColumnType("character varying(32)")
                        .HasMaxLength(32);

                    // IsUsed is a NOT NULL flag, also present on the next two temp tables. Nothing
                    // in the schema acts on it.
                    b.Property<bool>("IsUsed")
                        .HasColumnType("boolean");

                    b.Property<int>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    b.Property<string>("SiteContentUrl")
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    b.Property<string>("SiteName")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("TableauRequestId")
                        .HasColumnType("character varying(100)")
                        .HasMaxLength(100);

                    b.Property<long?>("TableauViewId")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("TimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("ViewContentUrl")
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    b.Property<string>("ViewName")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("WorkbookContentUrl")
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.HasIndex("TableauViewId");

                    b.ToTable("temprequestview");
                });

            // TempRequestVizQLSession may point to a TableauProcess. ServerEnvironmentId below is
            // a plain int with no foreign key or index.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("IsUsed")
                        .HasColumnType("boolean");

                    b.Property<int>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    b.Property<int?>("TableauProcessId")
                        .HasColumnType("integer");

                    b.Property<string>("TableauRequestId")
                        .HasColumnType("character varying(100)")
                        .HasMaxLength(100);

                    b.Property<DateTime>("TimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // A string of up to 512 characters, not a reference to the VizQLSession
                    // table's bigint Id.
                    b.Property<string>("VizQLSessionId")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("temprequestvizqlsession");
                });

            // Rows need a Server and cascade with it. The user domain and name allow 256
            // characters each.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("IsUsed")
                        .HasColumnType("boolean");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<string>("TableauRequestId")
                        .HasColumnType("character varying(100)")
                        .HasMaxLength(100);

                    b.Property<string>("TableauUserDomain")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("TableauUsername")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<DateTime>("TimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("temptableauusernametableaurequestid");
                });

            // VizQLSession must belong to a ServerEnvironment, which cascades to it. It may name
            // an initial TableauView, a parent session and a Tableau process, and gateway requests
            // point back to it through its Requests collection.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    b.Property<string>("Hash")
                        .HasColumnType("character varying(32)")
                        .HasMaxLength(32);

                    b.Property<DateTime?>("InitialLoadEndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("InitialTableauViewId")
                        .HasColumnType("bigint");

                    // NOT NULL but, unlike the InsertedAtUtc columns elsewhere, not read back from
                    // the database, so the writing code must set it.
                    b.Property<DateTime>("InsertedAtTimeStampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("IsPopulated")
                        .HasColumnType("boolean");

                    // ParentVizQLSessionId is an optional self-reference, and a session with NULL
                    // here has no parent.
                    b.Property<long?>("ParentVizQLSessionId")
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int?>("TableauProcessId")
                        .HasColumnType("integer");

                    // These HasColumnName calls name the columns exactly as the properties, so
                    // they leave the mapping unchanged.
                    b.Property<string>("TableauUserDomain")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256)
                        .HasColumnName("TableauUserDomain");

                    b.Property<string>("TableauUsername")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256)
                        .HasColumnName("TableauUsername");

                    b.Property<byte>("Type")
                        .HasColumnType("smallint");

                    // A 512-character string that is distinct from the bigint Id key.
                    b.Property<string>("VizQLSessionId")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.HasIndex("InitialTableauViewId");

                    b.HasIndex("ParentVizQLSessionId");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("vizqlsession");
                });

            // TableauDataConnection needs a TableauWorkbook and is deleted with it.
            // TableauDataQuery may refer to it without cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // Capped at 2048 characters, so a longer serialized value is rejected by
                    // PostgreSQL on save.
                    b.Property<string>("AttributesJson")
                        .HasColumnType("character varying(2048)")
                        .HasMaxLength(2048);

                    b.Property<string>("ConnectionTypeValue")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsPopulated")
                        .HasColumnType("boolean");

                    b.Property<string>("Name")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<long>("WorkbookId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("WorkbookId");

                    b.ToTable("tableaudataconnection");
                });

            // Query-level journal of data query executions. Every id is a plain bigint with no
            // foreign key or secondary index, and InsertedAtUtc is supplied by the database.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataQueryExecutionQueryLevelJournal", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("Action")
                        .HasColumnType("integer");

                    b.Property<TimeSpan>("Duration")
                        .HasColumnType("interval");

                    b.Property<long>("ExecutionId")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    // QueryId and ExecutionId are NOT NULL here, whereas the view-level journal
                    // below has a nullable ViewId.
                    b.Property<long>("QueryId")
                        .HasColumnType("bigint");

                    b.Property<long>("ResultCount")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.ToTable("tableaudataqueryexecutionqueryleveljournal");
                });

            // View-level journal of data query executions. It is shaped like the gateway request
            // journal, but with ExecutionId and ResultCount, and no relationships are configured.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataQueryExecutionViewLevelJournal", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("Action")
                        .HasColumnType("integer");

                    b.Property<TimeSpan>("Duration")
                        .HasColumnType("interval");

                    b.Property<long>("ExecutionId")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.Property<long>("ResultCount")
                        .HasColumnType("bigint");

                    b.Property<long?>("ViewId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.ToTable("tableaudataqueryexecutionviewleveljournal");
                });

            // TableauDataSource must belong to a TableauSite, which cascades to it and lists it as
            // DataSources. It may also belong to a TableauProject without cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("ContentUrl")
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    b.Property<DateTime?>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("DataSourceTypeValue")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("Hash")
                        .HasColumnType("character varying(32)")
                        .HasMaxLength(32);

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsPopulated")
                        .HasColumnType("boolean");

                    b.Property<string>("Name")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("OwnerUserDomain")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("OwnerUsername")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<long?>("ProjectId")
                        .HasColumnType("bigint");

                    // TableauDataSourceId (int?) and TableauDataSourceLuid (uuid?) are both
                    // optional and separate from the bigint Id key.
                    b.Property<int?>("TableauDataSourceId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("TableauDataSourceLuid")
                        .HasColumnType("uuid");

                    // TableauSiteId is NOT NULL and is the foreign key of the cascading site link.
                    b.Property<long>("TableauSiteId")
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("UpdatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("TableauSiteId");

                    b.ToTable("tableaudatasource");
                });

            // TableauDomain needs a ServerEnvironment and is deleted with it. Domain and Hash are
            // optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("Domain")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    b.Property<string>("Hash")
                        .HasColumnType("character varying(32)")
                        .HasMaxLength(32);

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableaudomain");
                });

            // TableauProcess needs a Server, which lists it as AllTableauProcesses and cascades to
            // it. Deleting a process in turn deletes its TableauProcessHistory rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<int>("Port")
                        .HasColumnType("integer");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<byte>("Status")
                        .HasColumnType("smallint");

                    // Status is a byte and Type a short, and both are smallint columns.
                    b.Property<short>("Type")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tableauprocess");
                });

            // History rows need a TableauProcess through ProcessId and cascade with it.
            // EndStatusCode and EndTimestampUtc are nullable.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int?>("EndStatusCode")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // PID and ParentPID are NOT NULL bigints with no foreign keys. ProcessId below
                    // is the int foreign key.
                    b.Property<long>("PID")
                        .HasColumnType("bigint");

                    b.Property<long>("ParentPID")
                        .HasColumnType("bigint");

                    b.Property<int>("ProcessId")
                        .HasColumnType("integer");

                    b.Property<string>("StartArguments")
                        .HasColumnType("text");

                    b.Property<string>("StartCommand")
                        .HasColumnType("character varying(2048)")
                        .HasMaxLength(2048);

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("ProcessId");

                    b.ToTable("tableauprocesshistory");
                });

            // TableauProject needs a TableauSite, which cascades to it, and may have a parent
            // project. The site's Projects and the parent's Projects are two separate collections.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("Hash")
                        .HasColumnType("character varying(32)")
                        .HasMaxLength(32);

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsPopulated")
                        .HasColumnType("boolean");

                    b.Property<string>("Name")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    // Optional self-link to the parent project. It is configured without cascade,
                    // so deleting a parent is not propagated to its children by the database.
                    b.Property<long?>("ParentProjectId")
                        .HasColumnType("bigint");

                    b.Property<long>("SiteId")
                        .HasColumnType("bigint");

                    b.Property<int?>("TableauProjectId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("TableauProjectLuid")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    b.HasIndex("ParentProjectId");

                    b.HasIndex("SiteId");

                    b.ToTable("tableauproject");
                });

            // TableauSite needs a ServerEnvironment and owns projects, workbooks and data sources,
            // which are all deleted with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("ContentUrl")
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    b.Property<string>("Hash")
                        .HasColumnType("character varying(32)")
                        .HasMaxLength(32);

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsPopulated")
                        .HasColumnType("boolean");

                    b.Property<string>("Name")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<int?>("TableauSiteId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("TableauSiteLuid")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableausite");
                });

            // TableauView needs a TableauWorkbook, which cascades to it and lists it as Views. It
            // may own one TableauViewSummary keyed by the same Id.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("ContentUrl")
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    // ContentUrlViewSegment is unbounded text, while ContentUrl above is capped at
                    // 4000 characters.
                    b.Property<string>("ContentUrlViewSegment")
                        .HasColumnType("text");

                    b.Property<string>("Hash")
                        .HasColumnType("character varying(32)")
                        .HasMaxLength(32);

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsPopulated")
                        .HasColumnType("boolean");

                    b.Property<string>("Name")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<int?>("TableauViewId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("TableauViewLuid")
                        .HasColumnType("uuid");

                    b.Property<long>("WorkbookId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("WorkbookId");

                    b.ToTable("tableauview");
                });

            // TableauViewSummary is the table the procedure installed by Up writes. It has one row
            // per view, keyed by the view's Id, with running sums, counts and an average.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauViewSummary", b =>
                {
                    // No value generation here. The procedure inserts the view id into Id itself,
                    // and its exists check against tableauview keeps inserts within the required
                    // foreign key set below, which would otherwise reject them.
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    // QueryExecutionCount and QueryExecutionDurationSum are not written by the
                    // procedure in Up, which touches only the Request* columns.
                    b.Property<long>("QueryExecutionCount")
                        .HasColumnType("bigint");

                    b.Property<decimal>("QueryExecutionDurationSum")
                        .HasColumnType("numeric");

                    // RequestCount is bigint and the sum is numeric, so the procedure's division
                    // gives a numeric average, e.g. 3000 / 2 = 1500.
                    b.Property<long>("RequestCount")
                        .HasColumnType("bigint");

                    // Numeric with no scale. Up's procedure writes it both when a view's row is
                    // first inserted and in the conflict update, e.g. 2000 for a sum of 2000 over
                    // one request.
                    b.Property<decimal>("RequestDurationAverage")
                        .HasColumnType("numeric");

                    b.Property<decimal>("RequestDurationSum")
                        .HasColumnType("numeric");

                    // Supplied by the database, and the procedure does not set it.
                    b.Property<DateTime>("UpdatedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.ToTable("tableauviewsummary");
                });

            // TableauWorkbook needs a TableauSite, which cascades to it, and may belong to a
            // project without cascade. It owns Views and DataConnections, both deleted with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("ContentUrl")
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    b.Property<DateTime?>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("Hash")
                        .HasColumnType("character varying(32)")
                        .HasMaxLength(32);

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsPopulated")
                        .HasColumnType("boolean");

                    b.Property<string>("Name")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("OwnerUserDomain")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("OwnerUsername")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<long?>("ProjectId")
                        .HasColumnType("bigint");

                    b.Property<long>("SiteId")
                        .HasColumnType("bigint");

                    b.Property<int?>("TableauWorkbookId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("TableauWorkbookLuid")
                        .HasColumnType("uuid");

                    b.Property<DateTime?>("UpdatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("SiteId");

                    b.ToTable("tableauworkbook");
                });

            // User needs a ColorPalette. The link cascades, so deleting a palette deletes the
            // users that reference it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("ColorPaletteId")
                        .HasColumnType("integer");

                    b.Property<string>("LoginProvider")
                        .HasColumnType("character varying(2048)")
                        .HasMaxLength(2048);

                    b.Property<string>("LoginProviderDisplayName")
                        .HasColumnType("character varying(2048)")
                        .HasMaxLength(2048);

                    b.Property<string>("LoginProviderKey")
                        .HasColumnType("character varying(2048)")
                        .HasMaxLength(2048);

                    // PasswordHash is capped at 512 characters and SecurityStamp below at 64. The
                    // model stores whatever strings it is given.
                    b.Property<string>("PasswordHash")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    // RefreshRoles and ShowDataMigrationCompletedNotification below are NOT NULL
                    // flags.
                    b.Property<bool>("RefreshRoles")
                        .HasColumnType("boolean");

                    b.Property<string>("SecurityStamp")
                        .HasColumnType("character varying(64)")
                        .HasMaxLength(64);

                    b.Property<bool>("ShowDataMigrationCompletedNotification")
                        .HasColumnType("boolean");

                    b.Property<string>("Username")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.HasKey("Id");

                    b.HasIndex("ColorPaletteId");

                    b.ToTable("user");
                });

            // UserInRole joins users and roles with its own identity key. Only separate non-unique
            // indexes on RoleId and UserId are declared, and deleting either side removes the link
            // row.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.UserInRole", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("RoleId")
                        .HasColumnType("integer");

                    b.Property<int>("UserId")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("RoleId");

                    b.HasIndex("UserId");

                    b.ToTable("userinrole");
                });

            // VizQLSessionSummary has its own identity Id and no relationship configured, unlike
            // the two summary tables that reuse their owner's key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.VizQLSessionSummary", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime?>("LatestRequestStartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // LongestRequestDuration and RequestDurationSum are unbounded numeric.
                    // LatestRequestStartTimestampUtc is nullable.
                    b.Property<decimal>("LongestRequestDuration")
                        .HasColumnType("numeric");

                    b.Property<long>("RequestCount")
                        .HasColumnType("bigint");

                    b.Property<decimal>("RequestDurationSum")
                        .HasColumnType("numeric");

                    b.Property<DateTime>("UpdatedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.ToTable("vizqlsessionsummary");
                });

            // No key is declared for this result entity, which is mapped to table
            // dataqueryexecutionstatsqueryresult. All seven of its columns are NOT NULL.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Queries.Results.DataQueryExecutionStatsQueryResult", b =>
                {
                    b.Property<long>("ExecutionCount")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("FirstExecutionStartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime>("LastExecutionEndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long>("MaxDuration")
                        .HasColumnType("bigint");

                    b.Property<long>("MaxDurationExecutionId")
                        .HasColumnType("bigint");

                    b.Property<long>("MaxResultCount")
                        .HasColumnType("bigint");

                    b.Property<long>("MaxResultCountExecutionId")
                        .HasColumnType("bigint");

                    b.ToTable("dataqueryexecutionstatsqueryresult");
                });

            // Mapped to table queryaggregations with all-lower-case column names, so raw SQL can
            // use id, avgduration and avgrowcount unquoted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Queries.Results.QueryAggregates", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasColumnName("id")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // AvgDuration is double precision (binary floating point), unlike the numeric
                    // averages elsewhere. AvgRowCount is bigint.
                    b.Property<double>("AvgDuration")
                        .HasColumnType("double precision")
                        .HasColumnName("avgduration");

                    b.Property<long>("AvgRowCount")
                        .HasColumnType("bigint")
                        .HasColumnName("avgrowcount");

                    b.HasKey("Id");

                    b.ToTable("queryaggregations");
                });

            // No key is declared. AvgDuration is double precision while MaxDuration is int.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Queries.Results.VizQLSessionStatsBySessionIdQueryType", b =>
                {
                    b.Property<double>("AvgDuration")
                        .HasColumnType("double precision");

                    b.Property<string>("Category")
                        .HasColumnType("text");

                    b.Property<int>("MaxDuration")
                        .HasColumnType("integer");

                    b.Property<long>("MaxDurationId")
                        .HasColumnType("bigint");

                    b.ToTable("vizqlsessionstatsbysessionidquerytype");
                });

            // No key is declared, and every column is nullable, so a result whose aggregates are
            // NULL still maps.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Queries.Results.VizQLSessionStatsByWorkbookIdQueryResultType", b =>
                {
                    b.Property<int?>("AvgDuration")
                        .HasColumnType("integer");

                    b.Property<string>("Category")
                        .HasColumnType("text");

                    b.Property<int?>("MaxDuration")
                        .HasColumnType("integer");

                    b.Property<long?>("MaxDurationId")
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("MaxSessionStartTime")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("MinSessionStartTime")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("TotalSessions")
                        .HasColumnType("bigint");

                    b.ToTable("vizqlsessionstatsbyworkbookidqueryresulttype");
                });

            // No key is declared. Every column except TotalSessions is nullable, and TotalSessions
            // is a NOT NULL bigint.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Queries.Results.VizQLSessionStatsResult", b =>
                {
                    b.Property<double?>("MaxQueryDuration")
                        .HasColumnType("double precision");

                    b.Property<long?>("MaxQueryDurationId")
                        .HasColumnType("bigint");

                    b.Property<double?>("MaxRequestDuration")
                        .HasColumnType("double precision");

                    b.Property<long?>("MaxRequestDurationId")
                        .HasColumnType("bigint");

                    b.Property<long?>("TotalQueries")
                        .HasColumnType("bigint");

                    b.Property<double?>("TotalQueryTime")
                        .HasColumnType("double precision");

                    b.Property<double?>("TotalRequestDuration")
                        .HasColumnType("double precision");

                    b.Property<long?>("TotalRequests")
                        .HasColumnType("bigint");

                    b.Property<long>("TotalSessions")
                        .HasColumnType("bigint");

                    b.ToTable("vizqlsessionstatsresult");
                });

            // Second pass: foreign keys. Agent gets a required one-to-one with Server, with
            // ServerId on the Agent side and cascade delete, backed by the unique index declared
            // above.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithOne("Agent")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Required link behind the palette's ColorSwatches. Swatches are deleted with their
            // palette.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany("ColorSwatches")
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // WithMany() has no name, so TableauProject exposes no collection of aggregates.
            // Deleting a project still cascades to them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "TableauProject")
                        .WithMany()
                        .HasForeignKey("TableauProjectId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Three optional links with no OnDelete, so EF's default for optional links applies
            // and the database does not cascade deletes of an environment, server or process to
            // incidents.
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

            // Required, cascading link behind ServerEnvironment.Servers.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany("Servers")
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Tasks are deleted with their server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Both links are required and cascade. The incident side is exposed as
            // ExtractFailureContexts.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", "ExtractRefresh")
                        .WithMany()
                        .HasForeignKey("ExtractRefreshId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("ExtractFailureContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The optional site link, without cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany()
                        .HasForeignKey("SiteId");

                    // One-to-one with BackgrounderTask. ExtractRefresh is the dependent with
                    // TaskId as its key, and deleting a task deletes its refresh.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", "Task")
                        .WithOne("ExtractRefresh")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", "TaskId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The server link is required and cascades, while the site and view links below are
            // optional and do not.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "TableauSite")
                        .WithMany()
                        .HasForeignKey("TableauSiteId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "TableauView")
                        .WithMany()
                        .HasForeignKey("TableauViewId");

                    // The session's side of this link is its Requests collection. Deleting a
                    // session does not cascade to requests.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                        .WithMany("Requests")
                        .HasForeignKey("VizQLSessionId");
                });

            // Samples are deleted with their server, while the adapter and process links are
            // optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", "ServerNetworkAdapter")
                        .WithMany()
                        .HasForeignKey("ServerNetworkAdapterId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");
                });

            // CPUs are exposed on specs as Cpus and deleted with them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("Cpus")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Adapters are exposed as NetworkAdapters and deleted with their specs, which are in
            // turn deleted with their server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("NetworkAdapters")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Specs belong to a server and cascade with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Both links are required and cascade. The incident side is SlowQueryContexts.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("SlowQueryContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", "TableauDataQueryExecution")
                        .WithMany()
                        .HasForeignKey("TableauDataQueryExecutionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Both links are required and cascade. The incident side is SlowViewContexts, and
            // deleting a gateway request also removes its slow-view contexts.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowViewIncidentContext", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", "GatewayRequest")
                        .WithMany()
                        .HasForeignKey("GatewayRequestId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("SlowViewContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Connection is optional and does not cascade, while Environment is required and
            // cascades.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", "Connection")
                        .WithMany()
                        .HasForeignKey("ConnectionId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Only the Server link is required and cascades. GatewayRequest (listed there as
            // DataQueryExecutions), Query and VizQLSession are optional.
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
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                        .WithMany()
                        .HasForeignKey("VizQLSessionId");
                });

            // Shared-key one-to-one. The summary's Id is the foreign key to TableauDataQuery, and
            // the null navigation name means the summary has no property pointing back, only the
            // query's Summary.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuerySummary", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", null)
                        .WithOne("Summary")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuerySummary", "Id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Rows are deleted with their server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempBeginQuery", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The optional incident link is the only relationship configured for this table.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "RunningIncident")
                        .WithMany()
                        .HasForeignKey("RunningIncidentId");
                });

            // Rows are deleted with their server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The environment link is required and cascades, while the view link is optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "TableauView")
                        .WithMany()
                        .HasForeignKey("TableauViewId");
                });

            // The optional process link is the only relationship configured here.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");
                });

            // Rows are deleted with their server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The environment link is required and cascades. The initial view, parent session and
            // process links are optional and do not cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "InitialTableauView")
                        .WithMany()
                        .HasForeignKey("InitialTableauViewId");

                    // Self-reference with WithMany() unnamed, so a parent has no collection and
                    // its children are found by querying ParentVizQLSessionId.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "ParentVizQLSession")
                        .WithMany()
                        .HasForeignKey("ParentVizQLSessionId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");
                });

            // Required, cascading link behind TableauWorkbook.DataConnections.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("DataConnections")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The project link is optional, while the site link is required, cascades and is
            // exposed as DataSources.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "Project")
                        .WithMany()
                        .HasForeignKey("ProjectId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "TableauSite")
                        .WithMany("DataSources")
                        .HasForeignKey("TableauSiteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Domains are deleted with their environment.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Required, cascading link behind Server.AllTableauProcesses.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("AllTableauProcesses")
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // History cascades with its process, so deleting a server removes its processes and
            // then their history.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "Process")
                        .WithMany()
                        .HasForeignKey("ProcessId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    // Optional parent link whose other side is the parent's Projects collection.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "ParentProject")
                        .WithMany("Projects")
                        .HasForeignKey("ParentProjectId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Projects")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Sites are deleted with their environment and exposed on it as Sites.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany("Sites")
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Views are deleted with their workbook, and each view's summary then goes through the
            // next link.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("Views")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Shared-key one-to-one with TableauView. The summary Id is the view Id, there is no
            // back navigation, and the summary is deleted with its view.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauViewSummary", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", null)
                        .WithOne("Summary")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.TableauViewSummary", "Id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The project link is optional (Workbooks collection), while the site link is required
            // and cascades.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "Project")
                        .WithMany("Workbooks")
                        .HasForeignKey("ProjectId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Workbooks")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The required palette link cascades to users.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Both links are required and cascade, and neither Role nor User exposes the join rows
            // as a collection.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.UserInRole", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Role", "Role")
                        .WithMany()
                        .HasForeignKey("RoleId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
#pragma warning restore 612, 618
        }
    }
}
