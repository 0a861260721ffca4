/*
 * Renames date and timestamp columns across the agent, incident, monitoring and content tables so
 * their names end in TimestampUtc or Utc. It also shortens a few other column names, renames five
 * indexes whose names still carry the old column names, and drops the notificationtype table. Down
 * undoes each step in the same order and rebuilds notificationtype with its three columns but no
 * rows. BuildTargetModel describes the entity model the database matches once Up has run:
 * properties, keys, indexes and relationships, with cascade delete on most required foreign keys.
 * The two attributes tie the class to PostgresMasterServiceDbContext and give it the migration id
 * that EF Core sorts by and records once the migration is applied.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// EF Core applies this migration only when migrating PostgresMasterServiceDbContext. Migration
    /// ids are ordered by their string value, so this id places it among the context's other
    /// migrations.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20160901165539_Alpha_Schema_Cleanup")]
    public class Alpha_Schema_Cleanup : Migration
    {
        /// <summary>
        /// Each RenameColumn changes only a column's name. On PostgreSQL the column keeps its data,
        /// type, constraints and index membership, so existing rows carry over untouched. Every
        /// call needs the old name to exist in that table and the new name to be free there, or the
        /// statement fails. For example, incident ends up with Type, Details, StartTimestampUtc,
        /// EndTimestampUtc and ClosedTimestampUtc in place of IncidentType, Message, StartDateUtc,
        /// EndDateUtc and ClosedDateUtc.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The workbook's two audit columns swap the At suffix for TimestampUtc.
            // tableaudatasource gets the same pair of renames below, and both pairs match the
            // nullable CreatedTimestampUtc and UpdatedTimestampUtc properties in the target model.
            migrationBuilder.RenameColumn(
                name: "CreatedAt",
                table: "tableauworkbook",
                newName: "CreatedTimestampUtc");

            migrationBuilder.RenameColumn(
                name: "UpdatedAt",
                table: "tableauworkbook",
                newName: "UpdatedTimestampUtc");

            // The process history pair gains the Utc suffix. In the target model the start column
            // is required and the end column is nullable.
            migrationBuilder.RenameColumn(
                name: "EndTimestamp",
                table: "tableauprocesshistory",
                newName: "EndTimestampUtc");

            migrationBuilder.RenameColumn(
                name: "StartTimestamp",
                table: "tableauprocesshistory",
                newName: "StartTimestampUtc");

            migrationBuilder.RenameColumn(
                name: "CreatedAt",
                table: "tableaudatasource",
                newName: "CreatedTimestampUtc");

            migrationBuilder.RenameColumn(
                name: "UpdatedAt",
                table: "tableaudatasource",
                newName: "UpdatedTimestampUtc");

            // Three tables whose names begin with temp each have one timestamp column renamed:
            // tempviewrequestsession and temptableauusernametableaurequestid get TimestampUtc, and
            // tempprotocolconstruct gets StartTimestampUtc.
            migrationBuilder.RenameColumn(
                name: "Timestamp",
                table: "tempviewrequestsession",
                newName: "TimestampUtc");

            migrationBuilder.RenameColumn(
                name: "Timestamp",
                table: "temptableauusernametableaurequestid",
                newName: "TimestampUtc");

            migrationBuilder.RenameColumn(
                name: "StartTimestamp",
                table: "tempprotocolconstruct",
                newName: "StartTimestampUtc");

            // The data query table gets the same Start and End pair of renames as gatewayrequest
            // and backgroundertask. Both of its columns stay required in the target model.
            migrationBuilder.RenameColumn(
                name: "EndTimestamp",
                table: "tableaudataquery",
                newName: "EndTimestampUtc");

            migrationBuilder.RenameColumn(
                name: "StartTimestamp",
                table: "tableaudataquery",
                newName: "StartTimestampUtc");

            // serversystemspecs is the only table whose old column was named StartDate. It takes
            // the same StartTimestampUtc name as the other tables, so any SQL that still names
            // StartDate fails against this table after Up.
            migrationBuilder.RenameColumn(
                name: "StartDate",
                table: "serversystemspecs",
                newName: "StartTimestampUtc");

            // The composite index IX_performancevalue_Timestamp_ServerId_Type covers this column.
            // Renaming the column leaves the index name unchanged, so the raw SQL further down
            // renames the index to match.
            migrationBuilder.RenameColumn(
                name: "Timestamp",
                table: "performancevalue",
                newName: "TimestampUtc");

            // gatewayrequest's StartTimestamp and EndTimestamp have indexes named after them.
            // Those indexes follow the renamed columns automatically, but their names are changed
            // separately by the SQL below.
            migrationBuilder.RenameColumn(
                name: "EndTimestamp",
                table: "gatewayrequest",
                newName: "EndTimestampUtc");

            migrationBuilder.RenameColumn(
                name: "StartTimestamp",
                table: "gatewayrequest",
                newName: "StartTimestampUtc");

            // This rename has nothing to do with timestamps: the gatewayrequest column
            // VizQLCommandType becomes VizQLRequestType, which is the short property of that name
            // in the target model.
            migrationBuilder.RenameColumn(
                name: "VizQLCommandType",
                table: "gatewayrequest",
                newName: "VizQLRequestType");

            // backgroundertask gets five renames. The timestamp pair gains Utc, TaskName and
            // TaskType lose their prefix, and TaskId becomes TableauTaskId. No new name is also
            // the old name of another rename on this table, so the five calls could run in any
            // order.
            migrationBuilder.RenameColumn(
                name: "EndTimestamp",
                table: "backgroundertask",
                newName: "EndTimestampUtc");

            migrationBuilder.RenameColumn(
                name: "StartTimestamp",
                table: "backgroundertask",
                newName: "StartTimestampUtc");

            // The renamed column keeps its int values. It is not the long TaskId that
            // extractrefresh uses as its foreign key to backgroundertask rows by Id; that column
            // is in another table and is not touched.
            migrationBuilder.RenameColumn(
                name: "TaskId",
                table: "backgroundertask",
                newName: "TableauTaskId");

            migrationBuilder.RenameColumn(
                name: "TaskName",
                table: "backgroundertask",
                newName: "Name");

            migrationBuilder.RenameColumn(
                name: "TaskType",
                table: "backgroundertask",
                newName: "Type");

            // incident gets five renames. Three date columns become timestamp columns,
            // IncidentType becomes Type, and Message becomes Details. Severity, Trigger and
            // Description keep their names.
            migrationBuilder.RenameColumn(
                name: "ClosedDateUtc",
                table: "incident",
                newName: "ClosedTimestampUtc");

            migrationBuilder.RenameColumn(
                name: "EndDateUtc",
                table: "incident",
                newName: "EndTimestampUtc");

            migrationBuilder.RenameColumn(
                name: "IncidentType",
                table: "incident",
                newName: "Type");

            migrationBuilder.RenameColumn(
                name: "Message",
                table: "incident",
                newName: "Details");

            migrationBuilder.RenameColumn(
                name: "StartDateUtc",
                table: "incident",
                newName: "StartTimestampUtc");

            // On agent, both date columns take the Timestamp wording. In the target model
            // LastCommunicationTimestampUtc and RegisteredTimestampUtc are both required DateTime
            // values.
            migrationBuilder.RenameColumn(
                name: "LastCommunicationDateUtc",
                table: "agent",
                newName: "LastCommunicationTimestampUtc");

            migrationBuilder.RenameColumn(
                name: "RegisteredDateUtc",
                table: "agent",
                newName: "RegisteredTimestampUtc");

            // Renaming a column on PostgreSQL leaves the names of indexes on it unchanged, so
            // these five statements bring the index names in line with the new column names. ALTER
            // INDEX is used without IF EXISTS, so every listed index must exist under its old name
            // exactly as quoted, including case, or the statement fails. With suppressTransaction
            // false, the statements run inside the migration's transaction. Because PostgreSQL DDL
            // is transactional, a failure here also rolls back the column renames above.
            migrationBuilder.Sql("ALTER INDEX \"IX_backgroundertask_EndTimestamp\" RENAME TO \"IX_backgroundertask_EndTimestampUtc\";", suppressTransaction: false);
            migrationBuilder.Sql("ALTER INDEX \"IX_backgroundertask_StartTimestamp\" RENAME TO \"IX_backgroundertask_StartTimestampUtc\";", suppressTransaction: false);
            migrationBuilder.Sql("ALTER INDEX \"IX_gatewayrequest_EndTimestamp\" RENAME TO \"IX_gatewayrequest_EndTimestampUtc\";", suppressTransaction: false);
            migrationBuilder.Sql("ALTER INDEX \"IX_gatewayrequest_StartTimestamp\" RENAME TO \"IX_gatewayrequest_StartTimestampUtc\";", suppressTransaction: false);
            // Only the name of this three-column index changes. It keeps its columns in the order
            // TimestampUtc, ServerId, Type, so queries that filter on the timestamp first can
            // still use it as before.
            migrationBuilder.Sql("ALTER INDEX \"IX_performancevalue_Timestamp_ServerId_Type\" RENAME TO \"IX_performancevalue_TimestampUtc_ServerId_Type\";", suppressTransaction: false);

            // Dropping notificationtype deletes the table and all its rows. Without CASCADE, the
            // statement fails if a foreign key in another table still refers to it. Down can
            // rebuild the structure but not the rows.
            migrationBuilder.DropTable(
                name: "notificationtype");
        }

        /// <summary>
        /// Reverses Up step by step. Each RenameColumn swaps its name and newName, the index SQL
        /// swaps its two names, and the dropped table is created again. After Up and then Down,
        /// column and index names are as they were before this migration, but notificationtype is
        /// empty.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The reverse renames follow the same table order as Up. No table has a chain of
            // renames, so their order within a table does not affect the result.
            migrationBuilder.RenameColumn(
                name: "CreatedTimestampUtc",
                table: "tableauworkbook",
                newName: "CreatedAt");

            migrationBuilder.RenameColumn(
                name: "UpdatedTimestampUtc",
                table: "tableauworkbook",
                newName: "UpdatedAt");

            migrationBuilder.RenameColumn(
                name: "EndTimestampUtc",
                table: "tableauprocesshistory",
                newName: "EndTimestamp");

            migrationBuilder.RenameColumn(
                name: "StartTimestampUtc",
                table: "tableauprocesshistory",
                newName: "StartTimestamp");

            migrationBuilder.RenameColumn(
                name: "CreatedTimestampUtc",
                table: "tableaudatasource",
                newName: "CreatedAt");

            migrationBuilder.RenameColumn(
                name: "UpdatedTimestampUtc",
                table: "tableaudatasource",
                newName: "UpdatedAt");

            migrationBuilder.RenameColumn(
                name: "TimestampUtc",
                table: "tempviewrequestsession",
                newName: "Timestamp");

            migrationBuilder.RenameColumn(
                name: "TimestampUtc",
                table: "temptableauusernametableaurequestid",
                newName: "Timestamp");

            migrationBuilder.RenameColumn(
                name: "StartTimestampUtc",
                table: "tempprotocolconstruct",
                newName: "StartTimestamp");

            migrationBuilder.RenameColumn(
                name: "EndTimestampUtc",
                table: "tableaudataquery",
                newName: "EndTimestamp");

            migrationBuilder.RenameColumn(
                name: "StartTimestampUtc",
                table: "tableaudataquery",
                newName: "StartTimestamp");

            // StartTimestampUtc goes back to StartDate here, not to StartTimestamp as on the other
            // tables, because StartDate was this column's name before Up renamed it.
            migrationBuilder.RenameColumn(
                name: "StartTimestampUtc",
                table: "serversystemspecs",
                newName: "StartDate");

            migrationBuilder.RenameColumn(
                name: "TimestampUtc",
                table: "performancevalue",
                newName: "Timestamp");

            migrationBuilder.RenameColumn(
                name: "EndTimestampUtc",
                table: "gatewayrequest",
                newName: "EndTimestamp");

            migrationBuilder.RenameColumn(
                name: "StartTimestampUtc",
                table: "gatewayrequest",
                newName: "StartTimestamp");

            // Restores the old gatewayrequest column name VizQLCommandType. The short values
            // stored in the column are unaffected, as with every rename in this method.
            migrationBuilder.RenameColumn(
                name: "VizQLRequestType",
                table: "gatewayrequest",
                newName: "VizQLCommandType");

            migrationBuilder.RenameColumn(
                name: "EndTimestampUtc",
                table: "backgroundertask",
                newName: "EndTimestamp");

            migrationBuilder.RenameColumn(
                name: "StartTimestampUtc",
                table: "backgroundertask",
                newName: "StartTimestamp");

            // TableauTaskId returns to TaskId, and Name and Type get their Task prefix back. This
            // works only if no other column on backgroundertask has taken the names TaskId,
            // TaskName or TaskType since Up ran.
            migrationBuilder.RenameColumn(
                name: "TableauTaskId",
                table: "backgroundertask",
                newName: "TaskId");

            migrationBuilder.RenameColumn(
                name: "Name",
                table: "backgroundertask",
                newName: "TaskName");

            migrationBuilder.RenameColumn(
                name: "Type",
                table: "backgroundertask",
                newName: "TaskType");

            migrationBuilder.RenameColumn(
                name: "ClosedTimestampUtc",
                table: "incident",
                newName: "ClosedDateUtc");

            migrationBuilder.RenameColumn(
                name: "EndTimestampUtc",
                table: "incident",
                newName: "EndDateUtc");

            // Type and Details on incident go back to IncidentType and Message. Type also exists
            // on backgroundertask, but each call names its table, so the two are renamed
            // independently.
            migrationBuilder.RenameColumn(
                name: "Type",
                table: "incident",
                newName: "IncidentType");

            migrationBuilder.RenameColumn(
                name: "Details",
                table: "incident",
                newName: "Message");

            migrationBuilder.RenameColumn(
                name: "StartTimestampUtc",
                table: "incident",
                newName: "StartDateUtc");

            // The agent columns go back to their Date wording, the last renames before the index
            // SQL.
            migrationBuilder.RenameColumn(
                name: "LastCommunicationTimestampUtc",
                table: "agent",
                newName: "LastCommunicationDateUtc");

            migrationBuilder.RenameColumn(
                name: "RegisteredTimestampUtc",
                table: "agent",
                newName: "RegisteredDateUtc");

            // Index names go back the same way, with the preconditions reversed: each index must
            // now carry its Utc name, which holds only if Up's index renames completed. A missing
            // index stops Down and rolls back its earlier renames within the same transaction.
            migrationBuilder.Sql("ALTER INDEX \"IX_backgroundertask_EndTimestampUtc\" RENAME TO \"IX_backgroundertask_EndTimestamp\";", suppressTransaction: false);
            migrationBuilder.Sql("ALTER INDEX \"IX_backgroundertask_StartTimestampUtc\" RENAME TO \"IX_backgroundertask_StartTimestamp\";", suppressTransaction: false);
            migrationBuilder.Sql("ALTER INDEX \"IX_gatewayrequest_EndTimestampUtc\" RENAME TO \"IX_gatewayrequest_EndTimestamp\";", suppressTransaction: false);
            migrationBuilder.Sql("ALTER INDEX \"IX_gatewayrequest_StartTimestampUtc\" RENAME TO \"IX_gatewayrequest_StartTimestamp\";", suppressTransaction: false);
            migrationBuilder.Sql("ALTER INDEX \"IX_performancevalue_TimestampUtc_ServerId_Type\" RENAME TO \"IX_performancevalue_Timestamp_ServerId_Type\";", suppressTransaction: false);

            // Rebuilds notificationtype with the three columns it had, holding no rows. Key and
            // Name are required strings of up to 256 characters, and Description is an optional
            // string of up to 2048.
            migrationBuilder.CreateTable(
                name: "notificationtype",
                columns: table => new
                {
                    Key = table.Column<string>(maxLength: 256, nullable: false),
                    Description = table.Column<string>(maxLength: 2048, nullable: true),
                    Name = table.Column<string>(maxLength: 256, nullable: false)
                },
                constraints: table =>
                {
                    // The string Key is the primary key, so every row recreated later needs a
                    // distinct, non-null Key. PK_notificationtype is the name given to the
                    // constraint.
                    table.PrimaryKey("PK_notificationtype", x => x.Key);
                });
        }

        /// <summary>
        /// Describes the whole model as it stands after Up, naming entity types by string. For each
        /// entity it lists the properties with CLR type and size, the key, the indexes and the
        /// table name. A second pass over the same entities then declares the relationships between
        /// them. Up and Down make the schema changes; this method only builds a model and writes
        /// nothing to the database.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "1.0.0-rtm-21431");
            // Agent rows have an int Id that the database assigns on insert. Name is required and
            // capped at 512 characters, Url is required and capped at 4000, Key is a Guid and
            // IsConnected is a flag.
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

                // The unique index on ServerId, together with the one-to-one relationship declared
                // later, lets each server have at most one agent. A second agent row with the same
                // ServerId is rejected by the database.
                b.HasIndex("ServerId")
                    .IsUnique();

                b.ToTable("agent");
            });

            // ColorPalette holds only an Id and an optional Name of up to 512 characters. Its
            // swatches hang off it through ColorSwatch.ColorPaletteId.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<string>("Name")
                    .HasAnnotation("MaxLength", 512);

                b.HasKey("Id");

                b.ToTable("colorpalette");
            });

            // Index is a byte, so a swatch position lies between 0 and 255. Color is stored as a
            // plain int. The ColorPaletteId index backs the cascade relationship, declared later,
            // that deletes a palette's swatches along with the palette.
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

            // Incident uses a long key. ServerEnvironmentId and ServerId are both nullable, so an
            // incident can point at a server, an environment, both or neither. StartTimestampUtc
            // is the only required timestamp; EndTimestampUtc and ClosedTimestampUtc may be null.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime?>("ClosedTimestampUtc");

                b.Property<string>("Description")
                    .HasAnnotation("MaxLength", 512);

                // Details, renamed from Message, has no length annotation, while Description and
                // Trigger are capped at 512 characters.
                b.Property<string>("Details");

                b.Property<DateTime?>("EndTimestampUtc");

                b.Property<int?>("ServerEnvironmentId");

                b.Property<int?>("ServerId");

                // Severity and Type are both bytes, so each holds a value from 0 to 255.
                b.Property<byte>("Severity");

                b.Property<DateTime>("StartTimestampUtc");

                b.Property<string>("Trigger")
                    .HasAnnotation("MaxLength", 512);

                b.Property<byte>("Type");

                b.HasKey("Id");

                b.HasIndex("ServerEnvironmentId");

                b.HasIndex("ServerId");

                b.ToTable("incident");
            });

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

            // Role has an int key and an optional Name of up to 512 characters. Users are linked
            // to roles only through UserInRole rows.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Role", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<string>("Name")
                    .HasAnnotation("MaxLength", 512);

                b.HasKey("Id");

                b.ToTable("role");
            });

            // ColorPaletteIndex and CurrentTableauPlatform are bytes. HostName and Name are
            // required, each up to 512 characters. ServerEnvironmentId is required, and the
            // relationship declared later deletes servers together with their environment.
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

            // The property CurrentTableauVersionValue maps to a decimal column named
            // CurrentTableauVersion. This is the first of several entities whose Value-suffixed
            // property differs from its column name. EncryptedApiPassword is a byte array column
            // with no length limit, and GatewayUrl is required and capped at 2048 characters.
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

                b.Property<string>("Name")
                    .IsRequired()
                    .HasAnnotation("MaxLength", 512);

                b.HasKey("Id");

                b.ToTable("serverenvironment");
            });

            // After Up, this table's columns read Name, Type and TableauTaskId. StartTimestampUtc
            // and EndTimestampUtc are nullable, so either may be missing on a stored task. Status
            // and Type are ints, and ProcessIndex is a required int.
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

            // TaskId here is a long foreign key to BackgrounderTask's Id, not the renamed
            // TableauTaskId column, and deleting a task deletes its extract refresh rows.
            // TableauEntityName is required and capped at 256 characters.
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

            // Both timestamps are required here, unlike on backgroundertask. HttpMethod is
            // required and capped at 8 characters. Three properties end in Value and map to
            // columns without that suffix: IPAddressValue to IPAddress, TableauUsernameValue to
            // TableauUsername, and XForwardedForIPAddressValue to XForwardedForIPAddress.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("EndTimestampUtc");

                b.Property<string>("HttpMethod")
                    .IsRequired()
                    .HasAnnotation("MaxLength", 8);

                b.Property<byte[]>("IPAddressValue")
                    .HasColumnName("IPAddress");

                // NewestVizQLSessionTimestamp is not among Up's renames, so it keeps its name
                // without a Utc suffix and stays nullable.
                b.Property<DateTime?>("NewestVizQLSessionTimestamp");

                b.Property<int>("Port");

                // Both content lengths are longs, so their values are not limited to the int
                // range.
                b.Property<long>("RequestContentLength");

                b.Property<byte>("RequestType");

                b.Property<int>("ResponseCode");

                b.Property<long>("ResponseContentLength");

                b.Property<int>("ServerId");

                b.Property<DateTime>("StartTimestampUtc");

                b.Property<string>("TableauRequestId")
                    .HasAnnotation("MaxLength", 256);

                b.Property<long?>("TableauSiteId");

                b.Property<string>("TableauUsernameValue")
                    .HasColumnName("TableauUsername")
                    .HasAnnotation("MaxLength", 256);

                b.Property<string>("Url")
                    .IsRequired()
                    .HasAnnotation("MaxLength", 4000);

                b.Property<long?>("ViewRequestGroupId");

                b.Property<byte>("ViewRequestType");

                // VizQLRequestType is a short, the column that Up renamed from VizQLCommandType.
                b.Property<short>("VizQLRequestType");

                b.Property<byte[]>("XForwardedForIPAddressValue")
                    .HasColumnName("XForwardedForIPAddress");

                // The indexes on ServerId, TableauSiteId and ViewRequestGroupId back the three
                // relationships declared later. Only the Server link cascades on delete.
                b.HasKey("Id");

                b.HasIndex("ServerId");

                b.HasIndex("TableauSiteId");

                b.HasIndex("ViewRequestGroupId");

                b.ToTable("gatewayrequest");
            });

            // Each row has a required TimestampUtc, a byte Type and a required ServerId.
            // Percentage and ScalarValue are both nullable decimals. Optional links point to a CPU
            // core number, a network adapter and a process. Only the adapter and process keys get
            // indexes in this model.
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

                b.HasIndex("ServerNetworkAdapterId");

                b.HasIndex("TableauProcessId");

                b.ToTable("performancevalue");
            });

            // Clock and Cores are ints, and Name has no length cap. Every CPU row belongs to one
            // ServerSystemSpecs row through the required SystemSpecsId and is deleted with it.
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

            // Bandwidth is a long. Like CPUs, each adapter hangs off one ServerSystemSpecs row and
            // is deleted along with it.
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

            // Ram is a long. StartTimestampUtc is nullable and is the column Up renamed from
            // StartDate. Each specs row belongs to one server and is deleted with that server.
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

            // A link row that joins one GatewayRequest to one Incident, with both keys required.
            // Deleting either side deletes the link, as the cascade relationships declared later
            // specify.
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

            // QueryText is required and uncapped, while the two attribute columns stop at 2048
            // characters. ConnectionId and GatewayRequestId are optional links; ServerId is
            // required, indexed and cascades on delete.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<long?>("ConnectionId");

                b.Property<string>("DataSourceAttributes")
                    .HasAnnotation("MaxLength", 2048);

                b.Property<string>("DataSourceName")
                    .HasAnnotation("MaxLength", 256);

                b.Property<DateTime>("EndTimestampUtc");

                b.Property<long?>("GatewayRequestId");

                b.Property<string>("ProtocolAttributes")
                    .HasAnnotation("MaxLength", 2048);

                b.Property<string>("QueryText")
                    .IsRequired();

                b.Property<long>("ResultCount");

                b.Property<int>("ServerId");

                b.Property<DateTime>("StartTimestampUtc");

                b.Property<string>("TableauRequestId")
                    .HasAnnotation("MaxLength", 512);

                b.HasKey("Id");

                b.HasIndex("ConnectionId");

                b.HasIndex("GatewayRequestId");

                b.HasIndex("ServerId");

                b.ToTable("tableaudataquery");
            });

            // This temp entity uses an int key, while the other two temp entities below use long
            // keys. ProcessId and ThreadId are nullable longs with no relationship declared.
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

                b.Property<DateTime>("StartTimestampUtc");

                b.Property<string>("TableauRequestId")
                    .HasAnnotation("MaxLength", 512);

                b.Property<long?>("ThreadId");

                b.HasKey("Id");

                b.HasIndex("ServerId");

                b.ToTable("tempprotocolconstruct");
            });

            // Pairs a TableauRequestId of up to 512 characters with a username column, mapped from
            // TableauUsernameValue, of up to 256. Rows carry a required TimestampUtc and are
            // deleted with their server.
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

                b.Property<DateTime>("TimestampUtc");

                b.HasKey("Id");

                b.HasIndex("ServerId");

                b.ToTable("temptableauusernametableaurequestid");
            });

            // ServerEnvironmentId is a required int here, with no index or relationship declared
            // for it. TableauProcessId is optional, indexed, and exposed on the process as
            // TempViewRequestSessions.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempViewRequestSession", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<int>("ServerEnvironmentId");

                b.Property<int?>("TableauProcessId");

                b.Property<string>("TableauRequestId")
                    .HasAnnotation("MaxLength", 512);

                b.Property<DateTime>("TimestampUtc");

                b.Property<string>("VizQLSessionId")
                    .HasAnnotation("MaxLength", 512);

                b.HasKey("Id");

                b.HasIndex("TableauProcessId");

                b.ToTable("tempviewrequestsession");
            });

            // Hash is capped at 32 characters, and IsPopulated is a flag. Gateway requests point
            // back at a group through their optional ViewRequestGroupId, which the later
            // relationship exposes as the group's Requests collection.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ViewRequestGroup", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<string>("Hash")
                    .HasAnnotation("MaxLength", 32);

                b.Property<bool>("IsPopulated");

                b.Property<int?>("TableauProcessId");

                b.Property<long?>("TableauViewId");

                b.Property<string>("VizQLSessionId")
                    .HasAnnotation("MaxLength", 512);

                b.HasKey("Id");

                b.HasIndex("TableauProcessId");

                b.HasIndex("TableauViewId");

                b.ToTable("viewrequestgroup");
            });

            // ConnectionTypeValue keeps its property name as the column name, since no
            // HasColumnName is set. WorkbookId is required, so every connection belongs to a
            // workbook and is deleted with it.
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

            // Created and updated timestamps here are the nullable columns renamed in Up.
            // OwnerUsernameValue maps to the column OwnerUsername. The long TableauDataSourceId
            // and the Guid TableauDataSourceLuid are both optional and separate from the local Id
            // key.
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

            // Port is an int, Status a byte and Type a short. ServerId is required and indexed,
            // and processes are deleted together with their server.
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

            // StartArguments uses the column type text, which PostgreSQL stores without a length
            // limit, while StartCommand is capped at 2048 characters. PID and ProcessId are both
            // longs. The timestamps are the pair renamed in Up, with the end timestamp nullable.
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

            // SiteId is required and cascades, so a project is deleted with its site. The remote
            // id and Luid are optional, and Hash is capped at 32 characters.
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

            // EnvironmentId is a required int linking the site to a ServerEnvironment. ContentUrl
            // is capped at 4000 characters, as on views, workbooks and data sources.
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

            // WorkbookId is required, so every view belongs to one workbook and is deleted with
            // it. The view's own remote id and Luid are optional.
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

            // SiteId is required and ProjectId optional, so a workbook always sits in a site but
            // may lack a project. The timestamp pair is nullable and was renamed by Up.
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

            // ColorPaletteId is a required int, and the later relationship cascades, so deleting a
            // palette also deletes every user that references it. The login provider fields and
            // PasswordHash are all optional strings.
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

            // Only the Id key is unique here. RoleId and UserId each have their own non-unique
            // index.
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

            // From here each entity is revisited to declare its relationships. Agent to Server is
            // one-to-one: the foreign key ServerId sits on agent, and deleting a server deletes
            // its agent.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithOne("Agent")
                    .HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // The palette exposes its swatches as ColorSwatches, and deleting a palette deletes
            // them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                    .WithMany("ColorSwatches")
                    .HasForeignKey("ColorPaletteId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Neither incident link sets a delete behavior here, and both foreign keys are
            // nullable, so both relationships are optional. The other side has no collection of
            // incidents.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                    .WithMany()
                    .HasForeignKey("ServerEnvironmentId");

                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany()
                    .HasForeignKey("ServerId");
            });

            // Cascade chain example: deleting one serverenvironment row deletes its servers. Each
            // deleted server then takes its agent, processes, background tasks, gateway requests,
            // system specs, data queries and temp rows with it. Those deletions in turn remove the
            // extract refreshes, CPUs, network adapters and slow-view links that hang off them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                    .WithMany("Servers")
                    .HasForeignKey("ServerEnvironmentId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Background tasks cascade from their server. The server side declares no collection
            // for them.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany()
                    .HasForeignKey("ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // The navigation on ExtractRefresh is named Task and is backed by the long TaskId
            // column.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", "Task")
                    .WithMany()
                    .HasForeignKey("TaskId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Only the server link cascades. TableauSiteId and ViewRequestGroupId are optional,
            // and the group side exposes its requests as a collection named Requests.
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

            // Both performance links are optional, with no delete behavior set. A performance
            // value may name a network adapter, a process, both or neither.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", "ServerNetworkAdapter")
                    .WithMany()
                    .HasForeignKey("ServerNetworkAdapterId");

                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                    .WithMany()
                    .HasForeignKey("TableauProcessId");
            });

            // Each CPU is deleted together with its system specs row, which exposes its CPUs as
            // Cpus.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                    .WithMany("Cpus")
                    .HasForeignKey("SystemSpecsId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Adapters follow the same pattern as CPUs, listed on the specs row as
            // NetworkAdapters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                    .WithMany("NetworkAdapters")
                    .HasForeignKey("SystemSpecsId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Deleting a server deletes its specs rows, and through them their CPUs and adapters.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany()
                    .HasForeignKey("ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Both sides of the slow-view link cascade, so the link row is deleted when either its
            // gateway request or its incident is deleted.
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

            // The connection and gateway request links are optional; only the required server link
            // cascades.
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

            // Both temp entities keyed by ServerId are deleted together with their server.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany()
                    .HasForeignKey("ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany()
                    .HasForeignKey("ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // The process exposes these rows as TempViewRequestSessions. The link is optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempViewRequestSession", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                    .WithMany("TempViewRequestSessions")
                    .HasForeignKey("TableauProcessId");
            });

            // A view request group may name a process, listed there as ViewRequestGroups, and a
            // view. Both links are optional.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ViewRequestGroup", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
                    .WithMany("ViewRequestGroups")
                    .HasForeignKey("TableauProcessId");

                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "TableauView")
                    .WithMany()
                    .HasForeignKey("TableauViewId");
            });

            // Data connections are listed on the workbook as DataConnections and are deleted with
            // it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                    .WithMany("DataConnections")
                    .HasForeignKey("WorkbookId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // The site relationship passes no navigation name, so a data source has no property
            // leading to its site. The site reaches its data sources through its DataSources
            // collection.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProject", "Project")
                    .WithMany()
                    .HasForeignKey("ProjectId");

                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite")
                    .WithMany("DataSources")
                    .HasForeignKey("TableauSiteId");
            });

            // Processes are listed on the server as TableauProcesses and are deleted with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
                    .WithMany("TableauProcesses")
                    .HasForeignKey("ServerId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Projects are listed on the site as Projects and are deleted with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
                    .WithMany("Projects")
                    .HasForeignKey("SiteId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Deleting an environment deletes its sites. That deletes their projects and
            // workbooks, and each workbook deletion takes its views and data connections with it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                    .WithMany("Sites")
                    .HasForeignKey("EnvironmentId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Views are listed on the workbook as Views and cascade from it.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook")
                    .WithMany("Views")
                    .HasForeignKey("WorkbookId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // A workbook has two parents: the optional project, which lists it in Workbooks with
            // no delete behavior set, and the required site, which cascades.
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

            // The palette side has no collection of users, but the link still cascades on delete.
            modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
            {
                b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                    .WithMany()
                    .HasForeignKey("ColorPaletteId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Deleting either a role or a user deletes the UserInRole rows that name it.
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
#pragma warning restore 612, 618
        }
    }
}
