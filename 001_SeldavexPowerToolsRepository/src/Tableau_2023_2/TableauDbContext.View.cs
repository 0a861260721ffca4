/*
 * Configures how the EF Core model maps the View entity onto the PostgreSQL "views" table: its
 * table and column names, column types, length limits, database-side defaults, column comments,
 * indexes, and the foreign-key links to an owner, a site and a workbook. All of it sits in one
 * private method of the partial TableauDbContext that takes a ModelBuilder. The method has no
 * effect until the context's model-building code calls it, and it must run before the model is
 * finalised. Defaults, types and casts are written as PostgreSQL SQL, so the mapping assumes a
 * PostgreSQL provider.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
#nullable disable
namespace Seldavex.PowerTools.Repository.Tableau_2023_2; 

internal partial class TableauDbContext : DbContext
{
/// <summary>
/// Registers everything for View in one Entity&lt;View&gt; call. Calling it twice only reapplies
/// the same settings.
/// </summary>
private void ConfigureView(ModelBuilder modelBuilder)
{
    modelBuilder.Entity<View>(entity =>
    {
        entity.ToTable("views");

        // HasComment here and on each property becomes a database comment in the EF model, so
        // migrations or scripts built from this model carry these texts.
        entity.HasComment("Each records represents a view in a workbook.");

        // Index names are given explicitly so they match existing database names rather than the
        // names EF Core would generate.
        entity.HasIndex(e => e.OwnerId, "index_views_on_owner_id");

        entity.HasIndex(e => e.RepositoryUrl, "index_views_on_repository_url");

        entity.HasIndex(e => e.WorkbookId, "index_views_on_workbook_id");

        // Column order matters: WorkbookId leads, so this index helps queries that filter on
        // WorkbookId alone or together with Id and SiteId.
        entity.HasIndex(e => new { e.WorkbookId, e.Id, e.SiteId }, "index_views_on_workbook_id_id_site_id");

        // Uniqueness covers the pair, so two views in one site cannot share a Luid. The same Luid
        // in different sites still passes this index.
        entity.HasIndex(e => new { e.SiteId, e.Luid }, "views_luid_sites_id_unique").IsUnique();

        // Only the column name and comment are set here. The key itself comes from EF Core's
        // convention for a property named Id.
        entity.Property(e => e.Id)
                .HasComment("Primary key for the record.")
                .HasColumnName("id");

        entity.Property(e => e.Caption)
                .HasComment("A descriptive phrase constructed for the worksheet, based on the workbook definition.")
                .HasColumnName("caption");

        entity.Property(e => e.CreatedAt)
                .HasComment("The time at which this record was created.")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("created_at");

        // Because a database default is configured, EF Core leaves this column out of an INSERT
        // when the property holds its CLR default, and the database then stores 0.
        entity.Property(e => e.DatasourceId)
                .HasComment("SUPPRESS_DOC_OUTPUT: Defaults to 0, and I can't see it getting used.")
                .HasDefaultValueSql("0")
                .HasColumnName("datasource_id");

        entity.Property(e => e.Description)
                .HasComment("Can hold a description of the view, but not normally populated.")
                .HasColumnName("description");

        entity.Property(e => e.EditCount)
                .HasComment("SUPPRESS_DOC_OUTPUT: Defaults to 0, and I can't see it getting changed, or really much used anywhere.")
                .HasDefaultValueSql("0")
                .HasColumnName("edit_count");

        entity.Property(e => e.Fields)
                .HasComment("A list of fields extracted from the workbook's twb file.")
                .HasColumnName("fields");

        entity.Property(e => e.FirstPublishedAt)
                .HasComment("Records the timestamp for the first time this view was published. This value will not change is the workbook containing this view is later republished.")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("first_published_at");

        // Inserts that omit this column get a fixed literal timestamp from the database rather
        // than the current time.
        entity.Property(e => e.ForCacheUpdatedAt)
                .HasComment("SUPPRESS_DOC_OUTPUT: The last time at which something changed that should invalidate an existing cache of relevant view data.")
                .HasDefaultValueSql("'2000-01-01 00:00:00'::timestamp without time zone")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("for_cache_updated_at");

        entity.Property(e => e.Index)
                .HasComment("Each view has an index that is unique among views belonging to that workbook.")
                .HasColumnName("index");

        entity.Property(e => e.IsDeleted)
                .HasComment("Whether a view has been soft deleted and is now in the recycle bin")
                .HasColumnName("is_deleted");

        entity.Property(e => e.Locked)
                .HasComment("SUPPRESS_DOC_OUTPUT")
                .HasDefaultValueSql("false")
                .HasColumnName("locked");

        // The default calls a database function, so EF Core treats Luid as generated on add. When
        // an insert relies on the default, the generated value is read back into the entity.
        entity.Property(e => e.Luid)
                .HasComment("An immutable identifier for the record.")
                .HasDefaultValueSql("generate_uuid_safer()")
                .HasColumnName("luid");

        // The length limit of 255 applies to the column type, but Name is not marked required
        // here.
        entity.Property(e => e.Name)
                .HasMaxLength(255)
                .HasComment("The name of the view.")
                .HasColumnName("name");

        entity.Property(e => e.OwnerId)
                .HasComment("A foreign key reference to the user who owns this view.")
                .HasColumnName("owner_id");

        entity.Property(e => e.Published)
                .HasComment("SUPPRESS_DOC_OUTPUT: Defaults to false, and I can't see it getting used.")
                .HasDefaultValueSql("false")
                .HasColumnName("published");

        entity.Property(e => e.ReadCount)
                .HasComment("SUPPRESS_DOC_OUTPUT: Defaults to 0, and I can't see it getting changed, or really much used anywhere.")
                .HasDefaultValueSql("0")
                .HasColumnName("read_count");

        entity.Property(e => e.RepositoryDataId)
                .HasComment("SUPPRESS_DOC_OUTPUT: A reference to an entry in the repository_data table, which, in turn references the PostgreSQL large object that contains the thumbnail image for this view.")
                .HasColumnName("repository_data_id");

        entity.Property(e => e.RepositoryUrl)
                .HasComment("Uniquely identifies a view. More or less composed of workbook and sheet names, but not totally obviously, especially in the presence of non-ASCII characters. Used in URLs meant to access this view.")
                .HasColumnName("repository_url");

        // Revision is stored as text with a default of '1.0'. Nothing in this mapping computes the
        // next revision, so whatever writes the row must supply it.
        entity.Property(e => e.Revision)
                .HasMaxLength(255)
                .HasComment("Starts with 1.0 and increments by 0.1 with each republication.")
                .HasDefaultValueSql("'1.0'::character varying")
                .HasColumnName("revision");

        entity.Property(e => e.SheetId)
                .HasMaxLength(255)
                .HasComment("An identifier for the sheet. Based on the name of the sheet.")
                .HasColumnName("sheet_id");

        // Sheettype is the only property in this mapping marked IsRequired, which makes the column
        // NOT NULL. The three listed values are not enforced here; only the length limit is.
        entity.Property(e => e.Sheettype)
                .IsRequired()
                .HasMaxLength(255)
                .HasComment("One of \"story\" \"dashboard\" and \"view\".")
                .HasColumnName("sheettype");

        entity.Property(e => e.SiteId)
                .HasComment("A foreign key link to the site to which this view belongs.")
                .HasColumnName("site_id");

        // Only the 32-character limit and the 'active' default are mapped. Values other than the
        // two described are not rejected by this configuration.
        entity.Property(e => e.State)
                .HasMaxLength(32)
                .HasDefaultValueSql("'active'::character varying")
                .HasComment("One of either \"active\" or \"disabled\".")
                .HasColumnName("state");

        entity.Property(e => e.ThumbnailId)
                .HasComment("Unique ID used to identify the thumbnail data.")
                .HasMaxLength(50)
                .HasColumnName("thumbnail_id");

        entity.Property(e => e.Title)
                .HasComment("A title for the worksheet extracted from the workbook's twb file.")
                .HasColumnName("title");

        entity.Property(e => e.UpdatedAt)
                .HasComment("The last time any changes were made to this record")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("updated_at");

        entity.Property(e => e.WorkbookId)
                .HasComment("A foreign key reference to the workbook the view is part of.")
                .HasColumnName("workbook_id");

        // No OnDelete is set on any of the three relationships, so EF Core's convention, decided
        // by whether each foreign key property is nullable, controls what happens to views when
        // the parent row is deleted.
        entity.HasOne(d => d.Owner).WithMany(p => p.Views)
                .HasForeignKey(d => d.OwnerId)
                .HasConstraintName("views_owner_id_fkey");

        entity.HasOne(d => d.Site).WithMany(p => p.Views)
                .HasForeignKey(d => d.SiteId)
                .HasConstraintName("views_site_id_fkey");

        // Each constraint name is set to match the existing foreign keys. Owner, Site and Workbook
        // each expose a Views collection as the inverse navigation.
        entity.HasOne(d => d.Workbook).WithMany(p => p.Views)
                .HasForeignKey(d => d.WorkbookId)
                .HasConstraintName("views_workbook_id_fkey");
    });

}
}
