/*
 * Seeds two color palettes and their swatches, gives every existing server a palette index, gives
 * users with no palette the palette with Id 1, and then makes the user's palette reference
 * required. Up drops the user palette index and foreign key, runs one SQL batch of inserts and
 * updates, makes the column non-null with a default of 1, and recreates the index and key under
 * the same names. Down undoes the column change and the seed, using the same drop, change and
 * recreate order. BuildTargetModel records the full entity model as it stands once this migration
 * has been applied.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// The DbContext attribute binds this migration to PostgresMasterServiceDbContext, so it only
    /// runs when that context's migrations are applied. The Migration attribute's id is the key EF
    /// Core writes to its migrations history table, and it sets where this migration falls in the
    /// context's sequence.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20160706204558_ColorPalette_Seed")]
    public class ColorPalette_Seed : Migration
    {
        /// <summary>
        /// Steps run in a fixed order. Index and key are dropped, data is seeded and patched, the
        /// column is tightened, and then index and key come back. In the SQL batch, each server
        /// gets ColorPaletteIndex = (Id - 1) % 9. Id 1 gives 0, Id 9 gives 8, and Id 10 wraps back
        /// to 0, so positive Ids always land in 0 to 8. That range fits the byte property recorded
        /// for Server in the target model below.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The index is removed first, so ColorPaletteId has no index on it while its
            // nullability changes. The index is recreated under the same name once the column is
            // final.
            migrationBuilder.DropIndex("IX_user_ColorPaletteId",
                table: "user");

            // Dropping the foreign key here means the key is not in place while the SQL batch and
            // the column change run. AddForeignKey at the end restores it, and at that point every
            // user row already points at a seeded palette.
            migrationBuilder.DropForeignKey("FK_user_colorpalette_ColorPaletteId",
                table: "user");

            // The INSERTs give no column list, so each value goes into the table's columns by
            // position, with explicit Ids. Palettes 1 and 2 are inserted before the swatches. Each
            // swatch's third value is 1 or 2, so it names a palette that already exists, and its
            // fourth value counts 0 to 6 within that palette. Passing suppressTransaction false
            // keeps this batch inside the migration's transaction instead of running it on its
            // own.
            migrationBuilder.Sql(@"
INSERT INTO ""colorpalette"" VALUES (1, 'Default');
INSERT INTO ""colorpalette"" VALUES(2, 'Default Color Blind');
INSERT INTO ""colorswatch"" VALUES (1, 2207703, 1, 0);
INSERT INTO ""colorswatch"" VALUES (2, 225938, 1, 1);
INSERT INTO ""colorswatch"" VALUES (3, 7523815, 1, 2);
INSERT INTO ""colorswatch"" VALUES (4, 369359, 1, 3);
INSERT INTO ""colorswatch"" VALUES (5, 4636126, 1, 4);
INSERT INTO ""colorswatch"" VALUES (6, 8312526, 1, 5);
INSERT INTO ""colorswatch"" VALUES (7, 4683217, 1, 6);
INSERT INTO ""colorswatch"" VALUES (8, 3351176, 2, 0);
INSERT INTO ""colorswatch"" VALUES (9, 8921685, 2, 1);
INSERT INTO ""colorswatch"" VALUES (10, 8965358, 2, 2);
INSERT INTO ""colorswatch"" VALUES (11, 4500121, 2, 3);
INSERT INTO ""colorswatch"" VALUES (12, 1144627, 2, 4);
INSERT INTO ""colorswatch"" VALUES (13, 10066227, 2, 5);
INSERT INTO ""colorswatch"" VALUES (14, 14535799, 2, 6);

UPDATE ""server"" SET ""ColorPaletteIndex"" = newIndex
FROM(SELECT ""Id"", ((""Id"" - 1) % 9) as newIndex FROM ""server"") as nids
WHERE ""server"".""Id"" = nids.""Id"";

UPDATE ""user"" SET ""ColorPaletteId"" = 1 WHERE ""ColorPaletteId"" IS NULL;
                ",
suppressTransaction:false);

            // This becomes NOT NULL, and that only succeeds because the batch above has just
            // replaced every null ColorPaletteId with 1. Without that UPDATE, PostgreSQL would
            // reject the change on the first null row. The default of 1 gives later inserts that
            // omit the column palette 1, which the seed guarantees exists.
            migrationBuilder.AlterColumn<int>(
                name: "ColorPaletteId",
                table: "user",
                nullable: false,
                defaultValue: 1);

            // Recreated with the same name that was dropped at the start, so the schema matches
            // the User entry in the target model. That entry declares an index on ColorPaletteId.
            migrationBuilder.CreateIndex(
                name: "IX_user_ColorPaletteId",
                table: "user",
                column: "ColorPaletteId");

            // Re-adding the key now checks existing rows against colorpalette.Id. That check
            // passes because every user holds 1 after the batch. ReferentialAction.Restrict makes
            // the database refuse to delete a palette that any user row still references.
            migrationBuilder.AddForeignKey(
                name: "FK_user_colorpalette_ColorPaletteId",
                table: "user",
                column: "ColorPaletteId",
                principalTable: "colorpalette",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }

        /// <summary>
        /// Reverses Up. Index and key come off, the column becomes nullable again, all palette data
        /// is cleared, and then the index and key go back on. The server ColorPaletteIndex values
        /// written by Up are not touched here and remain as Up left them.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Removed first, matching Up, so the column change and data wipe below run with no
            // index on ColorPaletteId.
            migrationBuilder.DropIndex("IX_user_ColorPaletteId",
                table: "user");

            // The key must be gone before palette rows are deleted below, so that rows still
            // pointing at them do not block or fail the deletes.
            migrationBuilder.DropForeignKey("FK_user_colorpalette_ColorPaletteId",
                table: "user");

            // The column has to accept nulls again before the SQL below can set every user's
            // ColorPaletteId to null. Under the NOT NULL rule from Up, that UPDATE would fail.
            migrationBuilder.AlterColumn<int>(
                name: "ColorPaletteId",
                table: "user",
                nullable: true);

            // Every user's palette reference is cleared, and then both tables are emptied
            // entirely, not just the seeded rows. Any palettes or swatches added after Up are
            // removed too. Nulling the users first means no user row points at a missing palette
            // when the foreign key is recreated below.
            migrationBuilder.Sql(@"
                UPDATE ""user"" SET ""ColorPaletteId"" = null;
                DELETE FROM ""colorpalette"";
                DELETE FROM ""colorswatch"";
            ");

            // The index comes back with its original name, now over a column that is nullable and,
            // after the wipe, null in every row.
            migrationBuilder.CreateIndex(
                name: "IX_user_ColorPaletteId",
                table: "user",
                column: "ColorPaletteId");

            // Creating the key succeeds on the emptied tables because nulls are not checked
            // against colorpalette. Restrict again blocks deleting any palette that a user still
            // references.
            migrationBuilder.AddForeignKey(
                name: "FK_user_colorpalette_ColorPaletteId",
                table: "user",
                column: "ColorPaletteId",
                principalTable: "colorpalette",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }

        /// <summary>
        /// Declares the complete entity model this migration leaves behind, as string-named
        /// entities with their properties, keys, indexes, table names and relationships. EF Core
        /// uses it as the migration's target model. Changing entries here changes what the tooling
        /// believes the schema to be, not the database itself.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Records the EF Core tooling version the model snapshot was produced with, as an
            // annotation on the model rather than anything stored in the database.
            modelBuilder
                .HasAnnotation("ProductVersion", "1.0.0-rc2-20901");

            // The agent row belongs to a server through ServerId. The one-to-one link and the
            // cascade on delete are configured in the relationship section further down. Name is
            // required and capped at 512.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // Here, as for most entities below, ValueGeneratedOnAdd on the Id marks the
                    // key as database-generated, so inserts through the context leave it for the
                    // database to assign.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("IsConnected");

                    b.Property<Guid>("Key");

                    b.Property<DateTime>("LastCommunicationDateUtc");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 512);

                    b.Property<DateTime>("RegisteredDateUtc");

                    b.Property<int>("ServerId");

                    b.Property<string>("Url")
                        .IsRequired();

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("agent");
                });

            // Holds just an Id and an optional Name. Its two seeded rows, Id 1 and Id 2, are what
            // Up inserts and what the user default of 1 relies on.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name");

                    b.HasKey("Id");

                    b.ToTable("colorpalette");
                });

            // Each swatch stores its Color as an int and its position as a byte Index, and belongs
            // to one palette through ColorPaletteId. The seed in Up fills Index 0 to 6 for each of
            // the two palettes.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("Color");

                    b.Property<int>("ColorPaletteId");

                    // A byte keeps Index in 0 to 255 per swatch, well above the 0 to 6 positions
                    // written by the seed.
                    b.Property<byte>("Index");

                    b.HasKey("Id");

                    b.HasIndex("ColorPaletteId");

                    b.ToTable("colorswatch");
                });

            // An incident takes its type from IncidentTypeKey, a string that matches the 256 cap
            // of IncidentType.Key. It has a required TriggerId. ServerEnvironmentId and ServerId
            // are nullable, so an incident may be tied to neither.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    // The nullable ClosedDateUtc and EndDateUtc let an incident be stored before
                    // it ends or is closed. StartDateUtc, by contrast, is required.
                    b.Property<DateTime?>("ClosedDateUtc");

                    b.Property<DateTime?>("EndDateUtc");

                    b.Property<string>("IncidentTypeKey")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("MessageTemplate");

                    b.Property<int?>("ServerEnvironmentId");

                    b.Property<int?>("ServerId");

                    // Severity is kept as a single byte, so its stored range is 0 to 255.
                    b.Property<byte>("Severity");

                    b.Property<DateTime>("StartDateUtc");

                    b.Property<string>("Summary");

                    b.Property<int>("TriggerId");

                    b.HasKey("Id");

                    b.HasIndex("IncidentTypeKey");

                    b.HasIndex("ServerEnvironmentId");

                    b.HasIndex("ServerId");

                    b.HasIndex("TriggerId");

                    b.ToTable("incident");
                });

            // Links one user to one incident type and one notification type, all three through
            // required keys that each carry an index for lookups.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.IncidentSubscription", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("IncidentTypeKey")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("NotificationTypeKey")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 256);

                    b.Property<int>("UserId");

                    b.HasKey("Id");

                    b.HasIndex("IncidentTypeKey");

                    b.HasIndex("NotificationTypeKey");

                    b.HasIndex("UserId");

                    b.ToTable("incidentsubscription");
                });

            // A trigger names the incident type it raises, through the same 256-capped string key
            // used by incidents and subscriptions.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.IncidentTrigger", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("IncidentTypeKey")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 256);

                    b.HasKey("Id");

                    b.HasIndex("IncidentTypeKey");

                    b.ToTable("incidenttrigger");
                });

            // Keyed by a string rather than an int, so other tables refer to it by Key text.
            // GroupKey ties each type to a group and is required.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.IncidentType", b =>
                {
                    b.Property<string>("Key")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("Description")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("GroupKey")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 256);

                    // Incidents, subscriptions and triggers all point at this string key.
                    b.HasKey("Key");

                    b.HasIndex("GroupKey");

                    b.ToTable("incidenttype");
                });

            // Another string-keyed lookup, used as the parent of incident types through their
            // GroupKey.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.IncidentTypeGroup", b =>
                {
                    b.Property<string>("Key")
                        .HasAnnotation("MaxLength", 256);

                    b.Property<string>("Description")
                        .HasAnnotation("MaxLength", 2048);

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 256);

                    b.HasKey("Key");

                    b.ToTable("incidenttypegroup");
                });

            // String-keyed in the same way as incident types. Subscriptions reference it through
            // NotificationTypeKey.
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

            // Users are linked to roles only through the userinrole table further down, which
            // holds RoleId and UserId pairs.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Role", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name");

                    b.HasKey("Id");

                    b.ToTable("role");
                });

            // ColorPaletteIndex is the byte that Up fills with (Id - 1) % 9 for every existing
            // server. HostName and Name are required and capped at 512. ServerEnvironmentId places
            // each server in an environment.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<byte>("ColorPaletteIndex");

                    b.Property<byte>("CurrentTableauPlatform");

                    b.Property<string>("Description");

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

            // Stores API credentials as ApiUsername plus EncryptedApiPassword, a byte array rather
            // than text. GatewayUrl and Name are required.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ApiUsername");

                    // The property name ends in Value, but HasColumnName stores it under the
                    // shorter column name given here, so raw SQL must use that column name.
                    b.Property<decimal>("CurrentTableauVersionValue")
                        .HasColumnName("CurrentTableauVersion");

                    b.Property<byte[]>("EncryptedApiPassword");

                    b.Property<string>("GatewayUrl")
                        .IsRequired();

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 512);

                    b.HasKey("Id");

                    b.ToTable("serverenvironment");
                });

            // Records one task run per row against a server. Start and end timestamps are
            // nullable, so a row can exist before the task starts or finishes.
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

                    b.Property<string>("TaskName");

                    b.Property<int>("TaskType");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("backgroundertask");
                });

            // Logs one request per row with start and end times, method, URL, sizes and response
            // code. The optional site, user and view-group keys are filled only when those are
            // known.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("EndTimestamp");

                    // HttpMethod is required and capped at 8 characters.
                    b.Property<string>("HttpMethod")
                        .IsRequired()
                        .HasAnnotation("MaxLength", 8);

                    // This and XForwardedForIPAddressValue hold addresses as byte arrays, each
                    // stored under a column name without the Value suffix.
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

                    b.Property<string>("TableauRequestId");

                    b.Property<long?>("TableauSiteId");

                    b.Property<long?>("TableauUserId");

                    b.Property<string>("Url")
                        .IsRequired();

                    b.Property<long?>("ViewRequestGroupId");

                    b.Property<byte>("ViewRequestType");

                    b.Property<short>("VizQLCommandType");

                    b.Property<byte[]>("XForwardedForIPAddressValue")
                        .HasColumnName("XForwardedForIPAddress");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.HasIndex("TableauSiteId");

                    b.HasIndex("TableauUserId");

                    b.HasIndex("ViewRequestGroupId");

                    b.ToTable("gatewayrequest");
                });

            // A sample has a Timestamp and Type plus whichever of Percentage, ScalarValue,
            // CpuCoreNumber or ServerNetworkAdapterId applies, all of them nullable. Only the
            // adapter key is declared as a relationship here. ServerId carries no index or
            // relationship in this model.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("CpuCoreNumber");

                    b.Property<decimal?>("Percentage");

                    b.Property<decimal?>("ScalarValue");

                    b.Property<int>("ServerId");

                    b.Property<int?>("ServerNetworkAdapterId");

                    b.Property<DateTime>("Timestamp");

                    b.Property<byte>("Type");

                    b.HasKey("Id");

                    b.HasIndex("ServerNetworkAdapterId");

                    b.ToTable("performancevalue");
                });

            // All its descriptive fields are optional strings or nullable ints. Only ServerId is
            // required, and it is indexed.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ProtocolConstruct", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("DataSourceAttributes");

                    b.Property<string>("DataSourceName");

                    b.Property<int?>("ProcessId");

                    b.Property<string>("ProtocolAttributes");

                    b.Property<string>("ProtocolId");

                    b.Property<string>("RequestId");

                    b.Property<int>("ServerId");

                    b.Property<string>("SessionId");

                    b.Property<DateTime>("StartTimestamp");

                    b.Property<int?>("ThreadId");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("protocolconstruct");
                });

            // CPU details hang off a system-specs row through SystemSpecsId rather than off the
            // server directly.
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

            // Network adapters also hang off a system-specs row. Bandwidth is a long.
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

            // Links hardware specs to a server through ServerId. CPUs and network adapters in turn
            // reference this row.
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

            // QueryText is required. The query can optionally be tied to a data connection and a
            // gateway request, both through nullable longs. ServerId is required.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<long?>("ConnectionId");

                    b.Property<string>("DataSourceAttributes");

                    b.Property<string>("DataSourceName");

                    b.Property<DateTime>("EndTimestamp");

                    b.Property<long?>("GatewayRequestId");

                    b.Property<string>("ProtocolAttributes");

                    b.Property<string>("QueryText")
                        .IsRequired();

                    b.Property<string>("RequestId");

                    b.Property<long>("ResultCount");

                    b.Property<int>("ServerId");

                    b.Property<DateTime>("StartTimestamp");

                    b.HasKey("Id");

                    b.HasIndex("ConnectionId");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("ServerId");

                    b.ToTable("tableaudataquery");
                });

            // Pairs a request id string with a site-user reference and a server, with a Timestamp
            // on each row.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauUsernameTableauRequestId", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("RequestId");

                    b.Property<int>("ServerId");

                    b.Property<long>("TableauUserId");

                    b.Property<DateTime>("Timestamp");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.HasIndex("TableauUserId");

                    b.ToTable("tableauusernametableaurequestid");
                });

            // Has no index and no relationship in this model. ServerEnvironmentId here is a plain
            // int that the model does not declare as a foreign key.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempViewRequestSession", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("ServerEnvironmentId");

                    b.Property<string>("TableauRequestId");

                    b.Property<DateTime>("Timestamp");

                    b.Property<string>("VizQLSessionId");

                    b.HasKey("Id");

                    b.ToTable("tempviewrequestsession");
                });

            // Hash is capped at 32 characters. TableauViewId optionally links the group to a view.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ViewRequestGroup", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Hash")
                        .HasAnnotation("MaxLength", 32);

                    b.Property<bool>("IsPopulated");

                    b.Property<long?>("TableauViewId");

                    b.Property<string>("VizQLSessionId");

                    b.HasKey("Id");

                    b.HasIndex("TableauViewId");

                    b.ToTable("viewrequestgroup");
                });

            // Every connection belongs to one workbook through a required WorkbookId. IsDeleted
            // and IsPopulated are flags kept on the row.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("AttributesJson");

                    b.Property<string>("ConnectionTypeValue");

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name");

                    b.Property<long>("WorkbookId");

                    b.HasKey("Id");

                    b.HasIndex("WorkbookId");

                    b.ToTable("tableaudataconnection");
                });

            // Owner, project and site are all optional links, since each key is a nullable long.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ContentUrl");

                    b.Property<DateTime?>("CreatedAt");

                    b.Property<string>("DataSourceTypeValue");

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name");

                    b.Property<long?>("OwnerId");

                    b.Property<long?>("ProjectId");

                    b.Property<long?>("TableauDataSourceId");

                    b.Property<Guid?>("TableauDataSourceLuid");

                    b.Property<long?>("TableauSiteId");

                    b.Property<DateTime?>("UpdatedAt");

                    b.HasKey("Id");

                    b.HasIndex("OwnerId");

                    b.HasIndex("ProjectId");

                    b.HasIndex("TableauSiteId");

                    b.ToTable("tableaudatasource");
                });

            // Status is a byte and Type a short, so their stored ranges differ. ServerId is
            // required.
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

            // ProcessId is a plain int with no index or relationship in this model. PID is a long.
            // End fields are nullable until a run ends.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("EndStatusCode");

                    b.Property<DateTime?>("EndTimestamp");

                    b.Property<long>("PID");

                    b.Property<int>("ProcessId");

                    b.Property<string>("StartArguments");

                    b.Property<string>("StartCommand");

                    b.Property<DateTime>("StartTimestamp");

                    b.HasKey("Id");

                    b.ToTable("tableauprocesshistory");
                });

            // SiteId is required, so each project sits under a site. Hash is capped at 32
            // characters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Hash")
                        .HasAnnotation("MaxLength", 32);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name");

                    b.Property<long>("SiteId");

                    b.Property<long?>("TableauProjectId");

                    b.Property<Guid?>("TableauProjectLuid");

                    b.HasKey("Id");

                    b.HasIndex("SiteId");

                    b.ToTable("tableauproject");
                });

            // EnvironmentId is required and ties each site to a server environment. The external
            // id and luid are nullable.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ContentUrl");

                    b.Property<int>("EnvironmentId");

                    b.Property<string>("Hash")
                        .HasAnnotation("MaxLength", 32);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name");

                    b.Property<long?>("TableauSiteId");

                    b.Property<Guid?>("TableauSiteLuid");

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableausite");
                });

            // Joins a site and a user. TableauUserLuid is a non-nullable Guid.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSiteUser", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("IsPopulated");

                    b.Property<long?>("TableauLegacyUserId");

                    b.Property<long>("TableauSiteId");

                    b.Property<long>("TableauUserId");

                    // The 36 cap matches the length of a Guid's hyphenated text form.
                    b.Property<Guid>("TableauUserLuid")
                        .HasAnnotation("MaxLength", 36);

                    b.HasKey("Id");

                    b.HasIndex("TableauSiteId");

                    b.HasIndex("TableauUserId");

                    b.ToTable("tableausiteuser");
                });

            // Users belong to an environment through the required EnvironmentId. UsernameHash is
            // capped at 32 characters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauUser", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Domain");

                    b.Property<int>("EnvironmentId");

                    b.Property<string>("FullName");

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Username");

                    b.Property<string>("UsernameHash")
                        .HasAnnotation("MaxLength", 32);

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("tableauuser");
                });

            // Every view needs a workbook through the required WorkbookId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ContentUrl");

                    b.Property<string>("Hash")
                        .HasAnnotation("MaxLength", 32);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name");

                    b.Property<long?>("TableauViewId");

                    b.Property<Guid?>("TableauViewLuid");

                    b.Property<long>("WorkbookId");

                    b.HasKey("Id");

                    b.HasIndex("WorkbookId");

                    b.ToTable("tableauview");
                });

            // SiteId is required while OwnerId and ProjectId are optional. The relationships
            // further down reflect that split.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ContentUrl");

                    b.Property<DateTime?>("CreatedAt");

                    b.Property<string>("Hash")
                        .HasAnnotation("MaxLength", 32);

                    b.Property<bool>("IsDeleted");

                    b.Property<bool>("IsPopulated");

                    b.Property<string>("Name");

                    b.Property<long?>("OwnerId");

                    b.Property<long?>("ProjectId");

                    b.Property<long>("SiteId");

                    b.Property<long?>("TableauWorkbookId");

                    b.Property<Guid?>("TableauWorkbookLuid");

                    b.Property<DateTime?>("UpdatedAt");

                    b.HasKey("Id");

                    b.HasIndex("OwnerId");

                    b.HasIndex("ProjectId");

                    b.HasIndex("SiteId");

                    b.ToTable("tableauworkbook");
                });

            // ColorPaletteId is a non-nullable int here, which matches the NOT NULL column that Up
            // leaves behind.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("ColorPaletteId");

                    b.Property<string>("LoginProvider");

                    b.Property<string>("LoginProviderDisplayName");

                    b.Property<string>("LoginProviderKey");

                    b.Property<string>("PasswordHash");

                    b.Property<bool>("RefreshRoles");

                    b.Property<string>("Username");

                    b.HasKey("Id");

                    b.HasIndex("ColorPaletteId");

                    b.ToTable("user");
                });

            // Each row pairs one user with one role. Separate indexes on RoleId and UserId support
            // lookups from either side.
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

            // Relationships begin here, each declared on the dependent entity. WithOne makes
            // agent-to-server one-to-one, and Cascade removes a server's agent when the server is
            // deleted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server")
                        .WithOne()
                        .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a palette removes its swatches under this model's cascade rule.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The type and trigger links cascade on delete. The environment and server links are
            // optional, with no delete behavior set here, because their keys are nullable.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.IncidentType")
                        .WithMany()
                        .HasForeignKey("IncidentTypeKey")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server")
                        .WithMany()
                        .HasForeignKey("ServerId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.IncidentTrigger")
                        .WithMany()
                        .HasForeignKey("TriggerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // A subscription goes away with its incident type, its notification type or its user,
            // since all three links cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.IncidentSubscription", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.IncidentType")
                        .WithMany()
                        .HasForeignKey("IncidentTypeKey")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.NotificationType")
                        .WithMany()
                        .HasForeignKey("NotificationTypeKey")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.User")
                        .WithMany()
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Removing an incident type removes its triggers. Through the incident relationship
            // above, it also removes incidents keyed to that type.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.IncidentTrigger", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.IncidentType")
                        .WithMany()
                        .HasForeignKey("IncidentTypeKey")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a group cascades to its types, and from there to the triggers, incidents
            // and subscriptions that reference those types.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.IncidentType", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.IncidentTypeGroup")
                        .WithMany()
                        .HasForeignKey("GroupKey")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Removing an environment cascades to its servers. Many server-owned tables below
            // cascade from Server in turn.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Task rows are removed along with their server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Only the server link cascades. Site, user and view-group links are optional and have
            // no delete behavior set.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite")
                        .WithMany()
                        .HasForeignKey("TableauSiteId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauUser")
                        .WithMany()
                        .HasForeignKey("TableauUserId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ViewRequestGroup")
                        .WithMany()
                        .HasForeignKey("ViewRequestGroupId");
                });

            // The adapter link is optional, matching the nullable ServerNetworkAdapterId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter")
                        .WithMany()
                        .HasForeignKey("ServerNetworkAdapterId");
                });

            // Cascade ties each row's lifetime to its server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ProtocolConstruct", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // CPU rows go with the system-specs row they reference.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs")
                        .WithMany()
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Adapter rows also go with their system-specs row.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs")
                        .WithMany()
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // System specs cascade from the server, so deleting a server removes its specs, CPUs
            // and adapters together.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Connection and gateway-request links are optional. Only the server link cascades.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauDataConnection")
                        .WithMany()
                        .HasForeignKey("ConnectionId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest")
                        .WithMany()
                        .HasForeignKey("GatewayRequestId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Both the server link and the user link cascade, so removing either side removes
            // these rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauUsernameTableauRequestId", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauUser")
                        .WithMany()
                        .HasForeignKey("TableauUserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // A view-request group optionally points at a view. No delete behavior is set.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ViewRequestGroup", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView")
                        .WithMany()
                        .HasForeignKey("TableauViewId");
                });

            // Deleting a workbook removes its data connections.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook")
                        .WithMany()
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // All three links are optional, because the keys are nullable longs, and none sets a
            // delete behavior.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauUser")
                        .WithMany()
                        .HasForeignKey("OwnerId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject")
                        .WithMany()
                        .HasForeignKey("ProjectId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite")
                        .WithMany()
                        .HasForeignKey("TableauSiteId");
                });

            // Process rows are removed with their server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a site removes its projects.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite")
                        .WithMany()
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Sites go with their server environment.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Site-user rows are removed when either the site or the user is deleted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSiteUser", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite")
                        .WithMany()
                        .HasForeignKey("TableauSiteId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauUser")
                        .WithMany()
                        .HasForeignKey("TableauUserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Users are removed with their environment.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauUser", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a workbook removes its views. View-request groups that point at those views
            // have no delete behavior set here.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook")
                        .WithMany()
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Only the site link is required and cascades. Owner and project stay optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauUser")
                        .WithMany()
                        .HasForeignKey("OwnerId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject")
                        .WithMany()
                        .HasForeignKey("ProjectId");

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite")
                        .WithMany()
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // In this model, deleting a palette cascades to its users, with the delete behavior
            // recorded as Cascade.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Membership rows go away when either their role or their user is deleted.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.UserInRole", b =>
                {
                    b.HasOne("Tableau.PowerTools.Server.Data.Models.Role")
                        .WithMany()
                        .HasForeignKey("RoleId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("Tableau.PowerTools.Server.Data.Models.User")
                        .WithMany()
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
        }
    }
}
