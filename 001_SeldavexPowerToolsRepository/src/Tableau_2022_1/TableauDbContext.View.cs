/*
 * Maps the View entity onto the "views" table of a PostgreSQL schema with EF Core's fluent API, as
 * one slice of a partial context class. A DbSet exposes the rows for LINQ queries. A private
 * method sets the column names, types and lengths, server-side default SQL, table and column
 * comments, six named indexes, and three many-to-one links to owner, site and workbook. None of
 * this mapping takes effect unless that method runs against the ModelBuilder while the model is
 * being built.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.Extensions.Logging;
using NpgsqlTypes;

#pragma warning disable 1591

namespace Seldavex.PowerTools.Repository.Tableau_2022_1;

/// <summary>
/// The database context corresponding to the Postgres database supporting a Tableau Server instance.
/// </summary>
partial class TableauDbContext : DbContext {
  /// <summary>
  /// Virtual, so a derived context can override the set. Queries written against it are translated
  /// using the mapping configured below.
  /// </summary>
  public virtual DbSet<View> View { get; set; }

  /// <summary>
  /// Everything is configured inside one Entity&lt;View&gt; callback, so all settings attach to the
  /// same entity type builder. Run it before the model is finalized; after that, the model is
  /// read-only.
  /// </summary>
  private void ConfigureView(ModelBuilder modelBuilder) {
    modelBuilder.Entity<View>(entity => {
      entity.ToTable("views");

      // HasComment only stores the text as the database object's comment when the schema is
      // created through migrations. It has no effect on queries or change tracking.
      entity.HasComment("Each records represents a view in a workbook.");

      // Index names are given explicitly so they match the existing database objects rather than
      // EF's generated names. This matters when migrations are compared against the live schema.
      entity.HasIndex(e => e.OwnerId, "index_views_on_owner_id");

      entity.HasIndex(e => e.RepositoryUrl, "index_views_on_repository_url");

      entity.HasIndex(e => e.WorkbookId, "index_views_on_workbook_id");

      // Column order matters here: a PostgreSQL b-tree index can also serve lookups on WorkbookId
      // alone, or on WorkbookId and Id, because those are its leading columns.
      entity.HasIndex(e => new { e.WorkbookId, e.Id, e.SiteId }, "index_views_on_workbook_id_id_site_id");

      // Uniqueness is per site. Two rows may share a Luid only if their SiteId differs.
      entity.HasIndex(e => new { e.SiteId, e.Luid }, "views_luid_sites_id_unique")
        .IsUnique();

      entity.HasIndex(e => e.SiteId, "views_site_id_idx");

      entity.Property(e => e.Id).HasColumnName("id")
        .HasComment("Primary key for the record.");

      entity.Property(e => e.Caption).HasColumnName("caption")
        .HasComment("A descriptive phrase constructed for the worksheet, based on the workbook definition.");

      // This column type stores no offset, so code reading and writing these values must agree on
      // which time zone the DateTime values represent.
      entity.Property(e => e.CreatedAt).HasColumnName("created_at").HasColumnType("timestamp without time zone")
        .HasComment("The time at which this record was created.");

      entity.Property(e => e.DatasourceId).HasColumnName("datasource_id")
        .HasDefaultValueSql("0")
        .HasComment("SUPPRESS_DOC_OUTPUT: Defaults to 0, and I can't see it getting used.");

      entity.Property(e => e.Description).HasColumnName("description")
        .HasComment("Can hold a description of the view, but not normally populated.");

      entity.Property(e => e.EditCount).HasColumnName("edit_count")
        .HasDefaultValueSql("0")
        .HasComment("SUPPRESS_DOC_OUTPUT: Defaults to 0, and I can't see it getting changed, or really much used anywhere.");

      entity.Property(e => e.Fields).HasColumnName("fields")
        .HasComment("A list of fields extracted from the workbook's twb file.");

      entity.Property(e => e.FirstPublishedAt).HasColumnName("first_published_at").HasColumnType("timestamp without time zone")
        .HasComment("Records the timestamp for the first time this view was published. This value will not change is the workbook containing this view is later republished.");

      entity.Property(e => e.ForCacheUpdatedAt).HasColumnName("for_cache_updated_at").HasColumnType("timestamp without time zone")
        .HasDefaultValueSql("'2000-01-01 00:00:00'::timestamp without time zone")
        .HasComment("SUPPRESS_DOC_OUTPUT: The last time at which something changed that should invalidate an existing cache of relevant view data.");

      entity.Property(e => e.Index).HasColumnName("index")
        .HasComment("Each view has an index that is unique among views belonging to that workbook.");

      entity.Property(e => e.IsDeleted).HasColumnName("is_deleted")
        .HasComment("Whether a view has been soft deleted and is now in the recycle bin");

      entity.Property(e => e.Locked).HasColumnName("locked")
        .HasDefaultValueSql("false")
        .HasComment("SUPPRESS_DOC_OUTPUT");

      entity.Property(e => e.Luid).HasColumnName("luid")
        .HasDefaultValueSql("generate_uuid_safer()")
        .HasComment("An immutable identifier for the record.");

      // Max length becomes varchar(255) in generated schema. EF does not check the length before
      // saving, so an over-long name fails at the database.
      entity.Property(e => e.Name).HasColumnName("name").HasMaxLength(255)
        .HasComment("The name of the view.");

      entity.Property(e => e.OwnerId).HasColumnName("owner_id")
        .HasComment("A foreign key reference to the user who owns this view.");

      entity.Property(e => e.Published).HasColumnName("published")
        .HasDefaultValueSql("false")
        .HasComment("SUPPRESS_DOC_OUTPUT: Defaults to false, and I can't see it getting used.");

      entity.Property(e => e.ReadCount).HasColumnName("read_count")
        .HasDefaultValueSql("0")
        .HasComment("SUPPRESS_DOC_OUTPUT: Defaults to 0, and I can't see it getting changed, or really much used anywhere.");

      entity.Property(e => e.RepositoryDataId).HasColumnName("repository_data_id")
        .HasComment("SUPPRESS_DOC_OUTPUT: A reference to an entry in the repository_data table, which, in turn references the PostgreSQL large object that contains the thumbnail image for this view.");

      entity.Property(e => e.RepositoryUrl).HasColumnName("repository_url")
        .HasComment("Uniquely identifies a view. More or less composed of workbook and sheet names, but not totally obviously, especially in the presence of non-ASCII characters. Used in URLs meant to access this view.");

      entity.Property(e => e.Revision).HasColumnName("revision").HasMaxLength(255)
        .HasDefaultValueSql("'1.0'::character varying")
        .HasComment("Starts with 1.0 and increments by 0.1 with each republication.");

      entity.Property(e => e.SheetId).HasColumnName("sheet_id").HasMaxLength(255)
        .HasComment("An identifier for the sheet. Based on the name of the sheet.");

      // IsRequired makes the column NOT NULL. The only value check is the 255 length limit; the
      // set of allowed values is not enforced here.
      entity.Property(e => e.Sheettype).HasColumnName("sheettype").IsRequired().HasMaxLength(255)
        .HasComment(@"One of ""story"" ""dashboard"" and ""view"".");

      entity.Property(e => e.SiteId).HasColumnName("site_id")
        .HasComment("A foreign key link to the site to which this view belongs.");

      entity.Property(e => e.State).HasColumnName("state").HasMaxLength(32)
        .HasDefaultValueSql("'active'::character varying")
        .HasComment(@"One of either ""active"" or ""disabled"".");

      entity.Property(e => e.ThumbnailId).HasColumnName("thumbnail_id").HasMaxLength(50)
        .HasComment("Unique ID used to identify the thumbnail data.");

      entity.Property(e => e.Title).HasColumnName("title")
        .HasComment("A title for the worksheet extracted from the workbook's twb file.");

      entity.Property(e => e.UpdatedAt).HasColumnName("updated_at").HasColumnType("timestamp without time zone")
        .HasComment("The last time any changes were made to this record");

      entity.Property(e => e.WorkbookId).HasColumnName("workbook_id")
        .HasComment("A foreign key reference to the workbook the view is part of.");

      // Each of the three relationships is paired with a Views collection on the principal side.
      // When both ends are loaded into the same context, EF fixes up the navigations on both
      // sides. The constraint names match the database's own foreign keys.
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
