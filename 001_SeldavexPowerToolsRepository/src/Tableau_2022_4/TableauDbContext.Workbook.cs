#pragma warning disable CS8618

using System;
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4;

internal partial class TableauDbContext : DbContext
{
    /// <summary>
    /// Adds all workbook mapping to the given builder. Entity&lt;Workbook&gt; hands back the same
    /// builder for the same type, so running this twice reapplies the same settings, and a later
    /// call wins on any setting it changes.
    /// </summary>
    private void ConfigureWorkbook(ModelBuilder modelBuilder)
        {
            // The lambda form keeps every workbook rule in one place and also adds Workbook to the
            // model if conventions had not found it yet.
            modelBuilder.Entity<Workbook>(entity =>
            {
                // Without this, EF would take the table name from the DbSet or class name, and
                // queries would then target a table that does not match the database.
                entity.ToTable("workbooks");
    
                // Table and column comments only reach the database when EF generates the schema;
                // they have no effect on queries.
                entity.HasComment("Each record represents a workbook that exists on the server.");
    
                // Index names are given explicitly so that generated schema matches the existing
                // database names rather than EF's own naming pattern.
                entity.HasIndex(e => e.ModifiedByUserId, "index_workbooks_on_modified_by_user_id");
    
                entity.HasIndex(e => e.OwnerId, "index_workbooks_on_owner_id");
    
                entity.HasIndex(e => e.ProjectId, "index_workbooks_on_project_id");
    
                // Uniqueness covers the pair, so repository_url is unique within a site only. For
                // example, sites 1 and 2 may each hold a workbook with URL "sales", but site 1
                // cannot hold two of them. The index name mentions only repository_url even though
                // it spans both columns.
                entity.HasIndex(e => new { e.RepositoryUrl, e.SiteId }, "index_workbooks_on_repository_url").IsUnique();
    
                entity.HasIndex(e => e.ThumbUser, "index_workbooks_thumb_user");
    
                // Column order here is SiteId then Luid, so the index also serves lookups by
                // SiteId alone. A luid is unique within a site, not across the whole table.
                entity.HasIndex(e => new { e.SiteId, e.Luid }, "workbooks_luid_sites_id_unique").IsUnique();
    
                // No HasKey call appears here, so EF's convention makes the property named Id the
                // primary key.
                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("The primary key for the record.");
    
                entity.Property(e => e.AssetKeyId)
                    .HasColumnName("asset_key_id")
                    .HasComment("The asset encryption key used to encrypt the keychain in the embedded column.");
    
                // HasMaxLength(255) becomes a varchar(255) limit. EF does not trim longer strings,
                // so PostgreSQL rejects the write instead.
                entity.Property(e => e.Checksum)
                    .HasMaxLength(255)
                    .HasColumnName("checksum")
                    .HasComment("SUPPRESS_DOC_OUTPUT: A checksum for the twbx. This checksum can be used to enforce the restriction that only the newest version of a workbook can be opened by the desktop. But devserver only has NULLs, so maybe it is Public only?");
    
                entity.Property(e => e.ContentVersion)
                    .HasColumnName("content_version")
                    .HasComment("Version number of the workbook. updated on each publish");
    
                // "timestamp without time zone" stores no offset, so all readers and writers must
                // agree on which zone the values are in.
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
    
                // A database default applies only when EF leaves the column out of the INSERT,
                // which it does when the property holds its CLR default. A null Embedded on insert
                // is therefore stored as an empty string.
                entity.Property(e => e.Embedded)
                    .HasColumnName("embedded")
                    .HasComment("An encrypted keychain holding any credentials stored with the workbook.")
                    .HasDefaultValueSql("''::text");
    
                // The state codes live only in the column comment. No value converter is set, so
                // the property holds the raw number and callers must interpret it themselves.
                entity.Property(e => e.ExtractCreationPending)
                    .HasColumnName("extract_creation_pending")
                    .HasComment("null or 0 - there is not extract creation in progress, 1 - there is an extract creation in progress");
    
                // Code 4 is not listed in the comment. Any code not in that list has no meaning
                // given by this mapping.
                entity.Property(e => e.ExtractEncryptionState)
                    .HasColumnName("extract_encryption_state")
                    .HasComment("If not null, encryption state of the extracts. null or 0 - unencrypted, 1 - encrypted, 2 - pending encryption, 3 - pending decryption, 5 - pending rekey");
    
                // NULL and 1 can both mean old-style folders, so code that reads this column has
                // to treat both values alike.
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
    
                // Default 0 fills new rows. This mapping does not mark the column as a concurrency
                // token, so EF itself does not compare it on update.
                entity.Property(e => e.LockVersion)
                    .HasDefaultValueSql("0")
                    .HasColumnName("lock_version")
                    .HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.");
    
                // The default calls the database function generate_uuid_safer(), which must exist
                // in the schema, or an insert that leaves out luid fails.
                entity.Property(e => e.Luid)
                    .HasDefaultValueSql("generate_uuid_safer()")
                    .HasColumnName("luid")
                    .HasComment("An immutable identifier for the record.");
    
                entity.Property(e => e.ModifiedByUserId)
                    .HasColumnName("modified_by_user_id")
                    .HasComment("The user who last modified and published this workbook to server or saved the workbook during web edit. For workbooks that were last published before this column existed, the value will be same as owner_id.");
    
                // Name is limited to 255 characters, while repository_url has no length set and so
                // maps to unbounded text.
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
    
                // Together with SiteId this column forms the unique index set up earlier, so an
                // insert that reuses a URL within a site fails.
                entity.Property(e => e.RepositoryUrl)
                    .HasColumnName("repository_url")
                    .HasComment("A unique name for the workbook, derived from the ASCII characters in the name, which can be used in URLs to refer to this workbook.");
    
                // IsRequired makes the column NOT NULL. The '1.0' default is used only when EF
                // leaves the value out of the INSERT.
                entity.Property(e => e.Revision)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("revision")
                    .HasComment("Starts with 1.0 and increments by 0.1 with each republication.")
                    .HasDefaultValueSql("'1.0'::character varying");
    
                entity.Property(e => e.ShareDescription)
                    .HasMaxLength(255)
                    .HasColumnName("share_description")
                    .HasComment("SUPPRESS_DOC_OUTPUT");
    
                // When the property holds its CLR default, EF leaves the column out of the INSERT
                // and the database stores true instead of that value.
                entity.Property(e => e.ShowToolbar)
                    .IsRequired()
                    .HasColumnName("show_toolbar")
                    .HasComment("SUPPRESS_DOC_OUTPUT: Always seems to be true.  Is it used at all?  Maybe Public?")
                    .HasDefaultValueSql("true");
    
                // SiteId appears in both unique indexes, so changing a workbook's site can clash
                // with that site's existing URLs or luids.
                entity.Property(e => e.SiteId)
                    .HasColumnName("site_id")
                    .HasComment("The site to which the workbook was published.");
    
                // Default 0 gives a new row a size before any content is measured.
                entity.Property(e => e.Size)
                    .HasColumnName("size")
                    .HasComment("The number of bytes used in storing the workbook information.")
                    .HasDefaultValueSql("0");
    
                // State allows 32 characters and starts as 'active' when EF does not send a value.
                entity.Property(e => e.State)
                    .HasMaxLength(32)
                    .HasColumnName("state")
                    .HasComment("SUPPRESS_DOC_OUTPUT: DocMe")
                    .HasDefaultValueSql("'active'::character varying");
    
                // Indexed on its own, so lookups of workbooks by thumbnail user do not scan the
                // table.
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
    
                // SetNull clears ModifiedByUserId on tracked workbooks when their user is deleted,
                // and on the database constraint when EF generates it. The foreign key must be
                // nullable for this to work.
                entity.HasOne(d => d.ModifiedByUser)
                    .WithMany(p => p.WorkbookModifiedByUsers)
                    .HasForeignKey(d => d.ModifiedByUserId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("workbooks_modified_by_user_id_fkey");
    
                // No OnDelete is given, so EF's default applies. That default depends on whether
                // OwnerId is nullable: a required key cascades, while an optional one clears the
                // key only on tracked entities.
                entity.HasOne(d => d.Owner)
                    .WithMany(p => p.WorkbookOwners)
                    .HasForeignKey(d => d.OwnerId)
                    .HasConstraintName("workbooks_owner_id_fkey");
    
                // Cascade means deleting a project deletes its workbooks, both the tracked ones in
                // EF and, through the generated constraint, the rows in the database.
                entity.HasOne(d => d.Project)
                    .WithMany(p => p.Workbooks)
                    .HasForeignKey(d => d.ProjectId)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("workbooks_project_id_fkey");
    
                // As with the owner, the delete rule comes from EF's default for SiteId's
                // nullability. The constraint name matches the existing database constraint.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Workbooks)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("workbooks_site_id_fkey");
            });
    
     }
}
