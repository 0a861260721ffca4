/*
 * Maps the View entity onto the "views" table for Entity Framework Core, setting column names,
 * types, defaults, database comments and named indexes, and linking each view to its owner, site
 * and workbook through foreign keys. The mapping lives in one private helper of the partial
 * context class, and it takes effect only when the helper is called with the ModelBuilder that
 * builds the context's model.
 */
using System;
using Microsoft.EntityFrameworkCore;

using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Repository.Tableau_2022_2
{
    internal partial class TableauDbContext : DbContext 
    {
        /// <summary>
        /// Adds all of the View mapping to the given builder and returns nothing. Calling it a
        /// second time on the same builder sets the same values again rather than duplicating them.
        /// </summary>
        private void ConfigureView(ModelBuilder modelBuilder)
        {
            // Everything below configures the View type through this single builder callback.
            modelBuilder.Entity<View>(entity =>
            {
                // The table and column comments below are model metadata. They reach the database
                // only when the schema is created from this model.
                entity.ToTable("views");

                entity.HasComment("Each records represents a view in a workbook.");

                // Each index is given an explicit name, so the names in a created schema are these
                // rather than names built by convention.
                entity.HasIndex(e => e.OwnerId, "index_views_on_owner_id");

                entity.HasIndex(e => e.RepositoryUrl, "index_views_on_repository_url");

                entity.HasIndex(e => e.WorkbookId, "index_views_on_workbook_id");

                // Column order in this composite index is WorkbookId, then Id, then SiteId, so it
                // can serve lookups that filter on WorkbookId first.
                entity.HasIndex(e => new { e.WorkbookId, e.Id, e.SiteId }, "index_views_on_workbook_id_id_site_id");

                // The uniqueness covers the pair, so the same Luid may appear under two different
                // sites but not twice within one site.
                entity.HasIndex(e => new { e.SiteId, e.Luid }, "views_luid_sites_id_unique").IsUnique();

                // This single-column index on SiteId is kept alongside the unique composite index
                // that also begins with SiteId.
                entity.HasIndex(e => e.SiteId, "views_site_id_idx");

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for the record.");

                entity.Property(e => e.Caption)
                    .HasColumnName("caption")
                    .HasComment("A descriptive phrase constructed for the worksheet, based on the workbook definition.");

                // A column without a time zone stores no offset, so callers must agree on which
                // clock CreatedAt values are written in.
                entity.Property(e => e.CreatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("created_at")
                    .HasComment("The time at which this record was created.");

                // A property with a SQL default is treated as generated by the store on insert. If
                // the property's type is non-nullable and the value is left at the CLR default,
                // for example 0, EF omits the column and the database supplies the default.
                entity.Property(e => e.DatasourceId)
                    .HasDefaultValueSql("0")
                    .HasColumnName("datasource_id")
                    .HasComment("SUPPRESS_DOC_OUTPUT: Defaults to 0, and I can't see it getting used.");

                entity.Property(e => e.Description)
                    .HasColumnName("description")
                    .HasComment("Can hold a description of the view, but not normally populated.");

                entity.Property(e => e.EditCount)
                    .HasDefaultValueSql("0")
                    .HasColumnName("edit_count")
                    .HasComment("SUPPRESS_DOC_OUTPUT: Defaults to 0, and I can't see it getting changed, or really much used anywhere.");

                entity.Property(e => e.Fields)
                    .HasColumnName("fields")
                    .HasComment("A list of fields extracted from the workbook's twb file.");

                entity.Property(e => e.FirstPublishedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("first_published_at")
                    .HasComment("Records the timestamp for the first time this view was published. This value will not change is the workbook containing this view is later republished.");

                // Rows inserted without a value get this fixed timestamp rather than the time of
                // the insert.
                entity.Property(e => e.ForCacheUpdatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasDefaultValueSql("'2000-01-01 00:00:00'::timestamp without time zone")
                    .HasColumnName("for_cache_updated_at")
                    .HasComment("SUPPRESS_DOC_OUTPUT: The last time at which something changed that should invalidate an existing cache of relevant view data.");

                entity.Property(e => e.Index)
                    .HasColumnName("index")
                    .HasComment("Each view has an index that is unique among views belonging to that workbook.");

                entity.Property(e => e.IsDeleted)
                    .HasColumnName("is_deleted")
                    .HasComment("Whether a view has been soft deleted and is now in the recycle bin");

                entity.Property(e => e.Locked)
                    .HasDefaultValueSql("false")
                    .HasColumnName("locked")
                    .HasComment("SUPPRESS_DOC_OUTPUT");

                // The default calls a function in the database, and that function must exist there
                // for inserts that leave Luid unset to succeed.
                entity.Property(e => e.Luid)
                    .HasDefaultValueSql("generate_uuid_safer()")
                    .HasColumnName("luid")
                    .HasComment("An immutable identifier for the record.");

                // EF does not check this length before saving, so a longer name is caught only if
                // the database column itself is limited.
                entity.Property(e => e.Name)
                    .HasMaxLength(255)
                    .HasColumnName("name")
                    .HasComment("The name of the view.");

                entity.Property(e => e.OwnerId)
                    .HasColumnName("owner_id")
                    .HasComment("A foreign key reference to the user who owns this view.");

                entity.Property(e => e.Published)
                    .HasDefaultValueSql("false")
                    .HasColumnName("published")
                    .HasComment("SUPPRESS_DOC_OUTPUT: Defaults to false, and I can't see it getting used.");

                entity.Property(e => e.ReadCount)
                    .HasDefaultValueSql("0")
                    .HasColumnName("read_count")
                    .HasComment("SUPPRESS_DOC_OUTPUT: Defaults to 0, and I can't see it getting changed, or really much used anywhere.");

                entity.Property(e => e.RepositoryDataId)
                    .HasColumnName("repository_data_id")
                    .HasComment("SUPPRESS_DOC_OUTPUT: A reference to an entry in the repository_data table, which, in turn references the PostgreSQL large object that contains the thumbnail image for this view.");

                entity.Property(e => e.RepositoryUrl)
                    .HasColumnName("repository_url")
                    .HasComment("Uniquely identifies a view. More or less composed of workbook and sheet names, but not totally obviously, especially in the presence of non-ASCII characters. Used in URLs meant to access this view.");

                // Revision is stored as text, not as a number. The default is the string '1.0',
                // and any increments must be written by code outside this mapping.
                entity.Property(e => e.Revision)
                    .HasMaxLength(255)
                    .HasDefaultValueSql("'1.0'::character varying")
                    .HasColumnName("revision")
                    .HasComment("Starts with 1.0 and increments by 0.1 with each republication.");

                entity.Property(e => e.SheetId)
                    .HasMaxLength(255)
                    .HasColumnName("sheet_id")
                    .HasComment("An identifier for the sheet. Based on the name of the sheet.");

                // IsRequired makes the column non-nullable. No check constraint is configured, so
                // the allowed values named in the comment depend on whoever writes the column.
                entity.Property(e => e.Sheettype)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("sheettype")
                    .HasComment("One of \"story\" \"dashboard\" and \"view\".");

                entity.Property(e => e.SiteId)
                    .HasColumnName("site_id")
                    .HasComment("A foreign key link to the site to which this view belongs.");

                // A new row gets the state 'active' when EF omits this column on insert.
                entity.Property(e => e.State)
                    .HasMaxLength(32)
                    .HasDefaultValueSql("'active'::character varying")
                    .HasColumnName("state")
                    .HasComment("One of either \"active\" or \"disabled\".");

                entity.Property(e => e.ThumbnailId)
                    .HasMaxLength(50)
                    .HasColumnName("thumbnail_id")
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

                // No delete behaviour is set on these relationships, so EF's convention decides
                // what happens when a parent is removed. That is cascade when the foreign key is
                // required and setting it to null when it is optional.
                entity.HasOne(d => d.Owner)
                    .WithMany(p => p.Views)
                    .HasForeignKey(d => d.OwnerId)
                    .HasConstraintName("views_owner_id_fkey");

                // The constraint name must match the one in the database for the model and the
                // schema to agree.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Views)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("views_site_id_fkey");

                // The WorkbookId index declared earlier lets this foreign key be looked up without
                // a full scan.
                entity.HasOne(d => d.Workbook)
                    .WithMany(p => p.Views)
                    .HasForeignKey(d => d.WorkbookId)
                    .HasConstraintName("views_workbook_id_fkey");
            });
        }
    }
}
