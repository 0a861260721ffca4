/*
 * Maps the Workbook entity onto the workbooks table of a PostgreSQL database for Entity Framework
 * Core, as one part of the partial context class. ConfigureWorkbook receives the ModelBuilder and
 * registers, in a single Entity<Workbook> call, the table, its named indexes, each property's
 * column name, type, length and default, and the foreign keys to users, projects and sites. It
 * returns nothing: its whole effect is the configuration left on the builder, so it has to run
 * while the model is being built, before any query or save uses the context. The HasComment texts
 * are recorded as database comments on the table and its columns.
 */
using Microsoft.EntityFrameworkCore;
using System;
using Microsoft.EntityFrameworkCore.Metadata;

#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// All settings go through the one builder passed in. Entity&lt;Workbook&gt; gets or adds
        /// the entity type, so a second call on the same builder reapplies these settings to that
        /// type rather than creating a second mapping.
        /// </summary>
        private void ConfigureWorkbook(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Workbook>(entity =>
            {
                entity.ToTable("workbooks");

                entity.HasComment("Each record represents a workbook that exists on the server.");

                // Each index name is given explicitly, so the model uses exactly these names.
                // Without them, EF Core would generate its own IX_-style names, and a migration
                // compared against a database using these names would try to rename them.
                entity.HasIndex(e => e.ModifiedByUserId, "index_workbooks_on_modified_by_user_id");

                entity.HasIndex(e => e.OwnerId, "index_workbooks_on_owner_id");

                entity.HasIndex(e => e.ProjectId, "index_workbooks_on_project_id");

                // The composite unique index allows the same RepositoryUrl on different sites but
                // not twice on one site. For example, "sales" on site 1 and "sales" on site 2 can
                // coexist, but inserting a second "sales" on site 1 fails at the database when
                // SaveChanges runs. RepositoryUrl is the leading column, so the index can also
                // serve lookups by URL alone.
                entity.HasIndex(e => new { e.RepositoryUrl, e.SiteId }, "index_workbooks_on_repository_url")
                    .IsUnique();

                // This is a plain, non-unique index, so many workbooks can share one ThumbUser
                // value, including null.
                entity.HasIndex(e => e.ThumbUser, "index_workbooks_thumb_user");

                // Luid is unique only within a site, not across the whole table. The same pair may
                // not appear twice, so a row whose Luid is generated by the database default still
                // has to be distinct within its SiteId.
                entity.HasIndex(e => new { e.SiteId, e.Luid }, "workbooks_luid_sites_id_unique")
                    .IsUnique();

                // No HasKey call appears here. EF Core treats a property named Id as the primary
                // key by convention, and this call only sets its column name and comment.
                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("The primary key for the record.");

                entity.Property(e => e.AssetKeyId)
                    .HasColumnName("asset_key_id")
                    .HasComment("The asset encryption key used to encrypt the keychain in the embedded column.");

                // HasMaxLength(255) becomes a varchar(255) column. EF Core does not truncate or
                // check the length before saving, so a longer string fails when the database
                // executes the insert or update.
                entity.Property(e => e.Checksum)
                    .HasMaxLength(255)
                    .HasColumnName("checksum")
                    .HasComment("SUPPRESS_DOC_OUTPUT: A checksum for the twbx. This checksum can be used to enforce the restriction that only the newest version of a workbook can be opened by the desktop. But devserver only has NULLs, so maybe it is Public only?");

                entity.Property(e => e.ContentVersion)
                    .HasColumnName("content_version")
                    .HasComment("Version number of the workbook. updated on each publish");

                // This column stores date and time without an offset. Any time-zone meaning has to
                // be agreed by whoever writes and reads the value, because the database keeps
                // none.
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

                // HasDefaultValueSql marks the column as generated on add. When the property is
                // still null (its CLR default) on insert, EF Core leaves the column out, so the
                // row gets an empty string instead of null.
                entity.Property(e => e.Embedded)
                    .HasColumnName("embedded")
                    .HasDefaultValueSql("''::text")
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

                // When LockVersion holds its CLR default on insert, the column is omitted and the
                // database supplies 0. EF Core then reads the stored value back into the entity
                // after SaveChanges.
                entity.Property(e => e.LockVersion)
                    .HasColumnName("lock_version")
                    .HasDefaultValueSql("0")
                    .HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.");

                // A new row whose Luid is left at its CLR default gets its value from the database
                // function named here. EF Core reads it back after the insert, so the entity
                // carries the generated value only once the save has completed.
                entity.Property(e => e.Luid)
                    .HasColumnName("luid")
                    .HasDefaultValueSql("generate_uuid_safer()")
                    .HasComment("An immutable identifier for the record.");

                // This property is both indexed (see above) and used as the foreign key for
                // ModifiedByUser further down, whose delete rule sets it to null.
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

                entity.Property(e => e.RepositoryUrl)
                    .HasColumnName("repository_url")
                    .HasComment("A unique name for the workbook, derived from the ASCII characters in the name, which can be used in URLs to refer to this workbook.");

                // IsRequired makes the column NOT NULL. Because a default is also set, a new
                // workbook saved with Revision still null has the column omitted and receives the
                // database default rather than failing the constraint. An explicit value is sent
                // as given.
                entity.Property(e => e.Revision)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("revision")
                    .HasDefaultValueSql("'1.0'::character varying")
                    .HasComment("Starts with 1.0 and increments by 0.1 with each republication.");

                entity.Property(e => e.ShareDescription)
                    .HasMaxLength(255)
                    .HasColumnName("share_description")
                    .HasComment("SUPPRESS_DOC_OUTPUT");

                // If ShowToolbar holds its CLR default when a row is inserted, EF Core omits the
                // column and the database stores true. An explicit value other than the CLR
                // default is written unchanged.
                entity.Property(e => e.ShowToolbar)
                    .IsRequired()
                    .HasColumnName("show_toolbar")
                    .HasDefaultValueSql("true")
                    .HasComment("SUPPRESS_DOC_OUTPUT: Always seems to be true.  Is it used at all?  Maybe Public?");

                entity.Property(e => e.SiteId)
                    .HasColumnName("site_id")
                    .HasComment("The site to which the workbook was published.");

                // Size follows the same default rule: an unset value on insert is left to the
                // database, which stores 0.
                entity.Property(e => e.Size)
                    .HasColumnName("size")
                    .HasDefaultValueSql("0")
                    .HasComment("The number of bytes used in storing the workbook information.");

                // State is limited to 32 characters. When it is null on insert, the database fills
                // in 'active'.
                entity.Property(e => e.State)
                    .HasMaxLength(32)
                    .HasColumnName("state")
                    .HasDefaultValueSql("'active'::character varying")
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

                // With SetNull, deleting a user that EF Core is tracking sets ModifiedByUserId to
                // null on that user's tracked workbooks. The constraint a migration creates also
                // sets it to null in the database, which requires the column to be nullable.
                entity.HasOne(d => d.ModifiedByUser)
                    .WithMany(p => p.WorkbookModifiedByUsers)
                    .HasForeignKey(d => d.ModifiedByUserId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("workbooks_modified_by_user_id_fkey");

                // No OnDelete is given, so EF Core's default applies: cascade if OwnerId is
                // required, ClientSetNull if it is optional. In the ClientSetNull case, only
                // tracked workbooks are changed, and the database constraint takes no action.
                entity.HasOne(d => d.Owner)
                    .WithMany(p => p.WorkbookOwners)
                    .HasForeignKey(d => d.OwnerId)
                    .HasConstraintName("workbooks_owner_id_fkey");

                // Cascade means deleting a project also deletes its workbooks, both among tracked
                // entities in EF Core and through the ON DELETE rule of a migration-created
                // constraint. Removing this would leave such a delete blocked by the foreign key.
                entity.HasOne(d => d.Project)
                    .WithMany(p => p.Workbooks)
                    .HasForeignKey(d => d.ProjectId)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("workbooks_project_id_fkey");

                // As with Owner, the delete rule for sites is EF Core's default, decided by
                // whether SiteId is nullable. The constraint name is fixed so that the model and
                // the database refer to the same foreign key.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Workbooks)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("workbooks_site_id_fkey");
            });
        }
    }
}
