/*
 * Maps the View entity onto the PostgreSQL "views" table for Entity Framework Core. ConfigureView
 * takes the context's ModelBuilder and registers everything in one call: table, indexes, column
 * names and types, database-side defaults, stored comments, and links to owner, site and workbook.
 * It only describes the model and sends no queries itself. The explicit index and constraint names
 * replace the names EF would otherwise generate.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2021_1 {

	internal partial class TableauDbContext : DbContext {

		/// <summary>
		/// Each HasIndex and HasConstraintName string fixes the exact database object name, so
		/// renaming one here changes what migrations or comparisons expect the database to contain.
		/// </summary>
		private void ConfigureView(ModelBuilder builder) {

			builder.Entity<View>(entity => {
			entity.ToTable("views");
			entity.HasComment("Each records represents a view in a workbook.");
			entity.HasIndex(e => e.OwnerId, "index_views_on_owner_id");
			entity.HasIndex(e => e.RepositoryUrl, "index_views_on_repository_url");
			entity.HasIndex(e => e.WorkbookId, "index_views_on_workbook_id");
			entity.HasIndex(e => e.UpdatedAt, "index_views_updated_at");
			// The unique key is the (SiteId, Luid) pair, not Luid alone, so this index would
			// accept the same Luid under two different SiteId values but reject it twice within
			// one site.
			entity.HasIndex(e => new { e.SiteId,  e.Luid }, "views_luid_sites_id_unique")
				.IsUnique();
			entity.HasIndex(e => e.SiteId, "views_site_id_idx");
			entity.Property(e => e.Id)
				.HasColumnName("id")
				.HasComment("Primary key for the record.");
			entity.Property(e => e.Caption)
				.HasColumnName("caption")
				.HasComment("A descriptive phrase constructed for the worksheet, based on the workbook definition.");
			// Timestamp columns here are "without time zone", so only the clock value is stored
			// and any offset or DateTimeKind on the DateTime is not kept.
			entity.Property(e => e.CreatedAt)
				.HasColumnType("timestamp without time zone")
				.HasColumnName("created_at")
				.HasComment("The time at which this record was created.");
			// HasDefaultValueSql marks the column as generated on insert, and EF leaves it out of
			// an INSERT while the property still holds its CLR default. A DatasourceId of 0
			// therefore gets the database default, which is also 0.
			entity.Property(e => e.DatasourceId)
				.HasColumnName("datasource_id")
				.HasDefaultValueSql("0")
				.HasComment("SUPPRESS_DOC_OUTPUT: Defaults to 0, and I can't see it getting used.");
			entity.Property(e => e.Description)
				.HasColumnName("description")
				.HasComment("Can hold a description of the view, but not normally populated.");
			entity.Property(e => e.EditCount)
				.HasColumnName("edit_count")
				.HasDefaultValueSql("0")
				.HasComment("SUPPRESS_DOC_OUTPUT: Defaults to 0, and I can't see it getting changed, or really much used anywhere.");
			entity.Property(e => e.Fields)
				.HasColumnName("fields")
				.HasComment("A list of fields extracted from the workbook's twb file.");
			entity.Property(e => e.FirstPublishedAt)
				.HasColumnType("timestamp without time zone")
				.HasColumnName("first_published_at")
				.HasComment("Records the timestamp for the first time this view was published. This value will not change is the workbook containing this view is later republished.");
			entity.Property(e => e.ForCacheUpdatedAt)
				.HasColumnType("timestamp without time zone")
				.HasColumnName("for_cache_updated_at")
				.HasDefaultValueSql("'2000-01-01 00:00:00'::timestamp without time zone")
				.HasComment("SUPPRESS_DOC_OUTPUT: The last time at which something changed that should invalidate an existing cache of relevant view data.");
			entity.Property(e => e.Index)
				.HasColumnName("index")
				.HasComment("Each view has an index that is unique among views belonging to that workbook.");
			entity.Property(e => e.IsDeleted)
				.HasColumnName("is_deleted")
				.HasComment("Whether a view has been soft deleted and is now in the recycle bin");
			// For bool columns whose database default is false, an unset property (false) and an
			// explicit false behave the same on insert.
			entity.Property(e => e.Locked)
				.HasColumnName("locked")
				.HasDefaultValueSql("false")
				.HasComment("SUPPRESS_DOC_OUTPUT");
			// A new row's Luid comes from the database function named in the default SQL, and EF
			// reads the generated value back after the insert.
			entity.Property(e => e.Luid)
				.HasColumnName("luid")
				.HasDefaultValueSql("generate_uuid_safer()")
				.HasComment("An immutable identifier for the record.");
			entity.Property(e => e.Name)
				.HasColumnName("name")
				.HasMaxLength(255)
				.HasComment("The name of the view.");
			entity.Property(e => e.OwnerId)
				.HasColumnName("owner_id")
				.HasComment("A foreign key reference to the user who owns this view.");
			entity.Property(e => e.Published)
				.HasColumnName("published")
				.HasDefaultValueSql("false")
				.HasComment("SUPPRESS_DOC_OUTPUT: Defaults to false, and I can't see it getting used.");
			entity.Property(e => e.ReadCount)
				.HasColumnName("read_count")
				.HasDefaultValueSql("0")
				.HasComment("SUPPRESS_DOC_OUTPUT: Defaults to 0, and I can't see it getting changed, or really much used anywhere.");
			entity.Property(e => e.RepositoryDataId)
				.HasColumnName("repository_data_id")
				.HasComment("SUPPRESS_DOC_OUTPUT: A reference to an entry in the repository_data table, which, in turn references the PostgreSQL large object that contains the thumbnail image for this view.");
			entity.Property(e => e.RepositoryUrl)
				.HasColumnName("repository_url")
				.HasComment("Uniquely identifies a view. More or less composed of workbook and sheet names, but not totally obviously, especially in the presence of non-ASCII characters. Used in URLs meant to access this view.");
			// Revision is a string column with a database default, not a number, so any increment
			// described in the comment has to be done by whatever writes the row.
			entity.Property(e => e.Revision)
				.HasDefaultValueSql("'1.0'::character varying")
				.HasColumnName("revision")
				.HasMaxLength(255)
				.HasComment("Starts with 1.0 and increments by 0.1 with each republication.");
			entity.Property(e => e.SheetId)
				.HasColumnName("sheet_id")
				.HasMaxLength(255)
				.HasComment("An identifier for the sheet. Based on the name of the sheet.");
			// Sheettype is the only property marked IsRequired in this mapping, so it maps to a
			// non-nullable column whatever nullability its CLR type has.
			entity.Property(e => e.Sheettype)
				.IsRequired()
				.HasColumnName("sheettype")
				.HasMaxLength(255)
				.HasComment("One of \"story\" \"dashboard\" and \"view\".");
			entity.Property(e => e.SiteId)
				.HasColumnName("site_id")
				.HasComment("A foreign key link to the site to which this view belongs.");
			// State is capped at 32 characters and, like Revision, gets its default from the
			// database only when EF omits it on insert.
			entity.Property(e => e.State)
				.HasDefaultValueSql("'active'::character varying")
				.HasColumnName("state")
				.HasMaxLength(32)
				.HasComment("One of either \"active\" or \"disabled\".");
			entity.Property(e => e.ThumbnailId)
				.HasColumnName("thumbnail_id")
				.HasMaxLength(50)
				.HasComment("Unique ID used to identify the thumbnail data.");
			entity.Property(e => e.Title)
				.HasColumnName("title")
				.HasComment("A title for the worksheet extracted from the workbook's twb file.");
			entity.Property(e => e.UpdatedAt)
				.HasColumnType("timestamp without time zone")
				.HasColumnName("updated_at")
				.HasComment("The last time any changes were made to this record");
			entity.Property(e => e.WorkbookId)
				.HasColumnName("workbook_id")
				.HasComment("A foreign key reference to the workbook the view is part of.");

			// The three HasOne blocks are many-to-one links matched by the Views collection on
			// each principal, and they set no OnDelete, so EF's default delete behaviour for each
			// foreign key applies.
			entity.HasOne(d => d.Owner)
				.WithMany(p => p.Views)
				.HasForeignKey(d => d.OwnerId)
				.HasConstraintName("views_owner_id_fkey");

			entity.HasOne(d => d.Site)
				.WithMany(p => p.Views)
				.HasForeignKey(d => d.SiteId)
				.HasConstraintName("views_site_id_fkey");

			entity.HasOne(d => d.Workbook)
				.WithMany(p => p.Views)
				.HasForeignKey(d => d.WorkbookId)
				.HasConstraintName("views_workbook_id_fkey");
		});

		}
	}
}
