#pragma warning disable CS1591
#pragma warning disable 1573, 1591

namespace Seldavex.PowerTools.Repository.Tableau_2022_3 {
    using System;
    using Microsoft.EntityFrameworkCore;

    internal partial class TableauDbContext {
        private void ConfigureView(ModelBuilder builder) {
            builder.Entity<View>(entity => {
                entity.ToTable("views");

                // HasComment text is written into the database schema as the table comment when EF
                // creates or migrates it; it has no effect on queries.
                entity.HasComment(@"Each records represents a view in a workbook.");

                // With HasDatabaseName, EF uses these index names instead of deriving its own
                // names from the properties.
                entity.HasIndex(e => e.OwnerId)
                    .HasDatabaseName("index_views_on_owner_id");

                entity.HasIndex(e => e.RepositoryUrl)
                    .HasDatabaseName("index_views_on_repository_url");

                entity.HasIndex(e => e.WorkbookId)
                    .HasDatabaseName("index_views_on_workbook_id");

                // This composite index leads with WorkbookId, so it also serves lookups by
                // workbook alone. Queries filtering by workbook that also need Id and SiteId find
                // them in the same index.
                entity.HasIndex(e => new { e.WorkbookId, e.Id, e.SiteId })
                    .HasDatabaseName("index_views_on_workbook_id_id_site_id");

                // Unique over the pair, so the same Luid may appear on two different sites but
                // never twice within one site. An insert repeating a pair is rejected by the
                // database.
                entity.HasIndex(e => new { e.SiteId, e.Luid })
                    .HasDatabaseName("views_luid_sites_id_unique")
                    .IsUnique();

                entity.HasIndex(e => e.SiteId)
                    .HasDatabaseName("views_site_id_idx");

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment(@"Primary key for the record.");

                entity.Property(e => e.Caption)
                    .HasColumnName("caption")
                    .HasComment(@"A descriptive phrase constructed for the worksheet, based on the workbook definition.");

                // timestamp without time zone stores no offset, so DateTime values are kept as
                // given and any time zone meaning is left to the code reading them.
                entity.Property(e => e.CreatedAt)
                    .HasColumnName("created_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment(@"The time at which this record was created.");

                // HasDefaultValueSql makes the database fill the column when EF leaves it out of
                // an INSERT. EF omits the column when the property still holds its CLR default, so
                // a new View with DatasourceId 0 gets the database default of 0.
                entity.Property(e => e.DatasourceId)
                    .HasColumnName("datasource_id")
                    .HasDefaultValueSql("0")
                    .HasComment(@"SUPPRESS_DOC_OUTPUT: Defaults to 0, and I can't see it getting used.");

                entity.Property(e => e.Description)
                    .HasColumnName("description")
                    .HasComment(@"Can hold a description of the view, but not normally populated.");

                entity.Property(e => e.EditCount)
                    .HasColumnName("edit_count")
                    .HasDefaultValueSql("0")
                    .HasComment(@"SUPPRESS_DOC_OUTPUT: Defaults to 0, and I can't see it getting changed, or really much used anywhere.");

                entity.Property(e => e.Fields)
                    .HasColumnName("fields")
                    .HasComment(@"A list of fields extracted from the workbook's twb file.");

                entity.Property(e => e.FirstPublishedAt)
                    .HasColumnName("first_published_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment(@"Records the timestamp for the first time this view was published. This value will not change is the workbook containing this view is later republished.");

                // The default is a fixed timestamp literal, so every row inserted without a value
                // starts with the same value until something sets ForCacheUpdatedAt.
                entity.Property(e => e.ForCacheUpdatedAt)
                    .HasColumnName("for_cache_updated_at")
                    .HasColumnType("timestamp without time zone")
                    .HasDefaultValueSql("'2000-01-01 00:00:00'::timestamp without time zone")
                    .HasComment(@"SUPPRESS_DOC_OUTPUT: The last time at which something changed that should invalidate an existing cache of relevant view data.");

                // Index is a plain column, and no unique index covers it here, so the per-workbook
                // uniqueness described in its comment is not enforced by this schema.
                entity.Property(e => e.Index)
                    .HasColumnName("index")
                    .HasComment(@"Each view has an index that is unique among views belonging to that workbook.");

                entity.Property(e => e.IsDeleted)
                    .HasColumnName("is_deleted")
                    .HasComment(@"Whether a view has been soft deleted and is now in the recycle bin");

                // The default mechanism works the same way for booleans: a Locked value of false
                // is left out of the INSERT, and the database writes false.
                entity.Property(e => e.Locked)
                    .HasColumnName("locked")
                    .HasDefaultValueSql("false")
                    .HasComment(@"SUPPRESS_DOC_OUTPUT");

                // When EF omits the column, the database generates Luid by calling
                // generate_uuid_safer(), so new rows get an identifier without the caller setting
                // one.
                entity.Property(e => e.Luid)
                    .HasColumnName("luid")
                    .HasDefaultValueSql("generate_uuid_safer()")
                    .HasComment(@"An immutable identifier for the record.");

                // HasMaxLength(255) limits the column length in the schema. EF does not truncate
                // the value, so a longer name fails when saved.
                entity.Property(e => e.Name)
                    .HasColumnName("name")
                    .HasMaxLength(255)
                    .HasComment(@"The name of the view.");

                entity.Property(e => e.OwnerId)
                    .HasColumnName("owner_id")
                    .HasComment(@"A foreign key reference to the user who owns this view.");

                entity.Property(e => e.Published)
                    .HasColumnName("published")
                    .HasDefaultValueSql("false")
                    .HasComment(@"SUPPRESS_DOC_OUTPUT: Defaults to false, and I can't see it getting used.");

                entity.Property(e => e.ReadCount)
                    .HasColumnName("read_count")
                    .HasDefaultValueSql("0")
                    .HasComment(@"SUPPRESS_DOC_OUTPUT: Defaults to 0, and I can't see it getting changed, or really much used anywhere.");

                entity.Property(e => e.RepositoryDataId)
                    .HasColumnName("repository_data_id")
                    .HasComment(@"SUPPRESS_DOC_OUTPUT: A reference to an entry in the repository_data table, which, in turn references the PostgreSQL large object that contains the thumbnail image for this view.");

                entity.Property(e => e.RepositoryUrl)
                    .HasColumnName("repository_url")
                    .HasComment(@"Uniquely identifies a view. More or less composed of workbook and sheet names, but not totally obviously, especially in the presence of non-ASCII characters. Used in URLs meant to access this view.");

                // The default is the string '1.0' cast to character varying, so Revision is stored
                // as text rather than a number and is limited to 255 characters.
                entity.Property(e => e.Revision)
                    .HasColumnName("revision")
                    .HasDefaultValueSql("'1.0'::character varying")
                    .HasMaxLength(255)
                    .HasComment(@"Starts with 1.0 and increments by 0.1 with each republication.");

                entity.Property(e => e.SheetId)
                    .HasColumnName("sheet_id")
                    .HasMaxLength(255)
                    .HasComment(@"An identifier for the sheet. Based on the name of the sheet.");

                // IsRequired makes sheettype NOT NULL, so saving a View with a null Sheettype
                // fails. The values listed in its comment are not enforced here.
                entity.Property(e => e.Sheettype)
                    .IsRequired()
                    .HasColumnName("sheettype")
                    .HasMaxLength(255)
                    .HasComment(@"One of ""story"" ""dashboard"" and ""view"".");

                entity.Property(e => e.SiteId)
                    .HasColumnName("site_id")
                    .HasComment(@"A foreign key link to the site to which this view belongs.");

                // The database supplies 'active' when EF omits State, and the column is limited to
                // 32 characters. Nothing here restricts it to the two values named in its comment.
                entity.Property(e => e.State)
                    .HasColumnName("state")
                    .HasDefaultValueSql("'active'::character varying")
                    .HasMaxLength(32)
                    .HasComment(@"One of either ""active"" or ""disabled"".");

                entity.Property(e => e.ThumbnailId)
                    .HasColumnName("thumbnail_id")
                    .HasMaxLength(50)
                    .HasComment(@"Unique ID used to identify the thumbnail data.");

                entity.Property(e => e.Title)
                    .HasColumnName("title")
                    .HasComment(@"A title for the worksheet extracted from the workbook's twb file.");

                entity.Property(e => e.UpdatedAt)
                    .HasColumnName("updated_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment(@"The last time any changes were made to this record");

                entity.Property(e => e.WorkbookId)
                    .HasColumnName("workbook_id")
                    .HasComment(@"A foreign key reference to the workbook the view is part of.");

                // Each view links to one owner, and the owner's Views collection gathers every
                // view with that OwnerId. No OnDelete is set, so EF's convention chooses the
                // delete behavior based on whether OwnerId is nullable.
                entity.HasOne(d => d.Owner)
                    .WithMany(p => p.Views)
                    .HasForeignKey(d => d.OwnerId)
                    .HasConstraintName("views_owner_id_fkey");

                // SiteId serves as the foreign key here and also appears in two indexes above, so
                // lookups of a site's views can use an index.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Views)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("views_site_id_fkey");

                // The workbook side exposes Views, so loading a workbook's views and reading a
                // view's Workbook both go through the same WorkbookId key.
                entity.HasOne(d => d.Workbook)
                    .WithMany(p => p.Views)
                    .HasForeignKey(d => d.WorkbookId)
                    .HasConstraintName("views_workbook_id_fkey");
            });
        }
    }
}
