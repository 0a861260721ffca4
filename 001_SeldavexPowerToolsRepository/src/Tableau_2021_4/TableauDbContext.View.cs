/*
 * Maps the View entity onto the PostgreSQL "views" table for Entity Framework Core model building.
 * The nested configuration class has a single Configure method. It receives the View entity
 * builder and records on it the table name, named indexes, a column name for each property, column
 * types, database-side defaults, column comments, and the links to owner, site and workbook. The
 * class keeps no state, and all its effects land on the builder it is given, so it only matters if
 * it is called while the model is being built.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

#pragma warning disable  IDE0058, IDE0060, IDE1006

namespace Seldavex.PowerTools.Repository.Tableau_2021_4
{
    internal partial class TableauDbContext : Microsoft.EntityFrameworkCore.DbContext
    {
        /// <summary>
        /// Private and nested, so only the enclosing context can create it, and because it has no
        /// fields one instance can configure any number of builders.
        /// </summary>
        private sealed class ViewEntityConfiguration
        {
            internal void Configure(EntityTypeBuilder<View> entity)
            {
                entity.ToTable("views");
                entity.HasComment("Each records represents a view in a workbook.");
                // Each index gets an explicit name so the model uses exactly these database names
                // instead of names generated by EF.
                entity.HasIndex(e => e.OwnerId, "index_views_on_owner_id");
                entity.HasIndex(e => e.RepositoryUrl, "index_views_on_repository_url");
                entity.HasIndex(e => e.WorkbookId, "index_views_on_workbook_id");
                entity.HasIndex(e => e.UpdatedAt, "index_views_updated_at");
                // Uniqueness applies to the pair, so the same Luid may appear on different sites
                // but only once within a site, and a duplicate pair is rejected by the database
                // when saved.
                entity.HasIndex(e => new { e.SiteId, e.Luid }, "views_luid_sites_id_unique").IsUnique(true);
                entity.HasIndex(e => e.SiteId, "views_site_id_idx");
                entity.Property(e => e.Id).HasColumnName("id").HasComment("Primary key for the record.");
                entity.Property(e => e.Caption).HasColumnName("caption").HasComment("A descriptive phrase constructed for the worksheet, based on the workbook definition.");
                // Stored with no offset, so any time zone or DateTime kind information is not kept
                // in the column.
                entity.Property(e => e.CreatedAt).HasColumnType("timestamp without time zone").HasColumnName("created_at").HasComment("The time at which this record was created.");
                // The SQL default is applied by the database when an insert leaves the column out,
                // which EF does when the property still holds its CLR default.
                entity.Property(e => e.DatasourceId).HasColumnName("datasource_id").HasDefaultValueSql("0").HasComment("SUPPRESS_DOC_OUTPUT: Defaults to 0, and I can't see it getting used.");
                entity.Property(e => e.Description).HasColumnName("description").HasComment("Can hold a description of the view, but not normally populated.");
                entity.Property(e => e.EditCount).HasColumnName("edit_count").HasDefaultValueSql("0").HasComment("SUPPRESS_DOC_OUTPUT: Defaults to 0, and I can't see it getting changed, or really much used anywhere.");
                entity.Property(e => e.Fields).HasColumnName("fields").HasComment("A list of fields extracted from the workbook's twb file.");
                entity.Property(e => e.FirstPublishedAt).HasColumnType("timestamp without time zone").HasColumnName("first_published_at").HasComment("Records the timestamp for the first time this view was published. This value will not change is the workbook containing this view is later republished.");
                // A column left unset on insert receives a fixed early timestamp rather than NULL.
                entity.Property(e => e.ForCacheUpdatedAt).HasColumnType("timestamp without time zone").HasColumnName("for_cache_updated_at").HasDefaultValueSql("'2000-01-01 00:00:00'::timestamp without time zone").HasComment("SUPPRESS_DOC_OUTPUT: The last time at which something changed that should invalidate an existing cache of relevant view data.");
                entity.Property(e => e.Index).HasColumnName("index").HasComment("Each view has an index that is unique among views belonging to that workbook.");
                entity.Property(e => e.IsDeleted).HasColumnName("is_deleted").HasComment("Whether a view has been soft deleted and is now in the recycle bin");
                entity.Property(e => e.Locked).HasColumnName("locked").HasDefaultValueSql("false").HasComment("SUPPRESS_DOC_OUTPUT");
                // The database generates this value on insert through the named SQL function, and
                // EF reads the generated value back into the entity after saving.
                entity.Property(e => e.Luid).HasColumnName("luid").HasDefaultValueSql("generate_uuid_safer()").HasComment("An immutable identifier for the record.");
                // A maximum length of 255 gives a length-limited character column rather than
                // unbounded text.
                entity.Property(e => e.Name).HasMaxLength(255).HasColumnName("name").HasComment("The name of the view.");
                entity.Property(e => e.OwnerId).HasColumnName("owner_id").HasComment("A foreign key reference to the user who owns this view.");
                entity.Property(e => e.Published).HasColumnName("published").HasDefaultValueSql("false").HasComment("SUPPRESS_DOC_OUTPUT: Defaults to false, and I can't see it getting used.");
                entity.Property(e => e.ReadCount).HasColumnName("read_count").HasDefaultValueSql("0").HasComment("SUPPRESS_DOC_OUTPUT: Defaults to 0, and I can't see it getting changed, or really much used anywhere.");
                entity.Property(e => e.RepositoryDataId).HasColumnName("repository_data_id").HasComment("SUPPRESS_DOC_OUTPUT: A reference to an entry in the repository_data table, which, in turn references the PostgreSQL large object that contains the thumbnail image for this view.");
                entity.Property(e => e.RepositoryUrl).HasColumnName("repository_url").HasComment("Uniquely identifies a view. More or less composed of workbook and sheet names, but not totally obviously, especially in the presence of non-ASCII characters. Used in URLs meant to access this view.");
                // The default is a string value rather than a number, so any stepping of the
                // revision has to be handled as text.
                entity.Property(e => e.Revision).HasMaxLength(255).HasColumnName("revision").HasDefaultValueSql("'1.0'::character varying").HasComment("Starts with 1.0 and increments by 0.1 with each republication.");
                entity.Property(e => e.SheetId).HasMaxLength(255).HasColumnName("sheet_id").HasComment("An identifier for the sheet. Based on the name of the sheet.");
                // This is the only property marked required in this method, so its column is NOT
                // NULL no matter what its CLR type allows.
                entity.Property(e => e.Sheettype).IsRequired(true).HasMaxLength(255).HasColumnName("sheettype").HasComment("One of \"story\" \"dashboard\" and \"view\".");
                entity.Property(e => e.SiteId).HasColumnName("site_id").HasComment("A foreign key link to the site to which this view belongs.");
                // The 32-character limit and the 'active' default apply only at the database
                // level; the code does not restrict which values may be written.
                entity.Property(e => e.State).HasMaxLength(32).HasColumnName("state").HasDefaultValueSql("'active'::character varying").HasComment("One of either \"active\" or \"disabled\".");
                entity.Property(e => e.ThumbnailId).HasMaxLength(50).HasColumnName("thumbnail_id").HasComment("Unique ID used to identify the thumbnail data.");
                entity.Property(e => e.Title).HasColumnName("title").HasComment("A title for the worksheet extracted from the workbook's twb file.");
                entity.Property(e => e.UpdatedAt).HasColumnType("timestamp without time zone").HasColumnName("updated_at").HasComment("The last time any changes were made to this record");
                entity.Property(e => e.WorkbookId).HasColumnName("workbook_id").HasComment("A foreign key reference to the workbook the view is part of.");
                // Each view points to one owner, one site and one workbook, and each principal
                // exposes its views through a Views collection, with constraint names given to
                // match the database.
                entity.HasOne(d => d.Owner).WithMany(p => p.Views).HasForeignKey(d => d.OwnerId).HasConstraintName("views_owner_id_fkey");
                entity.HasOne(d => d.Site).WithMany(p => p.Views).HasForeignKey(d => d.SiteId).HasConstraintName("views_site_id_fkey");
                entity.HasOne(d => d.Workbook).WithMany(p => p.Views).HasForeignKey(d => d.WorkbookId).HasConstraintName("views_workbook_id_fkey");
            }
        }
    }
}
