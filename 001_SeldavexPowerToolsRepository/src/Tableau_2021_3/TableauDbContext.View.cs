/*
 * Maps the View entity onto the PostgreSQL "views" table through the EF Core fluent API.
 * ConfigureView writes everything into the ModelBuilder it receives: the table, six indexes, each
 * column's name, type, default and comment, and the links to owner, site and workbook. It has
 * effect only if it is called while the model is being built, before the context is first used.
 */
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3;

internal partial class TableauDbContext : DbContext
{
     /// <summary>
     /// The method returns nothing. All of its work is done inside the Entity&lt;View&gt; lambda,
     /// which EF Core runs against the entity type builder for View.
     /// </summary>
     private void ConfigureView(ModelBuilder modelBuilder)
     {
         modelBuilder.Entity<View>(entity =>
         {
             // No schema is passed, so the table is looked up in the model's default schema.
             entity.ToTable("views");

             // HasComment calls only feed schema that EF Core generates, such as migrations. They
             // don't change queries or reads.
             entity.HasComment("Each records represents a view in a workbook.");

             // The index names are given so that generated schema matches the existing database
             // names. They play no part when a query runs.
             entity.HasIndex(e => e.OwnerId, "index_views_on_owner_id");

             entity.HasIndex(e => e.RepositoryUrl, "index_views_on_repository_url");

             entity.HasIndex(e => e.WorkbookId, "index_views_on_workbook_id");

             entity.HasIndex(e => e.UpdatedAt, "index_views_updated_at");

             // This is the only unique index here. A Luid may repeat across sites but not within
             // one site. For example, site 3 and site 7 may share a Luid, but two rows in site 3
             // may not.
             entity.HasIndex(e => new { e.SiteId, e.Luid }, "views_luid_sites_id_unique").IsUnique();

             entity.HasIndex(e => e.SiteId, "views_site_id_idx");

             // No HasKey call is made, so EF Core's naming convention makes Id the primary key.
             entity.Property(e => e.Id)
                 .HasComment("Primary key for the record.")
                 .HasColumnName("id");
             entity.Property(e => e.Caption)
                 .HasComment("A descriptive phrase constructed for the worksheet, based on the workbook definition.")
                 .HasColumnName("caption");
             // These timestamps are stored with no offset, so readers and writers must agree on a
             // time zone.
             entity.Property(e => e.CreatedAt)
                 .HasComment("The time at which this record was created.")
                 .HasColumnType("timestamp without time zone")
                 .HasColumnName("created_at");
             // With HasDefaultValueSql, EF Core leaves the column out of an INSERT when the
             // property holds its CLR default, and the database fills in "0". So an int left at 0
             // still ends up as 0.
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
             // On insert, if the property is unset, the database supplies a fixed literal
             // timestamp. Any later change must be written by the caller.
             entity.Property(e => e.ForCacheUpdatedAt)
                 .HasComment("SUPPRESS_DOC_OUTPUT: The last time at which something changed that should invalidate an existing cache of relevant view data.")
                 .HasColumnType("timestamp without time zone")
                 .HasDefaultValueSql("'2000-01-01 00:00:00'::timestamp without time zone")
                 .HasColumnName("for_cache_updated_at");
             entity.Property(e => e.Index)
                 .HasComment("Each view has an index that is unique among views belonging to that workbook.")
                 .HasColumnName("index");
             // This mapping adds no query filter on IsDeleted. Rows in the recycle bin come back
             // from queries unless the caller filters them out.
             entity.Property(e => e.IsDeleted)
                 .HasComment("Whether a view has been soft deleted and is now in the recycle bin")
                 .HasColumnName("is_deleted");
             entity.Property(e => e.Locked)
                 .HasComment("SUPPRESS_DOC_OUTPUT")
                 .HasDefaultValueSql("false")
                 .HasColumnName("locked");
             // The default calls a database function. If Luid is left at its CLR default on
             // insert, EF Core omits the column and reads the generated value back into the entity
             // after SaveChanges.
             entity.Property(e => e.Luid)
                 .HasComment("An immutable identifier for the record.")
                 .HasDefaultValueSql("generate_uuid_safer()")
                 .HasColumnName("luid");
             // HasMaxLength shapes the schema and parameter sizes. EF Core does not check the
             // length before sending, so a longer value is rejected by the database.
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
             // Revision is a string. A null Revision on insert is omitted, so the row gets '1.0'.
             // The +0.1 steps on republish are not made by this mapping.
             entity.Property(e => e.Revision)
                 .HasMaxLength(255)
                 .HasComment("Starts with 1.0 and increments by 0.1 with each republication.")
                 .HasDefaultValueSql("'1.0'::character varying")
                 .HasColumnName("revision");
             entity.Property(e => e.SheetId)
                 .HasMaxLength(255)
                 .HasComment("An identifier for the sheet. Based on the name of the sheet.")
                 .HasColumnName("sheet_id");
             // Sheettype is the only property here with an explicit IsRequired, which makes the
             // column NOT NULL. A null value therefore fails at the database on SaveChanges.
             entity.Property(e => e.Sheettype)
                 .IsRequired()
                 .HasMaxLength(255)
                 .HasComment("One of \"story\" \"dashboard\" and \"view\".")
                 .HasColumnName("sheettype");
             entity.Property(e => e.SiteId)
                 .HasComment("A foreign key link to the site to which this view belongs.")
                 .HasColumnName("site_id");
             // State holds at most 32 characters. A null State on insert becomes 'active'.
             entity.Property(e => e.State)
                 .HasMaxLength(32)
                 .HasComment("One of either \"active\" or \"disabled\".")
                 .HasDefaultValueSql("'active'::character varying")
                 .HasColumnName("state");
             entity.Property(e => e.ThumbnailId)
                 .HasMaxLength(50)
                 .HasComment("Unique ID used to identify the thumbnail data.")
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

             // Each HasOne/WithMany ties a navigation to its foreign key and names the constraint
             // to match the database. Whether the link is required follows the nullability of the
             // key property, and no OnDelete is set, so EF Core's default delete behaviour
             // applies.
             entity.HasOne(d => d.Owner).WithMany(p => p.Views)
                 .HasForeignKey(d => d.OwnerId)
                 .HasConstraintName("views_owner_id_fkey");

             entity.HasOne(d => d.Site).WithMany(p => p.Views)
                 .HasForeignKey(d => d.SiteId)
                 .HasConstraintName("views_site_id_fkey");

             // WorkbookId also has its own index, index_views_on_workbook_id, so loading a
             // workbook's views can use it.
             entity.HasOne(d => d.Workbook).WithMany(p => p.Views)
                 .HasForeignKey(d => d.WorkbookId)
                 .HasConstraintName("views_workbook_id_fkey");
         });
     }
}
