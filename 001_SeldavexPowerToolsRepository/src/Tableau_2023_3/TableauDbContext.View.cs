/*
 * Describes the PostgreSQL table "views" to Entity Framework Core by adding the View entity's
 * mapping to the model under construction, as one part of a partial DbContext. ConfigureView
 * receives the ModelBuilder and sets the table name, five named indexes, the column names, types,
 * lengths and database defaults, and the foreign keys to owner, site and workbook. It reads and
 * writes no data; it only shapes the model that later queries and saves use.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;

namespace Seldavex.PowerTools.Repository.Tableau_2023_3
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Works only on the builder it is given, so it has effect only while the context's model
        /// is being built; once EF Core has finalised the model, further configuration is not
        /// possible.
        /// </summary>
        private void ConfigureView(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<View>(entity =>
            {
                // No schema argument is given, so the table resolves in the connection's default
                // schema.
                entity.ToTable("views");

                // Entity and property comments are metadata for schema generation only; nothing
                // here enforces the behaviour they describe.
                entity.HasComment("Each records represents a view in a workbook.");

                // Index names are given explicitly so the model's names match the existing
                // database rather than EF Core's generated names.
                entity.HasIndex(e => e.OwnerId, "index_views_on_owner_id");

                entity.HasIndex(e => e.RepositoryUrl, "index_views_on_repository_url");

                entity.HasIndex(e => e.WorkbookId, "index_views_on_workbook_id");

                // Column order matters: workbook_id leads, so this index also serves lookups that
                // filter by workbook alone, but not lookups by id or site_id alone.
                entity.HasIndex(e => new {e.WorkbookId, e.Id, e.SiteId}, "index_views_on_workbook_id_id_site_id");

                // Uniqueness is per site: rows (site 1, X) and (site 2, X) can both exist, but a
                // second insert of (site 1, X) is rejected by the database.
                entity.HasIndex(e => new {e.SiteId, e.Luid}, "views_luid_sites_id_unique")
                    .IsUnique();

                // No key is configured here, so EF Core's convention of treating a property named
                // Id as the primary key applies.
                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for the record.");

                entity.Property(e => e.Caption)
                    .HasColumnName("caption")
                    .HasComment("A descriptive phrase constructed for the worksheet, based on the " +
                        "workbook definition.");

                // The column stores no time zone, so any offset or DateTimeKind carried by a
                // written value is not kept.
                entity.Property(e => e.CreatedAt)
                    .HasColumnName("created_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("The time at which this record was created.");

                // A SQL default makes EF Core treat the value as generated on insert; when the
                // property holds its CLR default, the column is omitted from the INSERT and the
                // database's 0 is used.
                entity.Property(e => e.DatasourceId)
                    .HasColumnName("datasource_id")
                    .HasDefaultValueSql("0")
                    .HasComment("SUPPRESS_DOC_OUTPUT: Defaults to 0, and I can't see it getting " +
                        "used.");

                entity.Property(e => e.Description)
                    .HasColumnName("description")
                    .HasComment("Can hold a description of the view, but not normally populated.");

                entity.Property(e => e.EditCount)
                    .HasColumnName("edit_count")
                    .HasDefaultValueSql("0")
                    .HasComment("SUPPRESS_DOC_OUTPUT: Defaults to 0, and I can't see it getting " +
                        "changed, or really much used anywhere.");

                entity.Property(e => e.Fields)
                    .HasColumnName("fields")
                    .HasComment("A list of fields extracted from the workbook's twb file.");

                entity.Property(e => e.FirstPublishedAt)
                    .HasColumnName("first_published_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("Records the timestamp for the first time this view was published. " +
                        "This value will not change is the workbook containing this view is " +
                        "later republished.");

                // When an insert omits this column, the database fills in a fixed constant
                // timestamp rather than the current time.
                entity.Property(e => e.ForCacheUpdatedAt)
                    .HasColumnName("for_cache_updated_at")
                    .HasColumnType("timestamp without time zone")
                    .HasDefaultValueSql("'2000-01-01 00:00:00'::timestamp without time zone")
                    .HasComment("SUPPRESS_DOC_OUTPUT: The last time at which something changed that " +
                        "should invalidate an existing cache of relevant view data.");

                entity.Property(e => e.Index)
                    .HasColumnName("index")
                    .HasComment("Each view has an index that is unique among views belonging to " +
                        "that workbook.");

                entity.Property(e => e.IsDeleted)
                    .HasColumnName("is_deleted")
                    .HasComment("Whether a view has been soft deleted and is now in the recycle bin");

                entity.Property(e => e.Locked)
                    .HasColumnName("locked")
                    .HasDefaultValueSql("false")
                    .HasComment("SUPPRESS_DOC_OUTPUT");

                // generate_uuid_safer() is a database function that must already exist in the
                // database. Because the default is database-generated, EF Core reads the new value
                // back after insert, and it is then covered by the unique (site_id, luid) index.
                entity.Property(e => e.Luid)
                    .HasColumnName("luid")
                    .HasDefaultValueSql("generate_uuid_safer()")
                    .HasComment("An immutable identifier for the record.");

                // HasMaxLength sets the column length used when the schema is generated; EF Core
                // itself does not shorten longer strings.
                entity.Property(e => e.Name)
                    .HasMaxLength(255)
                    .HasColumnName("name")
                    .HasComment("The name of the view.");

                entity.Property(e => e.OwnerId)
                    .HasColumnName("owner_id")
                    .HasComment("A foreign key reference to the user who owns this view.");

                entity.Property(e => e.Published)
                    .HasColumnName("published")
                    .HasDefaultValueSql("false")
                    .HasComment("SUPPRESS_DOC_OUTPUT: Defaults to false, and I can't see it getting " +
                        "used.");

                entity.Property(e => e.ReadCount)
                    .HasColumnName("read_count")
                    .HasDefaultValueSql("0")
                    .HasComment("SUPPRESS_DOC_OUTPUT: Defaults to 0, and I can't see it getting " +
                        "changed, or really much used anywhere.");

                entity.Property(e => e.RepositoryDataId)
                    .HasColumnName("repository_data_id")
                    .HasComment("SUPPRESS_DOC_OUTPUT: A reference to an entry in the " +
                        "repository_data table, which, in turn references the PostgreSQL " +
                        "large object that contains the thumbnail image for this view.");

                entity.Property(e => e.RepositoryUrl)
                    .HasColumnName("repository_url")
                    .HasComment("Uniquely identifies a view. More or less composed of workbook and " +
                        "sheet names, but not totally obviously, especially in the presence " +
                        "of non-ASCII characters. Used in URLs meant to access this view.");

                // The default is stored as a character varying string, so revision values are
                // text, not numbers.
                entity.Property(e => e.Revision)
                    .HasMaxLength(255)
                    .HasColumnName("revision")
                    .HasDefaultValueSql("'1.0'::character varying")
                    .HasComment("Starts with 1.0 and increments by 0.1 with each republication.");

                entity.Property(e => e.SheetId)
                    .HasMaxLength(255)
                    .HasColumnName("sheet_id")
                    .HasComment("An identifier for the sheet. Based on the name of the sheet.");

                // Sheettype is the only property marked required in this mapping, which makes its
                // column NOT NULL in the model.
                entity.Property(e => e.Sheettype)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("sheettype")
                    .HasComment("One of \"story\" \"dashboard\" and \"view\".");

                entity.Property(e => e.SiteId)
                    .HasColumnName("site_id")
                    .HasComment("A foreign key link to the site to which this view belongs.");

                // New rows get 'active' from the database when the insert leaves state out; 32 is
                // the column length limit.
                entity.Property(e => e.State)
                    .HasMaxLength(32)
                    .HasColumnName("state")
                    .HasDefaultValueSql("'active'::character varying")
                    .HasComment("One of either \"active\" or \"disabled\".");

                entity.Property(e => e.ThumbnailId)
                    .HasMaxLength(50)
                    .HasColumnName("thumbnail_id")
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

                // No delete behaviour is set for any of the three relationships, so EF Core's
                // conventions decide cascading. Whether each relationship is required follows from
                // the nullability of its foreign-key property, and the constraint names match the
                // existing database.
                entity.HasOne(d => d.Owner)
                    .WithMany(p => p.Views)
                    .HasForeignKey(d => d.OwnerId)
                    .HasConstraintName("views_owner_id_fkey");

                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Views)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("views_site_id_fkey");

                // Paired with the workbook_id indexes above, which cover loading a workbook's
                // Views collection.
                entity.HasOne(d => d.Workbook)
                    .WithMany(p => p.Views)
                    .HasForeignKey(d => d.WorkbookId)
                    .HasConstraintName("views_workbook_id_fkey");
            });
        }
    }
}
