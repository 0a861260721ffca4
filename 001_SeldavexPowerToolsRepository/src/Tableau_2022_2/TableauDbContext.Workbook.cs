/*
 * Maps the Workbook entity onto the PostgreSQL "workbooks" table as one part of the partial
 * TableauDbContext. ConfigureWorkbook receives the ModelBuilder and registers, in turn, the table
 * name and comment, seven named indexes (two of them unique), the column mappings with their
 * database defaults, and four relationships to the modified-by user, owner, project and site. Its
 * settings take effect only if it is called on the ModelBuilder while the model is being built.
 * Because values such as defaults and UUIDs come from the database, EF Core reads them back after
 * an insert rather than computing them itself.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System;
#nullable disable
namespace Seldavex.PowerTools.Repository.Tableau_2022_2;

internal partial class TableauDbContext : DbContext
{

    /// <summary>
    /// Works only by changing the ModelBuilder it is given and returns nothing. Each call goes
    /// through the same Entity&lt;Workbook&gt; builder, so later settings for a property replace
    /// earlier ones.
    /// </summary>
    private void ConfigureWorkbook(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Workbook>(entity =>
        {
            // The table name must match the existing lower-case PostgreSQL name exactly, or
            // generated SQL will point at a table that does not exist; the comment is written to
            // the schema only when migrations create the table.
            entity.ToTable("workbooks");

            entity.HasComment("Each record represents a workbook that exists on the server.");

            // These single-column indexes carry explicit names so that migrations reproduce the
            // database's own index names; the names do not change how EF Core queries.
            entity.HasIndex(e => e.ModifiedByUserId, "index_workbooks_on_modified_by_user_id");

            entity.HasIndex(e => e.OwnerId, "index_workbooks_on_owner_id");

            entity.HasIndex(e => e.ProjectId, "index_workbooks_on_project_id");

            // The uniqueness covers the pair, so one repository_url may repeat across sites but
            // not within a site; for example "sales" on site 1 and on site 2 is allowed, while a
            // second "sales" on site 1 makes SaveChanges fail with a DbUpdateException. The index
            // name mentions only repository_url, although it covers both columns.
            entity.HasIndex(e => new { e.RepositoryUrl, e.SiteId }, "index_workbooks_on_repository_url").IsUnique();

            entity.HasIndex(e => e.SiteId, "index_workbooks_on_site_id");

            entity.HasIndex(e => e.ThumbUser, "index_workbooks_thumb_user");

            // SiteId leads this unique pair, so a given Luid may appear once per site. Because
            // SiteId is the leading column, the index can also serve lookups by SiteId alone.
            entity.HasIndex(e => new { e.SiteId, e.Luid }, "workbooks_luid_sites_id_unique").IsUnique();

            // Id is not declared as a key here; EF Core's naming convention makes a property
            // called Id the primary key.
            entity.Property(e => e.Id)
                .HasColumnName("id")
                .HasComment("The primary key for the record.");
            entity.Property(e => e.AssetKeyId)
                .HasColumnName("asset_key_id")
                .HasComment("The asset encryption key used to encrypt the keychain in the embedded column.");
            entity.Property(e => e.Checksum)
                .HasMaxLength(255)
                .HasColumnName("checksum")
                .HasComment("SUPPRESS_DOC_OUTPUT: A checksum for the twbx. This checksum can be used to enforce the restriction that only the newest version of a workbook can be opened by the desktop. But devserver only has NULLs, so maybe it is Public only?");
            entity.Property(e => e.ContentVersion)
                .HasColumnName("content_version")
                .HasComment("Version number of the workbook. updated on each publish");
            // The column keeps no time zone, so every writer and reader must agree on which zone
            // these times are in; the same holds for the other timestamp columns below.
            entity.Property(e => e.CreatedAt)
                .HasColumnType("timestamp without time zone")
                .HasColumnName("created_at")
                .HasComment("The time at which this record was created.");
            entity.Property(e => e.DataEngineExtracts)
                .HasColumnName("data_engine_extracts")
                .HasComment("Indicates if this workbook has associated data engine extracts.");
            entity.Property(e => e.DataId)
                .HasMaxLength(50)
                .HasColumnName("data_id")
                .HasComment("Unique ID used to identify the workbook data.");
            entity.Property(e => e.DefaultViewIndex)
                .HasColumnName("default_view_index")
                .HasComment("Indicates which view will be shown by default.");
            entity.Property(e => e.Description)
                .HasColumnName("description")
                .HasComment("SUPPRESS_DOC_OUTPUT: Description of workbook, but possibly not used.");
            entity.Property(e => e.DisplayTabs)
                .HasColumnName("display_tabs")
                .HasComment("If true, then the sheets of the workbook are displayed on tabs.");
            entity.Property(e => e.DocumentVersion)
                .HasMaxLength(255)
                .HasColumnName("document_version")
                .HasComment("A string that indicates the version of the document description that was used when saving this workbook.");
            // With a SQL default, EF Core leaves the column out of the INSERT when the property
            // still holds its CLR default, so a null Embedded becomes empty text in the database.
            entity.Property(e => e.Embedded)
                .HasDefaultValueSql("''::text")
                .HasColumnName("embedded")
                .HasComment("An encrypted keychain holding any credentials stored with the workbook.");
            entity.Property(e => e.ExtractCreationPending)
                .HasColumnName("extract_creation_pending")
                .HasComment("null or 0 - there is not extract creation in progress, 1 - there is an extract creation in progress");
            entity.Property(e => e.ExtractEncryptionState)
                .HasColumnName("extract_encryption_state")
                .HasComment("If not null, encryption state of the extracts. null or 0 - unencrypted, 1 - encrypted, 2 - pending encryption, 3 - pending decryption, 5 - pending rekey");
            entity.Property(e => e.ExtractStorageFormat)
                .HasColumnName("extract_storage_format")
                .HasComment("How extracts for this data source are stored. NULL means no extracts or old-style extract folder. 0 means no extracts. 1 means old-style extract folder. 2 means new-style individual Hyper and TDE files in file store.");
            entity.Property(e => e.ExtractsIncrementedAt)
                .HasColumnType("timestamp without time zone")
                .HasColumnName("extracts_incremented_at")
                .HasComment("The time of the last incremental extract refresh for extracts in this workbook.");
            entity.Property(e => e.ExtractsRefreshedAt)
                .HasColumnType("timestamp without time zone")
                .HasColumnName("extracts_refreshed_at")
                .HasComment("The time at which the last extract refresh occurred.");
            entity.Property(e => e.FirstPublishedAt)
                .HasColumnType("timestamp without time zone")
                .HasColumnName("first_published_at")
                .HasComment("Records the timestamp for the first time this view was published. This value will not change is the workbook containing this view is later republished.");
            entity.Property(e => e.IncrementableExtracts)
                .HasColumnName("incrementable_extracts")
                .HasComment("Indicates if it is possible to perform an incrementable extract refresh for this workbook.");
            // Rows with is_deleted true stay in the table, and nothing in this method filters on
            // the flag, so a query over Workbooks returns them unless it tests IsDeleted itself.
            entity.Property(e => e.IsDeleted)
                .HasColumnName("is_deleted")
                .HasComment("When is_deleted is true then workbook is deleted, no active job or user request can see it. It is considered to reside in Recycle Bin until either restored or permanently deleted.");
            entity.Property(e => e.IsPrivate)
                .HasColumnName("is_private")
                .HasComment("null or false - this is not a private workbook, true - this is a private workbook");
            entity.Property(e => e.LastPublishedAt)
                .HasColumnType("timestamp without time zone")
                .HasColumnName("last_published_at")
                .HasComment("Time that the user last published this workbook to server or saved the workbook during web edit. For workbooks that were last published before this column existed, the value will be null.");
            // Only a database default is mapped: an inserted row that leaves LockVersion at its
            // CLR default gets 0 from the database.
            entity.Property(e => e.LockVersion)
                .HasDefaultValueSql("0")
                .HasColumnName("lock_version")
                .HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.");
            // The UUID is produced by the database function generate_uuid_safer(), which must
            // exist in the target schema; EF Core treats the property as generated on add and
            // reads the new value back after the insert.
            entity.Property(e => e.Luid)
                .HasDefaultValueSql("generate_uuid_safer()")
                .HasColumnName("luid")
                .HasComment("An immutable identifier for the record.");
            entity.Property(e => e.ModifiedByUserId)
                .HasColumnName("modified_by_user_id")
                .HasComment("The user who last modified and published this workbook to server or saved the workbook during web edit. For workbooks that were last published before this column existed, the value will be same as owner_id.");
            entity.Property(e => e.Name)
                .HasMaxLength(255)
                .HasColumnName("name")
                .HasComment("The name of the workbook.");
            entity.Property(e => e.OwnerId)
                .HasColumnName("owner_id")
                .HasComment("A foreign key reference to the user that owns this workbook.");
            entity.Property(e => e.ParentWorkbookId)
                .HasColumnName("parent_workbook_id")
                .HasComment("null - there is no parenet workbook; if not null, it stores the id of the original workbook from which this private workbook is derived");
            entity.Property(e => e.PrimaryContentUrl)
                .HasMaxLength(255)
                .HasColumnName("primary_content_url")
                .HasComment("SUPPRESS_DOC_OUTPUT: Not used?");
            entity.Property(e => e.ProjectId)
                .HasColumnName("project_id")
                .HasComment("A foreign key reference to the project in which this workbook exists.");
            entity.Property(e => e.PublishedAllSheets)
                .HasColumnName("published_all_sheets")
                .HasComment("True if user previously published all sheets in the workbook, false if they chose to not publish a sheet");
            entity.Property(e => e.ReducedDataId)
                .HasMaxLength(50)
                .HasColumnName("reduced_data_id")
                .HasComment("Unique ID used to identify the reduced workbook data.");
            entity.Property(e => e.RefreshableExtracts)
                .HasColumnName("refreshable_extracts")
                .HasComment("Whether the extracts in the workbook can be refreshed.");
            entity.Property(e => e.RepositoryDataId)
                .HasColumnName("repository_data_id")
                .HasComment("SUPPRESS_DOC_OUTPUT: A reference to an entry in the repository_data table, which, in turn references the PostgreSQL large object that contains the workbook tbwx contents. deprecated and replced by column data_id");
            entity.Property(e => e.RepositoryExtractDataId)
                .HasColumnName("repository_extract_data_id")
                .HasComment("SUPPRESS_DOC_OUTPUT: A reference to an entry in the repository_data table, which, in turn references the PostgreSQL large object that contains the workbook tbwx contents minus any extract data. deprecated and replced by column reduced_data_id");
            // No length limit is set, unlike most string columns here, and the value takes part in
            // the per-site unique index declared above.
            entity.Property(e => e.RepositoryUrl)
                .HasColumnName("repository_url")
                .HasComment("A unique name for the workbook, derived from the ASCII characters in the name, which can be used in URLs to refer to this workbook.");
            // The column is NOT NULL, yet a new workbook may still leave Revision null in memory:
            // EF Core omits the column and the database supplies '1.0'.
            entity.Property(e => e.Revision)
                .IsRequired()
                .HasMaxLength(255)
                .HasDefaultValueSql("'1.0'::character varying")
                .HasColumnName("revision")
                .HasComment("Starts with 1.0 and increments by 0.1 with each republication.");
            entity.Property(e => e.ShareDescription)
                .HasMaxLength(255)
                .HasColumnName("share_description")
                .HasComment("SUPPRESS_DOC_OUTPUT");
            // Because a SQL default is set, an insert that leaves this property at its CLR default
            // (null, or false if the property is a plain bool) stores true instead.
            entity.Property(e => e.ShowToolbar)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasColumnName("show_toolbar")
                .HasComment("SUPPRESS_DOC_OUTPUT: Always seems to be true.  Is it used at all?  Maybe Public?");
            entity.Property(e => e.SiteId)
                .HasColumnName("site_id")
                .HasComment("The site to which the workbook was published.");
            // Size falls back to 0 when an insert leaves it at its CLR default.
            entity.Property(e => e.Size)
                .HasDefaultValueSql("0")
                .HasColumnName("size")
                .HasComment("The number of bytes used in storing the workbook information.");
            // New rows get 'active' from the database unless State is set; any value must fit in
            // 32 characters in the database column.
            entity.Property(e => e.State)
                .HasMaxLength(32)
                .HasDefaultValueSql("'active'::character varying")
                .HasColumnName("state")
                .HasComment("SUPPRESS_DOC_OUTPUT: DocMe");
            entity.Property(e => e.ThumbUser)
                .HasColumnName("thumb_user")
                .HasComment("The user to be used when generating the thumbnail image. Null unless specified.");
            entity.Property(e => e.UpdatedAt)
                .HasColumnType("timestamp without time zone")
                .HasColumnName("updated_at")
                .HasComment("The last time any changes were made to this record.");
            entity.Property(e => e.Version)
                .HasMaxLength(255)
                .HasColumnName("version")
                .HasComment("SUPPRESS_DOC_OUTPUT: Looks like this isn't getting used.");
            entity.Property(e => e.ViewCount)
                .HasColumnName("view_count")
                .HasComment("Keeps count of the number of views that are associated with this workbook.");

            // Deleting a user sets ModifiedByUserId to null on that user's workbooks: EF Core does
            // this for tracked workbooks, and a constraint created from this model does the same
            // in the database. This needs ModifiedByUserId to be nullable.
            entity.HasOne(d => d.ModifiedByUser)
                .WithMany(p =>p.WorkbookModifiedByUsers)
                .HasForeignKey(d => d.ModifiedByUserId)
                .OnDelete(DeleteBehavior.SetNull)
                .HasConstraintName("workbooks_modified_by_user_id_fkey");

            // No delete behaviour is given, so EF Core's default applies and depends on whether
            // OwnerId is nullable: cascade for a required key, client-side set-null for an
            // optional one.
            entity.HasOne(d => d.Owner)
                .WithMany(p => p.WorkbookOwners)
                .HasForeignKey(d => d.OwnerId)
                .HasConstraintName("workbooks_owner_id_fkey");

            // Deleting a project deletes its workbooks, tracked ones through EF Core and the rest
            // through the cascading foreign key when the database defines it that way.
            entity.HasOne(d => d.Project)
                .WithMany(p => p.Workbooks)
                .HasForeignKey(d => d.ProjectId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("workbooks_project_id_fkey");

            // As with the owner, the delete behaviour for the site is EF Core's default, decided
            // by whether SiteId is nullable.
            entity.HasOne(d => d.Site)
                .WithMany(p => p.Workbooks)
                .HasForeignKey(d => d.SiteId)
                .HasConstraintName("workbooks_site_id_fkey");
        });
    }
}
