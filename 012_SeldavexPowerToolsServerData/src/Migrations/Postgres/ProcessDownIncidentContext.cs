/*
 * Describes the full EF Core model for the PostgreSQL provider as it stands once the
 * ProcessDownIncidentContext migration has been applied: its tables, column types, keys, indexes
 * and foreign keys, written as data rather than read from entity classes. BuildTargetModel makes
 * three passes over one ModelBuilder. First it gives each entity's scalar properties, key, indexes
 * and table name. Then it declares the relationships from the dependent side, with their foreign
 * keys and delete rules, and last it lists the navigations seen from the principal side. Entity
 * types are named by strings, so this model stays fixed when the entity classes change. Nothing
 * here runs SQL; EF Core reads the result as this migration's target model.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class ProcessDownIncidentContext : Migration
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Model-wide annotations. ProductVersion is the EF Core version stamp kept with the
            // model. MaxIdentifierLength 63 matches PostgreSQL's 63-byte limit on identifiers. EF
            // Core uses it to shorten the names it builds for keys, indexes and foreign keys, so a
            // long IX_ name over a long table and column pair is cut to fit and made unique rather
            // than being silently truncated by the server.
            modelBuilder
                .HasAnnotation("ProductVersion", "6.0.4")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Makes PostgreSQL identity columns of the GENERATED BY DEFAULT kind the model-wide
            // strategy for integer keys generated on add. The database assigns the next number
            // when an INSERT leaves the key out, but it still accepts an INSERT that supplies one.
            // An explicit key does not advance the identity sequence, so a later generated value
            // can collide with a row inserted by hand with, for example, Id 5.
            NpgsqlModelBuilderExtensions.UseIdentityByDefaultColumns(modelBuilder);

            // First pass, one block per entity: scalar properties in alphabetical order, then the
            // key, the indexes and the table. For Agent, Name is the one required string and is
            // capped at 512 characters. The other strings map to unbounded text and stay nullable,
            // because nullable reference types are disabled and they carry no IsRequired.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // ValueGeneratedOnAdd on a CLR int means EF Core treats 0 as "not set". It
                    // leaves the column out of the INSERT so the identity supplies it, then copies
                    // the generated number back into the entity after SaveChanges. A non-zero
                    // value set in code is sent as is.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    // Puts the identity strategy on this property itself as well as model-wide, so
                    // this column keeps identity generation independently of the default set
                    // above.
                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("Id"));

                    b.Property<string>("BuildVersion")
                        .HasColumnType("text");

                    b.Property<string>("InfoVersion")
                        .HasColumnType("text");

                    b.Property<bool>("IsConnected")
                        .HasColumnType("boolean");

                    // Key is a non-nullable uuid with no generation configured, so the database
                    // stores whatever Guid the entity holds when it is saved.
                    b.Property<Guid>("Key")
                        .HasColumnType("uuid");

                    // timestamp with time zone stores an absolute instant, which PostgreSQL keeps
                    // internally in UTC. This column is NOT NULL, while the credential timestamp
                    // below maps DateTime? and accepts NULL.
                    b.Property<DateTime>("LastCommunicationTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<DateTime?>("MessageQueueCredentialTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("MessageQueueUsername")
                        .HasColumnType("text");

                    // IsRequired makes the column NOT NULL, and HasMaxLength(512) produces
                    // varchar(512). PostgreSQL rejects a 513-character value with an error instead
                    // of shortening it, unless the excess characters are all spaces.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(512)
                        .HasColumnType("character varying(512)");

                    b.Property<string>("ProductVersion")
                        .HasColumnType("text");

                    b.Property<DateTime>("RegisteredTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    // Single-column primary key over the identity Id. The next lines add a unique
                    // index on ServerId.
                    b.HasKey("Id");

                    // The unique index on ServerId backs the one-to-one link to Server declared in
                    // the second pass. A second agent row pointing at the same ServerId fails with
                    // a unique violation.
                    b.HasIndex("ServerId")
                        .IsUnique();

                    // A null schema places the table in the connection's default schema. The
                    // lower-case table names can be written unquoted in hand-written SQL, since
                    // PostgreSQL folds unquoted identifiers to lower case, but the mixed-case
                    // column names such as "ServerId" must be double-quoted there.
                    b.ToTable("agent", (string)null);
                });

            // ColorPalette has only an identity key and an optional Name of up to 512 characters.
            // Its swatches are attached through the ColorSwatches collection set up later.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("Id"));

                    b.Property<string>("Name")
                        .HasMaxLength(512)
                        .HasColumnType("character varying(512)");

                    b.HasKey("Id");

                    b.ToTable("colorpalette", (string)null);
                });

            // ColorSwatch rows belong to one palette through the required ColorPaletteId. Color is
            // a plain 32-bit integer and Index is the swatch's byte-sized position.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("Id"));

                    b.Property<int>("Color")
                        .HasColumnType("integer");

                    b.Property<int>("ColorPaletteId")
                        .HasColumnType("integer");

                    // PostgreSQL has no one-byte integer type, so a byte maps to smallint. The
                    // column itself accepts -32768 to 32767, but a stored value such as 300 cannot
                    // be read back into the byte property.
                    b.Property<byte>("Index")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    // A non-unique index on the foreign key speeds up joins and palette lookups.
                    // Many swatches may share one ColorPaletteId, and nothing here stops two
                    // swatches in the same palette from having equal Index values.
                    b.HasIndex("ColorPaletteId");

                    b.ToTable("colorswatch", (string)null);
                });

            // DailyAggregate uses a 64-bit identity key and 64-bit totals. A millisecond total in
            // bigint can reach 9,223,372,036,854,775,807 ms, roughly 292 million years, before it
            // overflows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<long>("Id"));

                    b.Property<long>("ContainerId")
                        .HasColumnType("bigint");

                    // DateUtc is a full timestamp rather than a date column, so whatever time of
                    // day the code supplies is stored along with the day.
                    b.Property<DateTime>("DateUtc")
                        .HasColumnType("timestamp with time zone");

                    // Disk space is counted in kilobytes as a bigint. For example, 5 GB is stored
                    // as 5,242,880 if the code uses 1024-based units, and nothing in the schema
                    // fixes the unit.
                    b.Property<long>("TotalExtractDiskSpaceKB")
                        .HasColumnType("bigint");

                    b.Property<long>("TotalExtractQueryDurationMilliseconds")
                        .HasColumnType("bigint");

                    b.Property<long>("TotalExtractRefreshJobDurationMilliseconds")
                        .HasColumnType("bigint");

                    b.Property<long>("TotalQueryDurationMilliseconds")
                        .HasColumnType("bigint");

                    b.Property<long>("TotalViewRequestDurationMilliseconds")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    // ContainerId is the required foreign key to TableauContainer, and this index
                    // is non-unique, so one container can have many aggregate rows.
                    b.HasIndex("ContainerId");

                    b.ToTable("dailyaggregate", (string)null);
                });

            // DataMigrationHistory is keyed only by its identity Id and has no other index. A
            // lookup by MigrationId therefore reads the whole table, which matters only if the
            // table grows large.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DataMigrationHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("Id"));

                    // TimeSpan maps to interval, which has microsecond resolution. A TimeSpan of
                    // 1.5 seconds is stored as 00:00:01.5, but the ticks below one microsecond
                    // (100 ns units) are not kept.
                    b.Property<TimeSpan>("Elapsed")
                        .HasColumnType("interval");

                    // numeric without precision or scale keeps every digit the decimal carries.
                    // For example, 33.3333333333 is stored unchanged, where numeric(18,2) would
                    // round it to 33.33.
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
                        .HasColumnType("timestamp with time zone");

                    // MigrationId is the one required column here besides the flags and
                    // timestamps. The three booleans are stored as independent NOT NULL columns,
                    // with no constraint linking them.
                    b.Property<string>("MigrationId")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("State")
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.ToTable("datamigrationhistory", (string)null);
                });

            // Journal rows for initial-load categories. No relationship or index is declared for
            // GatewayRequestId or ViewId, so the database does not check these numbers against
            // gatewayrequest or tableauview, and a row can refer to an id that has since been
            // removed.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.GatewayRequestInitialLoadRequestCategoryJournal", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<long>("Id"));

                    // Category is a byte stored as smallint; its values are not constrained by the
                    // schema.
                    b.Property<byte>("Category")
                        .HasColumnType("smallint");

                    b.Property<long?>("GatewayRequestId")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("GatewayRequestStartTimeUtc")
                        .HasColumnType("timestamp with time zone");

                    // Store-generated on insert and update. EF Core leaves the column out of
                    // INSERT and UPDATE statements and reads the stored value back after
                    // SaveChanges, so a value set in code never reaches the row. The model records
                    // only that the database produces the value.
                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp with time zone");

                    b.Property<long?>("ViewId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.ToTable("gatewayrequestinitialloadrequestcategoryjournal", (string)null);
                });

            // Same shape as the category journal, with a Duration interval in place of the
            // category. Again, no foreign keys or secondary indexes are declared, so the ids are
            // unchecked numbers.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.GatewayRequestInitialLoadRequestHistory", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<long>("Id"));

                    b.Property<TimeSpan>("Duration")
                        .HasColumnType("interval");

                    b.Property<long?>("GatewayRequestId")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("GatewayRequestStartTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp with time zone");

                    b.Property<long?>("ViewId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.ToTable("gatewayrequestinitialloadrequesthistory", (string)null);
                });

            // Session-level journal. The nullable start, end and duration columns allow a row to
            // be written before a session's timing is known, and GatewayRequestId and
            // VizQLSessionId are unchecked bigints with no relationship.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.GatewayRequestSessionLevelJournal", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<long>("Id"));

                    // Action is an int column; the model gives no meaning or range to its values.
                    b.Property<int>("Action")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<long?>("GatewayRequestId")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp with time zone");

                    b.Property<TimeSpan?>("RequestDuration")
                        .HasColumnType("interval");

                    b.Property<DateTime?>("StartTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    // HasColumnName repeats the property name, fixing the column as
                    // TableauUserDomain, so renaming the property would not rename the column. The
                    // 256-character cap is enforced by PostgreSQL on insert.
                    b.Property<string>("TableauUserDomain")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)")
                        .HasColumnName("TableauUserDomain");

                    b.Property<string>("TableauUsername")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)")
                        .HasColumnName("TableauUsername");

                    b.Property<long?>("VizQLSessionId")
                        .HasColumnType("bigint");

                    // WorstInitialLoadCategory is a non-nullable byte mapped to smallint, so every
                    // row must carry a value, even for sessions with no initial load recorded.
                    b.Property<byte>("WorstInitialLoadCategory")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.ToTable("gatewayrequestsessionleveljournal", (string)null);
                });

            // View-level journal: an Action code, a non-nullable Duration and two unchecked ids.
            // Like the other journals it has no foreign keys, so rows survive the deletion of the
            // requests or views they mention.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.GatewayRequestViewLevelJournal", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<long>("Id"));

                    b.Property<int>("Action")
                        .HasColumnType("integer");

                    b.Property<TimeSpan>("Duration")
                        .HasColumnType("interval");

                    b.Property<long?>("GatewayRequestId")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp with time zone");

                    b.Property<long?>("ViewId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.ToTable("gatewayrequestviewleveljournal", (string)null);
                });

            // Incident rows. The three links ServerEnvironmentId, ServerId and TableauProcessId
            // are nullable, so an incident can be attached to any combination of environment,
            // server and process, including none. Each link has its own non-unique index further
            // down.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<long>("Id"));

                    // ArchiveInvalidatedTimestampUtc is NOT NULL, while ArchivedTimestampUtc is
                    // nullable. A row that has never been archived keeps NULL in the second column
                    // but must still hold some instant in the first.
                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<DateTime?>("ClosedTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Description")
                        .HasMaxLength(512)
                        .HasColumnType("character varying(512)");

                    b.Property<string>("Details")
                        .HasColumnType("text");

                    // Duration is nullable and store-generated on insert and update, so EF Core
                    // never writes it and reloads it after each save. A NULL can come back while
                    // the row's end timestamp is still unknown, depending on how the database
                    // derives it.
                    b.Property<long?>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<int?>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    b.Property<int?>("ServerId")
                        .HasColumnType("integer");

                    // Severity and Type are byte codes stored as smallint; the schema places no
                    // range check on them.
                    b.Property<byte>("Severity")
                        .HasColumnType("smallint");

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<int?>("TableauProcessId")
                        .HasColumnType("integer");

                    b.Property<string>("Trigger")
                        .HasMaxLength(512)
                        .HasColumnType("character varying(512)");

                    b.Property<byte>("Type")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    // Three separate non-unique indexes, one per optional foreign key. Filtering
                    // incidents by server, environment or process can use an index, but a query
                    // combining two of them can use only one index directly or must combine them.
                    b.HasIndex("ServerEnvironmentId");

                    b.HasIndex("ServerId");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("incident", (string)null);
                });

            // A token row belongs to exactly one environment through the required
            // ServerEnvironmentId. Value is NOT NULL text and ExpirationUtc is a required instant.
            // Several tokens per environment are allowed, since the index is non-unique.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.MessageQueueBootstrapToken", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("Id"));

                    b.Property<DateTime>("ExpirationUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<int>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    b.Property<string>("Value")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("messagequeuebootstraptoken", (string)null);
                });

            // Role is only an identity key plus an optional Name; users are linked to roles
            // through the userinrole table below.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Role", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("Id"));

                    b.Property<string>("Name")
                        .HasMaxLength(512)
                        .HasColumnType("character varying(512)");

                    b.HasKey("Id");

                    b.ToTable("role", (string)null);
                });

            // Server rows belong to one environment through the required ServerEnvironmentId.
            // HostName and Name are required and capped at 512 characters, while Description may
            // hold up to 2048.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("Id"));

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    // ColorPaletteIndex is a byte kept as smallint, so reading back a stored value
                    // outside 0 to 255 fails.
                    b.Property<byte>("ColorPaletteIndex")
                        .HasColumnType("smallint");

                    b.Property<string>("Description")
                        .HasMaxLength(2048)
                        .HasColumnType("character varying(2048)");

                    b.Property<string>("HostName")
                        .IsRequired()
                        .HasMaxLength(512)
                        .HasColumnType("character varying(512)");

                    b.Property<bool>("IsExternal")
                        .HasColumnType("boolean");

                    // The property is IsInitialNode but the column is named IsPrimary.
                    // Hand-written SQL must use "IsPrimary", and renaming the property leaves the
                    // column unchanged as long as this mapping stays.
                    b.Property<bool>("IsInitialNode")
                        .HasColumnType("boolean")
                        .HasColumnName("IsPrimary");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(512)
                        .HasColumnType("character varying(512)");

                    // PendingDeletion is a plain NOT NULL boolean; the schema does not tie it to
                    // any delete behavior.
                    b.Property<bool>("PendingDeletion")
                        .HasColumnType("boolean");

                    b.Property<int>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    // Non-unique index on the environment foreign key; one environment can hold
                    // many servers, reached from the other side through the Servers collection.
                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("server", (string)null);
                });

            // ServerEnvironment holds the environment's connection details. GatewayUrl, Identifier
            // and Name are required, and the repository settings are all nullable, so an
            // environment row can exist before those values are filled in.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("Id"));

                    b.Property<string>("ApiUsername")
                        .HasMaxLength(512)
                        .HasColumnType("character varying(512)");

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    // Column CurrentTableauVersion is numeric(18,2): 16 digits before the point
                    // and 2 after. PostgreSQL rounds extra decimals on input, so 12.345 is stored
                    // as 12.35 and reads back as 12.35M.
                    b.Property<decimal>("CurrentTableauVersionValue")
                        .HasColumnType("numeric(18,2)")
                        .HasColumnName("CurrentTableauVersion");

                    // Both encrypted values are nullable bytea columns with no length limit. The
                    // database treats them as opaque bytes, and any decryption happens outside
                    // this model.
                    b.Property<byte[]>("EncryptedApiPassword")
                        .HasColumnType("bytea");

                    b.Property<byte[]>("EncryptedRepoPassword")
                        .HasColumnType("bytea");

                    // GatewayUrl is required and limited to 2048 characters, so a longer URL makes
                    // the INSERT or UPDATE fail rather than being cut.
                    b.Property<string>("GatewayUrl")
                        .IsRequired()
                        .HasMaxLength(2048)
                        .HasColumnType("character varying(2048)");

                    b.Property<string>("Identifier")
                        .IsRequired()
                        .HasMaxLength(512)
                        .HasColumnType("character varying(512)");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(512)
                        .HasColumnType("character varying(512)");

                    b.Property<bool>("PendingDeletion")
                        .HasColumnType("boolean");

                    b.Property<string>("RepoDatabase")
                        .HasMaxLength(512)
                        .HasColumnType("character varying(512)");

                    // RepoPort is a nullable int, so an environment without repository access
                    // stores NULL instead of a port number.
                    b.Property<int?>("RepoPort")
                        .HasColumnType("integer");

                    b.Property<string>("RepoServer")
                        .HasMaxLength(512)
                        .HasColumnType("character varying(512)");

                    // The thumbprint column allows up to 64 characters and is nullable.
                    b.Property<string>("RepoSslCertificateThumbprint")
                        .HasMaxLength(64)
                        .HasColumnType("character varying(64)");

                    // RepoSslMode is a NOT NULL byte code in smallint, so it keeps a value even
                    // when the other repository fields are NULL.
                    b.Property<byte>("RepoSslMode")
                        .HasColumnType("smallint");

                    b.Property<string>("RepoUsername")
                        .HasMaxLength(512)
                        .HasColumnType("character varying(512)");

                    b.HasKey("Id");

                    b.ToTable("serverenvironment", (string)null);
                });

            // ServerHealthAggregation stores, per environment and start time, a total count and
            // four per-color counts of initial-load requests. They are independent bigint columns
            // with no check constraint linking the total to the parts.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerHealthAggregation", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<long>("Id"));

                    b.Property<int>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    // StartTimeUTC is NOT NULL; together with ServerEnvironmentId it identifies
                    // the bucket, but no unique index stops two rows for the same environment and
                    // start time.
                    b.Property<DateTime>("StartTimeUTC")
                        .HasColumnType("timestamp with time zone");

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

                    b.ToTable("serverhealthaggregation", (string)null);
                });

            // Link row between an incident and an extract refresh, with its own identity key. Both
            // foreign keys are required, so neither side may be NULL, and the same pair can appear
            // more than once because both indexes are non-unique.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<long>("Id"));

                    b.Property<long>("ExtractRefreshId")
                        .HasColumnType("bigint");

                    b.Property<long>("IncidentId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("ExtractRefreshId");

                    b.HasIndex("IncidentId");

                    b.ToTable("extractfailureincidentcontext", (string)null);
                });

            // ExtractRefresh rows. JobId is required and unique, making this a one-to-one partner
            // of TableauBackgroundJob, while the data source and workbook links are optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<long>("Id"));

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<long?>("DataSourceId")
                        .HasColumnType("bigint");

                    b.Property<long>("JobId")
                        .HasColumnType("bigint");

                    b.Property<int>("TableauEntityId")
                        .HasColumnType("integer");

                    // TableauEntityName is required and capped at 256 characters.
                    // TableauEntityType, TableauEntityId and TableauSiteEntityId are plain NOT
                    // NULL integers with no foreign key.
                    b.Property<string>("TableauEntityName")
                        .IsRequired()
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    b.Property<int>("TableauEntityType")
                        .HasColumnType("integer");

                    b.Property<int>("TableauSiteEntityId")
                        .HasColumnType("integer");

                    b.Property<long?>("WorkbookId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("DataSourceId");

                    // The unique index on JobId enforces the one-to-one link: a second
                    // ExtractRefresh for job 17 fails with a unique violation.
                    b.HasIndex("JobId")
                        .IsUnique();

                    b.HasIndex("WorkbookId");

                    b.ToTable("extractrefresh", (string)null);
                });

            // GatewayRequest is the widest table here. The environment is the one required link,
            // and the baseline, process, site, view and session links are nullable bigint or int
            // columns, each with a non-unique index.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<long>("Id"));

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    // Duration is a NOT NULL bigint produced by the database on insert and update.
                    // EF Core excludes it from writes and reloads it after SaveChanges, so code
                    // can read it but not set it.
                    b.Property<long>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    b.Property<string>("HttpMethod")
                        .HasColumnType("text");

                    // The property IPAddressValue is stored in a bytea column named IPAddress. The
                    // bytes are kept unchanged, and turning them back into an address is left to
                    // the entity class.
                    b.Property<byte[]>("IPAddressValue")
                        .HasColumnType("bytea")
                        .HasColumnName("IPAddress");

                    // Optional foreign key to InitialLoadRequestBaseline; NULL means no baseline
                    // is linked to this request.
                    b.Property<long?>("InitialLoadRequestBaselineId")
                        .HasColumnType("bigint");

                    // Category is a nullable byte in smallint, and the reason is free text. Either
                    // may be NULL independently of the other.
                    b.Property<byte?>("InitialLoadRequestCategory")
                        .HasColumnType("smallint");

                    b.Property<string>("InitialLoadRequestCategoryReason")
                        .HasColumnType("text");

                    // InsertedAtTimestampUtc is store-generated in the same way as Duration, so a
                    // value assigned in code is ignored on save.
                    b.Property<DateTime>("InsertedAtTimestampUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp with time zone");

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
                        .HasColumnType("timestamp with time zone");

                    b.Property<int?>("TableauProcessId")
                        .HasColumnType("integer");

                    // TableauRequestId holds at most 100 characters; longer values fail on write.
                    b.Property<string>("TableauRequestId")
                        .HasMaxLength(100)
                        .HasColumnType("character varying(100)");

                    b.Property<long?>("TableauSiteId")
                        .HasColumnType("bigint");

                    b.Property<string>("TableauUserDomain")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    b.Property<string>("TableauUsername")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    b.Property<long?>("TableauViewId")
                        .HasColumnType("bigint");

                    b.Property<string>("Url")
                        .HasColumnType("text");

                    b.Property<byte>("ViewRequestType")
                        .HasColumnType("smallint");

                    // VizQLRequestType is a short, so unlike the byte codes it can use the whole
                    // smallint range, including negative values.
                    b.Property<short>("VizQLRequestType")
                        .HasColumnType("smallint");

                    b.Property<long?>("VizQLSessionId")
                        .HasColumnType("bigint");

                    // XForwardedForIPAddressValue maps to the bytea column XForwardedForIPAddress,
                    // a nullable byte array beside the primary address.
                    b.Property<byte[]>("XForwardedForIPAddressValue")
                        .HasColumnType("bytea")
                        .HasColumnName("XForwardedForIPAddress");

                    // Six secondary indexes follow, one for each foreign-key column declared on
                    // this table in the second pass.
                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.HasIndex("InitialLoadRequestBaselineId");

                    b.HasIndex("TableauProcessId");

                    b.HasIndex("TableauSiteId");

                    b.HasIndex("TableauViewId");

                    b.HasIndex("VizQLSessionId");

                    b.ToTable("gatewayrequest", (string)null);
                });

            // HyperQueryExecution uses a uuid key with no identity. EF Core fills an empty Guid
            // key on the client before insert, so rows can be keyed without a round trip to the
            // database.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.HyperQueryExecution", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<int>("ColumnCount")
                        .HasColumnType("integer");

                    // Duration is an interval that the database produces on insert and update. EF
                    // Core never writes it, so the stored value comes from the database, whatever
                    // the code sets on the entity.
                    b.Property<TimeSpan>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("interval");

                    b.Property<DateTime>("EndTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<long?>("GatewayRequestId")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("LogProcess")
                        .IsRequired()
                        .HasColumnType("text");

                    // numeric(18,4) keeps four decimals and 14 whole digits. For example,
                    // 1234.56789 is stored as 1234.5679.
                    b.Property<decimal>("PeakMemory")
                        .HasColumnType("numeric(18,4)");

                    b.Property<string>("QueryHash")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<int>("RowCount")
                        .HasColumnType("integer");

                    b.Property<bool>("Spooling")
                        .HasColumnType("boolean");

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<long?>("TableauBackgroundJobId")
                        .HasColumnType("bigint");

                    b.Property<int>("TableauProcessId")
                        .HasColumnType("integer");

                    b.Property<long?>("VizQLSessionId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    // Ten secondary indexes follow, on Duration, GatewayRequestId, PeakMemory,
                    // QueryHash, RowCount, Spooling, StartTimestampUtc, TableauBackgroundJobId,
                    // TableauProcessId and VizQLSessionId. Each insert updates all of them plus
                    // the key, and that cost grows with every index added here.
                    b.HasIndex("Duration");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("PeakMemory");

                    b.HasIndex("QueryHash");

                    b.HasIndex("RowCount");

                    // A btree index on a NOT NULL boolean has only two distinct keys, so it helps
                    // mainly when one of the two values is rare.
                    b.HasIndex("Spooling");

                    b.HasIndex("StartTimestampUtc");

                    b.HasIndex("TableauBackgroundJobId");

                    b.HasIndex("TableauProcessId");

                    b.HasIndex("VizQLSessionId");

                    b.ToTable("hyperqueryexecution", (string)null);
                });

            // Link between an incident and a HyperQueryExecution. Its HyperQueryExecutionId is a
            // uuid to match that table's Guid key, and both links are required.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.HyperSpoolingIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<long>("Id"));

                    b.Property<Guid>("HyperQueryExecutionId")
                        .HasColumnType("uuid");

                    b.Property<long>("IncidentId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("HyperQueryExecutionId");

                    b.HasIndex("IncidentId");

                    b.ToTable("hyperspoolingincidentcontext", (string)null);
                });

            // A baseline belongs to one view through the required TableauViewId. The three
            // intervals are stored independently, with no constraint ordering YellowThreshold and
            // RedThreshold.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.InitialLoadRequestBaseline", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<long>("Id"));

                    b.Property<TimeSpan>("Baseline")
                        .HasColumnType("interval");

                    // DisabledAtUtc is nullable while DisabledReason is a NOT NULL byte. A row
                    // that was never disabled still carries some reason code, and nothing in the
                    // schema ties that code to the Enabled flag.
                    b.Property<DateTime?>("DisabledAtUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<byte>("DisabledReason")
                        .HasColumnType("smallint");

                    b.Property<bool>("Enabled")
                        .HasColumnType("boolean");

                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp with time zone");

                    b.Property<TimeSpan>("RedThreshold")
                        .HasColumnType("interval");

                    b.Property<long>("TableauViewId")
                        .HasColumnType("bigint");

                    b.Property<TimeSpan>("YellowThreshold")
                        .HasColumnType("interval");

                    b.HasKey("Id");

                    b.HasIndex("TableauViewId");

                    b.ToTable("initialloadrequestbaseline", (string)null);
                });

            // PerformanceValue rows always name a server, through the required ServerId. The
            // network adapter and process links are optional, and both numeric values are
            // nullable.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<long>("Id"));

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<int?>("CpuCoreNumber")
                        .HasColumnType("integer");

                    // Percentage and ScalarValue are numeric(18,4), rounded to four decimals on
                    // input; for example, 87.123456 is stored as 87.1235.
                    b.Property<decimal?>("Percentage")
                        .HasColumnType("numeric(18,4)");

                    b.Property<decimal?>("ScalarValue")
                        .HasColumnType("numeric(18,4)");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<int?>("ServerNetworkAdapterId")
                        .HasColumnType("integer");

                    b.Property<int?>("TableauProcessId")
                        .HasColumnType("integer");

                    b.Property<DateTime>("TimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    // Type is a byte code in smallint. Which of the nullable columns a row fills
                    // is not constrained by the schema.
                    b.Property<byte>("Type")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.HasIndex("ServerNetworkAdapterId");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("performancevalue", (string)null);
                });

            // ProcessDownIncidentContext ties an incident to one TableauProcessStatusHistory row.
            // IncidentId is a bigint to match Incident's long key, and
            // TableauProcessStatusHistoryId is a uuid to match that table's Guid key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ProcessDownIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<long>("Id"));

                    b.Property<long>("IncidentId")
                        .HasColumnType("bigint");

                    b.Property<Guid>("TableauProcessStatusHistoryId")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    // Non-unique indexes on both foreign keys, so one incident can have several
                    // status-history rows, and one status-history row can be linked to several
                    // incidents.
                    b.HasIndex("IncidentId");

                    b.HasIndex("TableauProcessStatusHistoryId");

                    b.ToTable("processdownincidentcontext", (string)null);
                });

            // A CPU row belongs to one ServerSystemSpecs row through the required SystemSpecsId.
            // Clock, Cores and the optional Name describe it, in units the schema does not fix.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("Id"));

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

                    b.ToTable("servercpu", (string)null);
                });

            // A network adapter row belongs to one ServerSystemSpecs row. Bandwidth is a NOT NULL
            // bigint in units the model does not state, and PerformanceValue may point back to
            // this row.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("Id"));

                    b.Property<long>("Bandwidth")
                        .HasColumnType("bigint");

                    b.Property<string>("Name")
                        .HasColumnType("text");

                    b.Property<int>("SystemSpecsId")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("SystemSpecsId");

                    b.ToTable("servernetworkadapter", (string)null);
                });

            // ServerSystemSpecs rows hang off a server through the required ServerId with a
            // non-unique index, so one server can accumulate several specs rows, each with its own
            // CPUs and adapters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("Id"));

                    b.Property<string>("OperatingSystemFriendlyName")
                        .HasColumnType("text");

                    b.Property<int?>("OperatingSystemID")
                        .HasColumnType("integer");

                    b.Property<string>("OperatingSystemVersion")
                        .HasColumnType("text");

                    // Ram is a NOT NULL bigint. The operating-system fields are all nullable, so a
                    // specs row can be stored with only memory known.
                    b.Property<long>("Ram")
                        .HasColumnType("bigint");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("StartTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("serversystemspecs", (string)null);
                });

            // Link between an incident and a TableauDataQueryExecution. Both bigint foreign keys
            // are required and each has a non-unique index.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<long>("Id"));

                    b.Property<long>("IncidentId")
                        .HasColumnType("bigint");

                    b.Property<long>("TableauDataQueryExecutionId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("IncidentId");

                    b.HasIndex("TableauDataQueryExecutionId");

                    b.ToTable("slowqueryincidentcontext", (string)null);
                });

            // Link between an incident and a GatewayRequest. Both foreign keys are required; a
            // request can be attached to several incidents and an incident to several requests.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowViewIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<long>("Id"));

                    b.Property<long>("GatewayRequestId")
                        .HasColumnType("bigint");

                    b.Property<long>("IncidentId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("IncidentId");

                    b.ToTable("slowviewincidentcontext", (string)null);
                });

            // TableauBackgroundJob rows. EnvironmentId is the one required link, and the
            // schedule-history, site, process, task-history and task links are nullable.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauBackgroundJob", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<long>("Id"));

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<DateTime?>("CreatedAt")
                        .HasColumnType("timestamp with time zone");

                    // Duration is a nullable bigint produced by the database on insert and update,
                    // so EF Core reloads it after each save and never writes it.
                    b.Property<long?>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    b.Property<string>("ErrorMessage")
                        .HasColumnType("text");

                    b.Property<string>("ExceptionCategory")
                        .HasColumnType("text");

                    b.Property<string>("ExceptionClass")
                        .HasColumnType("text");

                    b.Property<string>("ExceptionLogSite")
                        .HasColumnType("text");

                    b.Property<string>("ExceptionStatusCode")
                        .HasColumnType("text");

                    b.Property<DateTime?>("HistoryConfirmedAt")
                        .HasColumnType("timestamp with time zone");

                    // InsertedAtTimestampUtc is store-generated; a value set in code does not
                    // reach the database.
                    b.Property<DateTime>("InsertedAtTimestampUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Name")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    b.Property<DateTime?>("ReadyForAnalysisAt")
                        .HasColumnType("timestamp with time zone");

                    b.Property<Guid?>("ScheduleHistoryId")
                        .HasColumnType("uuid");

                    b.Property<long?>("SiteId")
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("StartTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    // Status and Type are int codes with NOT NULL columns; the schema gives them
                    // no range.
                    b.Property<int>("Status")
                        .HasColumnType("integer");

                    b.Property<int?>("TableauJobId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("TableauJobLuid")
                        .HasColumnType("uuid");

                    b.Property<int?>("TableauProcessId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("TaskHistoryId")
                        .HasColumnType("uuid");

                    b.Property<Guid?>("TaskId")
                        .HasColumnType("uuid");

                    b.Property<int>("Type")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    // Eight secondary indexes follow, on CreatedAt, EnvironmentId,
                    // HistoryConfirmedAt, ScheduleHistoryId, SiteId, TableauProcessId,
                    // TaskHistoryId and TaskId. All of them are non-unique, so several jobs may
                    // share any one of these values.
                    b.HasIndex("CreatedAt");

                    b.HasIndex("EnvironmentId");

                    b.HasIndex("HistoryConfirmedAt");

                    b.HasIndex("ScheduleHistoryId");

                    b.HasIndex("SiteId");

                    b.HasIndex("TableauProcessId");

                    b.HasIndex("TaskHistoryId");

                    b.HasIndex("TaskId");

                    b.ToTable("tableaubackgroundjob", (string)null);
                });

            // TableauDataQuery stores query text per environment. QueryText is required, and the
            // two attribute columns are nullable text.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<long>("Id"));

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    // Marked store-generated on insert and update, with an SQL expression recorded
                    // for it. EF Core sends no value for it and reads back whatever the database
                    // holds after saving.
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
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("ProtocolAttributes")
                        .HasColumnType("text");

                    // QueryText is NOT NULL but unbounded text, so very long queries are accepted;
                    // no index covers it.
                    b.Property<string>("QueryText")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableaudataquery", (string)null);
                });

            // A data-query execution must name a server, through the required ServerId. Its
            // gateway request, query and session links are optional, and each has a non-unique
            // index.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<long>("Id"));

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    // Duration is a NOT NULL bigint that the database produces; EF Core excludes
                    // it from writes and reloads it after SaveChanges.
                    b.Property<long>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("bigint");

                    b.Property<DateTime>("EndTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<long?>("GatewayRequestId")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp with time zone");

                    b.Property<long?>("QueryId")
                        .HasColumnType("bigint");

                    // ResultCount is a NOT NULL bigint, so an execution with no rows stores 0
                    // rather than NULL.
                    b.Property<long>("ResultCount")
                        .HasColumnType("bigint");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("TableauRequestId")
                        .HasMaxLength(100)
                        .HasColumnType("character varying(100)");

                    b.Property<long?>("VizQLSessionId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("QueryId");

                    b.HasIndex("ServerId");

                    b.HasIndex("VizQLSessionId");

                    b.ToTable("tableaudataqueryexecution", (string)null);
                });

            // TableauDataQuerySummary shares its key with TableauDataQuery: Id has no identity and
            // is also the foreign key, so a summary row's Id must equal an existing query's Id.
            // For example, the summary of query 42 has Id 42.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuerySummary", b =>
                {
                    // Id is not generated, so code must set it to the owning query's Id before
                    // inserting; leaving it at 0 would point the row at a query with Id 0.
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
                        .HasColumnType("timestamp with time zone");

                    // UpdatedAtUtc is store-generated on insert and update and reloaded after each
                    // save.
                    b.Property<DateTime>("UpdatedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp with time zone");

                    b.HasKey("Id");

                    b.ToTable("tableaudataquerysummary", (string)null);
                });

            // TableauSchedule uses a client-filled Guid key and records each schedule once per
            // environment, through the unique index at the end of this block.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauSchedule", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<DateTime>("CreatedAt")
                        .HasColumnType("timestamp with time zone");

                    b.Property<DateTime?>("DeletedAt")
                        .HasColumnType("timestamp with time zone");

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    b.Property<DateTime>("InsertedAt")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp with time zone");

                    // IsDeleted and DeletedAt are separate columns with no constraint tying them,
                    // so a deleted row may have a NULL DeletedAt as far as the schema is
                    // concerned.
                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<int>("TableauScheduleId")
                        .HasColumnType("integer");

                    b.Property<Guid>("TableauScheduleLuid")
                        .HasColumnType("uuid");

                    b.Property<DateTime>("UpdatedAt")
                        .HasColumnType("timestamp with time zone");

                    b.HasKey("Id");

                    // Unique pair (EnvironmentId, TableauScheduleLuid); both columns are NOT NULL.
                    // Environments 3 and 4 may hold the same Luid, but a second row with
                    // environment 3 and that Luid fails with a unique violation.
                    b.HasIndex("EnvironmentId", "TableauScheduleLuid")
                        .IsUnique();

                    b.ToTable("tableauschedule", (string)null);
                });

            // TableauScheduleHistory records successive states of a schedule, keyed by a Guid and
            // tied to its schedule through the required ScheduleId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauScheduleHistory", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<DateTime>("CreatedAt")
                        .HasColumnType("timestamp with time zone");

                    // The two masks and the minute fields are plain ints; the schema does not
                    // check their bit patterns or ranges.
                    b.Property<int>("DayOfMonthMask")
                        .HasColumnType("integer");

                    b.Property<int>("DayOfWeekMask")
                        .HasColumnType("integer");

                    b.Property<int>("EndAtMinute")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("EndScheduleAt")
                        .HasColumnType("timestamp with time zone");

                    b.Property<DateTime>("InsertedAt")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp with time zone");

                    b.Property<int>("MinuteInterval")
                        .HasColumnType("integer");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<Guid>("ScheduleId")
                        .HasColumnType("uuid");

                    b.Property<int>("ScheduleType")
                        .HasColumnType("integer");

                    b.Property<int>("StartAtMinute")
                        .HasColumnType("integer");

                    b.Property<int>("State")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    // Unique pair (ScheduleId, CreatedAt): one history row per schedule and
                    // instant. Inserting a second row for the same schedule with an identical
                    // CreatedAt fails, while a row one microsecond later is accepted.
                    b.HasIndex("ScheduleId", "CreatedAt")
                        .IsUnique();

                    b.ToTable("tableauschedulehistory", (string)null);
                });

            // TableauTask rows belong to one environment; their data source, site and workbook
            // links are optional and separately indexed.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauTask", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<DateTime?>("CreatedAt")
                        .HasColumnType("timestamp with time zone");

                    b.Property<long?>("DataSourceId")
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("DeletedAt")
                        .HasColumnType("timestamp with time zone");

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    b.Property<DateTime>("InsertedAt")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<long?>("SiteId")
                        .HasColumnType("bigint");

                    b.Property<int>("TableauTaskId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("TableauTaskLuid")
                        .HasColumnType("uuid");

                    b.Property<DateTime?>("UpdatedAt")
                        .HasColumnType("timestamp with time zone");

                    b.Property<long?>("WorkbookId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("CreatedAt");

                    b.HasIndex("DataSourceId");

                    b.HasIndex("SiteId");

                    b.HasIndex("WorkbookId");

                    // Unique pair (EnvironmentId, TableauTaskLuid), but TableauTaskLuid is
                    // nullable. PostgreSQL unique indexes treat NULLs as distinct by default, so
                    // any number of tasks in one environment may have a NULL Luid, while two tasks
                    // with the same non-NULL Luid conflict.
                    b.HasIndex("EnvironmentId", "TableauTaskLuid")
                        .IsUnique();

                    b.ToTable("tableautask", (string)null);
                });

            // TableauTaskHistory ties a task to a schedule at an instant; both foreign keys are
            // required uuids.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauTaskHistory", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<DateTime>("CreatedAt")
                        .HasColumnType("timestamp with time zone");

                    b.Property<DateTime>("InsertedAt")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp with time zone");

                    b.Property<Guid>("ScheduleId")
                        .HasColumnType("uuid");

                    b.Property<int>("State")
                        .HasColumnType("integer");

                    b.Property<Guid>("TaskId")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    b.HasIndex("ScheduleId");

                    // Unique pair (TaskId, CreatedAt), so each task has at most one history row
                    // per CreatedAt value. ScheduleId gets a separate non-unique index.
                    b.HasIndex("TaskId", "CreatedAt")
                        .IsUnique();

                    b.ToTable("tableautaskhistory", (string)null);
                });

            // TempBeginQuery rows belong to a server through the required ServerId. QueryHash here
            // is a bigint, unlike the text QueryHash column of hyperqueryexecution.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempBeginQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<long>("Id"));

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<long?>("ProcessId")
                        .HasColumnType("bigint");

                    // ProtocolId allows 50 characters here, while tempprotocolconstruct allows 512
                    // for its ProtocolId; a value that fits one table can fail in the other.
                    b.Property<string>("ProtocolId")
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<long>("QueryHash")
                        .HasColumnType("bigint");

                    b.Property<string>("QueryText")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<DateTime>("TimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tempbeginquery", (string)null);
                });

            // TempHardwareTriggerState may point at an Incident through the nullable
            // RunningIncidentId. ServerId is a NOT NULL int with no relationship declared, so the
            // database does not check it against server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("Id"));

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<long?>("RunningIncidentId")
                        .HasColumnType("bigint");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<int?>("TableauProcessId")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("TriggerEndTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("TriggerHash")
                        .HasColumnType("text");

                    b.Property<DateTime?>("TriggerStartTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.HasKey("Id");

                    b.HasIndex("RunningIncidentId");

                    b.ToTable("temphardwaretriggerstate", (string)null);
                });

            // TempProtocolConstruct rows belong to a server through the required ServerId; the
            // session, protocol and request identifiers are bounded strings.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("Id"));

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("DataSourceAttributes")
                        .HasColumnType("text");

                    b.Property<long?>("ProcessId")
                        .HasColumnType("bigint");

                    b.Property<string>("ProtocolAttributes")
                        .HasColumnType("text");

                    b.Property<string>("ProtocolId")
                        .HasMaxLength(512)
                        .HasColumnType("character varying(512)");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<string>("SessionId")
                        .HasMaxLength(512)
                        .HasColumnType("character varying(512)");

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("TableauRequestId")
                        .HasMaxLength(100)
                        .HasColumnType("character varying(100)");

                    b.Property<long?>("ThreadId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tempprotocolconstruct", (string)null);
                });

            // TempRequestView rows belong to an environment, with an optional link to a view. The
            // three content URL columns allow up to 4000 characters each.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<long>("Id"));

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    // IsUsed is a NOT NULL boolean with no index, so finding unused rows reads the
                    // whole table.
                    b.Property<bool>("IsUsed")
                        .HasColumnType("boolean");

                    b.Property<int>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    b.Property<string>("SiteContentUrl")
                        .HasMaxLength(4000)
                        .HasColumnType("character varying(4000)");

                    b.Property<string>("SiteName")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    b.Property<string>("TableauRequestId")
                        .HasMaxLength(100)
                        .HasColumnType("character varying(100)");

                    b.Property<long?>("TableauViewId")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("TimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("ViewContentUrl")
                        .HasMaxLength(4000)
                        .HasColumnType("character varying(4000)");

                    b.Property<string>("ViewName")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    b.Property<string>("WorkbookContentUrl")
                        .HasMaxLength(4000)
                        .HasColumnType("character varying(4000)");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.HasIndex("TableauViewId");

                    b.ToTable("temprequestview", (string)null);
                });

            // VizQLSession has two identifiers. The bigint Id is the key that other tables'
            // VizQLSessionId columns point to, while the VizQLSessionId column here is a separate
            // string of up to 512 characters with no index.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<long>("Id"));

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("InitialLoadEndTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<long?>("InitialTableauViewId")
                        .HasColumnType("bigint");

                    // InsertedAtTimeStampUtc here is an ordinary NOT NULL column with no store
                    // generation, so the value comes from the entity rather than the database.
                    b.Property<DateTime>("InsertedAtTimeStampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<long?>("ParentVizQLSessionId")
                        .HasColumnType("bigint");

                    b.Property<int?>("TableauProcessId")
                        .HasColumnType("integer");

                    b.Property<byte>("Type")
                        .HasColumnType("smallint");

                    b.Property<string>("VizQLSessionId")
                        .HasMaxLength(512)
                        .HasColumnType("character varying(512)");

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.HasIndex("InitialTableauViewId");

                    // ParentVizQLSessionId refers back to this same table, so sessions can form
                    // chains. The optional link allows root sessions with a NULL parent.
                    b.HasIndex("ParentVizQLSessionId");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("vizqlsession", (string)null);
                });

            // SlackSettings rows carry an encrypted URL as opaque bytea, an enable flag and an
            // optional minimum severity. ServerEnvironmentId is nullable, so a row need not name
            // an environment.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.SlackSettings", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("Id"));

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

                    b.ToTable("slacksettings", (string)null);
                });

            // TableauContainer rows belong to a site, through the required SiteId, and may sit
            // inside another container through ParentContainerId. For example, container 7 with a
            // NULL parent is a root, and container 9 with parent 7 is listed in 7's Children.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauContainer", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<long>("Id"));

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    // IsPopulated is a boolean produced by the database on insert and update; code
                    // reads it after saving but cannot set it.
                    b.Property<bool>("IsPopulated")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("boolean");

                    b.Property<string>("Name")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    b.Property<string>("OwnerUserDomain")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    b.Property<string>("OwnerUsername")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    b.Property<long?>("ParentContainerId")
                        .HasColumnType("bigint");

                    b.Property<long>("SiteId")
                        .HasColumnType("bigint");

                    b.Property<Guid?>("TableauContainerLuid")
                        .HasColumnType("uuid");

                    b.Property<int?>("TableauProjectId")
                        .HasColumnType("integer");

                    b.Property<byte>("Type")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("ParentContainerId");

                    b.HasIndex("SiteId");

                    b.ToTable("tableaucontainer", (string)null);
                });

            // Query-level journal for data-query executions. ExecutionId and QueryId are NOT NULL
            // bigints with no relationship or index, so the database does not check them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataQueryExecutionQueryLevelJournal", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<long>("Id"));

                    b.Property<int>("Action")
                        .HasColumnType("integer");

                    b.Property<TimeSpan>("Duration")
                        .HasColumnType("interval");

                    b.Property<long>("ExecutionId")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp with time zone");

                    b.Property<long>("QueryId")
                        .HasColumnType("bigint");

                    b.Property<long>("ResultCount")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.HasKey("Id");

                    b.ToTable("tableaudataqueryexecutionqueryleveljournal", (string)null);
                });

            // View-level journal: ExecutionId is required, ViewId is nullable, and neither is
            // linked by a foreign key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataQueryExecutionViewLevelJournal", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<long>("Id"));

                    b.Property<int>("Action")
                        .HasColumnType("integer");

                    b.Property<TimeSpan>("Duration")
                        .HasColumnType("interval");

                    b.Property<long>("ExecutionId")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp with time zone");

                    b.Property<long>("ResultCount")
                        .HasColumnType("bigint");

                    b.Property<long?>("ViewId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.ToTable("tableaudataqueryexecutionviewleveljournal", (string)null);
                });

            // TableauDataSource rows must belong to a site through the required TableauSiteId; the
            // container link is optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<long>("Id"));

                    b.Property<long?>("ContainerId")
                        .HasColumnType("bigint");

                    b.Property<string>("ContentUrl")
                        .HasMaxLength(4000)
                        .HasColumnType("character varying(4000)");

                    b.Property<DateTime?>("CreatedTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("DataSourceTypeValue")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    // Store-generated boolean, reloaded after every save and never written by EF
                    // Core.
                    b.Property<bool>("IsPopulated")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("boolean");

                    b.Property<string>("Name")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    b.Property<string>("OwnerUserDomain")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    b.Property<string>("OwnerUsername")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    b.Property<int?>("TableauDataSourceId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("TableauDataSourceLuid")
                        .HasColumnType("uuid");

                    b.Property<long>("TableauSiteId")
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("UpdatedTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.HasKey("Id");

                    b.HasIndex("ContainerId");

                    b.HasIndex("TableauSiteId");

                    b.ToTable("tableaudatasource", (string)null);
                });

            // TableauDomain rows are an optional domain string per environment, with a non-unique
            // index on EnvironmentId, so one environment may list several domains.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("Id"));

                    b.Property<string>("Domain")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableaudomain", (string)null);
                });

            // TableauProcess rows describe one process slot on a server, identified by Type and
            // Index.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("Id"));

                    b.Property<long>("Index")
                        .HasColumnType("bigint");

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<short>("Type")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    // Unique triple (ServerId, Type, Index). Server 2 may have processes of Type 5
                    // with Index 0 and 1, but a second row with 2, 5, 0 fails. Rows flagged
                    // IsDeleted still occupy their triple.
                    b.HasIndex("ServerId", "Type", "Index")
                        .IsUnique();

                    b.ToTable("tableauprocess", (string)null);
                });

            // TableauProcessCurrentStatus has no surrogate key: the composite key (ServerId, Type,
            // Port) allows one row per triple, so a new status for an existing triple means
            // updating Status rather than inserting.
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

                    // Because the key columns are not generated, code must set all three values
                    // before insert, and changing any of them means a different row.
                    b.HasKey("ServerId", "Type", "Port");

                    b.ToTable("tableauprocesscurrentstatus", (string)null);
                });

            // TableauProcessHistory rows record runs of a TableauProcess. ProcessId is the int
            // foreign key to tableauprocess.Id, while PID and ParentPID hold separate bigint
            // process numbers.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("Id"));

                    // EndStatusCode and EndTimestampUtc are nullable, so a run still in progress
                    // is stored with both NULL.
                    b.Property<int?>("EndStatusCode")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<long>("PID")
                        .HasColumnType("bigint");

                    b.Property<long>("ParentPID")
                        .HasColumnType("bigint");

                    b.Property<int>("ProcessId")
                        .HasColumnType("integer");

                    b.Property<string>("StartArguments")
                        .HasColumnType("text");

                    b.Property<string>("StartCommand")
                        .HasMaxLength(2048)
                        .HasColumnType("character varying(2048)");

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.HasKey("Id");

                    b.HasIndex("ProcessId");

                    b.ToTable("tableauprocesshistory", (string)null);
                });

            // TableauProcessStatusHistory records state changes per server, Type and Port, with a
            // client-filled Guid key. ProcessDownIncidentContext refers to these rows by that
            // Guid.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessStatusHistory", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    // ChangedAt comes from the entity, while InsertedAt is produced by the
                    // database; the two can differ.
                    b.Property<DateTime>("ChangedAt")
                        .HasColumnType("timestamp with time zone");

                    b.Property<byte>("CurrentState")
                        .HasColumnType("smallint");

                    b.Property<DateTime>("InsertedAt")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp with time zone");

                    b.Property<long>("Port")
                        .HasColumnType("bigint");

                    // PreviousState and CurrentState are byte codes in smallint, with no
                    // constraint that they differ.
                    b.Property<byte>("PreviousState")
                        .HasColumnType("smallint");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<short>("Type")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tableauprocessstatushistory", (string)null);
                });

            // TableauSite rows belong to one environment through the required EnvironmentId. The
            // int TableauSiteId and the Guid TableauSiteLuid are separate nullable columns, apart
            // from the bigint key Id that other tables reference.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<long>("Id"));

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("ContentUrl")
                        .HasMaxLength(4000)
                        .HasColumnType("character varying(4000)");

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsPopulated")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("boolean");

                    b.Property<string>("Name")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    b.Property<int?>("TableauSiteId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("TableauSiteLuid")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableausite", (string)null);
                });

            // TableauView rows belong to a workbook. Other tables' TableauViewId columns are
            // bigints pointing at this table's Id, not at the nullable int TableauViewId column
            // stored here.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<long>("Id"));

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("ContentUrl")
                        .HasMaxLength(4000)
                        .HasColumnType("character varying(4000)");

                    // ContentUrlViewSegment is unbounded text, while ContentUrl is capped at 4000
                    // characters.
                    b.Property<string>("ContentUrlViewSegment")
                        .HasColumnType("text");

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsPopulated")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("boolean");

                    b.Property<string>("Name")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    b.Property<int?>("TableauViewId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("TableauViewLuid")
                        .HasColumnType("uuid");

                    b.Property<long>("WorkbookId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("WorkbookId");

                    b.ToTable("tableauview", (string)null);
                });

            // TableauViewSummary shares its key with TableauView: Id is not generated and is also
            // the foreign key, so the summary for view 42 must have Id 42.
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

                    // UpdatedAtUtc is produced by the database on insert and update and reloaded
                    // after saving.
                    b.Property<DateTime>("UpdatedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp with time zone");

                    b.HasKey("Id");

                    b.ToTable("tableauviewsummary", (string)null);
                });

            // TableauWorkbook rows must belong to a site; the container link is optional, and each
            // has a non-unique index.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<long>("Id"));

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<long?>("ContainerId")
                        .HasColumnType("bigint");

                    b.Property<string>("ContentUrl")
                        .HasMaxLength(4000)
                        .HasColumnType("character varying(4000)");

                    b.Property<DateTime?>("CreatedTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsPopulated")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("boolean");

                    b.Property<string>("Name")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    b.Property<string>("OwnerUserDomain")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    b.Property<string>("OwnerUsername")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    b.Property<long>("SiteId")
                        .HasColumnType("bigint");

                    b.Property<int?>("TableauWorkbookId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("TableauWorkbookLuid")
                        .HasColumnType("uuid");

                    b.Property<DateTime?>("UpdatedTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.HasKey("Id");

                    b.HasIndex("ContainerId");

                    b.HasIndex("SiteId");

                    b.ToTable("tableauworkbook", (string)null);
                });

            // UpgradeHistory rows need all three version strings, since they are IsRequired text,
            // and a first and last start instant. LastStopTimestampUtc stays NULL until a stop is
            // recorded.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.UpgradeHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("Id"));

                    b.Property<string>("BuildVersion")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<DateTime>("FirstStartTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("InfoVersion")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<DateTime>("LastStartTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<DateTime?>("LastStopTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("ProductVersion")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.ToTable("upgradehistory", (string)null);
                });

            // User rows must reference a color palette through the required ColorPaletteId. The
            // table name "user" is a reserved word in PostgreSQL, so hand-written SQL must quote
            // it; an unquoted user evaluates to the current database role.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("Id"));

                    b.Property<int>("ColorPaletteId")
                        .HasColumnType("integer");

                    b.Property<string>("LoginProvider")
                        .HasMaxLength(2048)
                        .HasColumnType("character varying(2048)");

                    b.Property<string>("LoginProviderDisplayName")
                        .HasMaxLength(2048)
                        .HasColumnType("character varying(2048)");

                    b.Property<string>("LoginProviderKey")
                        .HasMaxLength(2048)
                        .HasColumnType("character varying(2048)");

                    // PasswordHash and SecurityStamp are optional, bounded strings; users who sign
                    // in through the LoginProvider columns may leave them NULL.
                    b.Property<string>("PasswordHash")
                        .HasMaxLength(512)
                        .HasColumnType("character varying(512)");

                    b.Property<bool>("RefreshRoles")
                        .HasColumnType("boolean");

                    b.Property<string>("SecurityStamp")
                        .HasMaxLength(64)
                        .HasColumnType("character varying(64)");

                    b.Property<bool>("ShowDataMigrationCompletedNotification")
                        .HasColumnType("boolean");

                    b.Property<string>("Username")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    b.HasKey("Id");

                    b.HasIndex("ColorPaletteId");

                    b.ToTable("user", (string)null);
                });

            // UserInRole links users and roles with its own identity key; both foreign keys are
            // required and each has a non-unique index.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.UserInRole", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("Id"));

                    b.Property<int>("RoleId")
                        .HasColumnType("integer");

                    b.Property<int>("UserId")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("RoleId");

                    b.HasIndex("UserId");

                    b.ToTable("userinrole", (string)null);
                });

            // VizQLSessionSummary shares its key with VizQLSession: Id is not generated and
            // doubles as the foreign key, so a summary's Id equals its session's Id.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.VizQLSessionSummary", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<DateTime?>("LatestRequestStartTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    // The duration columns are unconstrained numeric, so they keep every digit the
                    // decimal values carry, with no fixed scale.
                    b.Property<decimal>("LongestRequestDuration")
                        .HasColumnType("numeric");

                    b.Property<long>("RequestCount")
                        .HasColumnType("bigint");

                    b.Property<decimal>("RequestDurationSum")
                        .HasColumnType("numeric");

                    b.Property<decimal>("SessionDuration")
                        .HasColumnType("numeric");

                    b.Property<DateTime?>("StartTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("TableauUserDomain")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)")
                        .HasColumnName("TableauUserDomain");

                    b.Property<string>("TableauUsername")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)")
                        .HasColumnName("TableauUsername");

                    b.Property<DateTime>("UpdatedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp with time zone");

                    b.Property<byte>("WorstInitialLoadCategory")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.ToTable("vizqlsessionsummary", (string)null);
                });

            // Result shape for a statistics query, with no key declared in this block; its table
            // name is given only through ToTable.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Queries.Results.DataQueryExecutionStatsQueryResult", b =>
                {
                    b.Property<long>("ExecutionCount")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("FirstExecutionStartTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<DateTime>("LastExecutionEndTimestampUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<long>("MaxDuration")
                        .HasColumnType("bigint");

                    b.Property<long>("MaxDurationExecutionId")
                        .HasColumnType("bigint");

                    b.Property<long>("MaxResultCount")
                        .HasColumnType("bigint");

                    b.Property<long>("MaxResultCountExecutionId")
                        .HasColumnType("bigint");

                    b.ToTable("dataqueryexecutionstatsqueryresult", (string)null);
                });

            // QueryAggregates maps to table queryaggregations with lower-case column names id,
            // avgduration and avgrowcount, which raw SQL can name unquoted, unlike the mixed-case
            // columns elsewhere.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Queries.Results.QueryAggregates", b =>
                {
                    // HasColumnName("id") maps property Id to a lower-case column while keeping
                    // the identity strategy added just below.
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasColumnName("id");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<long>("Id"));

                    // double precision is a binary floating-point type, so averages read back may
                    // differ in the last digits from exact decimal arithmetic.
                    b.Property<double>("AvgDuration")
                        .HasColumnType("double precision")
                        .HasColumnName("avgduration");

                    b.Property<long>("AvgRowCount")
                        .HasColumnType("bigint")
                        .HasColumnName("avgrowcount");

                    b.HasKey("Id");

                    b.ToTable("queryaggregations", (string)null);
                });

            // Another result shape with no key declared here, mapped to
            // vizqlsessionstatsbysessionidquerytype.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Queries.Results.VizQLSessionStatsBySessionIdQueryType", b =>
                {
                    b.Property<double>("AvgDuration")
                        .HasColumnType("double precision");

                    b.Property<string>("Category")
                        .HasColumnType("text");

                    // MaxDuration is an int here, whereas the related Id column is a bigint.
                    b.Property<int>("MaxDuration")
                        .HasColumnType("integer");

                    b.Property<long>("MaxDurationId")
                        .HasColumnType("bigint");

                    b.ToTable("vizqlsessionstatsbysessionidquerytype", (string)null);
                });

            // Result shape with nullable totals and maxima, so an empty input can produce NULLs
            // there, while TotalSessions is NOT NULL.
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

                    b.ToTable("vizqlsessionstatsresult", (string)null);
                });

            // Second pass: relationships, each declared on the entity that holds the foreign key.
            // Agent to Server is one-to-one. WithOne names the inverse Agent navigation on Server,
            // and HasForeignKey names the dependent type explicitly, because in a one-to-one
            // either side could hold the key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // NoAction creates a database foreign key with NO ACTION. Deleting a server
                    // that an agent still references is rejected, so the agent must be removed
                    // first. IsRequired keeps ServerId NOT NULL.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithOne("Agent")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("Server");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    // Many swatches per palette, reachable from the palette through ColorSwatches.
                    // NoAction means a palette with swatches cannot be deleted until they are
                    // gone.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany("ColorSwatches")
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("ColorPalette");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    // Required link to TableauContainer with no inverse collection. Deleting a
                    // container that still has aggregates is rejected by the database.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauContainer", "Container")
                        .WithMany()
                        .HasForeignKey("ContainerId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("Container");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    // Three optional links with no OnDelete given, so EF Core's default for
                    // optional relationships applies. When a tracked principal is deleted, tracked
                    // incidents get the foreign key set to NULL, and the database constraint
                    // itself does not cascade.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");

                    b.Navigation("Server");

                    b.Navigation("ServerEnvironment");

                    b.Navigation("TableauProcess");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.MessageQueueBootstrapToken", b =>
                {
                    // A token requires its environment. NoAction blocks deleting an environment
                    // that still has tokens.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("ServerEnvironment");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    // Each server requires one environment and is listed in that environment's
                    // Servers collection; environments with servers cannot be deleted first.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany("Servers")
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("ServerEnvironment");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerHealthAggregation", b =>
                {
                    // Health aggregation rows require an environment; there is no collection back
                    // from ServerEnvironment.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("ServerEnvironment");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
                {
                    // Both links of the extract-failure context are required and NoAction. An
                    // ExtractRefresh or Incident that still has context rows cannot be deleted.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", "ExtractRefresh")
                        .WithMany()
                        .HasForeignKey("ExtractRefreshId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    // WithMany("ExtractFailureContexts") puts these rows in the incident's
                    // collection, so loading an incident with that navigation brings them along.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("ExtractFailureContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("ExtractRefresh");

                    b.Navigation("Incident");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    // Optional link to a data source, with the default optional delete behavior
                    // and no inverse collection.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauDataSource", "DataSource")
                        .WithMany()
                        .HasForeignKey("DataSourceId");

                    // One-to-one with TableauBackgroundJob: WithOne("ExtractRefresh") plus the
                    // unique index on JobId allow at most one refresh per job, and a job with a
                    // refresh cannot be deleted first.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauBackgroundJob", "Job")
                        .WithOne("ExtractRefresh")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", "JobId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    // Optional link to a workbook, indexed by the WorkbookId index declared in the
                    // first pass.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany()
                        .HasForeignKey("WorkbookId");

                    b.Navigation("DataSource");

                    b.Navigation("Job");

                    b.Navigation("Workbook");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    // The environment is the one required link of a gateway request; the others
                    // below are optional.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.NoAction)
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

                    // Requests appear in the session's Requests collection, keyed by the bigint
                    // VizQLSession.Id rather than the session's string identifier.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                        .WithMany("Requests")
                        .HasForeignKey("VizQLSessionId");

                    b.Navigation("Environment");

                    b.Navigation("InitialLoadRequestBaseline");

                    b.Navigation("TableauProcess");

                    b.Navigation("TableauSite");

                    b.Navigation("TableauView");

                    b.Navigation("VizQLSession");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.HyperQueryExecution", b =>
                {
                    // GatewayRequest and TableauBackgroundJob are optional here, and a query
                    // execution can exist with neither.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", "GatewayRequest")
                        .WithMany()
                        .HasForeignKey("GatewayRequestId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauBackgroundJob", "TableauBackgroundJob")
                        .WithMany()
                        .HasForeignKey("TableauBackgroundJobId");

                    // TableauProcess is required for a hyper query execution and uses NoAction, so
                    // a process referenced by executions cannot be deleted.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                        .WithMany()
                        .HasForeignKey("VizQLSessionId");

                    b.Navigation("GatewayRequest");

                    b.Navigation("TableauBackgroundJob");

                    b.Navigation("TableauProcess");

                    b.Navigation("VizQLSession");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.HyperSpoolingIncidentContext", b =>
                {
                    // Both links are required and NoAction. WithMany("HyperSpoolingContexts") adds
                    // these rows to the incident's collection.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.HyperQueryExecution", "HyperQueryExecution")
                        .WithMany()
                        .HasForeignKey("HyperQueryExecutionId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("HyperSpoolingContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("HyperQueryExecution");

                    b.Navigation("Incident");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.InitialLoadRequestBaseline", b =>
                {
                    // A baseline requires its view and appears in the view's Baselines collection;
                    // a view with baselines cannot be deleted first.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "TableauView")
                        .WithMany("Baselines")
                        .HasForeignKey("TableauViewId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("TableauView");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    // PerformanceValue requires its server, with NoAction, and optionally names an
                    // adapter and a process.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", "ServerNetworkAdapter")
                        .WithMany()
                        .HasForeignKey("ServerNetworkAdapterId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");

                    b.Navigation("Server");

                    b.Navigation("ServerNetworkAdapter");

                    b.Navigation("TableauProcess");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ProcessDownIncidentContext", b =>
                {
                    // Both links are required and NoAction. Unlike the four context types
                    // collected on Incident, WithMany() here adds no collection to Incident, so
                    // these rows are reached by querying this table by IncidentId.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany()
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    // The link to TableauProcessStatusHistory uses its Guid key. A status-history
                    // row referenced here cannot be deleted while the context row exists.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcessStatusHistory", "TableauProcessStatusHistory")
                        .WithMany()
                        .HasForeignKey("TableauProcessStatusHistoryId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("Incident");

                    b.Navigation("TableauProcessStatusHistory");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    // CPUs require their specs row and appear in its Cpus collection.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("Cpus")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("SystemSpecs");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    // Adapters require their specs row and appear in NetworkAdapters; an adapter
                    // referenced by performance values also blocks deletion through that optional
                    // link.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("NetworkAdapters")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("SystemSpecs");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    // Specs rows require a server with no inverse collection, so one server can
                    // have several specs rows.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("Server");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
                {
                    // Both links are required. WithMany("SlowQueryContexts") collects these rows
                    // on the incident.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("SlowQueryContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", "TableauDataQueryExecution")
                        .WithMany()
                        .HasForeignKey("TableauDataQueryExecutionId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("Incident");

                    b.Navigation("TableauDataQueryExecution");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowViewIncidentContext", b =>
                {
                    // Both links are required. WithMany("SlowViewContexts") collects these rows on
                    // the incident, and a GatewayRequest referenced here cannot be deleted first.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", "GatewayRequest")
                        .WithMany()
                        .HasForeignKey("GatewayRequestId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("SlowViewContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("GatewayRequest");

                    b.Navigation("Incident");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauBackgroundJob", b =>
                {
                    // A background job requires its environment; the other five links are optional
                    // and use the default optional delete behavior.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauScheduleHistory", "ScheduleHistory")
                        .WithMany()
                        .HasForeignKey("ScheduleHistoryId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany()
                        .HasForeignKey("SiteId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauTaskHistory", "TaskHistory")
                        .WithMany()
                        .HasForeignKey("TaskHistoryId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauTask", "Task")
                        .WithMany()
                        .HasForeignKey("TaskId");

                    b.Navigation("Environment");

                    b.Navigation("ScheduleHistory");

                    b.Navigation("Site");

                    b.Navigation("TableauProcess");

                    b.Navigation("Task");

                    b.Navigation("TaskHistory");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    // A data query requires its environment, with NoAction.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("Environment");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
                {
                    // Executions appear in the gateway request's DataQueryExecutions collection;
                    // the link is optional, so an execution may have no request.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", "GatewayRequest")
                        .WithMany("DataQueryExecutions")
                        .HasForeignKey("GatewayRequestId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", "Query")
                        .WithMany()
                        .HasForeignKey("QueryId");

                    // Server is required and NoAction, so a server with recorded executions cannot
                    // be deleted first.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                        .WithMany()
                        .HasForeignKey("VizQLSessionId");

                    b.Navigation("GatewayRequest");

                    b.Navigation("Query");

                    b.Navigation("Server");

                    b.Navigation("VizQLSession");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuerySummary", b =>
                {
                    // Shared-key one-to-one: the summary's own Id is the foreign key to
                    // TableauDataQuery. The null navigation means the summary has no property
                    // pointing back, while the query reaches it through Summary.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", null)
                        .WithOne("Summary")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuerySummary", "Id")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauSchedule", b =>
                {
                    // A schedule requires its environment.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("Environment");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauScheduleHistory", b =>
                {
                    // History rows require their schedule and appear in its History collection.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauSchedule", "Schedule")
                        .WithMany("History")
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("Schedule");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauTask", b =>
                {
                    // Data source, site and workbook are optional for a task; only the environment
                    // is required.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauDataSource", "DataSource")
                        .WithMany()
                        .HasForeignKey("DataSourceId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany()
                        .HasForeignKey("SiteId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany()
                        .HasForeignKey("WorkbookId");

                    b.Navigation("DataSource");

                    b.Navigation("Environment");

                    b.Navigation("Site");

                    b.Navigation("Workbook");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauTaskHistory", b =>
                {
                    // Task history requires both a schedule and a task; it is collected only on
                    // the task side, through History.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauSchedule", "Schedule")
                        .WithMany()
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauTask", "Task")
                        .WithMany("History")
                        .HasForeignKey("TaskId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("Schedule");

                    b.Navigation("Task");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempBeginQuery", b =>
                {
                    // Temporary begin-query rows require a server, with NoAction.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("Server");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    // RunningIncident is optional. Deleting a tracked incident sets this foreign
                    // key to NULL on tracked trigger-state rows, under the default optional
                    // behavior.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "RunningIncident")
                        .WithMany()
                        .HasForeignKey("RunningIncidentId");

                    b.Navigation("RunningIncident");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    // Protocol-construct rows require a server.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("Server");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
                {
                    // The environment is required and the view optional for temporary request
                    // views.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "TableauView")
                        .WithMany()
                        .HasForeignKey("TableauViewId");

                    b.Navigation("ServerEnvironment");

                    b.Navigation("TableauView");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
                    // A session requires its environment; the initial view, parent session and
                    // process are optional.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "InitialTableauView")
                        .WithMany()
                        .HasForeignKey("InitialTableauViewId");

                    // The self-reference to ParentVizQLSession uses WithMany() with no children
                    // collection, so a parent's child sessions are found by querying
                    // ParentVizQLSessionId.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "ParentVizQLSession")
                        .WithMany()
                        .HasForeignKey("ParentVizQLSessionId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");

                    b.Navigation("Environment");

                    b.Navigation("InitialTableauView");

                    b.Navigation("ParentVizQLSession");

                    b.Navigation("TableauProcess");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.SlackSettings", b =>
                {
                    // The environment link is optional, with no inverse collection on
                    // ServerEnvironment.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId");

                    b.Navigation("ServerEnvironment");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauContainer", b =>
                {
                    // Self-reference with the Children collection: a container's subcontainers are
                    // loaded through that navigation. Because the link is optional, a parent can
                    // be removed only after its children are detached or removed, since the
                    // database does not cascade.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauContainer", "ParentContainer")
                        .WithMany("Children")
                        .HasForeignKey("ParentContainerId");

                    // A container requires its site and appears in the site's Containers
                    // collection.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Containers")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("ParentContainer");

                    b.Navigation("Site");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    // A data source may sit in a container, with no collection on the container
                    // side, and must belong to a site, appearing in its DataSources collection.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauContainer", "Container")
                        .WithMany()
                        .HasForeignKey("ContainerId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "TableauSite")
                        .WithMany("DataSources")
                        .HasForeignKey("TableauSiteId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("Container");

                    b.Navigation("TableauSite");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
                {
                    // A domain requires its environment.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("Environment");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    // Processes require a server and are collected in AllTableauProcesses;
                    // ServerId is also the first column of their unique triple.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("AllTableauProcesses")
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("Server");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessCurrentStatus", b =>
                {
                    // ServerId is both the first part of the composite key and the foreign key to
                    // Server, so a current-status row can never point at a missing server.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("TableauProcessCurrentStatuses")
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("Server");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    // Process history requires its TableauProcess through ProcessId, not through
                    // PID.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "Process")
                        .WithMany()
                        .HasForeignKey("ProcessId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("Process");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessStatusHistory", b =>
                {
                    // Status history requires a server. Incidents link to it through
                    // ProcessDownIncidentContext, which blocks deleting referenced rows.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("Server");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    // A site requires its environment and is collected in that environment's
                    // Sites.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany("Sites")
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("Environment");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    // A view requires its workbook and is collected in Views.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("Views")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("Workbook");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauViewSummary", b =>
                {
                    // Shared-key one-to-one: the view summary's Id is the foreign key, and the
                    // view reaches it through Summary.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", null)
                        .WithOne("Summary")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.TableauViewSummary", "Id")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
                {
                    // A workbook may belong to a container and is listed in that container's
                    // Workbooks. It must belong to a site and is listed in the site's Workbooks.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauContainer", "Container")
                        .WithMany("Workbooks")
                        .HasForeignKey("ContainerId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Workbooks")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("Container");

                    b.Navigation("Site");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    // A user requires a palette with NoAction, so a palette still assigned to any
                    // user cannot be deleted.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("ColorPalette");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.UserInRole", b =>
                {
                    // Both links of UserInRole are required; a role or user still linked cannot be
                    // deleted first.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Role", "Role")
                        .WithMany()
                        .HasForeignKey("RoleId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("Role");

                    b.Navigation("User");
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.VizQLSessionSummary", b =>
                {
                    // Shared-key one-to-one: the session summary's Id is the foreign key, reached
                    // from the session through Summary.
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", null)
                        .WithOne("Summary")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.VizQLSessionSummary", "Id")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();
                });

            // Third pass: principal-side navigations whose inverses were declared above, so EF
            // Core binds both ends of each relationship.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
                {
                    b.Navigation("ColorSwatches");
                });

            // The four incident context collections. ProcessDownIncidentContext has no collection
            // here, matching its WithMany() with no name.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Navigation("ExtractFailureContexts");

                    b.Navigation("HyperSpoolingContexts");

                    b.Navigation("SlowQueryContexts");

                    b.Navigation("SlowViewContexts");
                });

            // Agent is a single reference, the one-to-one inverse, while AllTableauProcesses and
            // TableauProcessCurrentStatuses are collections.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.Navigation("Agent");

                    b.Navigation("AllTableauProcesses");

                    b.Navigation("TableauProcessCurrentStatuses");
                });

            // Servers and Sites are the environment's two collections in this model.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
                {
                    b.Navigation("Servers");

                    b.Navigation("Sites");
                });

            // Data-query executions attached to a request through the optional GatewayRequestId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.Navigation("DataQueryExecutions");
                });

            // CPUs and adapters grouped under one specs row.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.Navigation("Cpus");

                    b.Navigation("NetworkAdapters");
                });

            // The single-reference inverse of the one-to-one ExtractRefresh to job link.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauBackgroundJob", b =>
                {
                    b.Navigation("ExtractRefresh");
                });

            // The query's reference to its shared-key summary.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.Navigation("Summary");
                });

            // The schedule's history rows; task history rows that name the schedule are not part
            // of this collection.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauSchedule", b =>
                {
                    b.Navigation("History");
                });

            // The task's history rows, the inverse of the TaskId link.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauTask", b =>
                {
                    b.Navigation("History");
                });

            // The session's gateway requests and its shared-key summary; child sessions have no
            // collection here.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
                    b.Navigation("Requests");

                    b.Navigation("Summary");
                });

            // Child containers and the workbooks placed directly in this container.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauContainer", b =>
                {
                    b.Navigation("Children");

                    b.Navigation("Workbooks");
                });

            // The site's containers, data sources and workbooks, each bound to its required SiteId
            // or TableauSiteId foreign key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.Navigation("Containers");

                    b.Navigation("DataSources");

                    b.Navigation("Workbooks");
                });

            // The view's baselines and its shared-key summary.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.Navigation("Baselines");

                    b.Navigation("Summary");
                });

            // The workbook's views, the inverse of the required WorkbookId link.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
                {
                    b.Navigation("Views");
                });
#pragma warning restore 612, 618
        }
    }
}
