/*
 * Moves the incident schema from lookup tables to inline columns, and adds a
 * slowviewincidentcontext table that links an incident to a gateway request. In the old design
 * each incident row pointed at an incidenttype row and an incidenttrigger row; in the new one it
 * holds a type byte and free-text description, message and trigger columns. Up removes the old
 * foreign keys, indexes and columns on incident, drops the four old tables starting with the most
 * dependent, then creates the new table, columns and indexes. Down mirrors those steps, and the
 * foreign keys come back only after placeholder parent rows are seeded. BuildTargetModel is the
 * model snapshot left after Up; values in dropped columns and tables are not carried across in
 * either direction.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Ties the migration to the Postgres context, so tooling applies it only through that context.
    /// EF Core orders migrations by the id string in the Migration attribute, so that id fixes
    /// where this step runs relative to the others.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20160819160454_Add_SlowViewIncidentContext")]
    public class Add_SlowViewIncidentContext : Migration
    {
        /// <summary>
        /// Every call below becomes one schema operation, and they run in the order written. The
        /// order matters because Postgres refuses to drop a table while another table's foreign key
        /// still references it.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The two incident foreign keys are removed first because they reference incidenttype
            // and incidenttrigger, which are dropped further down. While these constraints exist,
            // those DropTable steps would fail.
            migrationBuilder.DropForeignKey(
                name: "FK_incident_incidenttype_IncidentTypeKey",
                table: "incident");

            // This constraint points at incidenttrigger. It must be gone before that table is
            // dropped, or the drop is rejected.
            migrationBuilder.DropForeignKey(
                name: "FK_incident_incidenttrigger_TriggerId",
                table: "incident");

            // The indexes on the two key columns served only the foreign keys and lookups that are
            // being removed. They are dropped explicitly, in step with the constraints, before
            // their columns go.
            migrationBuilder.DropIndex(
                name: "IX_incident_IncidentTypeKey",
                table: "incident");

            migrationBuilder.DropIndex(
                name: "IX_incident_TriggerId",
                table: "incident");

            // Dropping IncidentTypeKey removes each incident's link to its type row. Nothing
            // copies that link into the IncidentType column added later, so every existing
            // incident ends up with that column's default instead.
            migrationBuilder.DropColumn(
                name: "IncidentTypeKey",
                table: "incident");

            // MessageTemplate text is discarded, not moved into the new Message column.
            // Carried-over incidents therefore read null for Message until something writes it.
            migrationBuilder.DropColumn(
                name: "MessageTemplate",
                table: "incident");

            // Summary is likewise discarded; the new Description column starts as null for every
            // existing row.
            migrationBuilder.DropColumn(
                name: "Summary",
                table: "incident");

            // TriggerId goes last among the columns. Its constraint and index were already removed
            // above, so nothing on incident still depends on it.
            migrationBuilder.DropColumn(
                name: "TriggerId",
                table: "incident");

            // incidentsubscription holds a foreign key to incidenttype, as the rebuild in Down
            // shows. Dropping it first keeps the later incidenttype drop from being refused.
            migrationBuilder.DropTable(
                name: "incidentsubscription");

            // incidenttrigger also references incidenttype, so it must be dropped before that
            // table as well.
            migrationBuilder.DropTable(
                name: "incidenttrigger");

            // incidenttype references incidenttypegroup through GroupKey. With its own dependents
            // gone it can be dropped now, and the group table must wait until after it.
            migrationBuilder.DropTable(
                name: "incidenttype");

            // Nothing references the group table any more, so it can be dropped last.
            migrationBuilder.DropTable(
                name: "incidenttypegroup");

            // Each row links one incident to one gateway request. Both link columns are non-null
            // bigints, so a row can only exist while both parents exist. The serial Id lets the
            // database number rows on insert.
            migrationBuilder.CreateTable(
                name: "slowviewincidentcontext",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    GatewayRequestId = table.Column<long>(nullable: false),
                    IncidentId = table.Column<long>(nullable: false)
                },
                constraints: table =>
                {
                    // The primary key is the surrogate Id, not the incident id. Uniqueness per
                    // incident is enforced separately by the index created at the end of Up.
                    table.PrimaryKey("PK_slowviewincidentcontext", x => x.Id);
                    // With cascade, deleting a gateway request also deletes every context row
                    // pointing at it. The incident those rows referred to stays in place.
                    table.ForeignKey(
                        name: "FK_slowviewincidentcontext_gatewayrequest_GatewayRequestId",
                        column: x => x.GatewayRequestId,
                        principalTable: "gatewayrequest",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Deleting an incident removes its context row too. The incident table still
                    // exists at this point, because Up only reshaped its columns, so this
                    // constraint can be created here.
                    table.ForeignKey(
                        name: "FK_slowviewincidentcontext_incident_IncidentId",
                        column: x => x.IncidentId,
                        principalTable: "incident",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Description is nullable with a 512-character limit, which Npgsql maps to a bounded
            // varchar. All rows carried over start as null.
            migrationBuilder.AddColumn<string>(
                name: "Description",
                table: "incident",
                maxLength: 512,
                nullable: true);

            // IncidentType is a non-null byte, so existing incidents need a value. The default
            // fills it, and every carried-over row reads as IncidentType.Unknown until it is
            // rewritten.
            migrationBuilder.AddColumn<byte>(
                name: "IncidentType",
                table: "incident",
                nullable: false,
                defaultValue: IncidentType.Unknown);

            // Message has no length limit, unlike Description and Trigger, so it maps to unbounded
            // text. It is nullable, and existing rows get null.
            migrationBuilder.AddColumn<string>(
                name: "Message",
                table: "incident",
                nullable: true);

            // Trigger replaces the integer TriggerId reference with free text of at most 512
            // characters. It links to no table, so any string within that length is accepted.
            migrationBuilder.AddColumn<string>(
                name: "Trigger",
                table: "incident",
                maxLength: 512,
                nullable: true);

            // This index is not unique, so one gateway request may be linked from the context rows
            // of several incidents. It also backs the cascade from gatewayrequest.
            migrationBuilder.CreateIndex(
                name: "IX_slowviewincidentcontext_GatewayRequestId",
                table: "slowviewincidentcontext",
                column: "GatewayRequestId");

            // This unique index allows at most one context row per incident. For example,
            // inserting a second row with IncidentId 42 fails with a unique violation while the
            // first row exists.
            migrationBuilder.CreateIndex(
                name: "IX_slowviewincidentcontext_IncidentId",
                table: "slowviewincidentcontext",
                column: "IncidentId",
                unique: true);
        }

        /// <summary>
        /// Down rolls back to the lookup-table schema in mirror order: new objects are removed
        /// first, then the old tables, columns, indexes, seed rows and foreign keys come back. Only
        /// the old shape is restored; no values are recovered, because the values Up dropped are no
        /// longer in the database.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The four inline columns are dropped, along with anything written to them while the
            // Up schema was live.
            migrationBuilder.DropColumn(
                name: "Description",
                table: "incident");

            migrationBuilder.DropColumn(
                name: "IncidentType",
                table: "incident");

            migrationBuilder.DropColumn(
                name: "Message",
                table: "incident");

            migrationBuilder.DropColumn(
                name: "Trigger",
                table: "incident");

            // Dropping the table also drops its own primary key, foreign keys and indexes. For
            // that reason Down has no separate DropForeignKey or DropIndex calls for it.
            migrationBuilder.DropTable(
                name: "slowviewincidentcontext");

            // Tables are recreated parent first, the reverse of Up's drop order. The group table
            // has no foreign keys, so it must exist before incidenttype can reference it.
            migrationBuilder.CreateTable(
                name: "incidenttypegroup",
                columns: table => new
                {
                    Key = table.Column<string>(maxLength: 256, nullable: false),
                    Description = table.Column<string>(maxLength: 2048, nullable: true),
                    Name = table.Column<string>(maxLength: 512, nullable: false)
                },
                constraints: table =>
                {
                    // The primary key is a string of up to 256 characters. GroupKey in
                    // incidenttype uses the same length, so every key fits.
                    table.PrimaryKey("PK_incidenttypegroup", x => x.Key);
                });

            // incidenttype is created second because both incidentsubscription and incidenttrigger
            // reference its Key.
            migrationBuilder.CreateTable(
                name: "incidenttype",
                columns: table => new
                {
                    Key = table.Column<string>(maxLength: 256, nullable: false),
                    Description = table.Column<string>(maxLength: 2048, nullable: true),
                    GroupKey = table.Column<string>(maxLength: 256, nullable: false),
                    Name = table.Column<string>(maxLength: 512, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_incidenttype", x => x.Key);
                    // With cascade, deleting a group deletes its types. Through the later cascades
                    // it then deletes their subscriptions, their triggers and the incidents that
                    // point at those types or triggers.
                    table.ForeignKey(
                        name: "FK_incidenttype_incidenttypegroup_GroupKey",
                        column: x => x.GroupKey,
                        principalTable: "incidenttypegroup",
                        principalColumn: "Key",
                        onDelete: ReferentialAction.Cascade);
                });

            // Subscriptions also reference notificationtype and user, which this migration leaves
            // unchanged. Both tables appear in the target model below, so they exist when Down
            // runs.
            migrationBuilder.CreateTable(
                name: "incidentsubscription",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    IncidentTypeKey = table.Column<string>(maxLength: 256, nullable: false),
                    NotificationTypeKey = table.Column<string>(maxLength: 256, nullable: false),
                    UserId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    // The surrogate Id is the key, so no constraint stops the same user, type and
                    // notification combination from being stored more than once.
                    table.PrimaryKey("PK_incidentsubscription", x => x.Id);
                    // Deleting an incident type removes every subscription to it.
                    table.ForeignKey(
                        name: "FK_incidentsubscription_incidenttype_IncidentTypeKey",
                        column: x => x.IncidentTypeKey,
                        principalTable: "incidenttype",
                        principalColumn: "Key",
                        onDelete: ReferentialAction.Cascade);
                    // Deleting a notification type likewise removes the subscriptions that use it.
                    table.ForeignKey(
                        name: "FK_incidentsubscription_notificationtype_NotificationTypeKey",
                        column: x => x.NotificationTypeKey,
                        principalTable: "notificationtype",
                        principalColumn: "Key",
                        onDelete: ReferentialAction.Cascade);
                    // Deleting a user removes that user's subscriptions.
                    table.ForeignKey(
                        name: "FK_incidentsubscription_user_UserId",
                        column: x => x.UserId,
                        principalTable: "user",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // The trigger Id is an int serial, unlike the bigint ids elsewhere. The TriggerId
            // column re-added to incident is an int so the two types match.
            migrationBuilder.CreateTable(
                name: "incidenttrigger",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    IncidentTypeKey = table.Column<string>(maxLength: 256, nullable: false)
                },
                constraints: table =>
                {
                    // The primary key on the integer Id is what TriggerId on incident will
                    // reference once the foreign key is restored.
                    table.PrimaryKey("PK_incidenttrigger", x => x.Id);
                    // Each trigger belongs to one incident type, and deleting the type deletes its
                    // triggers.
                    table.ForeignKey(
                        name: "FK_incidenttrigger_incidenttype_IncidentTypeKey",
                        column: x => x.IncidentTypeKey,
                        principalTable: "incidenttype",
                        principalColumn: "Key",
                        onDelete: ReferentialAction.Cascade);
                });

            // IncidentTypeKey is non-null, so Postgres needs a default to fill the column for rows
            // already in incident. That same value must then exist as an incidenttype key before
            // the foreign key added at the end can be validated.
            migrationBuilder.AddColumn<string>(
                name: "IncidentTypeKey",
                table: "incident",
                maxLength: 256,
                nullable: false,
                defaultValue: "");

            // MessageTemplate returns as nullable, so restored rows hold null in it.
            migrationBuilder.AddColumn<string>(
                name: "MessageTemplate",
                table: "incident",
                nullable: true);

            // Summary returns as nullable and starts empty (null) on every existing row.
            migrationBuilder.AddColumn<string>(
                name: "Summary",
                table: "incident",
                nullable: true);

            // TriggerId is a non-null int, so the default fills existing rows. Serial sequences
            // start at 1, so no generated trigger id ever equals this default. That is why a
            // trigger with that id has to be inserted explicitly, which the seed SQL does.
            migrationBuilder.AddColumn<int>(
                name: "TriggerId",
                table: "incident",
                nullable: false,
                defaultValue: 0);

            // The incident key indexes are restored under their original names, matching the names
            // Up dropped. A later Up can then drop them by name again.
            migrationBuilder.CreateIndex(
                name: "IX_incident_IncidentTypeKey",
                table: "incident",
                column: "IncidentTypeKey");

            // This index backs the TriggerId foreign key that is restored below.
            migrationBuilder.CreateIndex(
                name: "IX_incident_TriggerId",
                table: "incident",
                column: "TriggerId");

            // These three subscription indexes back the foreign keys declared on
            // incidentsubscription.
            migrationBuilder.CreateIndex(
                name: "IX_incidentsubscription_IncidentTypeKey",
                table: "incidentsubscription",
                column: "IncidentTypeKey");

            // This index is on NotificationTypeKey; it backs the cascade from notificationtype.
            migrationBuilder.CreateIndex(
                name: "IX_incidentsubscription_NotificationTypeKey",
                table: "incidentsubscription",
                column: "NotificationTypeKey");

            // This index is on UserId; it backs the cascade from user.
            migrationBuilder.CreateIndex(
                name: "IX_incidentsubscription_UserId",
                table: "incidentsubscription",
                column: "UserId");

            // This index supports the trigger-to-type foreign key and its cascade.
            migrationBuilder.CreateIndex(
                name: "IX_incidenttrigger_IncidentTypeKey",
                table: "incidenttrigger",
                column: "IncidentTypeKey");

            // This index supports the type-to-group foreign key and its cascade.
            migrationBuilder.CreateIndex(
                name: "IX_incidenttype_GroupKey",
                table: "incidenttype",
                column: "GroupKey");

            // Existing incident rows got the empty type key and trigger id 0 above, which the
            // recreated tables do not hold yet, so a placeholder type and trigger are added for them.
            migrationBuilder.Sql(@"
INSERT INTO incidenttypegroup (""Key"", ""Name"") SELECT '', '' WHERE EXISTS (SELECT 1 FROM incident);
INSERT INTO incidenttype (""Key"", ""GroupKey"", ""Name"") SELECT '', '', '' WHERE EXISTS (SELECT 1 FROM incident);
INSERT INTO incidenttrigger (""Id"", ""IncidentTypeKey"") SELECT 0, '' WHERE EXISTS (SELECT 1 FROM incident);");

            // The foreign keys are added only after the seed SQL. Adding a constraint makes
            // Postgres check every existing incident row, and without the seeded parents that
            // check would fail and stop the rollback.
            migrationBuilder.AddForeignKey(
                name: "FK_incident_incidenttype_IncidentTypeKey",
                table: "incident",
                column: "IncidentTypeKey",
                principalTable: "incidenttype",
                principalColumn: "Key",
                onDelete: ReferentialAction.Cascade);

            // Because of the cascade, deleting the seeded placeholder trigger would delete every
            // incident restored with the default TriggerId.
            migrationBuilder.AddForeignKey(
                name: "FK_incident_incidenttrigger_TriggerId",
                table: "incident",
                column: "TriggerId",
                principalTable: "incidenttrigger",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }

        /// <summary>
        /// Declares the full model as it stands after Up, using entity names as strings rather than
        /// CLR types. EF Core tooling compares this snapshot with the live model when it scaffolds
        /// the next migration; the method changes nothing in the database. All entities are
        /// declared first with their properties, keys and indexes. A second pass then adds the
        /// relationships, so every type a HasOne names is already registered.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Records which tool version generated the snapshot. It is metadata and does not
            // become part of the schema.
            modelBuilder
                .HasAnnotation("ProductVersion", "1.0.0-rtm-21431");

            // The unique ServerId index matches the one-to-one relationship declared in the second
            // pass, so each server has at most one agent.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // ValueGeneratedOnAdd lets the database assign Id on insert, in the same way
                    // as the serial columns Up creates.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("IsConnected");

                    b.Property<Guid>("Key");

                    b.Property<DateTime>("LastCommunicationDateUtc");

                    // IsRequired makes the column non-null. The MaxLength annotation is how this
                    // snapshot records the length that becomes varchar(512).
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 512);

                    b.Property<DateTime>("RegisteredDateUtc");

                    b.Property<int>("ServerId");

                    // The URL column is required and allows up to 4000 characters.
                    b.Property<string>("Url")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 4000);

                    b.HasKey("Id");

                    b.HasIndex("ServerId")
                        .IsUnique();

                    b.ToTable("agent");
                });

            // The palette has only an optional name. Its swatches attach through
            // ColorSwatch.ColorPaletteId, and users reference palettes through
            // User.ColorPaletteId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name")
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    b.ToTable("colorpalette");
                });

            // Swatches belong to a palette through ColorPaletteId, which the second pass sets to
            // cascade. The color is stored as an int.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("Color");

                    b.Property<int>("ColorPaletteId");

                    // Index is a byte, so its values range from 0 to 255.
                    b.Property<byte>("Index");

                    b.HasKey("Id");

                    b.HasIndex("ColorPaletteId");

                    b.ToTable("colorswatch");
                });

            // This entity matches the incident table as Up leaves it: the type byte plus
            // Description, Message and Trigger, with no IncidentTypeKey or TriggerId. The snapshot
            // must agree with Up, or the next scaffolded migration would try to add or drop these
            // columns again.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime?>("ClosedDateUtc");

                    b.Property<string>("Description")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<DateTime?>("EndDateUtc");

                    // The snapshot records no default here; the default exists only on the column
                    // Up created. Inserts through EF send their own value for this property.
                    b.Property<byte>("IncidentType");

                    b.Property<string>("Message");

                    // Both parent links are nullable, so an incident may be tied to a server
                    // environment, a server, both or neither.
                    b.Property<int?>("ServerEnvironmentId");

                    b.Property<int?>("ServerId");

                    // Severity is stored as a byte, like IncidentType.
                    b.Property<byte>("Severity");

                    b.Property<DateTime>("StartDateUtc");

                    b.Property<string>("Trigger")
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.HasIndex("ServerId");

                    b.ToTable("incident");
                });

            // The string Key is the primary key that incidentsubscription referenced before Up,
            // and would reference again after Down.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.NotificationType", b =>
                {
                    b.Property<string>("Key")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("Description")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 256);

                    b.HasKey("Key");

                    b.ToTable("notificationtype");
                });

            // Roles have an optional name; users are linked to them through UserInRole.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Role", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name")
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    b.ToTable("role");
                });

            // ServerEnvironmentId is non-null, so every server belongs to exactly one environment.
            // The cascade set in the second pass removes a server with its environment.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<byte>("ColorPaletteIndex");

                    b.Property<byte>("CurrentTableauPlatform");

                    b.Property<string>("Description")
                        .HasAnnotation("MaxLength", 2048);

                    // HostName and Name are both required, each up to 512 characters.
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

            // Environments sit at the root of the server, site and monitoring data; several
            // cascades below begin here.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ApiUsername")
                        .HasAnnotation("MaxLength", 512);

                    // The version property maps to a column named without its Value suffix.
                    // Renaming either the property or the column requires keeping that
                    // HasColumnName mapping in step.
                    b.Property<decimal>("CurrentTableauVersionValue")
                        .HasColumnName("CurrentTableauVersion");

                    // The encrypted password is held as a byte array. Npgsql maps it to bytea,
                    // with no length limit.
                    b.Property<byte[]>("EncryptedApiPassword");

                    // GatewayUrl is required and allows up to 2048 characters.
                    b.Property<string>("GatewayUrl")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    b.ToTable("serverenvironment");
                });

            // Start and end timestamps are nullable, so a task row can exist before it starts or
            // finishes. TaskName is limited to 256 characters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime?>("EndTimestamp");

                    b.Property<string>("ErrorMessage");

                    b.Property<int>("ProcessIndex");

                    b.Property<int>("ServerId");

                    b.Property<DateTime?>("StartTimestamp");

                    b.Property<int>("Status");

                    b.Property<int>("TaskId");

                    b.Property<string>("TaskName")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<int>("TaskType");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("backgroundertask");
                });

            // TaskId is a long that matches BackgrounderTask's long key. Deleting a task removes
            // its refresh rows.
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

            // Gateway requests are the principal that slowviewincidentcontext references. The
            // server link is required; the site and view-request group links are optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("EndTimestamp");

                    // HttpMethod is required but limited to 8 characters, so longer method names
                    // would be rejected.
                    b.Property<string>("HttpMethod")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 8);

                    // Both IP address properties store raw bytes, in columns named without the
                    // Value suffix.
                    b.Property<byte[]>("IPAddressValue")
                        .HasColumnName("IPAddress");

                    b.Property<DateTime?>("NewestVizQLSessionTimestamp");

                    b.Property<int>("Port");

                    b.Property<long>("RequestContentLength");

                    b.Property<byte>("RequestType");

                    b.Property<int>("ResponseCode");

                    b.Property<long>("ResponseContentLength");

                    b.Property<int>("ServerId");

                    b.Property<DateTime>("StartTimestamp");

                    b.Property<string>("TableauRequestId")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<long?>("TableauSiteId");

                    b.Property<string>("TableauUsernameValue")
                        .HasColumnName("TableauUsername")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 4000);

                    // ViewRequestGroupId is nullable, so a request can exist outside any group.
                    // The group's Requests collection lists only the requests that carry its id.
                    b.Property<long?>("ViewRequestGroupId");

                    b.Property<byte>("ViewRequestType");

                    b.Property<short>("VizQLCommandType");

                    b.Property<byte[]>("XForwardedForIPAddressValue")
                        .HasColumnName("XForwardedForIPAddress");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.HasIndex("TableauSiteId");

                    b.HasIndex("ViewRequestGroupId");

                    b.ToTable("gatewayrequest");
                });

            // A performance value can reference a network adapter or a process; both ids are
            // nullable.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("CpuCoreNumber");

                    // Percentage and ScalarValue are both nullable decimals, so a row may carry
                    // either one, both or neither.
                    b.Property<decimal?>("Percentage");

                    b.Property<decimal?>("ScalarValue");

                    b.Property<int>("ServerId");

                    b.Property<int?>("ServerNetworkAdapterId");

                    b.Property<int?>("TableauProcessId");

                    b.Property<DateTime>("Timestamp");

                    b.Property<byte>("Type");

                    b.HasKey("Id");

                    b.HasIndex("ServerNetworkAdapterId");

                    b.HasIndex("TableauProcessId");

                    b.ToTable("performancevalue");
                });

            // CPU rows belong to a system-specs row through SystemSpecsId and are listed in its
            // Cpus collection.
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

            // Adapter rows hang off system specs like CPUs do. Performance values may point at
            // them through an optional link.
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

            // Each specs row belongs to one server. StartDate is nullable.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<long>("Ram");

                    b.Property<int>("ServerId");

                    b.Property<DateTime?>("StartDate");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("serversystemspecs");
                });

            // This entity mirrors the table Up creates. The unique IncidentId index and the plain
            // GatewayRequestId index must stay in step with the CreateIndex calls above, or the
            // next scaffolded migration will try to change them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowViewIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<long>("GatewayRequestId");

                    b.Property<long>("IncidentId");

                    b.HasKey("Id");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("IncidentId")
                        .IsUnique();

                    b.ToTable("slowviewincidentcontext");
                });

            // QueryText is required and unbounded. ConnectionId and GatewayRequestId are nullable,
            // so a query need not be tied to a connection or a gateway request.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<long?>("ConnectionId");

                    b.Property<string>("DataSourceAttributes")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("DataSourceName")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<DateTime>("EndTimestamp");

                    b.Property<long?>("GatewayRequestId");

                    b.Property<string>("ProtocolAttributes")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("QueryText")
                        .IsRequired();

                    b.Property<long>("ResultCount");

                    b.Property<int>("ServerId");

                    b.Property<DateTime>("StartTimestamp");

                    b.Property<string>("TableauRequestId")
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    b.HasIndex("ConnectionId");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("ServerId");

                    b.ToTable("tableaudataquery");
                });

            // This entity has an int key, unlike most monitoring entities, and a required server
            // link. All of its text fields are optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("DataSourceAttributes")
                        .HasAnnotation("MaxLength", 2048);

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

                    b.Property<DateTime>("StartTimestamp");

                    b.Property<string>("TableauRequestId")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<long?>("ThreadId");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tempprotocolconstruct");
                });

            // The username property maps to a column without the Value suffix, the same pattern
            // GatewayRequest uses.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("ServerId");

                    b.Property<string>("TableauRequestId")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<string>("TableauUsernameValue")
                        .HasColumnName("TableauUsername")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<DateTime>("Timestamp");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("temptableauusernametableaurequestid");
                });

            // This entity has no index and no relationship in the snapshot. ServerEnvironmentId
            // here is a plain int column.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempViewRequestSession", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("ServerEnvironmentId");

                    b.Property<string>("TableauRequestId")
                        .HasAnnotation("MaxLength", 512);

                    b.Property<DateTime>("Timestamp");

                    b.Property<string>("VizQLSessionId")
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    b.ToTable("tempviewrequestsession");
                });

            // The Hash column is limited to 32 characters. IsPopulated is a flag stored alongside
            // the optional view link.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ViewRequestGroup", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Hash")
                        .HasAnnotation("MaxLength", 32);

                    b.Property<bool>("IsPopulated");

                    b.Property<long?>("TableauViewId");

                    b.Property<string>("VizQLSessionId")
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    b.HasIndex("TableauViewId");

                    b.ToTable("viewrequestgroup");
                });

            // Each data connection belongs to one workbook, and the cascade below removes it
            // together with that workbook.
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

            // Project and site links are both optional. The site link carries no navigation on
            // this side, only the DataSources collection on the site.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ContentUrl")
                        .HasAnnotation("MaxLength", 4000);

                    b.Property<DateTime?>("CreatedAt");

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

                    b.Property<DateTime?>("UpdatedAt");

                    b.HasKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("TableauSiteId");

                    b.ToTable("tableaudatasource");
                });

            // Type is a short and Status is a byte. ServerId ties each process to a server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("IsVital");

                    b.Property<int>("Port");

                    b.Property<int>("ServerId");

                    b.Property<byte>("Status");

                    b.Property<short>("Type");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tableauprocess");
                });

            // StartArguments is given an explicit text column type instead of a length annotation.
            // ProcessId is a plain long with no relationship in this snapshot.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("EndStatusCode");

                    b.Property<DateTime?>("EndTimestamp");

                    b.Property<long>("PID");

                    b.Property<long>("ProcessId");

                    b.Property<string>("StartArguments")
                        .HasColumnType("text");

                    b.Property<string>("StartCommand")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<DateTime>("StartTimestamp");

                    b.HasKey("Id");

                    b.ToTable("tableauprocesshistory");
                });

            // Each project belongs to a site through the required SiteId.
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

            // EnvironmentId is required, so every site hangs under one server environment.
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

            // Each view belongs to a workbook through the required WorkbookId.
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

            // The site link is required, while the project link is optional. A workbook can
            // therefore exist without a project but not without a site.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ContentUrl")
                        .HasAnnotation("MaxLength", 4000);

                    b.Property<DateTime?>("CreatedAt");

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

                    b.Property<DateTime?>("UpdatedAt");

                    b.HasKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("SiteId");

                    b.ToTable("tableauworkbook");
                });

            // ColorPaletteId is a non-null int, so every user row must reference an existing
            // palette.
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

            // The join rows carry their own surrogate Id and reference one role and one user each.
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

            // For a one-to-one relationship, HasForeignKey names the dependent entity, because EF
            // cannot infer which side holds the key. Here Agent holds ServerId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithOne("Agent")
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a palette deletes its swatches.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany("ColorSwatches")
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // These optional links record no delete behavior. Unlike most links here they are not
            // set to cascade, so removing a server or environment does not by itself remove
            // incidents in this model.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId");
                });

            // Deleting an environment deletes its servers. Through the server cascades below it
            // also deletes their agents, processes, tasks and gateway requests.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany("Servers")
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // A background task is removed along with its server. Its extract refresh rows then
            // follow through the next cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", "Task")
                        .WithMany()
                        .HasForeignKey("TaskId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The cascade from server to gateway request chains on to slowviewincidentcontext.
            // Deleting a server therefore also removes the context rows for its requests.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "TableauSite")
                        .WithMany()
                        .HasForeignKey("TableauSiteId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ViewRequestGroup", "Group")
                        .WithMany("Requests")
                        .HasForeignKey("ViewRequestGroupId");
                });

            // Neither link on performance values sets a delete behavior, and both keys are
            // nullable.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", "ServerNetworkAdapter")
                        .WithMany()
                        .HasForeignKey("ServerNetworkAdapterId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                        .WithMany()
                        .HasForeignKey("TableauProcessId");
                });

            // CPUs cascade from system specs, which in turn cascade from servers.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("Cpus")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Network adapters are removed along with their system specs.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("NetworkAdapters")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // System specs are removed along with their server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // WithMany on both links means the model alone would allow many contexts per incident.
            // The one-per-incident limit comes only from the unique index.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowViewIncidentContext", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", "GatewayRequest")
                        .WithMany()
                        .HasForeignKey("GatewayRequestId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany()
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Only the server link cascades on data queries; the connection and gateway request
            // links are optional and set no delete behavior.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", "Connection")
                        .WithMany()
                        .HasForeignKey("ConnectionId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", "GatewayRequest")
                        .WithMany()
                        .HasForeignKey("GatewayRequestId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Rows of this entity are removed along with their server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // These rows are also removed along with their server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The view link is optional. No delete behavior is recorded for it, so groups are not
            // removed together with a view.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ViewRequestGroup", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "TableauView")
                        .WithMany()
                        .HasForeignKey("TableauViewId");
                });

            // Data connections are listed under the workbook's DataConnections collection and
            // removed along with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("DataConnections")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // HasOne names only the site type here because this side has no site navigation. The
            // DataSources collection on the site is the only navigation for this relationship.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "Project")
                        .WithMany()
                        .HasForeignKey("ProjectId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite")
                        .WithMany("DataSources")
                        .HasForeignKey("TableauSiteId");
                });

            // Processes appear in the server's TableauProcesses collection and are deleted along
            // with the server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("TableauProcesses")
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Projects cascade from sites, and sites cascade from environments, so deleting an
            // environment reaches its projects.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                        .WithMany("Projects")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting an environment deletes its sites. Those deletions then cascade to the
            // sites' projects and workbooks.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany("Sites")
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a workbook deletes its views.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                        .WithMany("Views")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The project link has no delete behavior, while the site link cascades. Removing a
            // site deletes its workbooks; removing a project is not set to cascade.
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

            // With cascade here, deleting a color palette also deletes every user whose
            // ColorPaletteId points at it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Join rows are deleted when either their role or their user is deleted.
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
