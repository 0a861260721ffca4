/*
 * Maps the View entity onto the "views" table for Entity Framework Core by setting the table name,
 * indexes, column names, types, lengths, database defaults and column comments. It also declares
 * the three many-to-one links to owner, site and workbook. ConfigureView is a private member of a
 * partial context class, so the mapping takes effect only when a caller passes it the builder for
 * View.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4 
{
    internal partial class TableauDbContext: DbContext
    {
        /// <summary>
        /// Every call on the builder adds to one model definition, so the order of the statements
        /// below does not change the result, but each string name must match the existing schema
        /// exactly.
        /// </summary>
        private void ConfigureView(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<View> entity)
        {
            // Pins the table name so that the mapping does not depend on the entity or set name.
            entity.ToTable("views");
            entity.HasComment("Each records represents a view in a workbook.");
            // Index names are given explicitly so that the model matches the database's existing
            // index names rather than names Entity Framework would generate.
            entity.HasIndex(e => e.OwnerId, "index_views_on_owner_id");
            entity.HasIndex(e => e.RepositoryUrl, "index_views_on_repository_url");
            entity.HasIndex(e => e.WorkbookId, "index_views_on_workbook_id");
            // This index is separate from the single-column workbook_id index above, so lookups
            // that filter by workbook, id and site together can be answered from this index alone.
            entity.HasIndex(e => new { e.WorkbookId, e.Id, e.SiteId}, "index_views_on_workbook_id_id_site_id");
            // Uniqueness is enforced on the pair, so the same luid value could appear under two
            // different sites without violating this index.
            entity.HasIndex(e => new { e.SiteId, e.Luid }, "views_luid_sites_id_unique").IsUnique();
            entity.Property(e => e.Id).HasColumnName("id").HasComment("Primary key for the record.");
            entity.Property(e => e.Caption).HasColumnName("caption").HasComment("A descriptive phrase constructed for the worksheet, based on the workbook definition.");
            // Without time zone means the stored values carry no offset, so callers must agree on
            // which zone these DateTime values are in.
            entity.Property(e => e.CreatedAt).HasColumnType("timestamp without time zone").HasColumnName("created_at").HasComment("The time at which this record was created.");
            // A SQL default is applied by the database only when the insert omits the column, and
            // Entity Framework omits it when the property still holds its CLR default.
            entity.Property(e => e.DatasourceId).HasColumnName("datasource_id").HasDefaultValueSql("0").HasComment("SUPPRESS_DOC_OUTPUT: Defaults to 0, and I can't see it getting used.");
            entity.Property(e => e.Description).HasColumnName("description").HasComment("Can hold a description of the view, but not normally populated.");
            entity.Property(e => e.EditCount).HasColumnName("edit_count").HasDefaultValueSql("0").HasComment("SUPPRESS_DOC_OUTPUT: Defaults to 0, and I can't see it getting changed, or really much used anywhere.");
            entity.Property(e => e.Fields).HasColumnName("fields").HasComment("A list of fields extracted from the workbook's twb file.");
            entity.Property(e => e.FirstPublishedAt).HasColumnType("timestamp without time zone").HasColumnName("first_published_at").HasComment("Records the timestamp for the first time this view was published. This value will not change is the workbook containing this view is later republished.");
            entity.Property(e => e.ForCacheUpdatedAt).HasColumnType("timestamp without time zone").HasColumnName("for_cache_updated_at").HasDefaultValueSql("'2000-01-01 00:00:00'::timestamp without time zone").HasComment("SUPPRESS_DOC_OUTPUT: The last time at which something changed that should invalidate an existing cache of relevant view data.");
            entity.Property(e => e.Index).HasColumnName("index").HasComment("Each view has an index that is unique among views belonging to that workbook.");
            entity.Property(e => e.IsDeleted).HasColumnName("is_deleted").HasComment("Whether a view has been soft deleted and is now in the recycle bin");
            entity.Property(e => e.Locked).HasColumnName("locked").HasDefaultValueSql("false").HasComment("SUPPRESS_DOC_OUTPUT");
            // The identifier is produced by a database function on insert, so a new View has no
            // luid in memory until it is saved and read back.
            entity.Property(e => e.Luid).HasColumnName("luid").HasDefaultValueSql("generate_uuid_safer()").HasComment("An immutable identifier for the record.");
            // The length limit shapes the column type in the model, and longer names are rejected
            // by the database when saved, not checked beforehand here.
            entity.Property(e => e.Name).HasColumnName("name").HasMaxLength(255).HasComment("The name of the view.");
            entity.Property(e => e.OwnerId).HasColumnName("owner_id").HasComment("A foreign key reference to the user who owns this view.");
            entity.Property(e => e.Published).HasColumnName("published").HasDefaultValueSql("false").HasComment("SUPPRESS_DOC_OUTPUT: Defaults to false, and I can't see it getting used.");
            entity.Property(e => e.ReadCount).HasColumnName("read_count").HasDefaultValueSql("0").HasComment("SUPPRESS_DOC_OUTPUT: Defaults to 0, and I can't see it getting changed, or really much used anywhere.");
            entity.Property(e => e.RepositoryDataId).HasColumnName("repository_data_id").HasComment("SUPPRESS_DOC_OUTPUT: A reference to an entry in the repository_data table, which, in turn references the PostgreSQL large object that contains the thumbnail image for this view.");
            entity.Property(e => e.RepositoryUrl).HasColumnName("repository_url").HasComment("Uniquely identifies a view. More or less composed of workbook and sheet names, but not totally obviously, especially in the presence of non-ASCII characters. Used in URLs meant to access this view.");
            // The default is a character value, so revisions are compared and sorted as text, not
            // as numbers.
            entity.Property(e => e.Revision).HasColumnName("revision").HasMaxLength(255).HasDefaultValueSql("'1.0'::character varying").HasComment("Starts with 1.0 and increments by 0.1 with each republication.");
            entity.Property(e => e.SheetId).HasColumnName("sheet_id").HasMaxLength(255).HasComment("An identifier for the sheet. Based on the name of the sheet.");
            // IsRequired(true) makes the column non-nullable in the model, so a View with a null
            // sheettype cannot be stored.
            entity.Property(e => e.Sheettype).IsRequired(true).HasMaxLength(255).HasColumnName("sheettype").HasComment("One of \"story\" \"dashboard\" and \"view\".");
            entity.Property(e => e.SiteId).HasColumnName("site_id").HasComment("A foreign key link to the site to which this view belongs.");
            // A new row gets the 'active' state from the database when the insert leaves this
            // column out.
            entity.Property(e => e.State).HasMaxLength(32).HasDefaultValueSql("'active'::character varying").HasColumnName("state").HasComment("One of either \"active\" or \"disabled\".");
            entity.Property(e => e.ThumbnailId).HasMaxLength(50).HasColumnName("thumbnail_id").HasComment("Unique ID used to identify the thumbnail data.");
            entity.Property(e => e.Title).HasColumnName("title").HasComment("A title for the worksheet extracted from the workbook's twb file.");
            entity.Property(e => e.UpdatedAt).HasColumnType("timestamp without time zone").HasColumnName("updated_at").HasComment("The last time any changes were made to this record");
            entity.Property(e => e.WorkbookId).HasColumnName("workbook_id").HasComment("A foreign key reference to the workbook the view is part of.");
            // Each view has at most one owner, and the owner's Views collection is the other end
            // of the same foreign key.
            entity.HasOne(d => d.Owner).WithMany(p => p.Views).HasForeignKey(d => d.OwnerId).HasConstraintName("views_owner_id_fkey");
            entity.HasOne(d => d.Site).WithMany(p => p.Views).HasForeignKey(d => d.SiteId).HasConstraintName("views_site_id_fkey");
            // The constraint names are set so that the model matches the foreign keys already
            // present in the database.
            entity.HasOne(d => d.Workbook).WithMany(p => p.Views).HasForeignKey(d => d.WorkbookId).HasConstraintName("views_workbook_id_fkey");
        }
    }
}
