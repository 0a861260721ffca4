/*
 * Maps the Workbook entity onto the PostgreSQL table "workbooks" for Entity Framework Core, as one
 * piece of the partial TableauDbContext. ConfigureWorkbook takes the ModelBuilder and, inside one
 * entity lambda, sets the table name and comment, six named indexes, the column name, length, type
 * and database default of each mapped property, and three foreign-key relationships to users and
 * sites. Nothing is read or written here. The settings only shape the model EF builds, so they
 * take effect only if this method runs while that model is being created.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2023_3;

internal partial class TableauDbContext : DbContext
{
    /// <summary>
    /// Private and returns nothing; the only output is the configuration registered on
    /// modelBuilder, so it must be called during model creation for any of it to apply.
    /// </summary>
    private void ConfigureWorkbook(ModelBuilder modelBuilder)
    {
        // All Workbook settings live in this one lambda; the order of the calls inside it does not
        // change the resulting model.
        modelBuilder.Entity<Workbook>(entity =>
        {
            // An explicit table name overrides EF's convention of naming the table after the DbSet
            // or the class.
            entity.ToTable("workbooks");

            // HasComment strings are stored as database object comments when EF creates the
            // schema; they do not change how rows are read or saved.
            entity.HasComment("Each record represents a workbook that exists on the server.");

            // Every index is given an explicit name so the model uses these exact names instead of
            // ones EF would derive from the property names.
            entity.HasIndex(e => e.ModifiedByUserId, "index_workbooks_on_modified_by_user_id");

            entity.HasIndex(e => e.OwnerId, "index_workbooks_on_owner_id");

            entity.HasIndex(e => e.ProjectId, "index_workbooks_on_project_id");

            // Despite its name, this index covers both RepositoryUrl and SiteId and is unique on
            // the pair. For example, site 3 and site 4 may each hold a workbook with URL "sales",
            // but a second "sales" on site 3 fails at the database when saved.
            entity.HasIndex(e => new { e.RepositoryUrl, e.SiteId }, "index_workbooks_on_repository_url").IsUnique();

            // ThumbUser is indexed, but this method maps no relationship for it, so EF treats it
            // as a plain column; the same holds for ProjectId and ParentWorkbookId.
            entity.HasIndex(e => e.ThumbUser, "index_workbooks_thumb_user");

            // Unique on the pair (SiteId, Luid), so a given Luid may appear once per site. With
            // SiteId as the leading column, lookups filtered by site alone can also use this
            // index.
            entity.HasIndex(e => new { e.SiteId, e.Luid }, "workbooks_luid_sites_id_unique").IsUnique();

            // A property named Id becomes the primary key by EF convention, so only the column
            // name needs to be set here.
            entity.Property(e => e.Id)
                .HasComment("The primary key for the record.")
                .HasColumnName("id");
            entity.Property(e => e.AssetKeyId)
                .HasComment("The asset encryption key used to encrypt the keychain in the embedded column.")
                .HasColumnName("asset_key_id");
            // HasMaxLength(255) caps the column at 255 characters; longer values are rejected by
            // the database on save, not by EF beforehand.
            entity.Property(e => e.Checksum)
                .HasMaxLength(255)
                .HasComment("SUPPRESS_DOC_OUTPUT: A checksum for the twbx. This checksum can be used to enforce the restriction that only the newest version of a workbook can be opened by the desktop. But devserver only has NULLs, so maybe it is Public only?")
                .HasColumnName("checksum");
            entity.Property(e => e.ContentVersion)
                .HasComment("Version number of the workbook. updated on each publish")
                .HasColumnName("content_version");
            // The timestamp columns are pinned to "timestamp without time zone", so the stored
            // values carry no offset, and callers must agree among themselves on which clock they
            // mean.
            entity.Property(e => e.CreatedAt)
                .HasComment("The time at which this record was created.")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("created_at");
            entity.Property(e => e.DataEngineExtracts)
                .HasComment("Indicates if this workbook has associated data engine extracts.")
                .HasColumnName("data_engine_extracts");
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
            // HasDefaultValueSql makes the database fill the column on insert when EF leaves it
            // out of the INSERT, which EF does when the property still holds its CLR default.
            entity.Property(e => e.Embedded)
                .HasDefaultValueSql("''::text")
                .HasComment("An encrypted keychain holding any credentials stored with the workbook.")
                .HasColumnName("embedded");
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
            // The database supplies 0 on insert when EF omits the value; this mapping adds no
            // concurrency-token setting for the column.
            entity.Property(e => e.LockVersion)
                .HasDefaultValueSql("0")
                .HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.")
                .HasColumnName("lock_version");
            // The database function named here runs on insert when EF omits the value. Because a
            // SQL default marks the property as generated on add, EF reads the new value back
            // after SaveChanges, and the unique (SiteId, Luid) index then applies to it.
            entity.Property(e => e.Luid)
                .HasDefaultValueSql("generate_uuid_safer()")
                .HasComment("An immutable identifier for the record.")
                .HasColumnName("luid");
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
            entity.Property(e => e.RepositoryUrl)
                .HasComment("A unique name for the workbook, derived from the ASCII characters in the name, which can be used in URLs to refer to this workbook.")
                .HasColumnName("repository_url");
            // IsRequired makes the column non-nullable in the model even if the property type
            // allows null, and the SQL default fills in "1.0" when EF omits the value on insert.
            entity.Property(e => e.Revision)
                .IsRequired()
                .HasMaxLength(255)
                .HasDefaultValueSql("'1.0'::character varying")
                .HasComment("Starts with 1.0 and increments by 0.1 with each republication.")
                .HasColumnName("revision");
            entity.Property(e => e.ShareDescription)
                .HasMaxLength(255)
                .HasComment("SUPPRESS_DOC_OUTPUT")
                .HasColumnName("share_description");
            // Same pattern as Revision: the column is required, and the database writes true when
            // the insert leaves the value out.
            entity.Property(e => e.ShowToolbar)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("SUPPRESS_DOC_OUTPUT: Always seems to be true.  Is it used at all?  Maybe Public?")
                .HasColumnName("show_toolbar");
            entity.Property(e => e.SiteId)
                .HasComment("The site to which the workbook was published.")
                .HasColumnName("site_id");
            // Size falls back to 0 in the database when no value is sent on insert.
            entity.Property(e => e.Size)
                .HasDefaultValueSql("0")
                .HasComment("The number of bytes used in storing the workbook information.")
                .HasColumnName("size");
            // State is limited to 32 characters and defaults to "active" in the database.
            entity.Property(e => e.State)
                .HasMaxLength(32)
                .HasDefaultValueSql("'active'::character varying")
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

            // Each workbook has at most one last-modifying user, and each user can be the last
            // modifier of many workbooks. With SetNull, deleting that user clears ModifiedByUserId
            // on tracked workbooks instead of deleting them, and a schema created from this model
            // carries the same rule on the constraint.
            entity.HasOne(d => d.ModifiedByUser).WithMany(p => p.WorkbookModifiedByUsers)
                .HasForeignKey(d => d.ModifiedByUserId)
                .OnDelete(DeleteBehavior.SetNull)
                .HasConstraintName("workbooks_modified_by_user_id_fkey");

            // The owner relationship uses its own collection, WorkbookOwners, so EF keeps it apart
            // from the modified-by link to the same user type. No OnDelete is set, so EF's default
            // applies, which depends on whether OwnerId is nullable.
            entity.HasOne(d => d.Owner).WithMany(p => p.WorkbookOwners)
                .HasForeignKey(d => d.OwnerId)
                .HasConstraintName("workbooks_owner_id_fkey");

            // No OnDelete is set here either, so the delete behaviour for Site follows EF's
            // default for the nullability of SiteId. The constraint name is given explicitly, as
            // for the other two relationships.
            entity.HasOne(d => d.Site).WithMany(p => p.Workbooks)
                .HasForeignKey(d => d.SiteId)
                .HasConstraintName("workbooks_site_id_fkey");
        });
    }
}
