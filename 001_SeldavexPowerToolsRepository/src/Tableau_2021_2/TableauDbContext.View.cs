/*
 * Maps the View entity onto the "views" table for an Entity Framework Core context. It sets the
 * table name, indexes, column names and types, database defaults and column comments, and links
 * each view to its owner, site and workbook. ConfigureView is private, so it only takes effect
 * when TableauDbContext itself calls it with the ModelBuilder while the model is built. Every
 * query and save on View then uses this mapping.
 */
using Microsoft.EntityFrameworkCore;
using System;

namespace Seldavex.PowerTools.Repository.Tableau_2021_2
{
    internal partial class TableauDbContext : DbContext
    {
        #region onModelCreating
        /// <summary>
        /// Registers all View mapping rules in one Entity call on the given builder; it returns
        /// nothing and changes only the builder's model.
        /// </summary>
        private void ConfigureView(ModelBuilder modelBuilder)
        {            
            // Properties not named below keep EF Core's conventions, while each explicit
            // HasColumnName ties a property to an exact snake_case column in the existing schema.
            modelBuilder.Entity<View>(entity =>
            {
                // Only the table name is given, so the table sits in the connection's default
                // schema.
                entity.ToTable("views");

                entity.HasComment("Each records represents a view in a workbook.");

                // These index names match the existing database indexes, so migrations or schema
                // comparisons do not see renamed indexes.
                entity.HasIndex(e => e.OwnerId)
                    .HasDatabaseName("index_views_on_owner_id");

                entity.HasIndex(e => e.RepositoryUrl)
                    .HasDatabaseName("index_views_on_repository_url");

                entity.HasIndex(e => e.WorkbookId)
                    .HasDatabaseName("index_views_on_workbook_id");

                entity.HasIndex(e => e.UpdatedAt)
                    .HasDatabaseName("index_views_updated_at");

                // A luid may repeat across sites but not within one site; inserting a second view
                // with the same SiteId and Luid pair fails at the database.
                entity.HasIndex(e => new { e.SiteId, e.Luid })
                    .HasDatabaseName("views_luid_sites_id_unique")
                    .IsUnique();

                entity.HasIndex(e => e.SiteId)
                    .HasDatabaseName("views_site_id_idx");

                // No HasKey call appears here, so Id is taken as the key by EF Core's convention
                // for a property named Id.
                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for the record.");

                entity.Property(e => e.Caption)
                    .HasColumnName("caption")
                    .HasComment("A descriptive phrase constructed for the worksheet, based on the workbook definition.");

                // This PostgreSQL type stores no offset, so the DateTime is stored and read back
                // as a bare date and time.
                entity.Property(e => e.CreatedAt)
                    .HasColumnName("created_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("The time at which this record was created.");

                // With a SQL default, EF Core treats the column as generated on insert: if the
                // property still holds the CLR default, here 0, the insert leaves the column out
                // and the database fills it.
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
                    .HasColumnName("first_published_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("Records the timestamp for the first time this view was published. This value will not change is the workbook containing this view is later republished.");

                // The default is a fixed timestamp literal evaluated by PostgreSQL, so a new row
                // starts with that value unless the property is set.
                entity.Property(e => e.ForCacheUpdatedAt)
                    .HasColumnName("for_cache_updated_at")
                    .HasColumnType("timestamp without time zone")
                    .HasDefaultValueSql("'2000-01-01 00:00:00'::timestamp without time zone")
                    .HasComment("SUPPRESS_DOC_OUTPUT: The last time at which something changed that should invalidate an existing cache of relevant view data.");

                entity.Property(e => e.Index)
                    .HasColumnName("index")
                    .HasComment("Each view has an index that is unique among views belonging to that workbook.");

                entity.Property(e => e.IsDeleted)
                    .HasColumnName("is_deleted")
                    .HasComment("Whether a view has been soft deleted and is now in the recycle bin");

                entity.Property(e => e.Locked)
                    .HasColumnName("locked")
                    .HasDefaultValueSql("false")
                    .HasComment("SUPPRESS_DOC_OUTPUT");

                // The default comes from a database function named in this SQL, so inserts that
                // omit luid depend on that function existing in the database.
                entity.Property(e => e.Luid)
                    .HasColumnName("luid")
                    .HasDefaultValueSql("generate_uuid_safer()")
                    .HasComment("An immutable identifier for the record.");

                // HasMaxLength makes the column character varying(255), so PostgreSQL rejects a
                // longer name when saving.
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

                // Revision is stored as text, not a number, and a new row gets '1.0' from the
                // database when the property is left unset.
                entity.Property(e => e.Revision)
                    .HasColumnName("revision")
                    .HasMaxLength(255)
                    .HasDefaultValueSql("'1.0'::character varying")
                    .HasComment("Starts with 1.0 and increments by 0.1 with each republication.");

                entity.Property(e => e.SheetId)
                    .HasColumnName("sheet_id")
                    .HasMaxLength(255)
                    .HasComment("An identifier for the sheet. Based on the name of the sheet.");

                // IsRequired makes the column NOT NULL, so saving a View whose Sheettype is null
                // fails.
                entity.Property(e => e.Sheettype)
                    .IsRequired()
                    .HasColumnName("sheettype")
                    .HasMaxLength(255)
                    .HasComment("One of \"story\" \"dashboard\" and \"view\".");

                entity.Property(e => e.SiteId)
                    .HasColumnName("site_id")
                    .HasComment("A foreign key link to the site to which this view belongs.");

                // Limited to 32 characters, and a row inserted without a state gets 'active' from
                // the database.
                entity.Property(e => e.State)
                    .HasColumnName("state")
                    .HasMaxLength(32)
                    .HasDefaultValueSql("'active'::character varying")
                    .HasComment("One of either \"active\" or \"disabled\".");

                entity.Property(e => e.ThumbnailId)
                    .HasColumnName("thumbnail_id")
                    .HasMaxLength(50)
                    .HasComment("Unique ID used to identify the thumbnail data.");

                entity.Property(e => e.Title)
                    .HasColumnName("title")
                    .HasComment("A title for the worksheet extracted from the workbook's twb file.");

                entity.Property(e => e.UpdatedAt)
                    .HasColumnName("updated_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("The last time any changes were made to this record");

                entity.Property(e => e.WorkbookId)
                    .HasColumnName("workbook_id")
                    .HasComment("A foreign key reference to the workbook the view is part of.");

                // Each view has at most one owner, and the owner's Views collection holds the
                // inverse side; OwnerId is the join column under the named constraint.
                entity.HasOne(d => d.Owner)
                    .WithMany(p => p.Views)
                    .HasForeignKey(d => d.OwnerId)
                    .HasConstraintName("views_owner_id_fkey");

                // No delete behavior is set here, so what happens to views when a site is removed
                // follows EF Core's default for this relationship.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Views)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("views_site_id_fkey");

                // Together with the WorkbookId index, this link lets views be loaded through a
                // workbook's Views collection or filtered by WorkbookId.
                entity.HasOne(d => d.Workbook)
                    .WithMany(p => p.Views)
                    .HasForeignKey(d => d.WorkbookId)
                    .HasConstraintName("views_workbook_id_fkey");
            });
        }
        #endregion
    }
}
