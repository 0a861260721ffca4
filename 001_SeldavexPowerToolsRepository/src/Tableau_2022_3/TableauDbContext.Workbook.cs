/*
 * Describes to Entity Framework Core how the Workbook entity maps onto the "workbooks" table of a
 * PostgreSQL database, in the fluent style used by the rest of the partial TableauDbContext.
 * ConfigureWorkbook writes into the ModelBuilder it is handed and returns nothing. It sets the
 * table, its named and unique indexes, each column's name, type, length, default and database
 * comment, and the links to users, project and site. Nothing here runs a query; it only shapes the
 * model that later reads, writes and schema generation use.
 */
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
    internal partial class TableauDbContext : Microsoft.EntityFrameworkCore.DbContext
    {
        /// <summary>
        /// Takes effect only if called while the model is being built; once EF Core has built and
        /// cached the model, later changes to the builder are not seen.
        /// </summary>
        private void ConfigureWorkbook(Microsoft.EntityFrameworkCore.ModelBuilder modelBuilder)
        {
            // All settings for the entity sit in this one lambda, so each statement below adds to
            // the same EntityTypeBuilder and their order does not change the result.
            modelBuilder.Entity<Workbook>(entity =>
            {
                // Each fluent call returns its builder for chaining, and assigning to the discard
                // marks that unused return value as ignored on purpose.
                _ = entity.ToTable("workbooks");

                // HasComment reaches only generated schema as a table or column comment; it has no
                // effect on queries or saved values.
                _ = entity.HasComment("Each record represents a workbook that exists on the server.");

                // The explicit index names match the existing database, so migrations and
                // comparisons against the live schema find the same index instead of a new one.
                _ = entity.HasIndex(e => e.ModifiedByUserId, "index_workbooks_on_modified_by_user_id");

                _ = entity.HasIndex(e => e.OwnerId, "index_workbooks_on_owner_id");

                _ = entity.HasIndex(e => e.ProjectId, "index_workbooks_on_project_id");

                // The pair must be unique, so one repository_url may appear once per site. For
                // example, "sales" on site 1 and "sales" on site 2 are both allowed, but a second
                // "sales" row on site 1 is rejected. Under PostgreSQL's default rules, rows with a
                // NULL in either column never conflict.
                _ = entity.HasIndex(e => new { e.RepositoryUrl, e.SiteId }, "index_workbooks_on_repository_url")
                    .IsUnique();

                _ = entity.HasIndex(e => e.SiteId, "index_workbooks_on_site_id");

                _ = entity.HasIndex(e => e.ThumbUser, "index_workbooks_thumb_user");

                // With site_id as the leading column, this index also fits lookups by site alone,
                // next to the separate site_id index above.
                _ = entity.HasIndex(e => new { e.SiteId, e.Luid }, "workbooks_luid_sites_id_unique")
                    .IsUnique();

                // No HasKey call appears, so EF Core picks this property as the key by its naming
                // convention.
                _ = entity.Property(e => e.Id)
                    .HasComment("The primary key for the record.")
                    .HasColumnName("id");

                _ = entity.Property(e => e.AssetKeyId)
                    .HasComment("The asset encryption key used to encrypt the keychain in the embedded column.")
                    .HasColumnName("asset_key_id");

                // A maximum length gives a varchar(255) column in generated schema; a longer value
                // is refused by the database when saving.
                _ = entity.Property(e => e.Checksum)
                    .HasMaxLength(255)
                    .HasComment("SUPPRESS_DOC_OUTPUT: A checksum for the twbx. This checksum can be used to enforce the restriction that only the newest version of a workbook can be opened by the desktop. But devserver only has NULLs, so maybe it is Public only?")
                    .HasColumnName("checksum");

                _ = entity.Property(e => e.ContentVersion)
                    .HasComment("Version number of the workbook. updated on each publish")
                    .HasColumnName("content_version");

                // The timestamp type stores no offset, so every reader and writer of these columns
                // must agree on one time zone convention.
                _ = entity.Property(e => e.CreatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasComment("The time at which this record was created.")
                    .HasColumnName("created_at");

                _ = entity.Property(e => e.DataEngineExtracts)
                    .HasComment("Indicates if this workbook has associated data engine extracts.")
                    .HasColumnName("data_engine_extracts");

                _ = entity.Property(e => e.DataId)
                    .HasMaxLength(50)
                    .HasComment("Unique ID used to identify the workbook data.")
                    .HasColumnName("data_id");

                _ = entity.Property(e => e.DefaultViewIndex)
                    .HasComment("Indicates which view will be shown by default.")
                    .HasColumnName("default_view_index");

                _ = entity.Property(e => e.Description)
                    .HasComment("SUPPRESS_DOC_OUTPUT: Description of workbook, but possibly not used.")
                    .HasColumnName("description");

                _ = entity.Property(e => e.DisplayTabs)
                    .HasComment("If true, then the sheets of the workbook are displayed on tabs.")
                    .HasColumnName("display_tabs");

                _ = entity.Property(e => e.DocumentVersion)
                    .HasMaxLength(255)
                    .HasComment("A string that indicates the version of the document description that was used when saving this workbook.")
                    .HasColumnName("document_version");

                // Because this default comes from SQL, EF Core leaves the column out of an INSERT
                // when the property still holds its CLR default. The database then fills in an
                // empty string, so a new workbook saved with Embedded null reads back as "".
                _ = entity.Property(e => e.Embedded)
                    .HasDefaultValueSql("''::text")
                    .HasComment("An encrypted keychain holding any credentials stored with the workbook.")
                    .HasColumnName("embedded");

                // Mapped as a plain number, with no enum or converter here, so code using these
                // state columns must handle NULL as well as each listed code.
                _ = entity.Property(e => e.ExtractCreationPending)
                    .HasComment("null or 0 - there is not extract creation in progress, 1 - there is an extract creation in progress")
                    .HasColumnName("extract_creation_pending");

                _ = entity.Property(e => e.ExtractEncryptionState)
                    .HasComment("If not null, encryption state of the extracts. null or 0 - unencrypted, 1 - encrypted, 2 - pending encryption, 3 - pending decryption, 5 - pending rekey")
                    .HasColumnName("extract_encryption_state");

                _ = entity.Property(e => e.ExtractStorageFormat)
                    .HasComment("How extracts for this data source are stored. NULL means no extracts or old-style extract folder. 0 means no extracts. 1 means old-style extract folder. 2 means new-style individual Hyper and TDE files in file store.")
                    .HasColumnName("extract_storage_format");

                _ = entity.Property(e => e.ExtractsIncrementedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasComment("The time of the last incremental extract refresh for extracts in this workbook.")
                    .HasColumnName("extracts_incremented_at");

                _ = entity.Property(e => e.ExtractsRefreshedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasComment("The time at which the last extract refresh occurred.")
                    .HasColumnName("extracts_refreshed_at");

                _ = entity.Property(e => e.FirstPublishedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasComment("Records the timestamp for the first time this view was published. This value will not change is the workbook containing this view is later republished.")
                    .HasColumnName("first_published_at");

                _ = entity.Property(e => e.IncrementableExtracts)
                    .HasComment("Indicates if it is possible to perform an incrementable extract refresh for this workbook.")
                    .HasColumnName("incrementable_extracts");

                _ = entity.Property(e => e.IsDeleted)
                    .HasComment("When is_deleted is true then workbook is deleted, no active job or user request can see it. It is considered to reside in Recycle Bin until either restored or permanently deleted.")
                    .HasColumnName("is_deleted");

                _ = entity.Property(e => e.IsPrivate)
                    .HasComment("null or false - this is not a private workbook, true - this is a private workbook")
                    .HasColumnName("is_private");

                _ = entity.Property(e => e.LastPublishedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasComment("Time that the user last published this workbook to server or saved the workbook during web edit. For workbooks that were last published before this column existed, the value will be null.")
                    .HasColumnName("last_published_at");

                // When an insert leaves this column out, the database starts the value at 0.
                _ = entity.Property(e => e.LockVersion)
                    .HasDefaultValueSql("0")
                    .HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.")
                    .HasColumnName("lock_version");

                // The database function makes the value on insert, and EF Core reads it back after
                // SaveChanges. It also forms half of the unique (site_id, luid) index declared
                // above.
                _ = entity.Property(e => e.Luid)
                    .HasDefaultValueSql("generate_uuid_safer()")
                    .HasComment("An immutable identifier for the record.")
                    .HasColumnName("luid");

                // Indexed and tied to a user through the SetNull relationship set up further down.
                _ = entity.Property(e => e.ModifiedByUserId)
                    .HasComment("The user who last modified and published this workbook to server or saved the workbook during web edit. For workbooks that were last published before this column existed, the value will be same as owner_id.")
                    .HasColumnName("modified_by_user_id");

                _ = entity.Property(e => e.Name)
                    .HasMaxLength(255)
                    .HasComment("The name of the workbook.")
                    .HasColumnName("name");

                _ = entity.Property(e => e.OwnerId)
                    .HasComment("A foreign key reference to the user that owns this workbook.")
                    .HasColumnName("owner_id");

                // This mapping declares no navigation or foreign key for the parent id, so loading
                // the parent workbook takes an explicit query on Id.
                _ = entity.Property(e => e.ParentWorkbookId)
                    .HasComment("null - there is no parenet workbook; if not null, it stores the id of the original workbook from which this private workbook is derived")
                    .HasColumnName("parent_workbook_id");

                _ = entity.Property(e => e.PrimaryContentUrl)
                    .HasMaxLength(255)
                    .HasComment("SUPPRESS_DOC_OUTPUT: Not used?")
                    .HasColumnName("primary_content_url");

                _ = entity.Property(e => e.ProjectId)
                    .HasComment("A foreign key reference to the project in which this workbook exists.")
                    .HasColumnName("project_id");

                _ = entity.Property(e => e.PublishedAllSheets)
                    .HasComment("True if user previously published all sheets in the workbook, false if they chose to not publish a sheet")
                    .HasColumnName("published_all_sheets");

                _ = entity.Property(e => e.ReducedDataId)
                    .HasMaxLength(50)
                    .HasComment("Unique ID used to identify the reduced workbook data.")
                    .HasColumnName("reduced_data_id");

                _ = entity.Property(e => e.RefreshableExtracts)
                    .HasComment("Whether the extracts in the workbook can be refreshed.")
                    .HasColumnName("refreshable_extracts");

                // Only the column is mapped; no relationship to another table is declared for
                // either repository data id.
                _ = entity.Property(e => e.RepositoryDataId)
                    .HasComment("SUPPRESS_DOC_OUTPUT: A reference to an entry in the repository_data table, which, in turn references the PostgreSQL large object that contains the workbook tbwx contents. deprecated and replced by column data_id")
                    .HasColumnName("repository_data_id");

                _ = entity.Property(e => e.RepositoryExtractDataId)
                    .HasComment("SUPPRESS_DOC_OUTPUT: A reference to an entry in the repository_data table, which, in turn references the PostgreSQL large object that contains the workbook tbwx contents minus any extract data. deprecated and replced by column reduced_data_id")
                    .HasColumnName("repository_extract_data_id");

                _ = entity.Property(e => e.RepositoryUrl)
                    .HasComment("A unique name for the workbook, derived from the ASCII characters in the name, which can be used in URLs to refer to this workbook.")
                    .HasColumnName("repository_url");

                // Required means NOT NULL, with '1.0' filled in by the database when an insert
                // leaves it out. The value is text, so comparing revisions means parsing them,
                // since as text "1.10" sorts before "1.9".
                _ = entity.Property(e => e.Revision)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasDefaultValueSql("'1.0'::character varying")
                    .HasComment("Starts with 1.0 and increments by 0.1 with each republication.")
                    .HasColumnName("revision");

                _ = entity.Property(e => e.ShareDescription)
                    .HasMaxLength(255)
                    .HasComment("SUPPRESS_DOC_OUTPUT")
                    .HasColumnName("share_description");

                // Required means NOT NULL, and the database supplies true when an insert leaves
                // the column out.
                _ = entity.Property(e => e.ShowToolbar)
                    .IsRequired()
                    .HasDefaultValueSql("true")
                    .HasComment("SUPPRESS_DOC_OUTPUT: Always seems to be true.  Is it used at all?  Maybe Public?")
                    .HasColumnName("show_toolbar");

                _ = entity.Property(e => e.SiteId)
                    .HasComment("The site to which the workbook was published.")
                    .HasColumnName("site_id");

                // The database fills 0 when an insert leaves the size out, so a new row never
                // starts with a NULL size because of that insert.
                _ = entity.Property(e => e.Size)
                    .HasDefaultValueSql("0")
                    .HasComment("The number of bytes used in storing the workbook information.")
                    .HasColumnName("size");

                // At most 32 characters, and new rows left without a value start as 'active'.
                _ = entity.Property(e => e.State)
                    .HasMaxLength(32)
                    .HasDefaultValueSql("'active'::character varying")
                    .HasComment("SUPPRESS_DOC_OUTPUT: DocMe")
                    .HasColumnName("state");

                // Indexed, but no relationship to a user entity is declared for this column here.
                _ = entity.Property(e => e.ThumbUser)
                    .HasComment("The user to be used when generating the thumbnail image. Null unless specified.")
                    .HasColumnName("thumb_user");

                _ = entity.Property(e => e.UpdatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasComment("The last time any changes were made to this record.")
                    .HasColumnName("updated_at");

                _ = entity.Property(e => e.Version)
                    .HasMaxLength(255)
                    .HasComment("SUPPRESS_DOC_OUTPUT: Looks like this isn't getting used.")
                    .HasColumnName("version");

                _ = entity.Property(e => e.ViewCount)
                    .HasComment("Keeps count of the number of views that are associated with this workbook.")
                    .HasColumnName("view_count");

                // SetNull means deleting a user clears modified_by_user_id on that user's
                // workbooks instead of deleting them. For example, removing user 7 leaves their
                // workbooks in place with no modifier. EF Core applies this to tracked workbooks,
                // and generated schema makes it an ON DELETE SET NULL constraint.
                _ = entity.HasOne(d => d.ModifiedByUser)
                    .WithMany(p => p.WorkbookModifiedByUsers)
                    .HasForeignKey(d => d.ModifiedByUserId)
                    .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.SetNull)
                    .HasConstraintName("workbooks_modified_by_user_id_fkey");

                // No delete behaviour is given, so EF Core's default applies, and that default
                // depends on whether OwnerId is nullable.
                _ = entity.HasOne(d => d.Owner)
                    .WithMany(p => p.WorkbookOwners)
                    .HasForeignKey(d => d.OwnerId)
                    .HasConstraintName("workbooks_owner_id_fkey");

                // Cascade means deleting a project also deletes every workbook in it, both tracked
                // ones in EF Core and rows removed by the database constraint.
                _ = entity.HasOne(d => d.Project)
                    .WithMany(p => p.Workbooks)
                    .HasForeignKey(d => d.ProjectId)
                    .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade)
                    .HasConstraintName("workbooks_project_id_fkey");

                // Like the owner link, no delete behaviour is set here, so EF Core's default for
                // this foreign key's nullability applies.
                _ = entity.HasOne(d => d.Site)
                    .WithMany(p => p.Workbooks)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("workbooks_site_id_fkey");
            });
        }
    }
}
