/*
 * Turns the tableauproject table of the PostgreSQL database behind PostgresMasterServiceDbContext
 * into tableaucontainer. It adds three columns to that table and renames every column, index,
 * primary key and foreign key that used the project naming. Up works in a strict order: the table
 * rename first, then the new columns, the column renames, the foreign keys and the index renames,
 * and then the same pattern for the tableauworkbook, tableaudatasource and dailyaggregate tables
 * that point at it. Down replays each step in mirrored order and renames the table back last, so
 * each statement before that still addresses tableaucontainer. BuildTargetModel describes the full
 * entity model the database matches once Up has run, with columns and keys in one pass and
 * relationships in a second.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
	/// <summary>
	/// Binds the migration to the Postgres context type, so EF Core offers it only when that
	/// context migrates its database. The string given to Migration is the identifier EF Core
	/// writes to its migrations history table after Up succeeds and checks on later runs. EF Core
	/// also sorts a context's migrations by this string, so changing it makes a database that
	/// already ran this step treat it as pending again.
	/// </summary>
	[DbContext(typeof(Seldavex.PowerTools.Server.Data.Postgres.PostgresMasterServiceDbContext))]
	[Migration("20210514155240_PersonalSpaces")]
	public class PersonalSpaces
		: Migration
	{
		/// <summary>
		/// Up applies the rename in one fixed sequence. The table is renamed first, so every later
		/// call addresses tableaucontainer. Each column is renamed before the foreign key that
		/// names it is recreated, and the index renames follow, because PostgreSQL leaves index and
		/// constraint names unchanged when a table or column is renamed. By default EF Core runs a
		/// migration's operations inside one transaction, and PostgreSQL DDL is transactional, so a
		/// failure part way through leaves the schema as it was before Up.
		/// </summary>
		protected override void Up(MigrationBuilder migrationBuilder)
		{
			// The rename keeps every row, column, index and constraint of the table; only the
			// table name changes. The objects attached to the table keep names that start with
			// tableauproject, which is why the calls below drop, recreate or rename them so their
			// names follow the new table.
			migrationBuilder.RenameTable("tableauproject", (string)null, "tableaucontainer", (string)null);
			// The arguments give no explicit store type or maximum length, nullable false and a
			// default of (byte)1. Because the column is NOT NULL, PostgreSQL fills the rows
			// already in the table with the default, so every container that existed before this
			// step ends up with Type 1. A later INSERT that leaves Type out also gets 1. The byte
			// maps to smallint, as the target model below shows.
			migrationBuilder.AddColumn<byte>("Type", "tableaucontainer", (string)null, null, null, false, (string)null, false, (byte)1, (string)null, (string)null, null, (string)null, (string)null, null, null, null);
			// The owner domain column is nullable with a maximum length of 256 characters, so it
			// becomes character varying(256). No default is given, so each existing row holds NULL
			// here until something writes a value. Code that reads containers created before this
			// step has to expect a missing owner.
			migrationBuilder.AddColumn<string>("OwnerUserDomain", "tableaucontainer", (string)null, null, new int?(256), false, (string)null, true, null, (string)null, (string)null, null, (string)null, (string)null, null, null, null);
			// Same shape as the owner domain column: nullable, at most 256 characters, and NULL on
			// each row that existed before Up. Nothing in this migration ties the two owner
			// columns together, so one can be set while the other stays NULL.
			migrationBuilder.AddColumn<string>("OwnerUsername", "tableaucontainer", (string)null, null, new int?(256), false, (string)null, true, null, (string)null, (string)null, null, (string)null, (string)null, null, null, null);
			// The values and the uuid type stay as they were. Indexes that include this column,
			// such as the one over SiteId and the luid, keep working after the rename because
			// PostgreSQL binds indexes and constraints to the column itself, not to its name. Only
			// that index's name is updated further down.
			migrationBuilder.RenameColumn("TableauProjectLuid", "tableaucontainer", "TableauContainerLuid", (string)null);
			// At this point the self-referencing foreign key on the parent column still exists
			// under its old name and follows the column through the rename. That lets the next
			// call drop it by that old name without first recreating anything or touching the
			// data.
			migrationBuilder.RenameColumn("ParentProjectId", "tableaucontainer", "ParentContainerId", (string)null);
			// DropForeignKey works by constraint name, so this string has to match exactly the
			// name the database holds. The name still mentions tableauproject twice because
			// renaming the table did not rename the constraint. If no constraint by this name
			// exists, PostgreSQL raises an error and the migration's transaction rolls back.
			migrationBuilder.DropForeignKey("FK_tableauproject_tableauproject_ParentProjectId", "tableaucontainer", (string)null);
			// Recreates the parent link under a name of the form
			// FK_<dependent>_<principal>_<column>. The arguments make
			// tableaucontainer.ParentContainerId reference tableaucontainer.Id with ON UPDATE NO
			// ACTION and ON DELETE RESTRICT. PostgreSQL therefore refuses to delete a container
			// while another container names it as parent, so the child has to be deleted or moved
			// first. Rows whose ParentContainerId is NULL reference nothing and are not checked.
			migrationBuilder.AddForeignKey("FK_tableaucontainer_tableaucontainer_ParentContainerId", "tableaucontainer", "ParentContainerId", "tableaucontainer", (string)null, (string)null, "Id", ReferentialAction.NoAction, ReferentialAction.Restrict);
			// The site key gets the same drop-then-add treatment as the parent key. It is dropped
			// by the old name that still mentions tableauproject, and then the same column link is
			// added again under the new name.
			migrationBuilder.DropForeignKey("FK_tableauproject_tableausite_SiteId", "tableaucontainer", (string)null);
			// SiteId references tableausite.Id with ON DELETE CASCADE, the same behavior as the
			// required Site relationship in the target model. Deleting a site row therefore also
			// deletes the containers that belong to it, within the same statement.
			migrationBuilder.AddForeignKey("FK_tableaucontainer_tableausite_SiteId", "tableaucontainer", "SiteId", "tableausite", (string)null, (string)null, "Id", ReferentialAction.NoAction, ReferentialAction.Cascade);
			// Index renames change only names; the indexed columns and any expression stay as they
			// were. This index keeps its Name_lower suffix and only takes the new table prefix.
			migrationBuilder.RenameIndex("IX_tableauproject_Name_lower", "IX_tableaucontainer_Name_lower", "tableaucontainer", (string)null);
			// The parent-column index takes both the new table prefix and the new column name,
			// matching the IX_<table>_<column> form that the other index names in this migration
			// follow.
			migrationBuilder.RenameIndex("IX_tableauproject_ParentProjectId", "IX_tableaucontainer_ParentContainerId", "tableaucontainer", (string)null);
			// Only the table prefix changes here, since SiteId keeps its name.
			migrationBuilder.RenameIndex("IX_tableauproject_SiteId", "IX_tableaucontainer_SiteId", "tableaucontainer", (string)null);
			// TableauProjectId is not renamed by Up and stays in the target model as a nullable
			// integer. This index name therefore keeps that part and changes only its table
			// prefix.
			migrationBuilder.RenameIndex("IX_tableauproject_SiteId_TableauProjectId", "IX_tableaucontainer_SiteId_TableauProjectId", "tableaucontainer", (string)null);
			// Both parts of this name change: the table prefix, and the luid column renamed
			// earlier in Up.
			migrationBuilder.RenameIndex("IX_tableauproject_SiteId_TableauProjectLuid", "IX_tableaucontainer_SiteId_TableauContainerLuid", "tableaucontainer", (string)null);
			// PostgreSQL backs a primary key with an index that carries the constraint's name, and
			// renaming that index renames the constraint as well. This RenameIndex call is what
			// turns PK_tableauproject into PK_tableaucontainer.
			migrationBuilder.RenameIndex("PK_tableauproject", "PK_tableaucontainer", "tableaucontainer", (string)null);
			// tableauworkbook goes through the same four steps as the container table: rename the
			// column, drop the old key by its old name, add the key under the new name, and rename
			// the index. The column rename has to come first because the new key is declared on
			// ContainerId.
			migrationBuilder.RenameColumn("ProjectId", "tableauworkbook", "ContainerId", (string)null);
			// The old workbook key still carries tableauproject in its name, because PostgreSQL
			// kept that name when the principal table was renamed. Dropping it by that name is the
			// only way to address it.
			migrationBuilder.DropForeignKey("FK_tableauworkbook_tableauproject_ProjectId", "tableauworkbook", (string)null);
			// Workbook ContainerId references tableaucontainer.Id with ON DELETE RESTRICT.
			// ContainerId is nullable in the target model, so a workbook may have no container. A
			// container that still has workbooks cannot be deleted until they are removed or
			// moved.
			migrationBuilder.AddForeignKey("FK_tableauworkbook_tableaucontainer_ContainerId", "tableauworkbook", "ContainerId", "tableaucontainer", (string)null, (string)null, "Id", ReferentialAction.NoAction, ReferentialAction.Restrict);
			// The workbook index keeps its single column and only follows the renamed column in
			// its name.
			migrationBuilder.RenameIndex("IX_tableauworkbook_ProjectId", "IX_tableauworkbook_ContainerId", "tableauworkbook", (string)null);
			// tableaudatasource repeats the workbook sequence with its own names. Its data stays
			// in place and only the column name changes.
			migrationBuilder.RenameColumn("ProjectId", "tableaudatasource", "ContainerId", (string)null);
			// As with workbooks, the old key is dropped by the name that still mentions
			// tableauproject and ProjectId. The renamed column above is still under that
			// constraint until this call runs.
			migrationBuilder.DropForeignKey("FK_tableaudatasource_tableauproject_ProjectId", "tableaudatasource", (string)null);
			// Data source ContainerId gets ON DELETE RESTRICT, as workbooks do. A container that a
			// data source still references cannot be deleted, while a data source with a NULL
			// ContainerId is not checked.
			migrationBuilder.AddForeignKey("FK_tableaudatasource_tableaucontainer_ContainerId", "tableaudatasource", "ContainerId", "tableaucontainer", (string)null, (string)null, "Id", ReferentialAction.NoAction, ReferentialAction.Restrict);
			// Brings the data source index name in line with the renamed ContainerId column.
			migrationBuilder.RenameIndex("IX_tableaudatasource_ProjectId", "IX_tableaudatasource_ContainerId", "tableaudatasource", (string)null);
			// dailyaggregate used TableauProjectId instead of ProjectId. Its rename, key and index
			// strings therefore differ from the other two dependent tables, even though the steps
			// are the same.
			migrationBuilder.RenameColumn("TableauProjectId", "dailyaggregate", "ContainerId", (string)null);
			// The old aggregate key is addressed by its original name, which mentions both the old
			// principal table and the old column.
			migrationBuilder.DropForeignKey("FK_dailyaggregate_tableauproject_TableauProjectId", "dailyaggregate", (string)null);
			// Unlike workbooks and data sources, daily aggregates use ON DELETE CASCADE, so
			// deleting a container removes its aggregate rows. The target model marks this
			// relationship as required and ContainerId as a non-nullable bigint, so each aggregate
			// row belongs to exactly one container.
			migrationBuilder.AddForeignKey("FK_dailyaggregate_tableaucontainer_ContainerId", "dailyaggregate", "ContainerId", "tableaucontainer", (string)null, (string)null, "Id", ReferentialAction.NoAction, ReferentialAction.Cascade);
			// The single-column aggregate index takes the ContainerId name.
			migrationBuilder.RenameIndex("IX_dailyaggregate_TableauProjectId", "IX_dailyaggregate_ContainerId", "dailyaggregate", (string)null);
			// The composite index keeps its column order, DateUtc first and then the container
			// column; only its name changes.
			migrationBuilder.RenameIndex("IX_dailyaggregate_DateUtc_TableauProjectId", "IX_dailyaggregate_DateUtc_ContainerId", "dailyaggregate", (string)null);
		}
		/// <summary>
		/// Down undoes Up in mirrored order: the dependent tables first, starting with
		/// dailyaggregate, then the container table's indexes, keys and columns, and the table
		/// rename last. Dropping Type and the two owner columns discards whatever they held.
		/// Running Up again afterwards gives every row Type 1 and NULL owners, not the values they
		/// had before Down.
		/// </summary>
		protected override void Down(MigrationBuilder migrationBuilder)
		{
			// The dailyaggregate index renames come first because Up renamed them last. Index
			// names do not depend on column names, so renaming them before the column does not
			// affect them.
			migrationBuilder.RenameIndex("IX_dailyaggregate_DateUtc_ContainerId", "IX_dailyaggregate_DateUtc_TableauProjectId", "dailyaggregate", (string)null);
			migrationBuilder.RenameIndex("IX_dailyaggregate_ContainerId", "IX_dailyaggregate_TableauProjectId", "dailyaggregate", (string)null);
			// The new-style aggregate key is dropped by its current name before the old name is
			// recreated just below.
			migrationBuilder.DropForeignKey("FK_dailyaggregate_tableaucontainer_ContainerId", "dailyaggregate", (string)null);
			// The old constraint name is recreated while the column is still called ContainerId
			// and the table is still tableaucontainer, which is why those names appear here. The
			// constraint then follows the column and the table through the renames that come
			// later, ending as the original dailyaggregate.TableauProjectId reference to
			// tableauproject.Id with ON DELETE CASCADE.
			migrationBuilder.AddForeignKey("FK_dailyaggregate_tableauproject_TableauProjectId", "dailyaggregate", "ContainerId", "tableaucontainer", (string)null, (string)null, "Id", ReferentialAction.NoAction, ReferentialAction.Cascade);
			// The column goes back to TableauProjectId only after its key is restored, so the
			// AddForeignKey above refers to the name the column has at that moment.
			migrationBuilder.RenameColumn("ContainerId", "dailyaggregate", "TableauProjectId", (string)null);
			// The data source index name is restored before its key and column, mirroring the
			// order in which Up changed them.
			migrationBuilder.RenameIndex("IX_tableaudatasource_ContainerId", "IX_tableaudatasource_ProjectId", "tableaudatasource", (string)null);
			migrationBuilder.DropForeignKey("FK_tableaudatasource_tableaucontainer_ContainerId", "tableaudatasource", (string)null);
			// As with dailyaggregate, the restored key is added against ContainerId and
			// tableaucontainer and reaches its old column and table names through the renames that
			// follow. ON DELETE RESTRICT is kept as it was in Up.
			migrationBuilder.AddForeignKey("FK_tableaudatasource_tableauproject_ProjectId", "tableaudatasource", "ContainerId", "tableaucontainer", (string)null, (string)null, "Id", ReferentialAction.NoAction, ReferentialAction.Restrict);
			// After this rename the data source table is back to ProjectId, with its key and index
			// names already restored.
			migrationBuilder.RenameColumn("ContainerId", "tableaudatasource", "ProjectId", (string)null);
			// The workbook index goes back to its ProjectId name first, mirroring Up's last step
			// for this table.
			migrationBuilder.RenameIndex("IX_tableauworkbook_ContainerId", "IX_tableauworkbook_ProjectId", "tableauworkbook", (string)null);
			migrationBuilder.DropForeignKey("FK_tableauworkbook_tableaucontainer_ContainerId", "tableauworkbook", (string)null);
			// Workbooks get the same restore as data sources: the old key name with the current
			// column and table names, and ON DELETE RESTRICT.
			migrationBuilder.AddForeignKey("FK_tableauworkbook_tableauproject_ProjectId", "tableauworkbook", "ContainerId", "tableaucontainer", (string)null, (string)null, "Id", ReferentialAction.NoAction, ReferentialAction.Restrict);
			// This finishes the dependent tables; from here on Down only changes the container
			// table itself.
			migrationBuilder.RenameColumn("ContainerId", "tableauworkbook", "ProjectId", (string)null);
			// The primary key is renamed back through its index while the table is still
			// tableaucontainer, which is the table this call names.
			migrationBuilder.RenameIndex("PK_tableaucontainer", "PK_tableauproject", "tableaucontainer", (string)null);
			// The luid index takes back its old name before the luid column is renamed further
			// down, since index names do not follow column names.
			migrationBuilder.RenameIndex("IX_tableaucontainer_SiteId_TableauContainerLuid", "IX_tableauproject_SiteId_TableauProjectLuid", "tableaucontainer", (string)null);
			// Only the table prefix changes back here, mirroring Up, because TableauProjectId was
			// never renamed.
			migrationBuilder.RenameIndex("IX_tableaucontainer_SiteId_TableauProjectId", "IX_tableauproject_SiteId_TableauProjectId", "tableaucontainer", (string)null);
			migrationBuilder.RenameIndex("IX_tableaucontainer_SiteId", "IX_tableauproject_SiteId", "tableaucontainer", (string)null);
			// The parent index name goes back before the parent column does. Index names are
			// independent of column names, so PostgreSQL accepts either order; this one mirrors
			// Up.
			migrationBuilder.RenameIndex("IX_tableaucontainer_ParentContainerId", "IX_tableauproject_ParentProjectId", "tableaucontainer", (string)null);
			migrationBuilder.RenameIndex("IX_tableaucontainer_Name_lower", "IX_tableauproject_Name_lower", "tableaucontainer", (string)null);
			// The parent column is renamed back before its self-referencing key is recreated, so
			// the AddForeignKey further down names ParentProjectId. The site key is swapped in
			// between and does not touch this column.
			migrationBuilder.RenameColumn("ParentContainerId", "tableaucontainer", "ParentProjectId", (string)null);
			// The site key is dropped by its new-style name and then added under the old one,
			// keeping the same column and principal.
			migrationBuilder.DropForeignKey("FK_tableaucontainer_tableausite_SiteId", "tableaucontainer", (string)null);
			// The site key gets its old name back with the same ON DELETE CASCADE it had in Up.
			migrationBuilder.AddForeignKey("FK_tableauproject_tableausite_SiteId", "tableaucontainer", "SiteId", "tableausite", (string)null, (string)null, "Id", ReferentialAction.NoAction, ReferentialAction.Cascade);
			migrationBuilder.DropForeignKey("FK_tableaucontainer_tableaucontainer_ParentContainerId", "tableaucontainer", (string)null);
			// Restores the self-referencing key on ParentProjectId with ON DELETE RESTRICT. The
			// principal table is still given as tableaucontainer because the table rename has not
			// run yet.
			migrationBuilder.AddForeignKey("FK_tableauproject_tableauproject_ParentProjectId", "tableaucontainer", "ParentProjectId", "tableaucontainer", (string)null, (string)null, "Id", ReferentialAction.NoAction, ReferentialAction.Restrict);
			// The luid column gets its old name back. Its values and the indexes over it are
			// untouched, and the index already carries its old name.
			migrationBuilder.RenameColumn("TableauContainerLuid", "tableaucontainer", "TableauProjectLuid", (string)null);
			// The owner columns and Type are dropped before the table rename. Their values are
			// lost, and PostgreSQL removes Type's default along with the column.
			migrationBuilder.DropColumn("OwnerUsername", "tableaucontainer", (string)null);
			migrationBuilder.DropColumn("OwnerUserDomain", "tableaucontainer", (string)null);
			// Type goes last of the three added columns, mirroring Up, where it was added first.
			migrationBuilder.DropColumn("Type", "tableaucontainer", (string)null);
			// Renaming the table last lets every earlier Down call address tableaucontainer. After
			// this call the table, its columns, keys and indexes carry the same names they had
			// before Up ran.
			migrationBuilder.RenameTable("tableaucontainer", (string)null, "tableauproject", (string)null);
		}
		/// <summary>
		/// BuildTargetModel describes the whole model the database should match after Up, and EF
		/// Core reads it through the migration's TargetModel property. Entity types are named by
		/// full type-name strings and configured through string-based builders, so this description
		/// keeps working when the CLR classes are renamed or changed. The first pass sets
		/// properties, keys, indexes and table names for each entity. The second pass, which starts
		/// with Agent again, declares the relationships.
		/// </summary>
		protected override void BuildTargetModel(ModelBuilder modelBuilder)
		{
			// IdentityByDefaultColumn makes each identity key a PostgreSQL GENERATED BY DEFAULT AS
			// IDENTITY column, which fills in an Id when none is given but still accepts an
			// explicit one. A MaxIdentifierLength of 63 matches PostgreSQL's limit on identifier
			// length. EF Core shortens any derived key, index or constraint name that would go
			// over it.
			modelBuilder
				.HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
				.HasAnnotation("ProductVersion", "3.1.9")
				.HasAnnotation("Relational:MaxIdentifierLength", 63);
			// Agent has a unique index on ServerId and, in the relationship pass, a required
			// one-to-one link to Server. Each server therefore has at most one agent row, and
			// deleting a server deletes its agent.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
				{
					// This is the pattern for the keys below that carry the identity annotation.
					// ValueGeneratedOnAdd tells EF Core to leave Id out of the INSERT while it
					// still holds the CLR default 0 and to read the database's value back after
					// saving. The annotation selects identity-by-default for this column.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Id").ValueGeneratedOnAdd(), "integer").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("BuildVersion"), "text");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("InfoVersion"), "text");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsConnected"), "boolean");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.Guid>(b.Property<System.Guid>("Key"), "uuid");
					// timestamp without time zone stores a date and time with no offset. The
					// column holds whatever clock the writer used, so comparisons across rows only
					// hold if every writer stores the same kind of time.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("LastCommunicationTimestampUtc"), "timestamp without time zone");
					// IsRequired makes Name NOT NULL. character varying(512) makes PostgreSQL
					// reject a longer value with an error instead of truncating it.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Name").IsRequired(true), "character varying(512)").HasMaxLength(512);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("ProductVersion"), "text");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("RegisteredTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("ServerId"), "integer");
					b.HasKey(new[] { "Id" });
					// IsUnique turns this index into a constraint: at most one Agent row can name
					// a given server, and a second insert with the same ServerId fails with a
					// unique violation.
					b.HasIndex(new[] { "ServerId" }).IsUnique(true);
					b.ToTable("agent");
				});
			// ColorPalette holds only a name. Its swatches and the users that point at it refer to
			// it by ColorPaletteId and are deleted with it, as the relationship pass shows.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorPalette", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Id").ValueGeneratedOnAdd(), "integer").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Name"), "character varying(512)").HasMaxLength(512);
					b.HasKey(new[] { "Id" });
					b.ToTable("colorpalette");
				});
			// A swatch belongs to exactly one palette through a required ColorPaletteId, indexed
			// so that a palette's swatches can be found without a full scan.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Id").ValueGeneratedOnAdd(), "integer").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Color"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("ColorPaletteId"), "integer");
					// PostgreSQL has no one-byte integer type, so byte properties such as Index
					// map to smallint. That two-byte column can hold more than a byte can, but
					// values read back into the byte property still have to fit 0 to 255.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<byte>(b.Property<byte>("Index"), "smallint");
					b.HasKey(new[] { "Id" });
					b.HasIndex(new[] { "ColorPaletteId" });
					b.ToTable("colorswatch");
				});
			// DailyAggregate uses a bigint identity key and bigint totals. Each row is tied to one
			// container through the required ContainerId and is removed when that container is
			// deleted.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
				{
					// long keys map to bigint identity columns, which can number far more rows
					// than the integer keys on Agent, Role and similar tables.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Id").ValueGeneratedOnAdd(), "bigint").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("ContainerId"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("DateUtc"), "timestamp without time zone");
					// The totals are plain bigint counts. The unit appears only in each property
					// name, such as KB or Milliseconds, and nothing in the schema converts between
					// them.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("TotalExtractDiskSpaceKB"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("TotalExtractQueryDurationMilliseconds"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("TotalExtractRefreshTaskDurationMilliseconds"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("TotalQueryDurationMilliseconds"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("TotalViewRequestDurationMilliseconds"), "bigint");
					b.HasKey(new[] { "Id" });
					// Only ContainerId carries an index in this model; it also serves the
					// cascading delete from tableaucontainer.
					b.HasIndex(new[] { "ContainerId" });
					b.ToTable("dailyaggregate");
				});
			// DataMigrationHistory has no relationships. MigrationId is required text with no
			// length limit, and nothing here makes it unique, so two rows may share an id.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DataMigrationHistory", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Id").ValueGeneratedOnAdd(), "integer").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					// TimeSpan properties map to PostgreSQL interval columns, which store the
					// duration itself instead of a count of ticks.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.TimeSpan>(b.Property<System.TimeSpan>("Elapsed"), "interval");
					// numeric with no precision or scale keeps a decimal at the precision it was
					// written with. The decimal(18,2) and decimal(18,4) columns elsewhere round on
					// storage instead.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("EstimatedPercentComplete"), "numeric");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.TimeSpan>(b.Property<System.TimeSpan>("EstimatedTimeRemaining"), "interval");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsCompleted"), "boolean");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsFinalized"), "boolean");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsInitialized"), "boolean");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("LastUpdatedAtUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("MigrationId").IsRequired(true), "text");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("State"), "text");
					b.HasKey(new[] { "Id" });
					b.ToTable("datamigrationhistory");
				});
			// The session-level journal declares no relationships in the second pass.
			// GatewayRequestId and VizQLSessionId are plain nullable bigint columns here with no
			// foreign key, so journal rows can outlive the request or session they name.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.GatewayRequestSessionLevelJournal", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Id").ValueGeneratedOnAdd(), "bigint").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Action"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime?>(b.Property<System.DateTime?>("EndTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("GatewayRequestId"), "bigint");
					// ValueGeneratedOnAddOrUpdate marks InsertedAtUtc as supplied by the database.
					// EF Core leaves it out of both INSERT and UPDATE statements and reads the
					// stored value back after SaveChanges, so a value set in code is not written.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("InsertedAtUtc").ValueGeneratedOnAddOrUpdate(), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.TimeSpan>(b.Property<System.TimeSpan>("RequestDuration"), "interval");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime?>(b.Property<System.DateTime?>("StartTimestampUtc"), "timestamp without time zone");
					// HasColumnName repeats the property name, so the mapped column name matches
					// it exactly. The 256-character limit matches the user name columns on the
					// other tables.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnName<string>(b.Property<string>("TableauUserDomain"), "TableauUserDomain"), "character varying(256)").HasMaxLength(256);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnName<string>(b.Property<string>("TableauUsername"), "TableauUsername"), "character varying(256)").HasMaxLength(256);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("VizQLSessionId"), "bigint");
					b.HasKey(new[] { "Id" });
					b.ToTable("gatewayrequestsessionleveljournal");
				});
			// The view-level journal has the same layout: a database-supplied InsertedAtUtc and
			// nullable ids with no foreign keys. ViewId and GatewayRequestId are therefore not
			// checked against any table.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.GatewayRequestViewLevelJournal", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Id").ValueGeneratedOnAdd(), "bigint").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Action"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.TimeSpan>(b.Property<System.TimeSpan>("Duration"), "interval");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("GatewayRequestId"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("InsertedAtUtc").ValueGeneratedOnAddOrUpdate(), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("ViewId"), "bigint");
					b.HasKey(new[] { "Id" });
					b.ToTable("gatewayrequestviewleveljournal");
				});
			// Incident has three optional links, to ServerEnvironment, Server and TableauProcess,
			// each a nullable int with no delete behavior given. Its context rows in the extract,
			// query and view incident tables are deleted with it.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Id").ValueGeneratedOnAdd(), "bigint").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime?>(b.Property<System.DateTime?>("ArchivedTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime?>(b.Property<System.DateTime?>("ClosedTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Description"), "character varying(512)").HasMaxLength(512);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Details"), "text");
					// Duration is nullable and supplied by the database on insert and update, like
					// InsertedAtUtc on the journals, so EF Core does not send a value for it.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("Duration").ValueGeneratedOnAddOrUpdate(), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime?>(b.Property<System.DateTime?>("EndTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int?>(b.Property<int?>("ServerEnvironmentId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int?>(b.Property<int?>("ServerId"), "integer");
					// Severity and Type are byte values stored as smallint; the model gives them
					// no range beyond what a byte holds.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<byte>(b.Property<byte>("Severity"), "smallint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("StartTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int?>(b.Property<int?>("TableauProcessId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Trigger"), "character varying(512)").HasMaxLength(512);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<byte>(b.Property<byte>("Type"), "smallint");
					b.HasKey(new[] { "Id" });
					b.HasIndex(new[] { "ServerEnvironmentId" });
					// One single-column index for each optional link, so lookups by server,
					// environment or process do not scan the whole table.
					b.HasIndex(new[] { "ServerId" });
					b.HasIndex(new[] { "TableauProcessId" });
					b.ToTable("incident");
				});
			// Role has only an optional name of up to 512 characters. Users are tied to roles
			// through UserInRole, whose rows are deleted with either side.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Role", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Id").ValueGeneratedOnAdd(), "integer").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Name"), "character varying(512)").HasMaxLength(512);
					b.HasKey(new[] { "Id" });
					b.ToTable("role");
				});
			// Server belongs to one ServerEnvironment and is deleted with it. Many monitoring
			// tables in turn cascade from Server, so deleting an environment can remove a large
			// set of rows in one statement.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Id").ValueGeneratedOnAdd(), "integer").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc"), "timestamp without time zone");
					// ColorPaletteIndex is a byte stored as smallint. It is a plain number with no
					// foreign key to colorpalette or colorswatch.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<byte>(b.Property<byte>("ColorPaletteIndex"), "smallint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<byte>(b.Property<byte>("CurrentTableauPlatform"), "smallint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Description"), "character varying(2048)").HasMaxLength(2048);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("HostName").IsRequired(true), "character varying(512)").HasMaxLength(512);
					// The IsInitialNode property is stored in a column called IsPrimary, so raw
					// SQL has to use IsPrimary while LINQ queries use the property name.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<bool>(Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnName<bool>(b.Property<bool>("IsInitialNode"), "IsPrimary"), "boolean");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Name").IsRequired(true), "character varying(512)").HasMaxLength(512);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("PendingDeletion"), "boolean");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("ServerEnvironmentId"), "integer");
					b.HasKey(new[] { "Id" });
					b.HasIndex(new[] { "ServerEnvironmentId" });
					b.ToTable("server");
				});
			// ServerEnvironment is the principal for servers, sites, domains, data queries,
			// sessions and request views, each linked with ON DELETE CASCADE. Deleting one
			// environment removes those rows and, through them, their own dependents.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Id").ValueGeneratedOnAdd(), "integer").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("ApiUsername"), "character varying(512)").HasMaxLength(512);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc"), "timestamp without time zone");
					// CurrentTableauVersionValue is stored in a column named CurrentTableauVersion
					// with decimal(18,2). PostgreSQL rounds to two fraction digits on storage, so
					// 12.345 is kept as 12.35 and reads back that way.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<decimal>(Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnName<decimal>(b.Property<decimal>("CurrentTableauVersionValue"), "CurrentTableauVersion"), "decimal(18,2)");
					// Both password properties are stored as raw bytes in bytea columns with no
					// length limit; the model itself does nothing to the bytes.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<byte[]>(b.Property<byte[]>("EncryptedApiPassword"), "bytea");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<byte[]>(b.Property<byte[]>("EncryptedRepoPassword"), "bytea");
					// GatewayUrl, Identifier and Name are the required strings of this table. The
					// other connection fields may be NULL, and RepoPort is a nullable integer, so
					// callers have to handle an absent port.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("GatewayUrl").IsRequired(true), "character varying(2048)").HasMaxLength(2048);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Identifier").IsRequired(true), "character varying(512)").HasMaxLength(512);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Name").IsRequired(true), "character varying(512)").HasMaxLength(512);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("PendingDeletion"), "boolean");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("RepoDatabase"), "character varying(512)").HasMaxLength(512);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int?>(b.Property<int?>("RepoPort"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("RepoServer"), "character varying(512)").HasMaxLength(512);
					// The thumbprint column is capped at 64 characters; PostgreSQL rejects a
					// longer string with an error.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("RepoSslCertificateThumbprint"), "character varying(64)").HasMaxLength(64);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<byte>(b.Property<byte>("RepoSslMode"), "smallint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("RepoUsername"), "character varying(512)").HasMaxLength(512);
					b.HasKey(new[] { "Id" });
					b.ToTable("serverenvironment");
				});
			// BackgrounderTask belongs to one server and is deleted with it. An ExtractRefresh can
			// link to it one-to-one through TaskId.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Id").ValueGeneratedOnAdd(), "bigint").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime?>(b.Property<System.DateTime?>("ArchivedTimestampUtc"), "timestamp without time zone");
					// Duration is nullable and supplied by the database on insert and update; EF
					// Core reads it back after saving instead of writing it.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("Duration").ValueGeneratedOnAddOrUpdate(), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime?>(b.Property<System.DateTime?>("EndTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("ErrorMessage"), "text");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Name"), "character varying(256)").HasMaxLength(256);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("ProcessIndex"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("ServerId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime?>(b.Property<System.DateTime?>("StartTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Status"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("TableauTaskId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Type"), "integer");
					b.HasKey(new[] { "Id" });
					b.HasIndex(new[] { "ServerId" });
					b.ToTable("backgroundertask");
				});
			// Each row links one Incident to one ExtractRefresh. Both keys are required with ON
			// DELETE CASCADE, so deleting either side removes the link rows.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Id").ValueGeneratedOnAdd(), "bigint").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("ExtractRefreshId"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("IncidentId"), "bigint");
					b.HasKey(new[] { "Id" });
					b.HasIndex(new[] { "ExtractRefreshId" });
					b.HasIndex(new[] { "IncidentId" });
					b.ToTable("extractfailureincidentcontext");
				});
			// ExtractRefresh has a unique index on TaskId and a required one-to-one link to
			// BackgrounderTask. At most one refresh row points at a given task, and it is deleted
			// with the task. SiteId is optional.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Id").ValueGeneratedOnAdd(), "bigint").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("SiteId"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("TableauEntityId"), "bigint");
					// TableauEntityName is required and capped at 256 characters. The entity id,
					// type and site entity id next to it are plain numbers with no foreign key.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("TableauEntityName").IsRequired(true), "character varying(256)").HasMaxLength(256);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("TableauEntityType"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("TableauSiteEntityId"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("TaskId"), "bigint");
					b.HasKey(new[] { "Id" });
					b.HasIndex(new[] { "SiteId" });
					b.HasIndex(new[] { "TaskId" }).IsUnique(true);
					b.ToTable("extractrefresh");
				});
			// GatewayRequest belongs to one server (required, cascade) and may point at a site, a
			// view and a VizQLSession, each optional. It is also the principal for data query
			// executions and slow-view incident contexts.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Id").ValueGeneratedOnAdd(), "bigint").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime?>(b.Property<System.DateTime?>("ArchivedTimestampUtc"), "timestamp without time zone");
					// Unlike the nullable Duration on incidents and tasks, this Duration is a
					// non-nullable bigint. Like them, it is supplied by the database and not
					// written by EF Core.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Duration").ValueGeneratedOnAddOrUpdate(), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("EndTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("HttpMethod").IsRequired(true), "text");
					// IPAddressValue is stored as bytes in a column named IPAddress, so raw SQL
					// has to use IPAddress. The model does not fix how many bytes a value has.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<byte[]>(Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnName<byte[]>(b.Property<byte[]>("IPAddressValue"), "IPAddress"), "bytea");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime?>(b.Property<System.DateTime?>("NewestVizQLSessionTimestamp"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Port"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("RequestContentLength"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<byte>(b.Property<byte>("RequestType"), "smallint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("ResponseCode"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("ResponseContentLength"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("ServerId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("StartTimestampUtc"), "timestamp without time zone");
					// TableauRequestId is capped at 100 characters, the same limit as on the
					// executions and the request tables further down.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("TableauRequestId"), "character varying(100)").HasMaxLength(100);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("TableauSiteId"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("TableauUserDomain"), "character varying(256)").HasMaxLength(256);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("TableauUsername"), "character varying(256)").HasMaxLength(256);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("TableauViewId"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Url").IsRequired(true), "text");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<byte>(b.Property<byte>("ViewRequestType"), "smallint");
					// VizQLRequestType is a short, unlike the byte-based RequestType and
					// ViewRequestType, yet all three land in smallint columns.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<short>(b.Property<short>("VizQLRequestType"), "smallint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("VizQLSessionId"), "bigint");
					// XForwardedForIPAddressValue follows the same pattern as IPAddressValue: the
					// bytes go to a column whose name drops the Value suffix.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<byte[]>(Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnName<byte[]>(b.Property<byte[]>("XForwardedForIPAddressValue"), "XForwardedForIPAddress"), "bytea");
					b.HasKey(new[] { "Id" });
					// Four single-column indexes cover the four foreign key columns, so lookups
					// and cascading deletes from server, site, view and session can find matching
					// requests without a full scan.
					b.HasIndex(new[] { "ServerId" });
					b.HasIndex(new[] { "TableauSiteId" });
					b.HasIndex(new[] { "TableauViewId" });
					b.HasIndex(new[] { "VizQLSessionId" });
					b.ToTable("gatewayrequest");
				});
			// PerformanceValue rows belong to one server and may point at a network adapter or a
			// process. Both optional links are nullable ints.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Id").ValueGeneratedOnAdd(), "bigint").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime?>(b.Property<System.DateTime?>("ArchivedTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int?>(b.Property<int?>("CpuCoreNumber"), "integer");
					// decimal(18,4) keeps four fraction digits and fourteen before the point.
					// 12.34567 is stored as 12.3457, and a value with more than fourteen integer
					// digits is rejected.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<decimal?>(b.Property<decimal?>("Percentage"), "decimal(18,4)");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<decimal?>(b.Property<decimal?>("ScalarValue"), "decimal(18,4)");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("ServerId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int?>(b.Property<int?>("ServerNetworkAdapterId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int?>(b.Property<int?>("TableauProcessId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("TimestampUtc"), "timestamp without time zone");
					// Type is a byte stored as smallint; Percentage and ScalarValue are both
					// nullable, so a row may carry either, both or neither.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<byte>(b.Property<byte>("Type"), "smallint");
					b.HasKey(new[] { "Id" });
					b.HasIndex(new[] { "ServerId" });
					b.HasIndex(new[] { "ServerNetworkAdapterId" });
					b.HasIndex(new[] { "TableauProcessId" });
					b.ToTable("performancevalue");
				});
			// ServerCpu and ServerNetworkAdapter hang off ServerSystemSpecs with ON DELETE
			// CASCADE, and ServerSystemSpecs hangs off Server the same way. Deleting a server
			// removes its specs and then their CPU and adapter rows.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Id").ValueGeneratedOnAdd(), "integer").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Clock"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Cores"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Name"), "text");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("SystemSpecsId"), "integer");
					b.HasKey(new[] { "Id" });
					b.HasIndex(new[] { "SystemSpecsId" });
					b.ToTable("servercpu");
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Id").ValueGeneratedOnAdd(), "integer").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Bandwidth"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Name"), "text");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("SystemSpecsId"), "integer");
					b.HasKey(new[] { "Id" });
					b.HasIndex(new[] { "SystemSpecsId" });
					b.ToTable("servernetworkadapter");
				});
			// ServerSystemSpecs has a ServerId index but no unique constraint, so one server may
			// have several specs rows.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Id").ValueGeneratedOnAdd(), "integer").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("OperatingSystemFriendlyName"), "text");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int?>(b.Property<int?>("OperatingSystemID"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("OperatingSystemVersion"), "text");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Ram"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("ServerId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime?>(b.Property<System.DateTime?>("StartTimestampUtc"), "timestamp without time zone");
					b.HasKey(new[] { "Id" });
					b.HasIndex(new[] { "ServerId" });
					b.ToTable("serversystemspecs");
				});
			// Links an Incident to one query execution. Both keys are required and cascading, so
			// the link row goes with either side.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Id").ValueGeneratedOnAdd(), "bigint").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("IncidentId"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("TableauDataQueryExecutionId"), "bigint");
					b.HasKey(new[] { "Id" });
					b.HasIndex(new[] { "IncidentId" });
					b.HasIndex(new[] { "TableauDataQueryExecutionId" });
					b.ToTable("slowqueryincidentcontext");
				});
			// Links an Incident to one gateway request, with the same required, cascading pair of
			// keys as the query context.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowViewIncidentContext", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Id").ValueGeneratedOnAdd(), "bigint").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("GatewayRequestId"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("IncidentId"), "bigint");
					b.HasKey(new[] { "Id" });
					b.HasIndex(new[] { "GatewayRequestId" });
					b.HasIndex(new[] { "IncidentId" });
					b.ToTable("slowviewincidentcontext");
				});
			// TableauDataQuery holds required query text per environment, with a database-supplied
			// InsertedAtUtc. A query may own one TableauDataQuerySummary row, linked by sharing
			// its Id.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Id").ValueGeneratedOnAdd(), "bigint").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("ConnectionTypeName"), "text");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("DataSourceAttributes"), "text");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("EnvironmentId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("InsertedAtUtc").ValueGeneratedOnAddOrUpdate(), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("ProtocolAttributes"), "text");
					// QueryText is required text with no length limit and no index, so nothing in
					// the model keeps two rows from holding the same text.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("QueryText").IsRequired(true), "text");
					b.HasKey(new[] { "Id" });
					b.HasIndex(new[] { "EnvironmentId" });
					b.ToTable("tableaudataquery");
				});
			// An execution belongs to one server and may point at a gateway request, a query and a
			// session. Only the server link is required and cascades; the three others are
			// nullable bigints.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Id").ValueGeneratedOnAdd(), "bigint").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime?>(b.Property<System.DateTime?>("ArchivedTimestampUtc"), "timestamp without time zone");
					// Duration here is non-nullable and database-supplied, like on GatewayRequest;
					// EF Core leaves it out of writes and reads it back.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Duration").ValueGeneratedOnAddOrUpdate(), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("EndTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("GatewayRequestId"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("QueryId"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("ResultCount"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("ServerId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("StartTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("TableauRequestId"), "character varying(100)").HasMaxLength(100);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("VizQLSessionId"), "bigint");
					b.HasKey(new[] { "Id" });
					b.HasIndex(new[] { "GatewayRequestId" });
					b.HasIndex(new[] { "QueryId" });
					b.HasIndex(new[] { "ServerId" });
					b.HasIndex(new[] { "VizQLSessionId" });
					b.ToTable("tableaudataqueryexecution");
				});
			// TableauDataQuerySummary has no identity on Id. The Id is the foreign key to
			// TableauDataQuery set up in the relationship pass, so a summary row takes the id of
			// the query it belongs to: the summary for query 42 has Id 42 and is deleted with that
			// query.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuerySummary", b =>
				{
					// Without ValueGeneratedOnAdd, EF Core sends the Id given in code. It has to
					// equal an existing tableaudataquery Id, or the foreign key rejects the
					// insert.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Id"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Count"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("DurationAverage"), "numeric");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("DurationSum"), "numeric");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("ResultCountAverage"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("ResultCountSum"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime?>(b.Property<System.DateTime?>("StartTimestampUtcMax"), "timestamp without time zone");
					// UpdatedAtUtc is left to the database on insert and update; EF Core reads it
					// back after saving and ignores values set in code.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("UpdatedAtUtc").ValueGeneratedOnAddOrUpdate(), "timestamp without time zone");
					b.HasKey(new[] { "Id" });
					b.ToTable("tableaudataquerysummary");
				});
			// TempBeginQuery rows belong to a server and go with it. QueryHash is a plain bigint,
			// and nothing here makes it unique.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempBeginQuery", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Id").ValueGeneratedOnAdd(), "bigint").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("CreatedTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("ProcessId"), "bigint");
					// ProtocolId is capped at 50 characters here but at 512 on
					// TempProtocolConstruct, so values copied between the two tables have to fit
					// the shorter limit.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("ProtocolId"), "character varying(50)").HasMaxLength(50);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("QueryHash"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("QueryText").IsRequired(true), "text");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("ServerId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("TimestampUtc"), "timestamp without time zone");
					b.HasKey(new[] { "Id" });
					b.HasIndex(new[] { "ServerId" });
					b.ToTable("tempbeginquery");
				});
			// TempHardwareTriggerState may name a running incident through an optional key with no
			// delete behavior given. ServerId and TableauProcessId here have no foreign key at
			// all.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Id").ValueGeneratedOnAdd(), "integer").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("CreatedTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("RunningIncidentId"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("ServerId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int?>(b.Property<int?>("TableauProcessId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime?>(b.Property<System.DateTime?>("TriggerEndTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("TriggerHash"), "text");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime?>(b.Property<System.DateTime?>("TriggerStartTimestampUtc"), "timestamp without time zone");
					b.HasKey(new[] { "Id" });
					b.HasIndex(new[] { "RunningIncidentId" });
					b.ToTable("temphardwaretriggerstate");
				});
			// TempProtocolConstruct belongs to one server and is deleted with it. SessionId and
			// ProtocolId are strings of up to 512 characters, not keys into other tables.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Id").ValueGeneratedOnAdd(), "integer").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("CreatedTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("DataSourceAttributes"), "text");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("ProcessId"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("ProtocolAttributes"), "text");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("ProtocolId"), "character varying(512)").HasMaxLength(512);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("ServerId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("SessionId"), "character varying(512)").HasMaxLength(512);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("StartTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("TableauRequestId"), "character varying(100)").HasMaxLength(100);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("ThreadId"), "bigint");
					b.HasKey(new[] { "Id" });
					b.HasIndex(new[] { "ServerId" });
					b.ToTable("tempprotocolconstruct");
				});
			// TempRequestView belongs to one environment (required, cascade) and may point at a
			// view. IsUsed is a plain boolean that EF Core writes like any other column.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Id").ValueGeneratedOnAdd(), "bigint").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("CreatedTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsUsed"), "boolean");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("ServerEnvironmentId"), "integer");
					// Content URLs allow up to 4000 characters, the same limit as ContentUrl on
					// sites, workbooks, views and data sources.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("SiteContentUrl"), "character varying(4000)").HasMaxLength(4000);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("SiteName"), "character varying(256)").HasMaxLength(256);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("TableauRequestId"), "character varying(100)").HasMaxLength(100);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("TableauViewId"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("TimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("ViewContentUrl"), "character varying(4000)").HasMaxLength(4000);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("ViewName"), "character varying(256)").HasMaxLength(256);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("WorkbookContentUrl"), "character varying(4000)").HasMaxLength(4000);
					b.HasKey(new[] { "Id" });
					b.HasIndex(new[] { "ServerEnvironmentId" });
					b.HasIndex(new[] { "TableauViewId" });
					b.ToTable("temprequestview");
				});
			// TempRequestVizQLSession has an optional link to a process. ServerEnvironmentId is a
			// plain integer here, with no foreign key and no index.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Id").ValueGeneratedOnAdd(), "bigint").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("CreatedTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsUsed"), "boolean");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("ServerEnvironmentId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int?>(b.Property<int?>("TableauProcessId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("TableauRequestId"), "character varying(100)").HasMaxLength(100);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("TimestampUtc"), "timestamp without time zone");
					// VizQLSessionId here is text of up to 512 characters, not the bigint key of
					// the vizqlsession table, so it cannot join directly to vizqlsession.Id. It
					// has the same type as the VizQLSessionId string column on vizqlsession.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("VizQLSessionId"), "character varying(512)").HasMaxLength(512);
					b.HasKey(new[] { "Id" });
					b.HasIndex(new[] { "TableauProcessId" });
					b.ToTable("temprequestvizqlsession");
				});
			// Holds a user name and domain next to a request id for each server; the rows are
			// deleted with their server.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempTableauUsernameTableauRequestId", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Id").ValueGeneratedOnAdd(), "bigint").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("CreatedTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsUsed"), "boolean");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("ServerId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("TableauRequestId"), "character varying(100)").HasMaxLength(100);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("TableauUserDomain"), "character varying(256)").HasMaxLength(256);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("TableauUsername"), "character varying(256)").HasMaxLength(256);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("TimestampUtc"), "timestamp without time zone");
					b.HasKey(new[] { "Id" });
					b.HasIndex(new[] { "ServerId" });
					b.ToTable("temptableauusernametableaurequestid");
				});
			// VizQLSession belongs to one environment and may point at an initial view, a parent
			// session and a process. It is the principal for gateway requests and owns one
			// VizQLSessionSummary that shares its Id.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Id").ValueGeneratedOnAdd(), "bigint").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("EnvironmentId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime?>(b.Property<System.DateTime?>("InitialLoadEndTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("InitialTableauViewId"), "bigint");
					// InsertedAtTimeStampUtc is not marked as database-generated, unlike the
					// InsertedAtUtc columns on the journals and data queries. EF Core writes
					// whatever value the entity holds, including DateTime's default if nothing set
					// it.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("InsertedAtTimeStampUtc"), "timestamp without time zone");
					// ParentVizQLSessionId points back into the same table. A NULL value means the
					// session has no parent, and the relationship pass gives the link no delete
					// behavior.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("ParentVizQLSessionId"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int?>(b.Property<int?>("TableauProcessId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<byte>(b.Property<byte>("Type"), "smallint");
					// The session's text identifier sits next to its bigint Id; other tables with
					// a bigint VizQLSessionId refer to Id, not to this string.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("VizQLSessionId"), "character varying(512)").HasMaxLength(512);
					b.HasKey(new[] { "Id" });
					b.HasIndex(new[] { "EnvironmentId" });
					b.HasIndex(new[] { "InitialTableauViewId" });
					b.HasIndex(new[] { "ParentVizQLSessionId" });
					b.HasIndex(new[] { "TableauProcessId" });
					b.ToTable("vizqlsession");
				});
			// TableauContainer is the entity for the table Up renames, with the columns Up adds or
			// renames: Type as smallint, the two nullable owner columns of 256 characters,
			// ParentContainerId and TableauContainerLuid.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauContainer", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Id").ValueGeneratedOnAdd(), "bigint").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "boolean");
					// IsPopulated is left to the database on insert and update, as on sites,
					// workbooks, views and data sources; EF Core reads it back and does not write
					// it.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsPopulated").ValueGeneratedOnAddOrUpdate(), "boolean");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Name"), "character varying(256)").HasMaxLength(256);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("OwnerUserDomain"), "character varying(256)").HasMaxLength(256);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("OwnerUsername"), "character varying(256)").HasMaxLength(256);
					// ParentContainerId is a nullable bigint, so a container may have no parent.
					// The relationship pass ties it back to the same table through the
					// ParentContainer and Children navigations.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("ParentContainerId"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("SiteId"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.Guid?>(b.Property<System.Guid?>("TableauContainerLuid"), "uuid");
					// TableauProjectId keeps its old name and nullable integer type through this
					// migration; only the index over SiteId and this column was renamed.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int?>(b.Property<int?>("TableauProjectId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<byte>(b.Property<byte>("Type"), "smallint");
					b.HasKey(new[] { "Id" });
					b.HasIndex(new[] { "ParentContainerId" });
					b.HasIndex(new[] { "SiteId" });
					b.ToTable("tableaucontainer");
				});
			// The query-level journal stores ExecutionId and QueryId as non-nullable bigints but
			// declares no relationship for them, so no foreign key checks them and no index covers
			// them.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataQueryExecutionQueryLevelJournal", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Id").ValueGeneratedOnAdd(), "bigint").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Action"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.TimeSpan>(b.Property<System.TimeSpan>("Duration"), "interval");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("ExecutionId"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("InsertedAtUtc").ValueGeneratedOnAddOrUpdate(), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("QueryId"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("ResultCount"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("StartTimestampUtc"), "timestamp without time zone");
					b.HasKey(new[] { "Id" });
					b.ToTable("tableaudataqueryexecutionqueryleveljournal");
				});
			// The view-level execution journal has the same layout, with a nullable ViewId in
			// place of QueryId; nothing links these ids to other tables either.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataQueryExecutionViewLevelJournal", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Id").ValueGeneratedOnAdd(), "bigint").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Action"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.TimeSpan>(b.Property<System.TimeSpan>("Duration"), "interval");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("ExecutionId"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("InsertedAtUtc").ValueGeneratedOnAddOrUpdate(), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("ResultCount"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("ViewId"), "bigint");
					b.HasKey(new[] { "Id" });
					b.ToTable("tableaudataqueryexecutionviewleveljournal");
				});
			// A data source has to belong to a site and is deleted with it. Its container is
			// optional, and in the relationship pass the container side has no collection of data
			// sources, unlike Workbooks.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Id").ValueGeneratedOnAdd(), "bigint").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("ContainerId"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("ContentUrl"), "character varying(4000)").HasMaxLength(4000);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime?>(b.Property<System.DateTime?>("CreatedTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("DataSourceTypeValue"), "character varying(256)").HasMaxLength(256);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "boolean");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsPopulated").ValueGeneratedOnAddOrUpdate(), "boolean");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Name"), "character varying(256)").HasMaxLength(256);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("OwnerUserDomain"), "character varying(256)").HasMaxLength(256);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("OwnerUsername"), "character varying(256)").HasMaxLength(256);
					// TableauDataSourceId and TableauDataSourceLuid are both nullable, so a row
					// may be stored before either external identifier is known.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int?>(b.Property<int?>("TableauDataSourceId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.Guid?>(b.Property<System.Guid?>("TableauDataSourceLuid"), "uuid");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("TableauSiteId"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime?>(b.Property<System.DateTime?>("UpdatedTimestampUtc"), "timestamp without time zone");
					b.HasKey(new[] { "Id" });
					b.HasIndex(new[] { "ContainerId" });
					b.HasIndex(new[] { "TableauSiteId" });
					b.ToTable("tableaudatasource");
				});
			// TableauDomain rows belong to one environment and go with it. Domain is optional, and
			// nothing makes it unique within the environment.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Id").ValueGeneratedOnAdd(), "integer").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Domain"), "character varying(256)").HasMaxLength(256);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("EnvironmentId"), "integer");
					b.HasKey(new[] { "Id" });
					b.HasIndex(new[] { "EnvironmentId" });
					b.ToTable("tableaudomain");
				});
			// TableauProcess rows are deleted with their server. The unique index below keeps one
			// row for each combination of server, type and index.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Id").ValueGeneratedOnAdd(), "integer").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Index"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "boolean");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("ServerId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<short>(b.Property<short>("Type"), "smallint");
					b.HasKey(new[] { "Id" });
					// The unique index spans ServerId, Type and Index together. Server 3 can hold
					// one row with Type 2 and Index 0 and another with Type 2 and Index 1, but a
					// second Type 2, Index 0 row for server 3 fails with a unique violation.
					b.HasIndex(new[] { "ServerId", "Type", "Index" }).IsUnique(true);
					b.ToTable("tableauprocess");
				});
			// TableauProcessCurrentStatus has no Id. Its key is ServerId, Type and Port together,
			// so each combination appears at most once and a row is addressed by all three values.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessCurrentStatus", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("ServerId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<short>(b.Property<short>("Type"), "smallint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Port"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<byte>(b.Property<byte>("Status"), "smallint");
					b.HasKey(new[] { "ServerId", "Type", "Port" });
					b.ToTable("tableauprocesscurrentstatus");
				});
			// Each history row points at one TableauProcess through a required, cascading key.
			// EndStatusCode and EndTimestampUtc are nullable while the start fields are not, so a
			// row can be stored with only its start recorded.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Id").ValueGeneratedOnAdd(), "integer").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int?>(b.Property<int?>("EndStatusCode"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime?>(b.Property<System.DateTime?>("EndTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("PID"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("ParentPID"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("ProcessId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("StartArguments"), "text");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("StartCommand"), "character varying(2048)").HasMaxLength(2048);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("StartTimestampUtc"), "timestamp without time zone");
					b.HasKey(new[] { "Id" });
					b.HasIndex(new[] { "ProcessId" });
					b.ToTable("tableauprocesshistory");
				});
			// TableauSite belongs to one environment and is the principal, with ON DELETE CASCADE,
			// for containers, workbooks and data sources. ExtractRefresh and GatewayRequest point
			// at it only through optional keys.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Id").ValueGeneratedOnAdd(), "bigint").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("ContentUrl"), "character varying(4000)").HasMaxLength(4000);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("EnvironmentId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "boolean");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsPopulated").ValueGeneratedOnAddOrUpdate(), "boolean");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Name"), "character varying(256)").HasMaxLength(256);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int?>(b.Property<int?>("TableauSiteId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.Guid?>(b.Property<System.Guid?>("TableauSiteLuid"), "uuid");
					b.HasKey(new[] { "Id" });
					b.HasIndex(new[] { "EnvironmentId" });
					b.ToTable("tableausite");
				});
			// A view belongs to one workbook and is deleted with it. It may own one
			// TableauViewSummary that shares its Id.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauView", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Id").ValueGeneratedOnAdd(), "bigint").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime?>(b.Property<System.DateTime?>("ArchivedTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("ContentUrl"), "character varying(4000)").HasMaxLength(4000);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("ContentUrlViewSegment"), "text");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "boolean");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsPopulated").ValueGeneratedOnAddOrUpdate(), "boolean");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Name"), "character varying(256)").HasMaxLength(256);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int?>(b.Property<int?>("TableauViewId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.Guid?>(b.Property<System.Guid?>("TableauViewLuid"), "uuid");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("WorkbookId"), "bigint");
					b.HasKey(new[] { "Id" });
					b.HasIndex(new[] { "WorkbookId" });
					b.ToTable("tableauview");
				});
			// As with the query summary, Id is both the key and the foreign key to TableauView,
			// with no identity. The summary for view 7 has Id 7 and goes when view 7 is deleted.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauViewSummary", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Id"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("QueryExecutionCount"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("QueryExecutionDurationSum"), "numeric");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("RequestCount"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("RequestDurationAverage"), "numeric");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("RequestDurationSum"), "numeric");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("UpdatedAtUtc").ValueGeneratedOnAddOrUpdate(), "timestamp without time zone");
					b.HasKey(new[] { "Id" });
					b.ToTable("tableauviewsummary");
				});
			// A workbook needs a site, which cascades, and may have a container, which Up links
			// with ON DELETE RESTRICT. Both principals expose it through a Workbooks collection.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Id").ValueGeneratedOnAdd(), "bigint").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("ArchiveInvalidatedTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("ContainerId"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("ContentUrl"), "character varying(4000)").HasMaxLength(4000);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime?>(b.Property<System.DateTime?>("CreatedTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "boolean");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsPopulated").ValueGeneratedOnAddOrUpdate(), "boolean");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Name"), "character varying(256)").HasMaxLength(256);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("OwnerUserDomain"), "character varying(256)").HasMaxLength(256);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("OwnerUsername"), "character varying(256)").HasMaxLength(256);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("SiteId"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int?>(b.Property<int?>("TableauWorkbookId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.Guid?>(b.Property<System.Guid?>("TableauWorkbookLuid"), "uuid");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime?>(b.Property<System.DateTime?>("UpdatedTimestampUtc"), "timestamp without time zone");
					b.HasKey(new[] { "Id" });
					b.HasIndex(new[] { "ContainerId" });
					b.HasIndex(new[] { "SiteId" });
					b.ToTable("tableauworkbook");
				});
			// Each user has to point at a ColorPalette, and that link uses ON DELETE CASCADE.
			// Deleting a palette deletes the users that reference it and, through UserInRole,
			// their role links.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Id").ValueGeneratedOnAdd(), "integer").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("ColorPaletteId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("LoginProvider"), "character varying(2048)").HasMaxLength(2048);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("LoginProviderDisplayName"), "character varying(2048)").HasMaxLength(2048);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("LoginProviderKey"), "character varying(2048)").HasMaxLength(2048);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("PasswordHash"), "character varying(512)").HasMaxLength(512);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("RefreshRoles"), "boolean");
					// SecurityStamp allows up to 64 characters and PasswordHash up to 512; both
					// are optional, so a user row may have neither.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("SecurityStamp"), "character varying(64)").HasMaxLength(64);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("ShowDataMigrationCompletedNotification"), "boolean");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Username"), "character varying(256)").HasMaxLength(256);
					b.HasKey(new[] { "Id" });
					b.HasIndex(new[] { "ColorPaletteId" });
					b.ToTable("user");
				});
			// UserInRole joins users and roles with its own identity key, and each side is
			// required and cascades. Only single-column indexes on RoleId and UserId are declared,
			// so the model itself does not stop the same user and role pair from appearing twice.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.UserInRole", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Id").ValueGeneratedOnAdd(), "integer").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("RoleId"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("UserId"), "integer");
					b.HasKey(new[] { "Id" });
					b.HasIndex(new[] { "RoleId" });
					b.HasIndex(new[] { "UserId" });
					b.ToTable("userinrole");
				});
			// VizQLSessionSummary shares its Id with VizQLSession the same way the other summaries
			// do. Its user name columns keep explicit column names equal to the property names.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.VizQLSessionSummary", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("Id"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime?>(b.Property<System.DateTime?>("EndTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime?>(b.Property<System.DateTime?>("LatestRequestStartTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("LongestRequestDuration"), "numeric");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("RequestCount"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("RequestDurationSum"), "numeric");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("SessionDuration"), "numeric");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime?>(b.Property<System.DateTime?>("StartTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnName<string>(b.Property<string>("TableauUserDomain"), "TableauUserDomain"), "character varying(256)").HasMaxLength(256);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnName<string>(b.Property<string>("TableauUsername"), "TableauUsername"), "character varying(256)").HasMaxLength(256);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("UpdatedAtUtc").ValueGeneratedOnAddOrUpdate(), "timestamp without time zone");
					b.HasKey(new[] { "Id" });
					b.ToTable("vizqlsessionsummary");
				});
			// DataQueryExecutionStatsQueryResult configures columns and a table name but no key.
			// Its properties are all non-nullable, so each mapped column has to hold a value for
			// every row read into it.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Queries.Results.DataQueryExecutionStatsQueryResult", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("ExecutionCount"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("FirstExecutionStartTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime>(b.Property<System.DateTime>("LastExecutionEndTimestampUtc"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("MaxDuration"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("MaxDurationExecutionId"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("MaxResultCount"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("MaxResultCountExecutionId"), "bigint");
					b.ToTable("dataqueryexecutionstatsqueryresult");
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Queries.Results.QueryAggregates", b =>
				{
					// QueryAggregates maps its properties to the lowercase column names id,
					// avgduration and avgrowcount. PostgreSQL folds unquoted identifiers in SQL to
					// lowercase, so these names match plain unquoted column references.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnName<long>(b.Property<long>("Id").ValueGeneratedOnAdd(), "id"), "bigint").HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<double>(Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnName<double>(b.Property<double>("AvgDuration"), "avgduration"), "double precision");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnName<long>(b.Property<long>("AvgRowCount"), "avgrowcount"), "bigint");
					b.HasKey(new[] { "Id" });
					// The table name queryaggregations differs from the entity name, so raw SQL
					// and this mapping have to use queryaggregations.
					b.ToTable("queryaggregations");
				});
			// This result type and the two after it configure no key, only column types and a
			// table name each.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Queries.Results.VizQLSessionStatsBySessionIdQueryType", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<double>(b.Property<double>("AvgDuration"), "double precision");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Category"), "text");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("MaxDuration"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("MaxDurationId"), "bigint");
					b.ToTable("vizqlsessionstatsbysessionidquerytype");
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Queries.Results.VizQLSessionStatsByWorkbookIdQueryResultType", b =>
				{
					// Every column of the workbook-level result is nullable, so any of them may
					// come back NULL. AvgDuration is an integer here but a double precision value
					// in the session-level result.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int?>(b.Property<int?>("AvgDuration"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Category"), "text");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<int?>(b.Property<int?>("MaxDuration"), "integer");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("MaxDurationId"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime?>(b.Property<System.DateTime?>("MaxSessionStartTime"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<System.DateTime?>(b.Property<System.DateTime?>("MinSessionStartTime"), "timestamp without time zone");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("TotalSessions"), "bigint");
					b.ToTable("vizqlsessionstatsbyworkbookidqueryresulttype");
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Queries.Results.VizQLSessionStatsResult", b =>
				{
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<double?>(b.Property<double?>("MaxQueryDuration"), "double precision");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("MaxQueryDurationId"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<double?>(b.Property<double?>("MaxRequestDuration"), "double precision");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("MaxRequestDurationId"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("TotalQueries"), "bigint");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<double?>(b.Property<double?>("TotalQueryTime"), "double precision");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<double?>(b.Property<double?>("TotalRequestDuration"), "double precision");
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("TotalRequests"), "bigint");
					// TotalSessions is the one non-nullable column in this result; the other
					// totals and maxima may be NULL.
					Microsoft.EntityFrameworkCore.RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("TotalSessions"), "bigint");
					b.ToTable("vizqlsessionstatsresult");
				});
			// The relationship pass starts here. Calling Entity with a name already configured
			// above returns the same entity type, so these blocks add foreign keys and navigations
			// to it without creating anything new.
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Agent", b =>
				{
					// HasOne with WithOne and the foreign key on Agent makes this one-to-one.
					// Together with the unique ServerId index it allows one agent per server, and
					// the required cascade removes the agent with its server.
					b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
						.WithOne("Agent")
						.HasForeignKey("Tableau.PowerTools.Server.Data.Models.Agent", "ServerId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ColorSwatch", b =>
				{
					// Swatches belong to one palette through the ColorSwatches collection and are
					// deleted with it.
					b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
						.WithMany("ColorSwatches")
						.HasForeignKey("ColorPaletteId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.DailyAggregate", b =>
				{
					// WithMany() with no argument gives the container no collection of daily
					// aggregates. The link is required and cascades, matching the ON DELETE
					// CASCADE key that Up creates.
					b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauContainer", "Container")
						.WithMany()
						.HasForeignKey("ContainerId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Incident", b =>
				{
					// These three links have neither IsRequired nor OnDelete, so their keys stay
					// nullable and EF Core applies its default delete behavior for optional
					// relationships. An incident can exist with none of them set.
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
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.Server", b =>
				{
					// Server to ServerEnvironment is required and cascading, which starts the
					// cascade chain from environments through servers to the server-owned tables
					// configured below.
					b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
						.WithMany("Servers")
						.HasForeignKey("ServerEnvironmentId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
				{
					b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
						.WithMany()
						.HasForeignKey("ServerId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
				{
					// Both links of the extract failure context are required and cascading. The
					// ExtractRefresh side has no inverse collection, while the Incident side
					// exposes ExtractFailureContexts.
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
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
				{
					b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
						.WithMany()
						.HasForeignKey("SiteId");
					// The task link is one-to-one with the foreign key on ExtractRefresh. Deleting
					// a BackgrounderTask deletes its refresh row, which in turn removes any
					// extract failure contexts that point at that refresh.
					b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", "Task")
						.WithOne("ExtractRefresh")
						.HasForeignKey("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", "TaskId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});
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
					// VizQLSession exposes the gateway requests that point at it through Requests.
					// The key is optional, so a request may have no session.
					b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
						.WithMany("Requests")
						.HasForeignKey("VizQLSessionId");
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
				{
					b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
						.WithMany()
						.HasForeignKey("ServerId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
					// The adapter and process links on PerformanceValue are optional and give no
					// delete behavior, unlike the required, cascading server link above them.
					b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", "ServerNetworkAdapter")
						.WithMany()
						.HasForeignKey("ServerNetworkAdapterId");
					b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
						.WithMany()
						.HasForeignKey("TableauProcessId");
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
				{
					b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
						.WithMany("Cpus")
						.HasForeignKey("SystemSpecsId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
				{
					b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
						.WithMany("NetworkAdapters")
						.HasForeignKey("SystemSpecsId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
				{
					// Specs rows cascade from their server, which completes the chain from Server
					// to ServerSystemSpecs to ServerCpu and ServerNetworkAdapter.
					b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
						.WithMany()
						.HasForeignKey("ServerId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
				{
					b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "Incident")
						.WithMany("SlowQueryContexts")
						.HasForeignKey("IncidentId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
					// The execution side of the slow query context also cascades, so deleting a
					// TableauDataQueryExecution removes the contexts that cite it.
					b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", "TableauDataQueryExecution")
						.WithMany()
						.HasForeignKey("TableauDataQueryExecutionId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.SlowViewIncidentContext", b =>
				{
					// Deleting a gateway request removes the slow view contexts that cite it, as
					// the incident side does for its own rows.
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
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", b =>
				{
					b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
						.WithMany()
						.HasForeignKey("EnvironmentId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQueryExecution", b =>
				{
					// GatewayRequest exposes its executions through DataQueryExecutions. This key
					// and the query and session keys below are optional, while the server key is
					// required.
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
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuerySummary", b =>
				{
					// HasOne with a null navigation gives the summary no reference back to its
					// query, while the query sees it as Summary. Using Id as the foreign key makes
					// the two rows share a key, so the summary cannot exist without its query and
					// is deleted with it.
					b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuery", null)
						.WithOne("Summary")
						.HasForeignKey("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TableauDataQuerySummary", "Id")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempBeginQuery", b =>
				{
					b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
						.WithMany()
						.HasForeignKey("ServerId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
				{
					// RunningIncident is optional with no delete behavior given, so a state row
					// may have no incident.
					b.HasOne("Tableau.PowerTools.Server.Data.Models.Incident", "RunningIncident")
						.WithMany()
						.HasForeignKey("RunningIncidentId");
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
				{
					b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
						.WithMany()
						.HasForeignKey("ServerId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
				{
					b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
						.WithMany()
						.HasForeignKey("ServerEnvironmentId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
					// The view link on TempRequestView is optional; the environment link above it
					// is required and cascades.
					b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "TableauView")
						.WithMany()
						.HasForeignKey("TableauViewId");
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
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
				{
					b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
						.WithMany()
						.HasForeignKey("EnvironmentId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
					// The initial view, parent session and process links are all optional; only
					// the environment link is required.
					b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", "InitialTableauView")
						.WithMany()
						.HasForeignKey("InitialTableauViewId");
					// The parent link points back into vizqlsession itself. WithMany() with no
					// argument means a session has no collection of child sessions in the model.
					b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "ParentVizQLSession")
						.WithMany()
						.HasForeignKey("ParentVizQLSessionId");
					b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "TableauProcess")
						.WithMany()
						.HasForeignKey("TableauProcessId");
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauContainer", b =>
				{
					// The self-referencing pair ParentContainer and Children matches the
					// ParentContainerId key that Up recreates. No delete behavior is set here, and
					// the database key uses ON DELETE RESTRICT, so child containers have to go
					// before their parent.
					b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauContainer", "ParentContainer")
						.WithMany("Children")
						.HasForeignKey("ParentContainerId");
					// Site exposes its containers through Containers; the link is required and
					// cascading, matching the site key that Up recreates.
					b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
						.WithMany("Containers")
						.HasForeignKey("SiteId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDataSource", b =>
				{
					b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauContainer", "Container")
						.WithMany()
						.HasForeignKey("ContainerId");
					// The data source's site link uses the TableauSiteId column and the
					// DataSources collection, while workbooks and containers use SiteId. The
					// behavior is the same: required and cascading.
					b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "TableauSite")
						.WithMany("DataSources")
						.HasForeignKey("TableauSiteId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauDomain", b =>
				{
					b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
						.WithMany()
						.HasForeignKey("EnvironmentId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcess", b =>
				{
					// Server exposes its processes through AllTableauProcesses. Deleting a server
					// removes them and, through the history link below, their history rows.
					b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
						.WithMany("AllTableauProcesses")
						.HasForeignKey("ServerId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessCurrentStatus", b =>
				{
					// Current status rows cascade from their server. Because ServerId is part of
					// the composite key, the key column also serves as the foreign key.
					b.HasOne("Tableau.PowerTools.Server.Data.Models.Server", "Server")
						.WithMany("TableauProcessCurrentStatuses")
						.HasForeignKey("ServerId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauProcessHistory", b =>
				{
					b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauProcess", "Process")
						.WithMany()
						.HasForeignKey("ProcessId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauSite", b =>
				{
					b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
						.WithMany("Sites")
						.HasForeignKey("EnvironmentId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});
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
					// Same shared-key pattern as the query summary: the view sees it as Summary,
					// the summary has no navigation back, and it is deleted with the view.
					b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauView", null)
						.WithOne("Summary")
						.HasForeignKey("Tableau.PowerTools.Server.Data.Models.TableauViewSummary", "Id")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.TableauWorkbook", b =>
				{
					// The container side exposes Workbooks. The key is optional, and no OnDelete
					// is given here, while the database key from Up uses RESTRICT.
					b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauContainer", "Container")
						.WithMany("Workbooks")
						.HasForeignKey("ContainerId");
					b.HasOne("Tableau.PowerTools.Server.Data.Models.TableauSite", "Site")
						.WithMany("Workbooks")
						.HasForeignKey("SiteId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.User", b =>
				{
					b.HasOne("Tableau.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
						.WithMany()
						.HasForeignKey("ColorPaletteId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.UserInRole", b =>
				{
					// The role and user links are both required and cascading, so deleting either
					// one removes the UserInRole rows that name it.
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
			modelBuilder.Entity("Tableau.PowerTools.Server.Data.Models.VizQLSessionSummary", b =>
				{
					// The last shared-key summary: VizQLSession sees it as Summary, and it is
					// deleted with its session.
					b.HasOne("Tableau.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", null)
						.WithOne("Summary")
						.HasForeignKey("Tableau.PowerTools.Server.Data.Models.VizQLSessionSummary", "Id")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});
		}
	}
}
