/*
 * Adds the upgradehistory table to the PostgreSQL schema used by PostgresMasterServiceDbContext,
 * and describes for EF Core the whole model as it stands once that table exists. Up creates the
 * table with an identity key, three required version strings and three timestamps. Down drops it,
 * so the pair moves the schema forward or back by exactly one table. BuildTargetModel first
 * declares every entity's columns, keys and indexes, then adds the relationships in a second pass,
 * so each principal entity is already declared when a foreign key names it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using System;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// The DbContext attribute ties this migration to PostgresMasterServiceDbContext, so EF Core's
    /// migrator and tools pick it up only for that context. The Migration attribute supplies the id
    /// that EF Core sorts migrations by and writes to its history table once Up succeeds. If that
    /// id changes on a database that already ran this migration, EF Core treats the migration as
    /// pending again, and the repeated CreateTable then fails because upgradehistory already
    /// exists.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20220103182636_AddUpgradeHistoryTable")]
    public class AddUpgradeHistoryTable : Migration
    {
        /// <summary>
        /// Up and Down must stay exact inverses: Down removes only what Up creates, so migrating
        /// back to the previous migration restores the earlier schema. The columns here and the
        /// UpgradeHistory block near the end of BuildTargetModel describe the same table. EF Core
        /// passes that target model to the SQL generator when it turns these operations into SQL,
        /// so a column changed in one place should be changed in the other.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Id is an identity-by-default column: PostgreSQL fills it from the column's sequence
            // when an insert leaves it out, but it still accepts an explicit value, and an
            // explicit value does not advance the sequence. For example, if Id 5 is inserted by
            // hand while the next generated value is 3, generated inserts get 3 and 4 and the
            // third one collides on 5. The version strings are NOT NULL text of any length, both
            // start timestamps are NOT NULL, and only LastStopTimestampUtc may stay null until an
            // update sets it.
            migrationBuilder.CreateTable(
                name: "upgradehistory",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    ProductVersion = table.Column<string>(nullable: false),
                    BuildVersion = table.Column<string>(nullable: false),
                    InfoVersion = table.Column<string>(nullable: false),
                    LastStartTimestampUtc = table.Column<DateTime>(nullable: false),
                    FirstStartTimestampUtc = table.Column<DateTime>(nullable: false),
                    LastStopTimestampUtc = table.Column<DateTime>(nullable: true)
                },
                constraints: table =>
                {
                    // The key constraint is named PK_upgradehistory, following EF Core's pattern
                    // of PK_ plus the table name. Later migrations that alter or drop this key
                    // refer to it by that name, so the name has to stay in step with them.
                    table.PrimaryKey("PK_upgradehistory", x => x.Id);
                });
        }

        /// <summary>
        /// Rolls the schema back one step by dropping the table outright. Every recorded row is
        /// lost and nothing is copied elsewhere first, so reverting past this migration on a live
        /// database discards the history the table holds.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also drops its primary key and the identity sequence owned by Id,
            // so if Up runs again later the table starts empty and numbering restarts at 1.
            migrationBuilder.DropTable(
                name: "upgradehistory");
        }

        /// <summary>
        /// Builds the full model that holds after Up has run. It names entities by strings rather
        /// than CLR types, so this method compiles whether or not matching classes exist. EF Core
        /// exposes the result as this migration's TargetModel and hands it to the SQL generator
        /// together with Up's operations. It covers every table of the context, not only the one Up
        /// touches, because it describes the whole model at this point.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // The ValueGenerationStrategy annotation is the model-wide default for keys,
            // ProductVersion records the EF Core version string the model was built with, and
            // MaxIdentifierLength 63 matches PostgreSQL's identifier limit. EF Core shortens any
            // generated constraint or index name longer than that. For example, the foreign key
            // from extractfailureincidentcontext to extractrefresh would be named
            // FK_extractfailureincidentcontext_extractrefresh_ExtractRefreshId, which is 64
            // characters, one over the limit.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.20")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Each server can have at most one agent row. ServerId is required, its index below is
            // unique, and the relationship pass near the end makes Agent the dependent side of a
            // one-to-one with Server that is deleted along with its server. Id, like most integer
            // keys in this model, is an identity-by-default column that PostgreSQL fills on
            // insert.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("BuildVersion")
                        .HasColumnType("text");

                    b.Property<string>("InfoVersion")
                        .HasColumnType("text");

                    b.Property<bool>("IsConnected")
                        .HasColumnType("boolean");

                    // Key is a uuid with no value generation configured, so EF Core writes
                    // whatever value the entity holds and the database supplies none. Code that
                    // creates an agent has to assign it.
                    b.Property<Guid>("Key")
                        .HasColumnType("uuid");

                    // Every DateTime in this model maps to timestamp without time zone, which
                    // keeps the clock reading and no offset. The Utc suffix is a convention that
                    // writers must keep, because a local time stored here cannot be told apart
                    // from a UTC one when it is read back.
                    b.Property<DateTime>("LastCommunicationTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("MessageQueueCredentialTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("MessageQueueUsername")
                        .HasColumnType("text");

                    // IsRequired makes the column NOT NULL, and character varying(512) caps it at
                    // 512 characters. PostgreSQL raises an error for a longer value instead of
                    // cutting it, so a 513-character name fails the whole SaveChanges.
                    // HasMaxLength records the same limit in the model.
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

                    b.HasKey("Id");

                    // The unique index turns a second agent for the same server into a
                    // unique-constraint violation on insert. This index is what holds the
                    // one-to-one with Server at the database level; a non-unique index would let
                    // two agents share one server.
                    b.HasIndex("ServerId")
                        .IsUnique();

                    // Table names are lower case. PostgreSQL folds unquoted identifiers to lower
                    // case, so these tables can be queried by hand without quoting, while
                    // mixed-case column names such as ServerId still need double quotes.
                    b.ToTable("agent");
                });

            // Palettes own their swatches through a cascading relationship, and users also point
            // at a palette through a required cascading key. Deleting a palette therefore removes
            // its swatches, every user row that references it, and those users' role links.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("Name")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("colorpalette");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("Color")
                        .HasColumnType("integer");

                    b.Property<int>("ColorPaletteId")
                        .HasColumnType("integer");

                    // Index is a byte, stored as smallint because PostgreSQL has no one-byte
                    // integer type. The column itself accepts values up to 32767, but only 0 to
                    // 255 can be read back into the byte property. The same range applies to every
                    // byte-typed column below.
                    b.Property<byte>("Index")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    // EF Core indexes foreign key columns by convention. In this model every
                    // foreign key column either has its own HasIndex or leads a key or unique
                    // index. This index serves loading a palette's swatches and the cascade delete
                    // from the palette.
                    b.HasIndex("ColorPaletteId");

                    b.ToTable("colorswatch");
                });

            // Daily totals per container, all stored as bigint. An int column would top out at
            // 2,147,483,647 milliseconds, which is just under 25 days, and the summed durations
            // for one busy day could pass that. Bigint raises the limit to about 292 million
            // years. Each row belongs to a container through a required cascading key, so deleting
            // the container removes its aggregates.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long>("ContainerId")
                        .HasColumnType("bigint");

                    // DateUtc is a full timestamp column, and nothing in the model trims it to a
                    // day. Two rows for the same day only compare equal if their time parts match
                    // as well.
                    b.Property<DateTime>("DateUtc")
                        .HasColumnType("timestamp without time zone");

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

                    b.HasIndex("ContainerId");

                    b.ToTable("dailyaggregate");
                });

            // Tracks data-migration progress as standalone rows. The table has no foreign keys, so
            // nothing cascades into or out of it. MigrationId is the only required text; State is
            // free text with no length limit. IsInitialized, IsCompleted and IsFinalized are
            // independent booleans, and the schema does not tie them together.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DataMigrationHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // Elapsed and EstimatedTimeRemaining are TimeSpan values mapped to PostgreSQL
                    // interval, and Npgsql converts them back to TimeSpan when reading.
                    b.Property<TimeSpan>("Elapsed")
                        .HasColumnType("interval");

                    // Numeric without precision or scale keeps the value exactly as given, so
                    // 33.3333 stays 33.3333. The decimal(18,4) columns further down instead round
                    // to four places, and decimal(18,2) rounds to two.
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

                    b.Property<string>("MigrationId")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("State")
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.ToTable("datamigrationhistory");
                });

            // Journal rows carry the ids of the request and view they describe as plain bigint
            // columns, with no relationship and no index declared. The database does not check
            // that those ids exist, and deleting a gateway request or view leaves these rows
            // untouched. Only the identity key is indexed.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.GatewayRequestInitialLoadRequestCategoryJournal", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // Category is a byte-sized code stored as smallint; the schema places no
                    // further restriction on its value.
                    b.Property<byte>("Category")
                        .HasColumnType("smallint");

                    b.Property<long?>("GatewayRequestId")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("GatewayRequestStartTimeUtc")
                        .HasColumnType("timestamp without time zone");

                    // ValueGeneratedOnAddOrUpdate tells EF Core that the database supplies this
                    // value on both insert and update. EF Core leaves the property out of both
                    // statements, ignores whatever the entity holds, and reads the stored value
                    // back after saving. Every column marked this way in the other entities
                    // behaves the same.
                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("ViewId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.ToTable("gatewayrequestinitialloadrequestcategoryjournal");
                });

            // Same shape as the category journal above, with a Duration interval in place of the
            // category. GatewayRequestId and ViewId are again unchecked bigint columns with no
            // index, so queries that filter on them have no index to use.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.GatewayRequestInitialLoadRequestHistory", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<TimeSpan>("Duration")
                        .HasColumnType("interval");

                    b.Property<long?>("GatewayRequestId")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("GatewayRequestStartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("ViewId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.ToTable("gatewayrequestinitialloadrequesthistory");
                });

            // A session-level journal in which most values are nullable, so a row may carry only
            // some of the timestamps, durations and ids. Action is an int code, and the session
            // and request ids are unchecked plain columns, as in the journals above.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.GatewayRequestSessionLevelJournal", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("Action")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("GatewayRequestId")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.Property<TimeSpan?>("RequestDuration")
                        .HasColumnType("interval");

                    b.Property<DateTime?>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // The explicit column name equals the property name, so it changes nothing
                    // now, but it keeps the column name fixed if the property is ever renamed. The
                    // user-name column below and the session summary's pair further down do the
                    // same.
                    b.Property<string>("TableauUserDomain")
                        .HasColumnType("character varying(256)")
                        .HasColumnName("TableauUserDomain")
                        .HasMaxLength(256);

                    b.Property<string>("TableauUsername")
                        .HasColumnType("character varying(256)")
                        .HasColumnName("TableauUsername")
                        .HasMaxLength(256);

                    b.Property<long?>("VizQLSessionId")
                        .HasColumnType("bigint");

                    b.Property<byte>("WorstInitialLoadCategory")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.ToTable("gatewayrequestsessionleveljournal");
                });

            // View-level journal. Here Duration is a required interval, unlike the nullable
            // request duration of the session-level journal, so every row must carry one.
            // GatewayRequestId and ViewId are again unchecked, unindexed columns.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.GatewayRequestViewLevelJournal", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("Action")
                        .HasColumnType("integer");

                    b.Property<TimeSpan>("Duration")
                        .HasColumnType("interval");

                    b.Property<long?>("GatewayRequestId")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("ViewId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.ToTable("gatewayrequestviewleveljournal");
                });

            // An incident may point at an environment, a server and a process, all through
            // nullable keys with no OnDelete. That gives EF Core's default for optional
            // relationships: when a principal is deleted, tracked dependents have the key set to
            // null, but the database constraint generated for this default neither nulls nor
            // deletes. Deleting a server that untracked incidents still reference therefore fails.
            // The context tables further down cascade from an incident, so deleting one removes
            // its contexts.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // ArchiveInvalidatedTimestampUtc is NOT NULL here and on every other entity
                    // that has it, so each new row must be written with a value.
                    // ArchivedTimestampUtc just below is nullable, so only that column can express
                    // that nothing has been set yet.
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

                    // Duration is generated on both add and update, like the InsertedAt columns,
                    // so code cannot set it. Because it is nullable, it can stay null on rows
                    // where the database produces no value.
                    b.Property<long?>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int?>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    b.Property<int?>("ServerId")
                        .HasColumnType("integer");

                    // Severity and Type are byte codes stored as smallint columns.
                    b.Property<byte>("Severity")
                        .HasColumnType("smallint");

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int?>("TableauProcessId")
                        .HasColumnType("integer");

                    b.Property<string>("Trigger")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<byte>("Type")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.HasIndex("ServerId");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("incident");
                });

            // Bootstrap tokens belong to one environment through a required cascading key, so
            // deleting the environment deletes its tokens. Value is required text of any length
            // and ExpirationUtc is a required timestamp. Nothing in the schema removes expired
            // rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.MessageQueueBootstrapToken", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ExpirationUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    b.Property<string>("Value")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("messagequeuebootstraptoken");
                });

            // Roles hold only a name. Users are linked to roles through the user-in-role table,
            // which cascades from both sides, so deleting a role removes its assignments but not
            // the users.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Role", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("Name")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("role");
                });

            // A server belongs to an environment through a required cascading key, and many tables
            // cascade from a server. These are its agent, its processes and their current
            // statuses, performance values, system specs, temporary query and protocol rows, and
            // data query executions. Incidents reference a server through an optional key with no
            // cascade, so deleting a server that untracked incidents still reference fails at the
            // database.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // ColorPaletteIndex is a byte with no relationship to the palette tables; it
                    // is only a number stored on the server row.
                    b.Property<byte>("ColorPaletteIndex")
                        .HasColumnType("smallint");

                    b.Property<byte>("CurrentTableauPlatform")
                        .HasColumnType("smallint");

                    b.Property<string>("Description")
                        .HasColumnType("character varying(2048)")
                        .HasMaxLength(2048);

                    b.Property<string>("HostName")
                        .IsRequired()
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    // The property IsInitialNode is stored in a column named IsPrimary. SQL
                    // written by hand must use IsPrimary, while LINQ uses IsInitialNode, so
                    // renaming either side means keeping this mapping in step.
                    b.Property<bool>("IsInitialNode")
                        .HasColumnType("boolean")
                        .HasColumnName("IsPrimary");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    // PendingDeletion is a plain flag. Rows marked with it remain present and keep
                    // every cascade link until they are actually deleted.
                    b.Property<bool>("PendingDeletion")
                        .HasColumnType("boolean");

                    b.Property<int>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("server");
                });

            // Environments sit at the top of the cascade graph. Servers, sites, gateway requests,
            // query definitions, sessions, background tasks, bootstrap tokens, health
            // aggregations, domains and temporary view-request rows all carry a required cascading
            // key to one. Deleting an environment therefore reaches a large share of the schema
            // directly, and reaches further through its servers and sites.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("ApiUsername")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // The decimal property maps to a differently named column of type
                    // decimal(18,2), which allows two digits after the point and sixteen before
                    // it. For example, 12.345 is stored as 12.35.
                    b.Property<decimal>("CurrentTableauVersionValue")
                        .HasColumnType("decimal(18,2)")
                        .HasColumnName("CurrentTableauVersion");

                    // Both password columns are bytea, which holds raw bytes of any length with no
                    // text encoding applied by the database.
                    b.Property<byte[]>("EncryptedApiPassword")
                        .HasColumnType("bytea");

                    b.Property<byte[]>("EncryptedRepoPassword")
                        .HasColumnType("bytea");

                    // GatewayUrl is required and may be up to 2048 characters long, while
                    // Identifier and Name are required with a 512-character limit.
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

                    // RepoPort is nullable, so an unset port is stored as null rather than as a
                    // number.
                    b.Property<int?>("RepoPort")
                        .HasColumnType("integer");

                    b.Property<string>("RepoServer")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    // The thumbprint column is capped at 64 characters, and PostgreSQL rejects a
                    // longer value.
                    b.Property<string>("RepoSslCertificateThumbprint")
                        .HasColumnType("character varying(64)")
                        .HasMaxLength(64);

                    b.Property<byte>("RepoSslMode")
                        .HasColumnType("smallint");

                    b.Property<string>("RepoUsername")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("serverenvironment");
                });

            // Per-environment counters of initial load requests by colour band, plus a total, all
            // stored as bigint. The schema does not check that the four bands add up to the total.
            // Rows cascade from their environment.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerHealthAggregation", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    b.Property<DateTime>("StartTimeUTC")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long>("TotalBlackInitialLoadRequests")
                        .HasColumnType("bigint");

                    b.Property<long>("TotalGreenInitialLoadRequests")
                        .HasColumnType("bigint");

                    b.Property<long>("TotalInitialLoadRequests")
                        .HasColumnType("bigint");

                    b.Property<long>("TotalRedInitialLoadRequests")
                        .HasColumnType("bigint");

                    b.Property<long>("TotalYellowInitialLoadRequests")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("serverhealthaggregation");
                });

            // Background tasks belong to an environment through a required cascading key and may
            // name a process. Duration and InsertedAtTimestampUtc are produced by the database,
            // while Status and Type are int codes. An extract refresh attaches to a task
            // one-to-one and is deleted with it, and Guid-keyed query executions may point at a
            // task through an optional key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    b.Property<string>("ErrorMessage")
                        .HasColumnType("text");

                    b.Property<DateTime>("InsertedAtTimestampUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("Name")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<DateTime?>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int>("Status")
                        .HasColumnType("integer");

                    b.Property<int?>("TableauProcessId")
                        .HasColumnType("integer");

                    // The request id here is a nullable uuid, whereas the gateway request and
                    // query execution tables store their request id as varchar(100) text. A SQL
                    // join between them needs a cast on one side.
                    b.Property<Guid?>("TableauRequestId")
                        .HasColumnType("uuid");

                    b.Property<int?>("TableauTaskId")
                        .HasColumnType("integer");

                    b.Property<int>("Type")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("backgroundertask");
                });

            // Link table between an incident and an extract refresh. Both keys are required and
            // cascade, so a context row disappears when either side is deleted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long>("ExtractRefreshId")
                        .HasColumnType("bigint");

                    b.Property<long>("IncidentId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("ExtractRefreshId");

                    b.HasIndex("IncidentId");

                    b.ToTable("extractfailureincidentcontext");
                });

            // Each extract refresh belongs to exactly one background task: TaskId is required and
            // has a unique index, so a second refresh for the same task fails on insert. SiteId is
            // optional with no cascade, and the entity name is required and limited to 256
            // characters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("SiteId")
                        .HasColumnType("bigint");

                    b.Property<long>("TableauEntityId")
                        .HasColumnType("bigint");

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

                    // The unique index holds the one-to-one with the background task at the
                    // database level.
                    b.HasIndex("TaskId")
                        .IsUnique();

                    b.ToTable("extractrefresh");
                });

            // The central request table. It must belong to an environment through a required
            // cascading key, and it may point at a load baseline, a process, a site, a view and a
            // session through optional keys with no cascade. Deleting any of those optional
            // principals while untracked requests still refer to it fails at the database. Data
            // query executions, slow-view contexts and Guid-keyed query executions in turn
            // reference requests.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // Duration is non-nullable and generated by the database on insert and update.
                    // EF Core reads it back after saving and never writes it, so the entity's
                    // initial value is ignored.
                    b.Property<long>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    b.Property<string>("HttpMethod")
                        .HasColumnType("text");

                    // The IP address property keeps raw bytes in a bytea column named IPAddress,
                    // and the forwarded-for address further down is stored the same way under its
                    // own column name.
                    b.Property<byte[]>("IPAddressValue")
                        .HasColumnType("bytea")
                        .HasColumnName("IPAddress");

                    // The baseline link is nullable, so a request can exist with no baseline.
                    // Beside it, the category is a nullable byte code and the reason is unbounded
                    // text.
                    b.Property<long?>("InitialLoadRequestBaselineId")
                        .HasColumnType("bigint");

                    b.Property<byte?>("InitialLoadRequestCategory")
                        .HasColumnType("smallint");

                    b.Property<string>("InitialLoadRequestCategoryReason")
                        .HasColumnType("text");

                    b.Property<DateTime>("InsertedAtTimestampUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.Property<int?>("Port")
                        .HasColumnType("integer");

                    b.Property<long?>("RequestContentLength")
                        .HasColumnType("bigint");

                    b.Property<byte>("RequestType")
                        .HasColumnType("smallint");

                    b.Property<int?>("ResponseCode")
                        .HasColumnType("integer");

                    b.Property<long?>("ResponseContentLength")
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int?>("TableauProcessId")
                        .HasColumnType("integer");

                    // The request id is text capped at 100 characters, matching the same column on
                    // query executions and on the temporary protocol and view-request tables.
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

                    b.Property<long?>("TableauViewId")
                        .HasColumnType("bigint");

                    b.Property<string>("Url")
                        .HasColumnType("text");

                    b.Property<byte>("ViewRequestType")
                        .HasColumnType("smallint");

                    // Of the three request-type properties, one is a short and two are bytes, but
                    // all three are stored as smallint.
                    b.Property<short>("VizQLRequestType")
                        .HasColumnType("smallint");

                    b.Property<long?>("VizQLSessionId")
                        .HasColumnType("bigint");

                    b.Property<byte[]>("XForwardedForIPAddressValue")
                        .HasColumnType("bytea")
                        .HasColumnName("XForwardedForIPAddress");

                    b.HasKey("Id");

                    // Six single-column indexes, one per foreign key. Each speeds up lookups and
                    // cascades, and each adds work to every insert into this busy table.
                    b.HasIndex("EnvironmentId");

                    b.HasIndex("InitialLoadRequestBaselineId");

                    b.HasIndex("TableauProcessId");

                    b.HasIndex("TableauSiteId");

                    b.HasIndex("TableauViewId");

                    b.HasIndex("VizQLSessionId");

                    b.ToTable("gatewayrequest");
                });

            // The key is a Guid with ValueGeneratedOnAdd but no identity annotation, so EF Core
            // generates the Guid on the client when the entity is added instead of asking the
            // database. The process and session links are required and cascade, so deleting either
            // removes these rows. The background task and gateway request links are optional and
            // do not cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.HyperQueryExecution", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<long?>("BackgroundTaskId")
                        .HasColumnType("bigint");

                    b.Property<int>("ColumnCount")
                        .HasColumnType("integer");

                    // Duration is an interval produced by the database on insert and update, and
                    // EF Core ignores any value set on the entity.
                    b.Property<TimeSpan>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("interval");

                    b.Property<DateTime>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("GatewayRequestId")
                        .HasColumnType("bigint");

                    // PeakMemory is decimal(18,4), so it keeps four decimal places; 1.23456 is
                    // stored as 1.2346.
                    b.Property<decimal>("PeakMemory")
                        .HasColumnType("decimal(18,4)");

                    // QueryHash is required text here, while the temporary begin-query table keeps
                    // its QueryHash as bigint. The two cannot be compared without a conversion.
                    b.Property<string>("QueryHash")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<int>("RowCount")
                        .HasColumnType("integer");

                    b.Property<bool>("Spooling")
                        .HasColumnType("boolean");

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int>("TableauProcessId")
                        .HasColumnType("integer");

                    b.Property<long>("VizQLSessionId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("BackgroundTaskId");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("TableauProcessId");

                    b.HasIndex("VizQLSessionId");

                    b.ToTable("hyperqueryexecution");
                });

            // Link table between an incident and a Guid-keyed query execution. Its reference
            // column is uuid to match that key, and both sides cascade, so the row is removed when
            // either side is deleted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.HyperSpoolingIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<Guid>("HyperQueryExecutionId")
                        .HasColumnType("uuid");

                    b.Property<long>("IncidentId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("HyperQueryExecutionId");

                    b.HasIndex("IncidentId");

                    b.ToTable("hyperspoolingincidentcontext");
                });

            // A load-time baseline per view, with a baseline interval and yellow and red threshold
            // intervals. The view link is required and cascades, so deleting a view deletes its
            // baselines. Gateway requests point at a baseline through an optional key with no
            // cascade, so a baseline that untracked requests still reference cannot be deleted.
            // Enabled, DisabledAtUtc and the byte reason code are separate columns, and the schema
            // does not tie them together.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.InitialLoadRequestBaseline", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<TimeSpan>("Baseline")
                        .HasColumnType("interval");

                    b.Property<DateTime?>("DisabledAtUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<byte>("DisabledReason")
                        .HasColumnType("smallint");

                    b.Property<bool>("Enabled")
                        .HasColumnType("boolean");

                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.Property<TimeSpan>("RedThreshold")
                        .HasColumnType("interval");

                    b.Property<long>("TableauViewId")
                        .HasColumnType("bigint");

                    b.Property<TimeSpan>("YellowThreshold")
                        .HasColumnType("interval");

                    b.HasKey("Id");

                    b.HasIndex("TableauViewId");

                    b.ToTable("initialloadrequestbaseline");
                });

            // Performance samples tied to a server through a required cascading key, and
            // optionally to a network adapter and a process. Percentage and ScalarValue are both
            // nullable decimal(18,4), so a sample can carry either, both or neither of them. For
            // example, 12.34567 stored in either column becomes 12.3457.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int?>("CpuCoreNumber")
                        .HasColumnType("integer");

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

            // CPU rows belong to one system-specs row through a required cascading key and are
            // removed with it. Clock and Cores are ints, and the schema states no unit for them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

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

            // Adapters also belong to a system-specs row and cascade with it. Bandwidth is bigint,
            // so it can hold values beyond int's 2,147,483,647. Performance values reference
            // adapters optionally, so an adapter still referenced by untracked samples cannot be
            // deleted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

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

            // System specs belong to a server through a required cascading key and own their CPUs
            // and adapters. Deleting a server therefore removes its specs and, through them, their
            // CPUs and adapters. The server has no collection of specs, so specs are reached by
            // querying this table. Ram is bigint, while the operating system id and
            // StartTimestampUtc are nullable.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("OperatingSystemFriendlyName")
                        .HasColumnType("text");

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

            // Links an incident to a data query execution. Both keys are required and cascade, so
            // deleting either side deletes the link.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long>("IncidentId")
                        .HasColumnType("bigint");

                    b.Property<long>("TableauDataQueryExecutionId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("IncidentId");

                    b.HasIndex("TableauDataQueryExecutionId");

                    b.ToTable("slowqueryincidentcontext");
                });

            // Links an incident to a gateway request. As with the other context tables, both keys
            // cascade, so the row goes when either the incident or the request is deleted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowViewIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long>("GatewayRequestId")
                        .HasColumnType("bigint");

                    b.Property<long>("IncidentId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("IncidentId");

                    b.ToTable("slowviewincidentcontext");
                });

            // Query texts per environment. QueryText is required and unbounded, and the
            // environment key is required and cascades. Executions refer to a query through an
            // optional key. Each query can have one summary row that shares its key and is deleted
            // with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // ConnectionTypeName is a computed column: the database fills it, EF Core
                    // never writes it, and its value is read back after each insert and update.
                    // The expression reads both attribute columns as JSON and takes their class
                    // key, preferring DataSourceAttributes. If DataSourceAttributes holds class
                    // "a", the result is "a". If it has no class key or is null and
                    // ProtocolAttributes holds class "b", the result is "b". If neither has one,
                    // the result is null.
                    b.Property<string>("ConnectionTypeName")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("text")
                        .HasComputedColumnSql("COALESCE([DataSourceAttributes]::json->>'class', [ProtocolAttributes]::json->>'class')");

                    b.Property<string>("DataSourceAttributes")
                        .HasColumnType("text");

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("ProtocolAttributes")
                        .HasColumnType("text");

                    b.Property<string>("QueryText")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableaudataquery");
                });

            // Each execution belongs to a server through a required cascading key and may point at
            // a gateway request, a query and a session, none of which cascade. Duration is bigint
            // generated by the database. StartTimestampUtc and EndTimestampUtc are both required,
            // so both must be known when the row is written.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("bigint");

                    b.Property<DateTime>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("GatewayRequestId")
                        .HasColumnType("bigint");

                    b.Property<long?>("QueryId")
                        .HasColumnType("bigint");

                    // ResultCount is bigint, so result counts above int's limit fit.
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

            // The summary's Id has no value generation because it is also the foreign key to its
            // query. This is a one-to-one that shares the primary key, so the summary of query 42
            // has Id 42. Inserting a summary whose Id has no query fails, and deleting the query
            // cascades to its summary. DurationAverage and DurationSum are unbounded numeric, and
            // UpdatedAtUtc comes from the database on every save.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuerySummary", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<long>("Count")
                        .HasColumnType("bigint");

                    b.Property<decimal>("DurationAverage")
                        .HasColumnType("numeric");

                    b.Property<decimal>("DurationSum")
                        .HasColumnType("numeric");

                    b.Property<long>("ResultCountAverage")
                        .HasColumnType("bigint");

                    b.Property<long>("ResultCountSum")
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("StartTimestampUtcMax")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime>("UpdatedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.ToTable("tableaudataquerysummary");
                });

            // Temporary begin-query rows per server, deleted with the server. ProcessId is a
            // nullable bigint with no relationship, so it is not checked against the process
            // table, whose key is an int. QueryText is required. ProtocolId here is capped at 50
            // characters, while the protocol table allows 512 for its ProtocolId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempBeginQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("ProcessId")
                        .HasColumnType("bigint");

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

            // Temporary trigger state. It may point at an incident through an optional key with no
            // cascade, so deleting an incident that untracked rows here still reference fails.
            // ServerId and the process id are plain columns with no relationship or index, so
            // neither is checked and neither is removed with its server or process. TriggerHash is
            // unbounded text.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("RunningIncidentId")
                        .HasColumnType("bigint");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<int?>("TableauProcessId")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("TriggerEndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("TriggerHash")
                        .HasColumnType("text");

                    b.Property<DateTime?>("TriggerStartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("RunningIncidentId");

                    b.ToTable("temphardwaretriggerstate");
                });

            // Temporary protocol rows, deleted with their server. ProcessId and ThreadId are
            // nullable bigints without relationships. ProtocolId and SessionId allow 512
            // characters each and the request id allows 100.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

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

                    b.Property<long?>("ThreadId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tempprotocolconstruct");
                });

            // Temporary view-request rows. The environment link is required and cascades, and the
            // view link is optional with no cascade. IsUsed is a plain boolean flag. The three
            // content URL columns allow 4000 characters and the name columns 256.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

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

            // Sessions belong to an environment through a required cascading key and may name an
            // initial view, a parent session and a process through optional keys with no cascade.
            // Id is the bigint key, while the string session id is a separate varchar(512) column
            // with no index, so lookups by that string have no index to use.
            // InsertedAtTimeStampUtc has no value-generation setting, unlike the InsertedAt
            // columns elsewhere, so EF Core writes whatever value the entity holds.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("InitialLoadEndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("InitialTableauViewId")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("InsertedAtTimeStampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("ParentVizQLSessionId")
                        .HasColumnType("bigint");

                    b.Property<int?>("TableauProcessId")
                        .HasColumnType("integer");

                    b.Property<byte>("Type")
                        .HasColumnType("smallint");

                    b.Property<string>("VizQLSessionId")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.HasIndex("InitialTableauViewId");

                    // This index backs the self-reference, in which a session may point at another
                    // row of the same table. Because the link has no cascade, deleting a parent
                    // session that untracked child sessions still reference fails at the database.
                    b.HasIndex("ParentVizQLSessionId");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("vizqlsession");
                });

            // Notification settings with a nullable environment key and no cascade, so a row can
            // exist without any environment. The URL is stored as bytea, IsEnabled is a plain flag
            // and MinimumSeverity is a nullable byte code.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.SlackSettings", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<byte[]>("EncryptedUrl")
                        .HasColumnType("bytea");

                    b.Property<bool>("IsEnabled")
                        .HasColumnType("boolean");

                    b.Property<byte?>("MinimumSeverity")
                        .HasColumnType("smallint");

                    b.Property<int?>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("slacksettings");
                });

            // Containers form a tree within a site. ParentContainerId is an optional
            // self-reference that fills Children on the parent, and SiteId is required and
            // cascades, so deleting a site removes its containers. Workbooks and data sources
            // point at a container through optional keys with no cascade, while daily aggregates
            // use a required cascading key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauContainer", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    // IsPopulated is a boolean produced by the database on insert and update, and
                    // EF Core never writes it. The same flag appears on sites, views, workbooks
                    // and data sources.
                    b.Property<bool>("IsPopulated")
                        .ValueGeneratedOnAddOrUpdate()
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

                    b.Property<long?>("ParentContainerId")
                        .HasColumnType("bigint");

                    b.Property<long>("SiteId")
                        .HasColumnType("bigint");

                    // Both the Guid and the integer project id are nullable, so a container row
                    // can be stored with either left null.
                    b.Property<Guid?>("TableauContainerLuid")
                        .HasColumnType("uuid");

                    b.Property<int?>("TableauProjectId")
                        .HasColumnType("integer");

                    b.Property<byte>("Type")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("ParentContainerId");

                    b.HasIndex("SiteId");

                    b.ToTable("tableaucontainer");
                });

            // Query-level journal of executions. ExecutionId and QueryId are required bigints but
            // have no relationship or index, so the database does not check them, and deleting an
            // execution or query leaves these journal rows behind.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataQueryExecutionQueryLevelJournal", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("Action")
                        .HasColumnType("integer");

                    b.Property<TimeSpan>("Duration")
                        .HasColumnType("interval");

                    b.Property<long>("ExecutionId")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.Property<long>("QueryId")
                        .HasColumnType("bigint");

                    b.Property<long>("ResultCount")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.ToTable("tableaudataqueryexecutionqueryleveljournal");
                });

            // View-level counterpart of the query-level journal. ViewId is nullable and, like
            // ExecutionId, is neither checked nor indexed.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataQueryExecutionViewLevelJournal", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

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

            // A data source belongs to a site through a required cascading key and appears in the
            // site's DataSources collection. It may also sit in a container through an optional
            // key with no cascade. DataSourceTypeValue is a string capped at 256 characters, and
            // the schema does not restrict which strings appear. The created and updated
            // timestamps are nullable.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long?>("ContainerId")
                        .HasColumnType("bigint");

                    b.Property<string>("ContentUrl")
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    b.Property<DateTime?>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("DataSourceTypeValue")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsPopulated")
                        .ValueGeneratedOnAddOrUpdate()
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

                    b.Property<int?>("TableauDataSourceId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("TableauDataSourceLuid")
                        .HasColumnType("uuid");

                    b.Property<long>("TableauSiteId")
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("UpdatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("ContainerId");

                    b.HasIndex("TableauSiteId");

                    b.ToTable("tableaudatasource");
                });

            // Domain names per environment, at most 256 characters each, deleted with their
            // environment.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("Domain")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableaudomain");
                });

            // Within its server, a process is identified by the (ServerId, Type, Index) triple,
            // which has a unique index. For example, server 3 can have one row with Type 2 and
            // Index 0 and another with Type 2 and Index 1, but a second row with Type 2 and Index
            // 0 fails on insert. Because ServerId leads that index, no separate ServerId index
            // exists. Processes cascade from their server, and history rows cascade from the
            // process.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long>("Index")
                        .HasColumnType("bigint");

                    // IsDeleted marks a row without removing it. A process marked this way still
                    // occupies its triple in the unique index, so a new process with the same
                    // server, type and index cannot be inserted.
                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<short>("Type")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("ServerId", "Type", "Index")
                        .IsUnique();

                    b.ToTable("tableauprocess");
                });

            // Current status has no surrogate key. The composite primary key (ServerId, Type,
            // Port) allows one row per server, process type and port, so writing a status for an
            // existing triple must update that row rather than insert a new one. Port is bigint
            // and Status is a byte code. Rows cascade from their server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessCurrentStatus", b =>
                {
                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<short>("Type")
                        .HasColumnType("smallint");

                    b.Property<long>("Port")
                        .HasColumnType("bigint");

                    b.Property<byte>("Status")
                        .HasColumnType("smallint");

                    b.HasKey("ServerId", "Type", "Port");

                    b.ToTable("tableauprocesscurrentstatus");
                });

            // History rows for a process. PID and ParentPID are bigints, and EndStatusCode and
            // EndTimestampUtc are nullable. StartCommand is capped at 2048 characters, while
            // StartArguments is unbounded. Rows are deleted with their process.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int?>("EndStatusCode")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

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

            // A site belongs to an environment through a required cascading key, and its
            // containers, workbooks and data sources cascade from it. Gateway requests and extract
            // refreshes refer to a site through optional keys with no cascade, so a site still
            // referenced by untracked rows cannot be deleted. The nullable integer id and Guid are
            // separate from the bigint key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("ContentUrl")
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsPopulated")
                        .ValueGeneratedOnAddOrUpdate()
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

            // A view belongs to a workbook through a required cascading key, and its baselines and
            // optional summary row cascade from it. Gateway requests, sessions (as their initial
            // view) and temporary view-request rows point at a view through optional keys with no
            // cascade. Deleting a view that untracked rows still reference therefore fails at the
            // database.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("ContentUrl")
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    b.Property<string>("ContentUrlViewSegment")
                        .HasColumnType("text");

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsPopulated")
                        .ValueGeneratedOnAddOrUpdate()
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

            // The summary shares its key with its view, like the query summary above: the summary
            // of view 42 has Id 42 and is removed when the view is deleted. The sums and the
            // average are unbounded numeric, and UpdatedAtUtc is produced by the database on every
            // save.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauViewSummary", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<long>("QueryExecutionCount")
                        .HasColumnType("bigint");

                    b.Property<decimal>("QueryExecutionDurationSum")
                        .HasColumnType("numeric");

                    b.Property<long>("RequestCount")
                        .HasColumnType("bigint");

                    b.Property<decimal>("RequestDurationAverage")
                        .HasColumnType("numeric");

                    b.Property<decimal>("RequestDurationSum")
                        .HasColumnType("numeric");

                    b.Property<DateTime>("UpdatedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.ToTable("tableauviewsummary");
                });

            // A workbook belongs to a site through a required cascading key and may sit in a
            // container through an optional key with no cascade. Its views cascade from it, so
            // deleting a site removes its workbooks, their views, and those views' baselines and
            // summaries.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("ContainerId")
                        .HasColumnType("bigint");

                    b.Property<string>("ContentUrl")
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    b.Property<DateTime?>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsPopulated")
                        .ValueGeneratedOnAddOrUpdate()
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

                    b.Property<long>("SiteId")
                        .HasColumnType("bigint");

                    b.Property<int?>("TableauWorkbookId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("TableauWorkbookLuid")
                        .HasColumnType("uuid");

                    b.Property<DateTime?>("UpdatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("ContainerId");

                    b.HasIndex("SiteId");

                    b.ToTable("tableauworkbook");
                });

            // Describes the table that Up creates and has to match it: the three version strings
            // are required text, the two start timestamps are required, and LastStopTimestampUtc
            // is nullable. No relationship refers to this entity, so cascades from other tables
            // never touch it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.UpgradeHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("BuildVersion")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<DateTime>("FirstStartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("InfoVersion")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<DateTime>("LastStartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("LastStopTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("ProductVersion")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.ToTable("upgradehistory");
                });

            // A user must reference a colour palette through a cascading key, so deleting a
            // palette deletes its users. PasswordHash allows 512 characters, SecurityStamp 64, and
            // each login provider column 2048. RefreshRoles and
            // ShowDataMigrationCompletedNotification are plain flags.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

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

                    b.Property<string>("PasswordHash")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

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

            // Joins users and roles and has its own identity key. Both links are required and
            // cascade, so an assignment disappears when either its user or its role is deleted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.UserInRole", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("RoleId")
                        .HasColumnType("integer");

                    b.Property<int>("UserId")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("RoleId");

                    b.HasIndex("UserId");

                    b.ToTable("userinrole");
                });

            // The session summary shares its key with its session and is deleted along with it.
            // SessionDuration, RequestDurationSum and LongestRequestDuration are unbounded
            // numeric, and RequestCount is bigint. The user name and domain columns repeat the
            // explicit names and 256-character limits of the session-level journal.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.VizQLSessionSummary", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("LatestRequestStartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<decimal>("LongestRequestDuration")
                        .HasColumnType("numeric");

                    b.Property<long>("RequestCount")
                        .HasColumnType("bigint");

                    b.Property<decimal>("RequestDurationSum")
                        .HasColumnType("numeric");

                    b.Property<decimal>("SessionDuration")
                        .HasColumnType("numeric");

                    b.Property<DateTime?>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("TableauUserDomain")
                        .HasColumnType("character varying(256)")
                        .HasColumnName("TableauUserDomain")
                        .HasMaxLength(256);

                    b.Property<string>("TableauUsername")
                        .HasColumnType("character varying(256)")
                        .HasColumnName("TableauUsername")
                        .HasMaxLength(256);

                    b.Property<DateTime>("UpdatedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.Property<byte>("WorstInitialLoadCategory")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.ToTable("vizqlsessionsummary");
                });

            // No key is declared for this type, unlike the entities above. Its properties are
            // aggregate figures: a count, first and last timestamps, and the largest duration and
            // largest result count, each with the id of the execution that produced it.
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

            // Here the key and both value columns get explicit lower-case names (id, avgduration,
            // avgrowcount), and the table is named queryaggregations rather than after the type.
            // AvgDuration is double precision, so it holds a binary floating-point average, while
            // AvgRowCount is a whole-number bigint.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Queries.Results.QueryAggregates", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                        .HasColumnName("id");

                    b.Property<double>("AvgDuration")
                        .HasColumnType("double precision")
                        .HasColumnName("avgduration");

                    b.Property<long>("AvgRowCount")
                        .HasColumnType("bigint")
                        .HasColumnName("avgrowcount");

                    b.HasKey("Id");

                    b.ToTable("queryaggregations");
                });

            // Another type with no key declared. It holds per-category average and maximum
            // durations plus the id of the row with the maximum. AvgDuration is a double while
            // MaxDuration is an int.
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

            // Like the type above, but every figure is nullable, so a row can report a category
            // with no durations or sessions. Here AvgDuration is a nullable int rather than a
            // double, and the minimum and maximum session start times are included.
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

            // No key is declared here either. Every figure except TotalSessions is nullable, so a
            // result with sessions but no requests or queries can carry nulls for those totals and
            // maxima.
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

            // The second pass reopens entities already declared above; calling Entity with the
            // same name configures that entity again rather than adding a new one. Here Agent is
            // the dependent side of a one-to-one. WithOne names the server's Agent navigation,
            // HasForeignKey names Agent as the side holding ServerId, and deleting a server
            // deletes its agent.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithOne("Agent")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Swatches appear in their palette's ColorSwatches collection. IsRequired makes the
            // key NOT NULL, and Cascade deletes the swatches along with their palette.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany("ColorSwatches")
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // WithMany is given no name, so the container has no collection of aggregates and they
            // are reached by querying this table. Deleting a container deletes its aggregates.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauContainer", "Container")
                        .WithMany()
                        .HasForeignKey("ContainerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // None of these three relationships sets OnDelete or IsRequired, so all three are
            // optional and use EF Core's default delete behaviour. When a principal is deleted,
            // tracked incidents have the key set to null, but the database constraint does
            // neither. For example, removing a process that is referenced by an incident which was
            // never loaded fails at the database.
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

            // Tokens cascade from their environment, and the environment has no collection of
            // tokens.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.MessageQueueBootstrapToken", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Servers appear in their environment's Servers collection and are deleted with it,
            // which in turn triggers every cascade that starts from a server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany("Servers")
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Health aggregation rows cascade from their environment, which has no collection of
            // them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerHealthAggregation", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Background tasks cascade from their environment. The process link is optional and
            // does not cascade, so deleting a process still referenced by untracked tasks fails at
            // the database.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");
                });

            // Both links of the extract-failure context cascade, and the incident side fills the
            // incident's ExtractFailureContexts collection.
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

            // The extract refresh is the dependent of a one-to-one with its background task.
            // WithOne names the task's ExtractRefresh navigation, and HasForeignKey names the
            // dependent type because in a one-to-one EF Core cannot tell the two sides apart by
            // itself. The site link is optional and does not cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany()
                        .HasForeignKey("SiteId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", "Task")
                        .WithOne("ExtractRefresh")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", "TaskId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Only the environment link of a gateway request is required and cascading; the other
            // five links are optional. On the session side, these requests are exposed as the
            // Requests collection.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.InitialLoadRequestBaseline", "InitialLoadRequestBaseline")
                        .WithMany()
                        .HasForeignKey("InitialLoadRequestBaselineId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");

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

            // The process and session links are required and cascade, while the background task
            // and gateway request links are optional, so only the first two remove these rows on
            // delete.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.HyperQueryExecution", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", "BackgroundTask")
                        .WithMany()
                        .HasForeignKey("BackgroundTaskId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", "GatewayRequest")
                        .WithMany()
                        .HasForeignKey("GatewayRequestId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                        .WithMany()
                        .HasForeignKey("VizQLSessionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Both sides of the spooling context cascade, and the incident side fills the
            // incident's collection of these contexts.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.HyperSpoolingIncidentContext", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.HyperQueryExecution", "HyperQueryExecution")
                        .WithMany()
                        .HasForeignKey("HyperQueryExecutionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("HyperSpoolingContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Baselines fill the view's Baselines collection and are deleted with the view.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.InitialLoadRequestBaseline", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "TableauView")
                        .WithMany("Baselines")
                        .HasForeignKey("TableauViewId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Performance values cascade with their server, while the adapter and process links
            // are optional and do not cascade.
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

            // CPUs fill the specs' Cpus collection and cascade from it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("Cpus")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Adapters fill the specs' NetworkAdapters collection and cascade from it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("NetworkAdapters")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Specs cascade from their server through an unnamed WithMany, so the server has no
            // navigation back to them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Both sides of the slow-query context cascade, and the incident side fills the
            // incident's SlowQueryContexts collection.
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

            // Both sides of the slow-view context cascade, and the incident side fills the
            // incident's SlowViewContexts collection.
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

            // Query definitions cascade from their environment, so deleting an environment removes
            // its queries and, through them, their summaries.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Executions appear in a gateway request's DataQueryExecutions collection through an
            // optional key. The query and session links are optional too, and only the server link
            // cascades. Deleting a query still referenced by untracked executions fails at the
            // database.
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

            // The navigation on the summary side is null, so the summary has no property pointing
            // back to its query; the Summary navigation lives only on the query. HasForeignKey on
            // Id makes the summary's primary key double as its foreign key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuerySummary", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", null)
                        .WithOne("Summary")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuerySummary", "Id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Temporary begin-query rows cascade from their server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempBeginQuery", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // This optional incident link is the only relationship of the trigger state, and it
            // does not cascade.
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
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The environment link cascades, while the view link is optional and does not cascade.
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

            // Only the environment link of a session cascades. The parent link points back into
            // the same table, and it, the initial view and the process are all optional.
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

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "ParentVizQLSession")
                        .WithMany()
                        .HasForeignKey("ParentVizQLSessionId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");
                });

            // The settings' environment link is optional and does not cascade, so deleting an
            // environment that untracked settings rows still reference fails at the database.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.SlackSettings", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId");
                });

            // The container self-reference fills Children on the parent. Because it is optional,
            // top-level containers have a null parent, and because it does not cascade, deleting a
            // parent with untracked children fails. The site link cascades and fills the site's
            // Containers collection.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauContainer", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauContainer", "ParentContainer")
                        .WithMany("Children")
                        .HasForeignKey("ParentContainerId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Containers")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The data source's container link is optional with no cascade, and its site link is
            // required and cascading.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauContainer", "Container")
                        .WithMany()
                        .HasForeignKey("ContainerId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "TableauSite")
                        .WithMany("DataSources")
                        .HasForeignKey("TableauSiteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Domains cascade from their environment.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Processes fill the server's process collection and are deleted with their server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("AllTableauProcesses")
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Statuses fill the server's status collection and cascade from it. ServerId here is
            // both the first part of the composite key and the foreign key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessCurrentStatus", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("TableauProcessCurrentStatuses")
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // History rows cascade from their process, and the process has no collection of them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "Process")
                        .WithMany()
                        .HasForeignKey("ProcessId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Sites fill the environment's Sites collection and are deleted with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany("Sites")
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Views fill the workbook's Views collection and are deleted with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("Views")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauViewSummary", b =>
                {
                    // This is the same shared-key one-to-one as the query summary: the summary has
                    // no navigation back to its view, and its Id is the view's Id.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", null)
                        .WithOne("Summary")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.TableauViewSummary", "Id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Both the container and the site name a Workbooks collection, so a workbook appears
            // in its site's collection and, when it has a container, in that container's
            // collection too. Only the site link cascades.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauContainer", "Container")
                        .WithMany("Workbooks")
                        .HasForeignKey("ContainerId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Workbooks")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The required cascading palette link is what makes deleting a palette delete its
            // users.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Both links of the user-in-role table cascade, and neither the role nor the user has
            // a collection of these rows.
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

            // The session summary uses the same shared-key one-to-one as the other summaries: its
            // Id equals its session's key, and it is deleted with the session.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.VizQLSessionSummary", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", null)
                        .WithOne("Summary")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.VizQLSessionSummary", "Id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
#pragma warning restore 612, 618
        }
    }
}
