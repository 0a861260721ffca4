/*
 * Changes the colour data of the palettes with Id 1 and 2 in a PostgreSQL database, and records
 * the full entity model that holds once the change is applied. Up runs two SQL batches in a fixed
 * order. The first moves the palette and swatch sequences up to each table's highest Id. The
 * second renames both palettes and replaces each one's swatches with ten colours at positions 0 to
 * 9. Down restores the earlier names and seven swatches per palette, and leaves the sequences
 * alone. BuildTargetModel changes no table; it describes every entity, column, index and
 * relationship so that EF Core's migration tooling can compare later model changes against it.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Binds the migration to the PostgreSQL master context, so it only runs against that context's
    /// database. EF Core applies migrations in the sorted order of these ids, which is why the id
    /// starts with digits.
    /// </summary>
    [DbContext( typeof(PostgresMasterServiceDbContext) )]
    [Migration( "20190626180353_Tableau10ColorPalettes" )]
    public class Tableau10ColorPalettes : Migration
    {
        /// <summary>
        /// Both batches below must stay in this order. The inserts in the second batch leave Id out
        /// and take it from the serial sequence, so the sequences have to be realigned first. Every
        /// statement addresses a palette by fixed Id. If palette 1 or 2 does not exist, the updates
        /// change no rows, but the swatch inserts break the foreign key to colorpalette and the
        /// migration fails.
        /// </summary>
        protected override void Up( MigrationBuilder migrationBuilder )
        {
            // setval with two arguments marks the given value as already used, so the next nextval
            // returns max(Id)+1. For example, with swatch Ids up to 40, the first swatch inserted
            // below gets 41. If rows were ever written with explicit Ids, a lagging sequence would
            // hand out an Id already taken, and the inserts would fail on the primary key. Each
            // sequence name is a text literal cast to regclass. The inner double quotes keep the
            // mixed-case Id part, which PostgreSQL would otherwise fold to lower case.
            migrationBuilder.Sql( @"
select setval('""colorpalette_Id_seq""', (select max(""Id"") FROM ""colorpalette""));
select setval('""colorswatch_Id_seq""', (select max(""Id"") FROM ""colorswatch""));
" );
            
            // Palettes are renamed in place rather than deleted and re-added, so they keep Ids 1
            // and 2. User rows reference a palette through a required ColorPaletteId that cascades
            // on delete, so removing a palette would also remove those users. Each palette's
            // swatches are deleted before its new set is inserted, so running the block again
            // leaves no duplicate positions. Afterwards each palette holds exactly ten swatches
            // with Index 0 to 9, values that fit the byte-typed Index property. Names are quoted
            // because the columns keep PascalCase, and in this verbatim string each doubled quote
            // becomes one.
            migrationBuilder.Sql( @"
update ""colorpalette"" set ""Name"" = 'Tableau 10' where ""Id"" = 1;
update ""colorpalette"" set ""Name"" = 'Tableau Color Blind 10' where ""Id"" = 2;

delete from ""colorswatch"" where ""ColorPaletteId"" = 1;
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (5142951, 1, 0);
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (15896107, 1, 1);
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (14767961, 1, 2);
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (7780274, 1, 3);
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (5873999, 1, 4);
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (15583561, 1, 5);
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (11565728, 1, 6);
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (16752038, 1, 7);
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (10253663, 1, 8);
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (12234924, 1, 9); 

delete from ""colorswatch"" where ""ColorPaletteId"" = 2;
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (1208490, 2, 0);
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (16547083, 2, 1);
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (10726585, 2, 2);
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (5726316, 2, 3);
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (6267597, 2, 4);
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (13128192, 2, 5);
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (8094863, 2, 6);
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (10669289, 2, 7);
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (16759929, 2, 8);
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (13160665, 2, 9);
" );
        }

        /// <summary>
        /// Reverses only the data change made by Up; the schema is untouched, as it is in Up. The
        /// sequences are not reset here, so the restored swatches get fresh Ids above the ones Up
        /// used rather than the Ids they had before. After Down, each palette holds seven swatches
        /// instead of ten.
        /// </summary>
        protected override void Down( MigrationBuilder migrationBuilder )
        {
            // Uses the same delete-then-insert pattern as Up, scoped by ColorPaletteId, so
            // swatches belonging to any other palette are left as they are. Palette 1 and palette
            // 2 each end with Index 0 to 6. The number of swatches per palette therefore depends
            // on which direction ran last: ten after Up, seven after Down.
            migrationBuilder.Sql( @"
update ""colorpalette"" set ""Name"" = 'Default' where ""Id"" = 1;
update ""colorpalette"" set ""Name"" = 'Default Color Blind' where ""Id"" = 2;

delete from ""colorswatch"" where ""ColorPaletteId"" = 1;
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (2207703, 1, 0);
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (225938, 1, 1);
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (7523815, 1, 2);
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (369359, 1, 3);
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (4636126, 1, 4);
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (8312526, 1, 5);
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (4683217, 1, 6);

delete from ""colorswatch"" where ""ColorPaletteId"" = 2;
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (3351176, 2, 0);
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (8921685, 2, 1);
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (8965358, 2, 2);
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (4500121, 2, 3);
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (1144627, 2, 4);
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (10066227, 2, 5);
insert into ""colorswatch"" (""Color"", ""ColorPaletteId"", ""Index"") values (14535799, 2, 6);
" );
        }


        /// <summary>
        /// Describes the model as it stands after this migration. Entities are named by strings
        /// instead of CLR types, so the description does not depend on the current shape of the
        /// model classes. The first pass declares each entity's properties, key, indexes and table
        /// name. A second pass further down adds the relationships, each naming its principal, its
        /// navigations, its foreign key and, where set, its delete behaviour. Editing this method
        /// does not change the database; it only changes what EF Core's tooling believes the model
        /// to be.
        /// </summary>
        protected override void BuildTargetModel( Microsoft.EntityFrameworkCore.ModelBuilder modelBuilder )
        {
            // SerialColumn turns each integer key marked ValueGeneratedOnAdd into a PostgreSQL
            // serial column. That column is backed by a sequence named after table and column,
            // such as colorpalette_Id_seq, which is the sequence Up realigns. 63 is PostgreSQL's
            // identifier length limit, so names EF Core generates for keys, indexes and foreign
            // keys are shortened to fit. ProductVersion records which EF Core build wrote this
            // model.
            modelBuilder.HasAnnotation( "Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn )
                        .HasAnnotation( "ProductVersion", "2.1.8-servicing-32085" )
                        .HasAnnotation( "Relational:MaxIdentifierLength", 63 );

            // An agent is tied one-to-one to a server. The unique index on ServerId here, together
            // with the WithOne relationship declared further down, allows at most one agent row
            // per server.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.Agent", b =>
            {
                // The key is filled from the serial sequence on insert, so inserts leave Id out,
                // as the swatch inserts in Up do. The same holds for every other Id marked
                // ValueGeneratedOnAdd in this model.
                b.Property<int>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<bool>( "IsConnected" );

                b.Property<Guid>( "Key" );

                b.Property<DateTime>( "LastCommunicationTimestampUtc" );

                // IsRequired makes the column NOT NULL, and HasMaxLength maps to character
                // varying(512), so the database rejects a null or longer name.
                b.Property<string>( "Name" )
                 .IsRequired()
                 .HasMaxLength( 512 );

                b.Property<DateTime>( "RegisteredTimestampUtc" );

                // ServerId is a required int, so an agent row cannot exist without a server. The
                // unique index below limits each server to one agent.
                b.Property<int>( "ServerId" );

                // Url is required and may hold up to 4000 characters, the longest bound used for
                // URL-like columns in this model.
                b.Property<string>( "Url" )
                 .IsRequired()
                 .HasMaxLength( 4000 );

                b.HasKey( "Id" );

                b.HasIndex( "ServerId" )
                 .IsUnique();

                b.ToTable( "agent" );
            } );

            // A palette row carries only a nullable name, since Name lacks IsRequired. Its colours
            // live in colorswatch rows that point back through ColorPaletteId, the table that Up
            // and Down rewrite.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
            {
                b.Property<int>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<string>( "Name" )
                 .HasMaxLength( 512 );

                b.HasKey( "Id" );

                b.ToTable( "colorpalette" );
            } );

            // A swatch stores its colour as a plain int and its position as a byte. No key or
            // unique index ties Index to a palette, so the database allows two swatches at the
            // same position; the delete-then-insert steps in the migration keep positions
            // distinct.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
            {
                b.Property<int>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<int>( "Color" );

                b.Property<int>( "ColorPaletteId" );

                b.Property<byte>( "Index" );

                b.HasKey( "Id" );

                // This non-unique index covers the per-palette deletes in Up and Down and any
                // lookup of a palette's swatches by ColorPaletteId.
                b.HasIndex( "ColorPaletteId" );

                b.ToTable( "colorswatch" );
            } );

            // Each row carries long totals and hangs off one project through a required key. The
            // relationship further down cascades, so deleting a project removes its aggregate
            // rows.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
            {
                b.Property<long>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<DateTime>( "DateUtc" );

                b.Property<long>( "TableauProjectId" );

                b.Property<long>( "TotalExtractDiskSpaceKB" );

                b.Property<long>( "TotalExtractQueryDurationMilliseconds" );

                b.Property<long>( "TotalExtractRefreshTaskDurationMilliseconds" );

                b.Property<long>( "TotalQueryDurationMilliseconds" );

                b.Property<long>( "TotalViewRequestDurationMilliseconds" );

                b.HasKey( "Id" );

                b.HasIndex( "TableauProjectId" );

                b.ToTable( "dailyaggregate" );
            } );

            // An incident may point at an environment, a server and a process. All three keys are
            // nullable ints, so any of them may be absent. The invalidation timestamp is required,
            // while the archive, close and end timestamps are nullable.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.Incident", b =>
            {
                b.Property<long>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<DateTime>( "ArchiveInvalidatedTimestampUtc" );

                b.Property<DateTime?>( "ArchivedTimestampUtc" );

                b.Property<DateTime?>( "ClosedTimestampUtc" );

                b.Property<string>( "Description" )
                 .HasMaxLength( 512 );

                b.Property<string>( "Details" );

                b.Property<DateTime?>( "EndTimestampUtc" );

                b.Property<int?>( "ServerEnvironmentId" );

                b.Property<int?>( "ServerId" );

                // Severity and Type are byte properties. Npgsql stores them in smallint columns,
                // because PostgreSQL has no one-byte integer type, so values stay within 0 to 255
                // on the .NET side.
                b.Property<byte>( "Severity" );

                b.Property<DateTime>( "StartTimestampUtc" );

                b.Property<int?>( "TableauProcessId" );

                // Trigger and Description are capped at 512 characters. Details has no length
                // limit and maps to a text column.
                b.Property<string>( "Trigger" )
                 .HasMaxLength( 512 );

                b.Property<byte>( "Type" );

                b.HasKey( "Id" );

                b.HasIndex( "ServerEnvironmentId" );

                b.HasIndex( "ServerId" );

                b.HasIndex( "TableauProcessId" );

                b.ToTable( "incident" );
            } );

            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.Role", b =>
            {
                b.Property<int>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<string>( "Name" )
                 .HasMaxLength( 512 );

                b.HasKey( "Id" );

                b.ToTable( "role" );
            } );

            // A server must belong to an environment; ServerEnvironmentId is a required int, and
            // the relationship below cascades. Removing an environment therefore removes its
            // servers, and through further cascades also their agent, processes and server-level
            // monitoring rows.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.Server", b =>
            {
                b.Property<int>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<DateTime>( "ArchiveInvalidatedTimestampUtc" );

                // ColorPaletteIndex is a byte column on the server row. No relationship in this
                // model links it to colorpalette or colorswatch.
                b.Property<byte>( "ColorPaletteIndex" );

                b.Property<byte>( "CurrentTableauPlatform" );

                b.Property<string>( "Description" )
                 .HasMaxLength( 2048 );

                // HostName and Name are both required and capped at 512 characters; Description
                // allows up to 2048 and may be null.
                b.Property<string>( "HostName" )
                 .IsRequired()
                 .HasMaxLength( 512 );

                b.Property<bool>( "IsPrimary" );

                b.Property<string>( "Name" )
                 .IsRequired()
                 .HasMaxLength( 512 );

                b.Property<bool>( "PendingDeletion" );

                b.Property<int>( "ServerEnvironmentId" );

                b.HasKey( "Id" );

                b.HasIndex( "ServerEnvironmentId" );

                b.ToTable( "server" );
            } );

            // The environment row is the root of most cascade chains in this model: servers,
            // sites, domains, queries, sessions and request-view rows all hang off it with
            // cascading keys.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
            {
                b.Property<int>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<string>( "ApiUsername" )
                 .HasMaxLength( 512 );

                b.Property<DateTime>( "ArchiveInvalidatedTimestampUtc" );

                // The version property is stored under a column named without the Value suffix, as
                // decimal(18,2). The database rounds extra digits to two places, so 10.555 is
                // stored as 10.56.
                b.Property<decimal>( "CurrentTableauVersionValue" )
                 .HasColumnName( "CurrentTableauVersion" )
                 .HasColumnType( "decimal(18,2)" );

                // The two password properties map to bytea columns with no length limit, and both
                // are nullable.
                b.Property<byte[]>( "EncryptedApiPassword" );

                b.Property<byte[]>( "EncryptedRepoPassword" );

                b.Property<string>( "GatewayUrl" )
                 .IsRequired()
                 .HasMaxLength( 2048 );

                b.Property<string>( "Identifier" )
                 .IsRequired()
                 .HasMaxLength( 512 );

                b.Property<string>( "Name" )
                 .IsRequired()
                 .HasMaxLength( 512 );

                b.Property<bool>( "PendingDeletion" );

                b.Property<string>( "RepoDatabase" )
                 .HasMaxLength( 512 );

                // RepoPort is nullable, so a row can leave the repository connection details
                // unset. The server, database and user name strings beside it are nullable as
                // well.
                b.Property<int?>( "RepoPort" );

                b.Property<string>( "RepoServer" )
                 .HasMaxLength( 512 );

                b.Property<string>( "RepoUsername" )
                 .HasMaxLength( 512 );

                b.HasKey( "Id" );

                b.ToTable( "serverenvironment" );
            } );

            // Unlike the byte codes on most other entities, this task's Status and Type are int
            // columns.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
            {
                b.Property<long>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<DateTime>( "ArchiveInvalidatedTimestampUtc" );

                b.Property<DateTime?>( "ArchivedTimestampUtc" );

                // The property is named with a Milliseconds suffix but stored in a column called
                // Duration. Because it is generated on add or update, EF Core treats the column as
                // filled by the database and reads its value back after saving, instead of relying
                // on what the code set.
                b.Property<long?>( "DurationMilliseconds" )
                 .ValueGeneratedOnAddOrUpdate()
                 .HasColumnName( "Duration" );

                b.Property<DateTime?>( "EndTimestampUtc" );

                b.Property<string>( "ErrorMessage" );

                b.Property<string>( "Name" )
                 .HasMaxLength( 256 );

                b.Property<int>( "ProcessIndex" );

                b.Property<int>( "ServerId" );

                b.Property<DateTime?>( "StartTimestampUtc" );

                b.Property<int>( "Status" );

                b.Property<int>( "TableauTaskId" );

                b.Property<int>( "Type" );

                b.HasKey( "Id" );

                b.HasIndex( "ServerId" );

                b.ToTable( "backgroundertask" );
            } );

            // Links an incident to an extract refresh through two required long keys, each with
            // its own index. Both relationships below cascade, so deleting either side removes the
            // link row.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
            {
                b.Property<long>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<long>( "ExtractRefreshId" );

                b.Property<long>( "IncidentId" );

                b.HasKey( "Id" );

                b.HasIndex( "ExtractRefreshId" );

                b.HasIndex( "IncidentId" );

                b.ToTable( "extractfailureincidentcontext" );
            } );

            // ExtractRefresh must point to a backgrounder task; SiteId is optional. The unique
            // index on TaskId enforces the one-to-one relationship declared below, so a task has
            // at most one extract refresh row.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
            {
                b.Property<long>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<DateTime>( "ArchiveInvalidatedTimestampUtc" );

                b.Property<long?>( "SiteId" );

                b.Property<long>( "TableauEntityId" );

                // The entity name is required and capped at 256 characters. The entity id and type
                // beside it are plain numbers with no foreign key.
                b.Property<string>( "TableauEntityName" )
                 .IsRequired()
                 .HasMaxLength( 256 );

                b.Property<int>( "TableauEntityType" );

                b.Property<long>( "TableauSiteEntityId" );

                b.Property<long>( "TaskId" );

                b.HasKey( "Id" );

                b.HasIndex( "SiteId" );

                // Unique, so a second refresh row for the same task fails on insert instead of
                // creating a duplicate.
                b.HasIndex( "TaskId" )
                 .IsUnique();

                b.ToTable( "extractrefresh" );
            } );

            // A gateway request must belong to a server, with a cascading delete. Site, view and
            // session are optional references. Start and end timestamps are both required here,
            // unlike on the session and task entities.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
            {
                b.Property<long>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<DateTime>( "ArchiveInvalidatedTimestampUtc" );

                b.Property<DateTime?>( "ArchivedTimestampUtc" );

                b.Property<DateTime>( "EndTimestampUtc" );

                // HttpMethod and Url are required with no length limit, so they map to NOT NULL
                // text columns.
                b.Property<string>( "HttpMethod" )
                 .IsRequired();

                // Both IP address properties are byte arrays stored in bytea columns named without
                // the Value suffix.
                b.Property<byte[]>( "IPAddressValue" )
                 .HasColumnName( "IPAddress" );

                b.Property<DateTime?>( "NewestVizQLSessionTimestamp" );

                b.Property<int>( "Port" );

                b.Property<long>( "RequestContentLength" );

                b.Property<byte>( "RequestType" );

                b.Property<int>( "ResponseCode" );

                b.Property<long>( "ResponseContentLength" );

                b.Property<int>( "ServerId" );

                b.Property<DateTime>( "StartTimestampUtc" );

                b.Property<string>( "TableauRequestId" )
                 .HasMaxLength( 100 );

                b.Property<long?>( "TableauSiteId" );

                b.Property<string>( "TableauUserDomain" )
                 .HasMaxLength( 256 );

                b.Property<string>( "TableauUsername" )
                 .HasMaxLength( 256 );

                b.Property<long?>( "TableauViewId" );

                b.Property<string>( "Url" )
                 .IsRequired();

                b.Property<byte>( "ViewRequestType" );

                // VizQLRequestType is a short, while the other request type codes on this row are
                // bytes.
                b.Property<short>( "VizQLRequestType" );

                // This long key refers to a session row's Id. It does not refer to the
                // 512-character string VizQLSessionId column that the session row itself carries.
                b.Property<long?>( "VizQLSessionId" );

                b.Property<byte[]>( "XForwardedForIPAddressValue" )
                 .HasColumnName( "XForwardedForIPAddress" );

                b.HasKey( "Id" );

                b.HasIndex( "ServerId" );

                b.HasIndex( "TableauSiteId" );

                b.HasIndex( "TableauViewId" );

                b.HasIndex( "VizQLSessionId" );

                b.ToTable( "gatewayrequest" );
            } );

            // A performance sample always names a server and a timestamp. CPU core, network
            // adapter and process are optional, so one table holds samples at several levels of
            // detail.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
            {
                b.Property<long>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<DateTime?>( "ArchivedTimestampUtc" );

                b.Property<int?>( "CpuCoreNumber" );

                // decimal(18,4) keeps four decimal places, so a percentage of 12.34567 is stored
                // as 12.3457. ScalarValue below has the same precision.
                b.Property<decimal?>( "Percentage" )
                 .HasColumnType( "decimal(18,4)" );

                b.Property<decimal?>( "ScalarValue" )
                 .HasColumnType( "decimal(18,4)" );

                b.Property<int>( "ServerId" );

                b.Property<int?>( "ServerNetworkAdapterId" );

                b.Property<int?>( "TableauProcessId" );

                b.Property<DateTime>( "TimestampUtc" );

                b.Property<byte>( "Type" );

                b.HasKey( "Id" );

                b.HasIndex( "ServerId" );

                b.HasIndex( "ServerNetworkAdapterId" );

                b.HasIndex( "TableauProcessId" );

                b.ToTable( "performancevalue" );
            } );

            // A CPU row belongs to one system specs row through a required key that cascades, so
            // deleting the specs removes its CPUs.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
            {
                b.Property<int>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<int>( "Clock" );

                b.Property<int>( "Cores" );

                b.Property<string>( "Name" );

                b.Property<int>( "SystemSpecsId" );

                b.HasKey( "Id" );

                b.HasIndex( "SystemSpecsId" );

                b.ToTable( "servercpu" );
            } );

            // A network adapter row also hangs off a system specs row with a cascading key.
            // Performance values point to adapters only through an optional key.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
            {
                b.Property<int>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<long>( "Bandwidth" );

                b.Property<string>( "Name" );

                b.Property<int>( "SystemSpecsId" );

                b.HasKey( "Id" );

                b.HasIndex( "SystemSpecsId" );

                b.ToTable( "servernetworkadapter" );
            } );

            // A server can have several specs rows, because the ServerId index is not unique.
            // StartTimestampUtc is nullable, so a specs row may have no start time.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
            {
                b.Property<int>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<long>( "Ram" );

                b.Property<int>( "ServerId" );

                b.Property<DateTime?>( "StartTimestampUtc" );

                b.HasKey( "Id" );

                b.HasIndex( "ServerId" );

                b.ToTable( "serversystemspecs" );
            } );

            // Links an incident to one data query execution. Both keys are required and cascade,
            // so removing the execution or the incident removes this row.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
            {
                b.Property<long>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<long>( "IncidentId" );

                b.Property<long>( "TableauDataQueryExecutionId" );

                b.HasKey( "Id" );

                b.HasIndex( "IncidentId" );

                b.HasIndex( "TableauDataQueryExecutionId" );

                b.ToTable( "slowqueryincidentcontext" );
            } );

            // Links an incident to one gateway request, with the same cascading rules on both keys
            // as the slow query link above.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowViewIncidentContext", b =>
            {
                b.Property<long>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<long>( "GatewayRequestId" );

                b.Property<long>( "IncidentId" );

                b.HasKey( "Id" );

                b.HasIndex( "GatewayRequestId" );

                b.HasIndex( "IncidentId" );

                b.ToTable( "slowviewincidentcontext" );
            } );

            // A data query must belong to an environment, which cascades. Its connection is
            // optional. QueryText is required and unbounded, while the attribute strings are
            // nullable text.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
            {
                b.Property<long>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<DateTime>( "ArchiveInvalidatedTimestampUtc" );

                b.Property<long?>( "ConnectionId" );

                b.Property<string>( "DataSourceAttributes" );

                b.Property<int>( "EnvironmentId" );

                // Hash columns across the model are capped at 32 characters, so any value written
                // there must fit that length or the database rejects it.
                b.Property<string>( "Hash" )
                 .HasMaxLength( 32 );

                b.Property<DateTime?>( "LastExecutedTimestampUtc" );

                b.Property<string>( "ProtocolAttributes" );

                b.Property<string>( "QueryText" )
                 .IsRequired();

                b.HasKey( "Id" );

                b.HasIndex( "ConnectionId" );

                b.HasIndex( "EnvironmentId" );

                b.ToTable( "tableaudataquery" );
            } );

            // An execution must belong to a server, which cascades. Its gateway request, query and
            // session keys are nullable, so an execution can be stored before or without those
            // links.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
            {
                b.Property<long>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<DateTime>( "ArchiveInvalidatedTimestampUtc" );

                b.Property<DateTime?>( "ArchivedTimestampUtc" );

                b.Property<DateTime>( "EndTimestampUtc" );

                b.Property<long?>( "GatewayRequestId" );

                b.Property<long?>( "QueryId" );

                b.Property<long>( "ResultCount" );

                b.Property<int>( "ServerId" );

                b.Property<DateTime>( "StartTimestampUtc" );

                b.Property<string>( "TableauRequestId" )
                 .HasMaxLength( 100 );

                b.Property<long?>( "VizQLSessionId" );

                b.HasKey( "Id" );

                b.HasIndex( "GatewayRequestId" );

                b.HasIndex( "QueryId" );

                b.HasIndex( "ServerId" );

                b.HasIndex( "VizQLSessionId" );

                b.ToTable( "tableaudataqueryexecution" );
            } );

            // Trigger state keeps an optional link to a running incident. No foreign keys are
            // declared for ServerId or TableauProcessId here, so these are plain columns that the
            // database does not check against servers or processes.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
            {
                b.Property<int>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<DateTime>( "CreatedTimestampUtc" );

                b.Property<string>( "Hash" )
                 .HasMaxLength( 32 );

                b.Property<long?>( "RunningIncidentId" );

                b.Property<int>( "ServerId" );

                b.Property<int?>( "TableauProcessId" );

                b.Property<DateTime?>( "TriggerEndTimestampUtc" );

                b.Property<string>( "TriggerHash" );

                b.Property<DateTime?>( "TriggerStartTimestampUtc" );

                b.HasKey( "Id" );

                b.HasIndex( "RunningIncidentId" );

                b.ToTable( "temphardwaretriggerstate" );
            } );

            // Only ServerId is a foreign key here, with a cascading delete. ProcessId, ThreadId,
            // SessionId and ProtocolId are plain values that no relationship checks.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
            {
                b.Property<int>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<DateTime>( "CreatedTimestampUtc" );

                b.Property<string>( "DataSourceAttributes" );

                b.Property<long?>( "ProcessId" );

                b.Property<string>( "ProtocolAttributes" );

                b.Property<string>( "ProtocolId" )
                 .HasMaxLength( 512 );

                b.Property<int>( "ServerId" );

                b.Property<string>( "SessionId" )
                 .HasMaxLength( 512 );

                b.Property<DateTime>( "StartTimestampUtc" );

                b.Property<string>( "TableauRequestId" )
                 .HasMaxLength( 100 );

                b.Property<long?>( "ThreadId" );

                b.HasKey( "Id" );

                b.HasIndex( "ServerId" );

                b.ToTable( "tempprotocolconstruct" );
            } );

            // Request-view rows cascade from their environment and may reference a view. IsUsed is
            // a plain bool column whose value the database does not constrain.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
            {
                b.Property<long>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<DateTime>( "CreatedTimestampUtc" );

                b.Property<bool>( "IsUsed" );

                b.Property<int>( "ServerEnvironmentId" );

                b.Property<string>( "SiteContentUrl" )
                 .HasMaxLength( 4000 );

                b.Property<string>( "SiteName" )
                 .HasMaxLength( 256 );

                b.Property<string>( "TableauRequestId" )
                 .HasMaxLength( 100 );

                b.Property<long?>( "TableauViewId" );

                b.Property<DateTime>( "TimestampUtc" );

                b.Property<string>( "ViewContentUrl" )
                 .HasMaxLength( 4000 );

                b.Property<string>( "ViewName" )
                 .HasMaxLength( 256 );

                b.Property<string>( "WorkbookContentUrl" )
                 .HasMaxLength( 4000 );

                b.HasKey( "Id" );

                b.HasIndex( "ServerEnvironmentId" );

                b.HasIndex( "TableauViewId" );

                b.ToTable( "temprequestview" );
            } );

            // Only TableauProcessId has a relationship here. ServerEnvironmentId is a required int
            // with neither a foreign key nor an index, so the database does not check it against
            // environments.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
            {
                b.Property<long>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<DateTime>( "CreatedTimestampUtc" );

                b.Property<bool>( "IsUsed" );

                b.Property<int>( "ServerEnvironmentId" );

                b.Property<int?>( "TableauProcessId" );

                b.Property<string>( "TableauRequestId" )
                 .HasMaxLength( 100 );

                b.Property<DateTime>( "TimestampUtc" );

                b.Property<string>( "VizQLSessionId" )
                 .HasMaxLength( 512 );

                b.HasKey( "Id" );

                b.HasIndex( "TableauProcessId" );

                b.ToTable( "temprequestvizqlsession" );
            } );

            // Maps a request id to a user name and domain per server. The server key is required
            // and cascades; the three strings are nullable.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
            {
                b.Property<long>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<DateTime>( "CreatedTimestampUtc" );

                b.Property<bool>( "IsUsed" );

                b.Property<int>( "ServerId" );

                b.Property<string>( "TableauRequestId" )
                 .HasMaxLength( 100 );

                b.Property<string>( "TableauUserDomain" )
                 .HasMaxLength( 256 );

                b.Property<string>( "TableauUsername" )
                 .HasMaxLength( 256 );

                b.Property<DateTime>( "TimestampUtc" );

                b.HasKey( "Id" );

                b.HasIndex( "ServerId" );

                b.ToTable( "temptableauusernametableaurequestid" );
            } );

            // A session row has two identifiers. Id is the key that gateway requests and query
            // executions reference, while the string VizQLSessionId holds a separate value of up
            // to 512 characters. ParentVizQLSessionId optionally points to another row of this
            // same table.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
            {
                b.Property<long>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<DateTime>( "ArchiveInvalidatedTimestampUtc" );

                b.Property<DateTime?>( "EndTimestampUtc" );

                b.Property<int>( "EnvironmentId" );

                b.Property<string>( "Hash" )
                 .HasMaxLength( 32 );

                b.Property<DateTime?>( "InitialLoadEndTimestampUtc" );

                b.Property<long?>( "InitialTableauViewId" );

                b.Property<DateTime>( "InsertedAtTimeStampUtc" );

                // IsPopulated is a plain required bool here; the same flag appears on the
                // connection, data source, project, site, view and workbook rows.
                b.Property<bool>( "IsPopulated" );

                b.Property<long?>( "ParentVizQLSessionId" );

                b.Property<DateTime?>( "StartTimestampUtc" );

                b.Property<int?>( "TableauProcessId" );

                b.Property<string>( "TableauUserDomain" )
                 .HasColumnName( "TableauUserDomain" )
                 .HasMaxLength( 256 );

                b.Property<string>( "TableauUsername" )
                 .HasColumnName( "TableauUsername" )
                 .HasMaxLength( 256 );

                b.Property<byte>( "Type" );

                b.Property<string>( "VizQLSessionId" )
                 .HasMaxLength( 512 );

                b.HasKey( "Id" );

                b.HasIndex( "EnvironmentId" );

                b.HasIndex( "InitialTableauViewId" );

                b.HasIndex( "ParentVizQLSessionId" );

                b.HasIndex( "TableauProcessId" );

                b.ToTable( "vizqlsession" );
            } );

            // A data connection belongs to a workbook through a required key that cascades.
            // AttributesJson is stored as a string capped at 2048 characters, with no JSON type or
            // check in the database.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
            {
                b.Property<long>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<string>( "AttributesJson" )
                 .HasMaxLength( 2048 );

                b.Property<string>( "ConnectionTypeValue" )
                 .HasMaxLength( 512 );

                b.Property<bool>( "IsDeleted" );

                b.Property<bool>( "IsPopulated" );

                b.Property<string>( "Name" )
                 .HasMaxLength( 256 );

                b.Property<long>( "WorkbookId" );

                b.HasKey( "Id" );

                b.HasIndex( "WorkbookId" );

                b.ToTable( "tableaudataconnection" );
            } );

            // Each data source carries three identifiers: the long row Id, a nullable int id and a
            // nullable Guid. Only the row Id is used as a key. Site is required and cascades,
            // while the project reference is optional.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
            {
                b.Property<long>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<string>( "ContentUrl" )
                 .HasMaxLength( 4000 );

                b.Property<DateTime?>( "CreatedTimestampUtc" );

                b.Property<string>( "DataSourceTypeValue" )
                 .HasMaxLength( 256 );

                b.Property<string>( "Hash" )
                 .HasMaxLength( 32 );

                b.Property<bool>( "IsDeleted" );

                b.Property<bool>( "IsPopulated" );

                b.Property<string>( "Name" )
                 .HasMaxLength( 256 );

                b.Property<string>( "OwnerUserDomain" )
                 .HasMaxLength( 256 );

                b.Property<string>( "OwnerUsername" )
                 .HasMaxLength( 256 );

                b.Property<long?>( "ProjectId" );

                b.Property<int?>( "TableauDataSourceId" );

                b.Property<Guid?>( "TableauDataSourceLuid" );

                b.Property<long>( "TableauSiteId" );

                b.Property<DateTime?>( "UpdatedTimestampUtc" );

                b.HasKey( "Id" );

                b.HasIndex( "ProjectId" );

                b.HasIndex( "TableauSiteId" );

                b.ToTable( "tableaudatasource" );
            } );

            // A domain belongs to an environment through a cascading key; Domain and Hash are
            // nullable strings.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
            {
                b.Property<int>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<string>( "Domain" )
                 .HasMaxLength( 256 );

                b.Property<int>( "EnvironmentId" );

                b.Property<string>( "Hash" )
                 .HasMaxLength( 32 );

                b.HasKey( "Id" );

                b.HasIndex( "EnvironmentId" );

                b.ToTable( "tableaudomain" );
            } );

            // A process belongs to a server, which cascades through the server's
            // AllTableauProcesses collection. IsDeleted marks rows without removing them. Status
            // is a byte and Type a short.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
            {
                b.Property<int>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<bool>( "IsDeleted" );

                b.Property<int>( "Port" );

                b.Property<int>( "ServerId" );

                b.Property<byte>( "Status" );

                b.Property<short>( "Type" );

                b.HasKey( "Id" );

                b.HasIndex( "ServerId" );

                b.ToTable( "tableauprocess" );
            } );

            // History rows hang off a process and are removed with it. StartArguments is forced to
            // PostgreSQL text so it has no length limit, while StartCommand is capped at 2048
            // characters.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
            {
                b.Property<int>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<int?>( "EndStatusCode" );

                b.Property<DateTime?>( "EndTimestampUtc" );

                // PID and ParentPID are stored as long, wide enough for any operating system
                // process id.
                b.Property<long>( "PID" );

                b.Property<long>( "ParentPID" );

                b.Property<int>( "ProcessId" );

                b.Property<string>( "StartArguments" )
                 .HasColumnType( "text" );

                b.Property<string>( "StartCommand" )
                 .HasMaxLength( 2048 );

                b.Property<DateTime>( "StartTimestampUtc" );

                b.HasKey( "Id" );

                b.HasIndex( "ProcessId" );

                b.ToTable( "tableauprocesshistory" );
            } );

            // Projects form a tree: ParentProjectId optionally points to another project row. Site
            // membership is required and cascades, so deleting a site removes all of its projects.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
            {
                b.Property<long>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<DateTime>( "ArchiveInvalidatedTimestampUtc" );

                b.Property<string>( "Hash" )
                 .HasMaxLength( 32 );

                b.Property<bool>( "IsDeleted" );

                b.Property<bool>( "IsPopulated" );

                b.Property<string>( "Name" )
                 .HasMaxLength( 256 );

                b.Property<long?>( "ParentProjectId" );

                b.Property<long>( "SiteId" );

                b.Property<int?>( "TableauProjectId" );

                b.Property<Guid?>( "TableauProjectLuid" );

                b.HasKey( "Id" );

                b.HasIndex( "ParentProjectId" );

                b.HasIndex( "SiteId" );

                b.ToTable( "tableauproject" );
            } );

            // A site belongs to an environment through a required key that cascades. Like the
            // other content rows, it keeps a nullable int id and a nullable Guid alongside its own
            // long key.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
            {
                b.Property<long>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<DateTime>( "ArchiveInvalidatedTimestampUtc" );

                b.Property<string>( "ContentUrl" )
                 .HasMaxLength( 4000 );

                b.Property<int>( "EnvironmentId" );

                b.Property<string>( "Hash" )
                 .HasMaxLength( 32 );

                b.Property<bool>( "IsDeleted" );

                b.Property<bool>( "IsPopulated" );

                b.Property<string>( "Name" )
                 .HasMaxLength( 256 );

                b.Property<int?>( "TableauSiteId" );

                b.Property<Guid?>( "TableauSiteLuid" );

                b.HasKey( "Id" );

                b.HasIndex( "EnvironmentId" );

                b.ToTable( "tableausite" );
            } );

            // A view belongs to a workbook through a required key that cascades. ContentUrl allows
            // 4000 characters, and ContentUrlViewSegment is unbounded text.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.TableauView", b =>
            {
                b.Property<long>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<DateTime>( "ArchiveInvalidatedTimestampUtc" );

                b.Property<DateTime?>( "ArchivedTimestampUtc" );

                b.Property<string>( "ContentUrl" )
                 .HasMaxLength( 4000 );

                b.Property<string>( "ContentUrlViewSegment" );

                b.Property<string>( "Hash" )
                 .HasMaxLength( 32 );

                b.Property<bool>( "IsDeleted" );

                b.Property<bool>( "IsPopulated" );

                b.Property<string>( "Name" )
                 .HasMaxLength( 256 );

                b.Property<int?>( "TableauViewId" );

                b.Property<Guid?>( "TableauViewLuid" );

                b.Property<long>( "WorkbookId" );

                b.HasKey( "Id" );

                b.HasIndex( "WorkbookId" );

                b.ToTable( "tableauview" );
            } );

            // A workbook must belong to a site, which cascades, and may belong to a project, which
            // does not. Deleting a workbook cascades to its views and data connections.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
            {
                b.Property<long>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<DateTime>( "ArchiveInvalidatedTimestampUtc" );

                b.Property<string>( "ContentUrl" )
                 .HasMaxLength( 4000 );

                b.Property<DateTime?>( "CreatedTimestampUtc" );

                b.Property<string>( "Hash" )
                 .HasMaxLength( 32 );

                b.Property<bool>( "IsDeleted" );

                b.Property<bool>( "IsPopulated" );

                b.Property<string>( "Name" )
                 .HasMaxLength( 256 );

                b.Property<string>( "OwnerUserDomain" )
                 .HasMaxLength( 256 );

                b.Property<string>( "OwnerUsername" )
                 .HasMaxLength( 256 );

                b.Property<long?>( "ProjectId" );

                b.Property<long>( "SiteId" );

                b.Property<int?>( "TableauWorkbookId" );

                b.Property<Guid?>( "TableauWorkbookLuid" );

                b.Property<DateTime?>( "UpdatedTimestampUtc" );

                b.HasKey( "Id" );

                b.HasIndex( "ProjectId" );

                b.HasIndex( "SiteId" );

                b.ToTable( "tableauworkbook" );
            } );

            // Every user row needs a palette, because ColorPaletteId is a required int. The
            // relationship below cascades, so deleting a palette deletes its users. This is why
            // the migration changes palettes only by update.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.User", b =>
            {
                b.Property<int>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<int>( "ColorPaletteId" );

                b.Property<string>( "LoginProvider" )
                 .HasMaxLength( 2048 );

                b.Property<string>( "LoginProviderDisplayName" )
                 .HasMaxLength( 2048 );

                b.Property<string>( "LoginProviderKey" )
                 .HasMaxLength( 2048 );

                // PasswordHash, SecurityStamp and the login provider fields are all nullable, so a
                // row can hold local credentials, external login data, or neither.
                b.Property<string>( "PasswordHash" )
                 .HasMaxLength( 512 );

                b.Property<bool>( "RefreshRoles" );

                b.Property<string>( "SecurityStamp" )
                 .HasMaxLength( 64 );

                b.Property<string>( "Username" )
                 .HasMaxLength( 256 );

                b.HasKey( "Id" );

                b.HasIndex( "ColorPaletteId" );

                b.ToTable( "user" );
            } );

            // Memberships use their own Id key and two separate non-unique indexes. Nothing stops
            // the same user and role pair from being stored twice.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.UserInRole", b =>
            {
                b.Property<int>( "Id" )
                 .ValueGeneratedOnAdd();

                b.Property<int>( "RoleId" );

                b.Property<int>( "UserId" );

                b.HasKey( "Id" );

                b.HasIndex( "RoleId" );

                b.HasIndex( "UserId" );

                b.ToTable( "userinrole" );
            } );

            // Agent is the dependent side and holds ServerId, so deleting a server deletes its
            // agent. The Agent navigation on Server reaches it from the other side.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.Agent", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.Server", "Server" )
                 .WithOne( "Agent" )
                 .HasForeignKey( "Tableau.PowerTools.Server.Data.Models.Agent", "ServerId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );
            } );

            // Deleting a palette deletes all of its swatches. The swatches are also reachable
            // through the palette's ColorSwatches collection, which the migration's direct deletes
            // bypass.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette" )
                 .WithMany( "ColorSwatches" )
                 .HasForeignKey( "ColorPaletteId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );
            } );

            // No inverse collection is declared on the project, so aggregates are reached only
            // from their own side. Deleting a project deletes them.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.TableauProject", "TableauProject" )
                 .WithMany()
                 .HasForeignKey( "TableauProjectId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );
            } );

            // These optional keys have no OnDelete, so EF Core's default for optional
            // relationships applies. The database key neither cascades nor sets null, so deleting
            // a referenced environment, server or process while incidents still point to it is
            // refused. EF Core clears the key only on incident rows it is tracking.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.Incident", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment" )
                 .WithMany()
                 .HasForeignKey( "ServerEnvironmentId" );

                b.HasOne( "Tableau.PowerTools.Server.Data.Models.Server", "Server" )
                 .WithMany()
                 .HasForeignKey( "ServerId" );

                b.HasOne( "Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess" )
                 .WithMany()
                 .HasForeignKey( "TableauProcessId" );
            } );

            // The server's environment key cascades. Because agents, processes, tasks, requests,
            // samples, specs and executions in turn cascade from the server, removing an
            // environment can delete a large number of rows at once.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.Server", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment" )
                 .WithMany( "Servers" )
                 .HasForeignKey( "ServerEnvironmentId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );
            } );

            // A task is deleted with its server. Its one-to-one extract refresh then goes too,
            // through the cascade declared on ExtractRefresh below.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.Server", "Server" )
                 .WithMany()
                 .HasForeignKey( "ServerId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );
            } );

            // Both sides of the link cascade. The incident sees these rows through
            // ExtractFailureContexts, while the extract refresh side has no inverse collection.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", "ExtractRefresh" )
                 .WithMany()
                 .HasForeignKey( "ExtractRefreshId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );

                b.HasOne( "Tableau.PowerTools.Server.Data.Models.Incident", "Incident" )
                 .WithMany( "ExtractFailureContexts" )
                 .HasForeignKey( "IncidentId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );
            } );

            // The site link is optional with the default delete behaviour, so a referenced site
            // cannot be deleted while refreshes still point to it. The task link is one-to-one and
            // cascades, matching the unique TaskId index.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.TableauSite", "Site" )
                 .WithMany()
                 .HasForeignKey( "SiteId" );

                b.HasOne( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", "Task" )
                 .WithOne( "ExtractRefresh" )
                 .HasForeignKey( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", "TaskId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );
            } );

            // Only the server link cascades. The site, view and session links are optional. The
            // session side exposes its requests through the Requests collection.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.Server", "Server" )
                 .WithMany()
                 .HasForeignKey( "ServerId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );

                b.HasOne( "Tableau.PowerTools.Server.Data.Models.TableauSite", "TableauSite" )
                 .WithMany()
                 .HasForeignKey( "TableauSiteId" );

                b.HasOne( "Tableau.PowerTools.Server.Data.Models.TableauView", "TableauView" )
                 .WithMany()
                 .HasForeignKey( "TableauViewId" );

                b.HasOne( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession" )
                 .WithMany( "Requests" )
                 .HasForeignKey( "VizQLSessionId" );
            } );

            // Samples cascade from their server. Adapter and process references are optional with
            // the default delete behaviour, so an adapter or process cannot be removed by itself
            // while samples still reference it.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.Server", "Server" )
                 .WithMany()
                 .HasForeignKey( "ServerId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );

                b.HasOne( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", "ServerNetworkAdapter" )
                 .WithMany()
                 .HasForeignKey( "ServerNetworkAdapterId" );

                b.HasOne( "Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess" )
                 .WithMany()
                 .HasForeignKey( "TableauProcessId" );
            } );

            // A CPU cascades from its specs row, which the specs row exposes as Cpus.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs" )
                 .WithMany( "Cpus" )
                 .HasForeignKey( "SystemSpecsId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );
            } );

            // An adapter cascades from its specs row, exposed as NetworkAdapters.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs" )
                 .WithMany( "NetworkAdapters" )
                 .HasForeignKey( "SystemSpecsId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );
            } );

            // A specs row cascades from its server, so deleting a server removes its specs rows
            // and, through them, their CPUs and adapters.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.Server", "Server" )
                 .WithMany()
                 .HasForeignKey( "ServerId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );
            } );

            // The incident exposes these rows as SlowQueryContexts. The execution side cascades
            // too, so deleting an execution removes the incident link without touching the
            // incident.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.Incident", "Incident" )
                 .WithMany( "SlowQueryContexts" )
                 .HasForeignKey( "IncidentId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );

                b.HasOne( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", "TableauDataQueryExecution" )
                 .WithMany()
                 .HasForeignKey( "TableauDataQueryExecutionId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );
            } );

            // The incident exposes these rows as SlowViewContexts. Deleting the gateway request or
            // the incident removes the link row.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowViewIncidentContext", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", "GatewayRequest" )
                 .WithMany()
                 .HasForeignKey( "GatewayRequestId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );

                b.HasOne( "Tableau.PowerTools.Server.Data.Models.Incident", "Incident" )
                 .WithMany( "SlowViewContexts" )
                 .HasForeignKey( "IncidentId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );
            } );

            // The connection link is optional and does not cascade, so a connection cannot be
            // removed while queries reference it. The environment link cascades.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.TableauDataConnection", "Connection" )
                 .WithMany()
                 .HasForeignKey( "ConnectionId" );

                b.HasOne( "Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment" )
                 .WithMany()
                 .HasForeignKey( "EnvironmentId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );
            } );

            // The gateway request exposes its executions as DataQueryExecutions. Only the server
            // link cascades; the query, request and session links are optional.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", "GatewayRequest" )
                 .WithMany( "DataQueryExecutions" )
                 .HasForeignKey( "GatewayRequestId" );

                b.HasOne( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", "Query" )
                 .WithMany()
                 .HasForeignKey( "QueryId" );

                b.HasOne( "Tableau.PowerTools.Server.Data.Models.Server", "Server" )
                 .WithMany()
                 .HasForeignKey( "ServerId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );

                b.HasOne( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession" )
                 .WithMany()
                 .HasForeignKey( "VizQLSessionId" );
            } );

            // RunningIncident is optional with the default delete behaviour, so an incident cannot
            // be deleted while a trigger state row still names it.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.Incident", "RunningIncident" )
                 .WithMany()
                 .HasForeignKey( "RunningIncidentId" );
            } );

            // Protocol construct rows cascade from their server.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.Server", "Server" )
                 .WithMany()
                 .HasForeignKey( "ServerId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );
            } );

            // Request-view rows cascade from their environment. Their optional view link does not
            // cascade.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment" )
                 .WithMany()
                 .HasForeignKey( "ServerEnvironmentId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );

                b.HasOne( "Tableau.PowerTools.Server.Data.Models.TableauView", "TableauView" )
                 .WithMany()
                 .HasForeignKey( "TableauViewId" );
            } );

            // The optional process link is the only relationship on this entity.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess" )
                 .WithMany()
                 .HasForeignKey( "TableauProcessId" );
            } );

            // The mapping rows cascade from their server.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.Server", "Server" )
                 .WithMany()
                 .HasForeignKey( "ServerId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );
            } );

            // Only the environment link cascades. The parent session link is optional and does not
            // cascade, so a session cannot be deleted while a child session still points to it.
            // The same applies to its view and process links.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment" )
                 .WithMany()
                 .HasForeignKey( "EnvironmentId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );

                b.HasOne( "Tableau.PowerTools.Server.Data.Models.TableauView", "InitialTableauView" )
                 .WithMany()
                 .HasForeignKey( "InitialTableauViewId" );

                b.HasOne( "Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "ParentVizQLSession" )
                 .WithMany()
                 .HasForeignKey( "ParentVizQLSessionId" );

                b.HasOne( "Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess" )
                 .WithMany()
                 .HasForeignKey( "TableauProcessId" );
            } );

            // The workbook exposes its connections as DataConnections, and deleting the workbook
            // removes them.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.TableauDataConnection", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook" )
                 .WithMany( "DataConnections" )
                 .HasForeignKey( "WorkbookId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );
            } );

            // The project link is optional and does not cascade. The site exposes its data sources
            // as DataSources and removes them when the site is deleted.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.TableauProject", "Project" )
                 .WithMany()
                 .HasForeignKey( "ProjectId" );

                b.HasOne( "Tableau.PowerTools.Server.Data.Models.TableauSite", "TableauSite" )
                 .WithMany( "DataSources" )
                 .HasForeignKey( "TableauSiteId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );
            } );

            // Domains are deleted with their environment.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment" )
                 .WithMany()
                 .HasForeignKey( "EnvironmentId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );
            } );

            // The server reaches all of its processes through AllTableauProcesses. Deleting the
            // server deletes them, and with them their history rows.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.Server", "Server" )
                 .WithMany( "AllTableauProcesses" )
                 .HasForeignKey( "ServerId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );
            } );

            // History rows have no inverse collection on the process, but they are still deleted
            // with it.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.TableauProcess", "Process" )
                 .WithMany()
                 .HasForeignKey( "ProcessId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );
            } );

            // Both relationships use a navigation called Projects, but on different principals: a
            // parent project's children and a site's projects. Only the site side cascades.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.TableauProject", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.TableauProject", "ParentProject" )
                 .WithMany( "Projects" )
                 .HasForeignKey( "ParentProjectId" );

                b.HasOne( "Tableau.PowerTools.Server.Data.Models.TableauSite", "Site" )
                 .WithMany( "Projects" )
                 .HasForeignKey( "SiteId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );
            } );

            // The environment exposes its sites as Sites. Deleting the environment cascades to
            // them and on to their projects, workbooks and data sources.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment" )
                 .WithMany( "Sites" )
                 .HasForeignKey( "EnvironmentId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );
            } );

            // The workbook exposes its views as Views, and deleting the workbook removes them.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.TableauView", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.TableauWorkbook", "Workbook" )
                 .WithMany( "Views" )
                 .HasForeignKey( "WorkbookId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );
            } );

            // The project link exposes Workbooks but does not cascade, so a project cannot be
            // deleted while workbooks still reference it. The site link cascades.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.TableauProject", "Project" )
                 .WithMany( "Workbooks" )
                 .HasForeignKey( "ProjectId" );

                b.HasOne( "Tableau.PowerTools.Server.Data.Models.TableauSite", "Site" )
                 .WithMany( "Workbooks" )
                 .HasForeignKey( "SiteId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );
            } );

            // Users are deleted with their palette. This is why renaming palettes in place, rather
            // than replacing them, keeps existing users intact.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.User", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette" )
                 .WithMany()
                 .HasForeignKey( "ColorPaletteId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );
            } );

            // Both keys cascade, so deleting either the role or the user removes the membership
            // row. No inverse collections are declared on Role or User.
            modelBuilder.Entity( "Tableau.PowerTools.Server.Data.Models.UserInRole", b =>
            {
                b.HasOne( "Tableau.PowerTools.Server.Data.Models.Role", "Role" )
                 .WithMany()
                 .HasForeignKey( "RoleId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );

                b.HasOne( "Tableau.PowerTools.Server.Data.Models.User", "User" )
                 .WithMany()
                 .HasForeignKey( "UserId" )
                 .OnDelete( Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade );
            } );
#pragma warning restore 612, 618
        }
    }
}
