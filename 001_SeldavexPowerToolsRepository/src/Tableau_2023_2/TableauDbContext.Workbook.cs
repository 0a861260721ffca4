/*
 * Maps the workbook entity onto the PostgreSQL workbooks table for Entity Framework Core: the
 * table name, named indexes, column names and types, column comments, database-side defaults and
 * three foreign-key relationships. ConfigureWorkbook receives the ModelBuilder and registers
 * everything inside one Entity<Workbook> callback, so the settings become part of this context's
 * model. Each Property call stands alone, so their order carries no meaning. Names, types and
 * defaults must agree with the existing database, because every generated query and insert is
 * built from them.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2023_2;

internal partial class TableauDbContext : DbContext
{
    /// <summary>
    /// Returns nothing and only changes the ModelBuilder passed in, so it has an effect only while
    /// the model is being built; calling it afterwards would not alter a finished model.
    /// </summary>
    private void ConfigureWorkbook(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Workbook>(entity =>
        {
            // Binds the entity to the existing table name; without it EF Core would derive the
            // name from the DbSet or type name, and every query would address a table that is not
            // there.
            entity.ToTable("workbooks");

            // The table and column comments are model metadata: they reach the database only when
            // the schema is created or migrated from this model, and they never change what a
            // query returns.
            entity.HasComment("Each record represents a workbook that exists on the server.");

            // The explicit index names must equal those already in the database so that schema
            // generation and migration diffs match them rather than creating differently named
            // duplicates.
            entity.HasIndex(e => e.ModifiedByUserId, "index_workbooks_on_modified_by_user_id");

            entity.HasIndex(e => e.OwnerId, "index_workbooks_on_owner_id");

            entity.HasIndex(e => e.ProjectId, "index_workbooks_on_project_id");

            // Uniqueness covers the pair, so a repository_url may repeat across sites but not
            // within one: site 1 and site 2 may each hold "sales", while a second "sales" row on
            // site 1 is rejected. PostgreSQL by default treats a null in either column as
            // distinct, so such rows never collide.
            entity.HasIndex(e => new { e.RepositoryUrl, e.SiteId }, "index_workbooks_on_repository_url").IsUnique();

            entity.HasIndex(e => e.ThumbUser, "index_workbooks_thumb_user");

            // With SiteId as the leading column the index also serves lookups by site alone;
            // together with the database default on luid it keeps each generated identifier unique
            // within its site.
            entity.HasIndex(e => new { e.SiteId, e.Luid }, "workbooks_luid_sites_id_unique").IsUnique();

            // No key is configured here; EF Core's convention takes the property named Id as the
            // primary key.
            entity.Property(e => e.Id)
                .HasComment("The primary key for the record.")
                .HasColumnName("id");
            entity.Property(e => e.AssetKeyId)
                .HasComment("The asset encryption key used to encrypt the keychain in the embedded column.")
                .HasColumnName("asset_key_id");
            entity.Property(e => e.Checksum)
                .HasMaxLength(255)
                .HasComment("SUPPRESS_DOC_OUTPUT: A checksum for the twbx. This checksum can be used to enforce the restriction that only the newest version of a workbook can be opened by the desktop. But devserver only has NULLs, so maybe it is Public only?")
                .HasColumnName("checksum");
            entity.Property(e => e.ContentVersion)
                .HasComment("Version number of the workbook. updated on each publish")
                .HasColumnName("content_version");
            // Timestamps are stored without an offset, so the column records no zone; readers and
            // writers have to agree on which zone the stored values mean.
            entity.Property(e => e.CreatedAt)
                .HasComment("The time at which this record was created.")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("created_at");
            entity.Property(e => e.DataEngineExtracts)
                .HasComment("Indicates if this workbook has associated data engine extracts.")
                .HasColumnName("data_engine_extracts");
            // HasMaxLength becomes the length limit of the varying-character column when the
            // schema is generated from the model; EF Core itself does not check the length before
            // saving.
            entity.Property(e => e.DataId)
                .HasMaxLength(50)
                .HasComment("Unique ID used to identify the workbook data.")
                .HasColumnName("data_id");
            entity.Property(e => e.DefaultViewIndex)
                .HasComment("Indicates which view will be shown by default.")
                .HasColumnName("default_view_index");
            entity.Property(e => e.Description)
                .HasComment("SUPPRESS_DOC_OUTPUT: Description of workbook, but possibly not used.")
                .HasColumnName("description");
            entity.Property(e => e.DisplayTabs)
                .HasComment("If true, then the sheets of the workbook are displayed on tabs.")
                .HasColumnName("display_tabs");
            entity.Property(e => e.DocumentVersion)
                .HasMaxLength(255)
                .HasComment("A string that indicates the version of the document description that was used when saving this workbook.")
                .HasColumnName("document_version");
            // A property with HasDefaultValueSql counts as generated on add: when it holds its CLR
            // default on insert, EF Core leaves the column out so the database expression supplies
            // the value, which is then read back into the entity.
            entity.Property(e => e.Embedded)
                .HasDefaultValueSql("''::text")
                .HasComment("An encrypted keychain holding any credentials stored with the workbook.")
                .HasColumnName("embedded");
            // The codes described in the comments are plain numbers to this mapping; no check
            // constraint is configured here, so any integer the column type accepts is stored.
            entity.Property(e => e.ExtractCreationPending)
                .HasComment("null or 0 - there is not extract creation in progress, 1 - there is an extract creation in progress")
                .HasColumnName("extract_creation_pending");
            entity.Property(e => e.ExtractEncryptionState)
                .HasComment("If not null, encryption state of the extracts. null or 0 - unencrypted, 1 - encrypted, 2 - pending encryption, 3 - pending decryption, 5 - pending rekey")
                .HasColumnName("extract_encryption_state");
            entity.Property(e => e.ExtractStorageFormat)
                .HasComment("How extracts for this data source are stored. NULL means no extracts or old-style extract folder. 0 means no extracts. 1 means old-style extract folder. 2 means new-style individual Hyper and TDE files in file store.")
                .HasColumnName("extract_storage_format");
            entity.Property(e => e.ExtractsIncrementedAt)
                .HasComment("The time of the last incremental extract refresh for extracts in this workbook.")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("extracts_incremented_at");
            entity.Property(e => e.ExtractsRefreshedAt)
                .HasComment("The time at which the last extract refresh occurred.")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("extracts_refreshed_at");
            entity.Property(e => e.FirstPublishedAt)
                .HasComment("Records the timestamp for the first time this view was published. This value will not change is the workbook containing this view is later republished.")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("first_published_at");
            entity.Property(e => e.IncrementableExtracts)
                .HasComment("Indicates if it is possible to perform an incrementable extract refresh for this workbook.")
                .HasColumnName("incrementable_extracts");
            entity.Property(e => e.IsDeleted)
                .HasComment("When is_deleted is true then workbook is deleted, no active job or user request can see it. It is considered to reside in Recycle Bin until either restored or permanently deleted.")
                .HasColumnName("is_deleted");
            entity.Property(e => e.IsPrivate)
                .HasComment("null or false - this is not a private workbook, true - this is a private workbook")
                .HasColumnName("is_private");
            entity.Property(e => e.LastPublishedAt)
                .HasComment("Time that the user last published this workbook to server or saved the workbook during web edit. For workbooks that were last published before this column existed, the value will be null.")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("last_published_at");
            // The database fills in 0 when the insert leaves the column out, so a new row starts
            // its version count at zero.
            entity.Property(e => e.LockVersion)
                .HasDefaultValueSql("0")
                .HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.")
                .HasColumnName("lock_version");
            // The default calls a database function by name, so that function must exist in the
            // target database or inserts that rely on the default fail.
            entity.Property(e => e.Luid)
                .HasDefaultValueSql("generate_uuid_safer()")
                .HasComment("An immutable identifier for the record.")
                .HasColumnName("luid");
            // Indexed at the top of the method and tied to the user relationship at the bottom,
            // where deleting the user clears this column instead of removing the workbook.
            entity.Property(e => e.ModifiedByUserId)
                .HasComment("The user who last modified and published this workbook to server or saved the workbook during web edit. For workbooks that were last published before this column existed, the value will be same as owner_id.")
                .HasColumnName("modified_by_user_id");
            entity.Property(e => e.Name)
                .HasMaxLength(255)
                .HasComment("The name of the workbook.")
                .HasColumnName("name");
            entity.Property(e => e.OwnerId)
                .HasComment("A foreign key reference to the user that owns this workbook.")
                .HasColumnName("owner_id");
            entity.Property(e => e.ParentWorkbookId)
                .HasComment("null - there is no parenet workbook; if not null, it stores the id of the original workbook from which this private workbook is derived")
                .HasColumnName("parent_workbook_id");
            entity.Property(e => e.PrimaryContentUrl)
                .HasMaxLength(255)
                .HasComment("SUPPRESS_DOC_OUTPUT: Not used?")
                .HasColumnName("primary_content_url");
            entity.Property(e => e.ProjectId)
                .HasComment("A foreign key reference to the project in which this workbook exists.")
                .HasColumnName("project_id");
            entity.Property(e => e.PublishedAllSheets)
                .HasComment("True if user previously published all sheets in the workbook, false if they chose to not publish a sheet")
                .HasColumnName("published_all_sheets");
            entity.Property(e => e.ReducedDataId)
                .HasMaxLength(50)
                .HasComment("Unique ID used to identify the reduced workbook data.")
                .HasColumnName("reduced_data_id");
            entity.Property(e => e.RefreshableExtracts)
                .HasComment("Whether the extracts in the workbook can be refreshed.")
                .HasColumnName("refreshable_extracts");
            entity.Property(e => e.RepositoryDataId)
                .HasComment("SUPPRESS_DOC_OUTPUT: A reference to an entry in the repository_data table, which, in turn references the PostgreSQL large object that contains the workbook tbwx contents. deprecated and replced by column data_id")
                .HasColumnName("repository_data_id");
            entity.Property(e => e.RepositoryExtractDataId)
                .HasComment("SUPPRESS_DOC_OUTPUT: A reference to an entry in the repository_data table, which, in turn references the PostgreSQL large object that contains the workbook tbwx contents minus any extract data. deprecated and replced by column reduced_data_id")
                .HasColumnName("repository_extract_data_id");
            // Unlike name, no length limit is set here; uniqueness of this value is per site,
            // through the composite index above.
            entity.Property(e => e.RepositoryUrl)
                .HasComment("A unique name for the workbook, derived from the ASCII characters in the name, which can be used in URLs to refer to this workbook.")
                .HasColumnName("repository_url");
            // IsRequired makes the column NOT NULL, and the default supplies "1.0" when an insert
            // leaves the value out, so a new row has a revision even if the caller sets none.
            entity.Property(e => e.Revision)
                .IsRequired()
                .HasDefaultValueSql("'1.0'::character varying")
                .HasMaxLength(255)
                .HasComment("Starts with 1.0 and increments by 0.1 with each republication.")
                .HasColumnName("revision");
            entity.Property(e => e.ShareDescription)
                .HasMaxLength(255)
                .HasComment("SUPPRESS_DOC_OUTPUT")
                .HasColumnName("share_description");
            // Also NOT NULL with a database default, so an insert that omits the column gets true
            // rather than failing the constraint.
            entity.Property(e => e.ShowToolbar)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("SUPPRESS_DOC_OUTPUT: Always seems to be true.  Is it used at all?  Maybe Public?")
                .HasColumnName("show_toolbar");
            entity.Property(e => e.SiteId)
                .HasComment("The site to which the workbook was published.")
                .HasColumnName("site_id");
            // Defaults to 0 on insert when no size is given, so the column holds a number rather
            // than null for new rows.
            entity.Property(e => e.Size)
                .HasDefaultValueSql("0")
                .HasComment("The number of bytes used in storing the workbook information.")
                .HasColumnName("size");
            // New rows start in the "active" state unless another value is written; the
            // 32-character limit is much tighter than on the other text columns.
            entity.Property(e => e.State)
                .HasDefaultValueSql("'active'::character varying")
                .HasMaxLength(32)
                .HasComment("SUPPRESS_DOC_OUTPUT: DocMe")
                .HasColumnName("state");
            entity.Property(e => e.ThumbUser)
                .HasComment("The user to be used when generating the thumbnail image. Null unless specified.")
                .HasColumnName("thumb_user");
            entity.Property(e => e.UpdatedAt)
                .HasComment("The last time any changes were made to this record.")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("updated_at");
            entity.Property(e => e.Version)
                .HasMaxLength(255)
                .HasComment("SUPPRESS_DOC_OUTPUT: Looks like this isn't getting used.")
                .HasColumnName("version");
            entity.Property(e => e.ViewCount)
                .HasComment("Keeps count of the number of views that are associated with this workbook.")
                .HasColumnName("view_count");

            // SetNull means deleting a user sets modified_by_user_id to null on that user's
            // workbooks, both in the database rule and on tracked entities, which requires the
            // foreign key to be nullable.
            entity.HasOne(d => d.ModifiedByUser).WithMany(p => p.WorkbookModifiedByUsers)
                .HasForeignKey(d => d.ModifiedByUserId)
                .OnDelete(DeleteBehavior.SetNull)
                .HasConstraintName("workbooks_modified_by_user_id_fkey");

            // No OnDelete is given, so EF Core's convention decides what happens when the owner is
            // deleted, and that depends on whether OwnerId is nullable.
            entity.HasOne(d => d.Owner).WithMany(p => p.WorkbookOwners)
                .HasForeignKey(d => d.OwnerId)
                .HasConstraintName("workbooks_owner_id_fkey");

            // The Site navigation pairs with the site's Workbooks collection; as with the owner,
            // the delete behaviour follows EF Core's convention, and the constraint name must
            // match the one in the database.
            entity.HasOne(d => d.Site).WithMany(p => p.Workbooks)
                .HasForeignKey(d => d.SiteId)
                .HasConstraintName("workbooks_site_id_fkey");
        });
    }
}
