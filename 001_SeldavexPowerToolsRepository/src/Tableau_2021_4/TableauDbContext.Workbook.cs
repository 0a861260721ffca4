/*
 * Maps the Workbook entity onto the PostgreSQL "workbooks" table: table and column names, index
 * names, column types, length limits, database-side defaults, and the four foreign-key
 * relationships to users, projects and sites. ConfigureWorkbook only adds settings to the builder
 * passed in. It returns nothing and keeps no state, so the rest of the TableauDbContext partial
 * class must hand it the Workbook builder while the model is being built. The HasComment texts are
 * stored in the model as table and column comments and change no runtime behaviour.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Seldavex.PowerTools.Server.Data;

namespace Seldavex.PowerTools.Repository.Tableau_2021_4
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Static and side-effect free apart from the builder it receives. Calling it twice on the
        /// same builder just reapplies identical settings.
        /// </summary>
        private static void ConfigureWorkbook(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<Workbook> entity)
        {
            // Without this, EF Core would name the table by its conventions instead of the
            // existing snake_case "workbooks" table.
            entity.ToTable("workbooks");

            entity.HasComment("Each record represents a workbook that exists on the server.");

            // Index names are given explicitly so the model matches the database's existing index
            // names. They matter only when EF creates or migrates the schema, not when querying.
            entity.HasIndex(e => e.ModifiedByUserId, "index_workbooks_on_modified_by_user_id");

            entity.HasIndex(e => e.OwnerId, "index_workbooks_on_owner_id");

            entity.HasIndex(e => e.ProjectId, "index_workbooks_on_project_id");

            // The composite unique index lets the same repository_url appear once per site. For
            // example, "sales" on site 1 and "sales" on site 2 are both accepted, but a second
            // "sales" on site 1 violates the index when saved.
            entity.HasIndex(e => new { e.RepositoryUrl, e.SiteId }, "index_workbooks_on_repository_url")
                .IsUnique();

            entity.HasIndex(e => e.SiteId, "index_workbooks_on_site_id");

            // Only an index is declared for ThumbUser. No relationship for it is configured in
            // this method.
            entity.HasIndex(e => e.ThumbUser, "index_workbooks_thumb_user");

            entity.HasIndex(e => e.UpdatedAt, "index_workbooks_updated_at");

            // SiteId is the leading column, so this index serves lookups by site alone or by site
            // plus luid. Within one site, each luid may occur only once.
            entity.HasIndex(e => new { e.SiteId, e.Luid }, "workbooks_luid_sites_id_unique")
                .IsUnique();

            // No HasKey call appears here, so EF Core's convention makes the property named Id the
            // primary key.
            entity.Property(e => e.Id)
                .HasColumnName("id")
                .HasComment("The primary key for the record.");

            entity.Property(e => e.AssetKeyId)
                .HasColumnName("asset_key_id")
                .HasComment("The asset encryption key used to encrypt the keychain in the embedded column.");

            // EF Core does not check HasMaxLength before saving. A longer value reaches the
            // database and fails there, once the column has been created with this limit.
            entity.Property(e => e.Checksum)
                .HasColumnName("checksum")
                .HasMaxLength(255)
                .HasComment("SUPPRESS_DOC_OUTPUT: A checksum for the twbx. This checksum can be used to enforce the restriction that only the newest version of a workbook can be opened by the desktop. But devserver only has NULLs, so maybe it is Public only?");

            entity.Property(e => e.ContentVersion)
                .HasColumnName("content_version")
                .HasComment("Version number of the workbook. updated on each publish");

            // The column stores no offset, so values come back without zone information. Writers
            // and readers must agree on which zone the times are in.
            entity.Property(e => e.CreatedAt)
                .HasColumnName("created_at")
                .HasColumnType("timestamp without time zone")
                .HasComment("The time at which this record was created.");

            entity.Property(e => e.DataEngineExtracts)
                .HasColumnName("data_engine_extracts")
                .HasComment("Indicates if this workbook has associated data engine extracts.");

            entity.Property(e => e.DataId)
                .HasColumnName("data_id")
                .HasMaxLength(50)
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
                .HasColumnName("document_version")
                .HasMaxLength(255)
                .HasComment("A string that indicates the version of the document description that was used when saving this workbook.");

            // A database default applies only when EF leaves the column out of the INSERT. EF does
            // that when the property holds its CLR default, so a null Embedded on a new workbook
            // is stored as empty text.
            entity.Property(e => e.Embedded)
                .HasColumnName("embedded")
                .HasDefaultValueSql("''::text")
                .HasComment("An encrypted keychain holding any credentials stored with the workbook.");

            // Per the column comment, null and 0 both mean no extract creation is running, so
            // checks here must treat the two alike.
            entity.Property(e => e.ExtractCreationPending)
                .HasColumnName("extract_creation_pending")
                .HasComment("null or 0 - there is not extract creation in progress, 1 - there is an extract creation in progress");

            // Per the column comment, null and 0 both mean unencrypted, so a test for "encrypted"
            // cannot rely on a non-null value alone.
            entity.Property(e => e.ExtractEncryptionState)
                .HasColumnName("extract_encryption_state")
                .HasComment("If not null, encryption state of the extracts. null or 0 - unencrypted, 1 - encrypted, 2 - pending encryption, 3 - pending decryption, 5 - pending rekey");

            entity.Property(e => e.ExtractStorageFormat)
                .HasColumnName("extract_storage_format")
                .HasComment("How extracts for this data source are stored. NULL means no extracts or old-style extract folder. 0 means no extracts. 1 means old-style extract folder. 2 means new-style individual Hyper and TDE files in file store.");

            entity.Property(e => e.ExtractsIncrementedAt)
                .HasColumnName("extracts_incremented_at")
                .HasColumnType("timestamp without time zone")
                .HasComment("The time of the last incremental extract refresh for extracts in this workbook.");

            entity.Property(e => e.ExtractsRefreshedAt)
                .HasColumnName("extracts_refreshed_at")
                .HasColumnType("timestamp without time zone")
                .HasComment("The time at which the last extract refresh occurred.");

            entity.Property(e => e.FirstPublishedAt)
                .HasColumnName("first_published_at")
                .HasColumnType("timestamp without time zone")
                .HasComment("Records the timestamp for the first time this view was published. This value will not change is the workbook containing this view is later republished.");

            entity.Property(e => e.IncrementableExtracts)
                .HasColumnName("incrementable_extracts")
                .HasComment("Indicates if it is possible to perform an incrementable extract refresh for this workbook.");

            // Per the column comment, rows with is_deleted true stay in the table as recycle-bin
            // entries. Queries for active workbooks must filter them out, since no query filter is
            // set in this mapping.
            entity.Property(e => e.IsDeleted)
                .HasColumnName("is_deleted")
                .HasComment("When is_deleted is true then workbook is deleted, no active job or user request can see it. It is considered to reside in Recycle Bin until either restored or permanently deleted.");

            entity.Property(e => e.IsPrivate)
                .HasColumnName("is_private")
                .HasComment("null or false - this is not a private workbook, true - this is a private workbook");

            entity.Property(e => e.LastPublishedAt)
                .HasColumnName("last_published_at")
                .HasColumnType("timestamp without time zone")
                .HasComment("Time that the user last published this workbook to server or saved the workbook during web edit. For workbooks that were last published before this column existed, the value will be null.");

            // The default is used only when EF omits the value on insert, so a new workbook whose
            // LockVersion holds its CLR default starts at 0.
            entity.Property(e => e.LockVersion)
                .HasColumnName("lock_version")
                .HasDefaultValueSql("0")
                .HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.");

            // The luid comes from the database function when EF leaves it out on insert. Together
            // with the unique (SiteId, Luid) index, it must be unique within a site.
            entity.Property(e => e.Luid)
                .HasColumnName("luid")
                .HasDefaultValueSql("generate_uuid_safer()")
                .HasComment("An immutable identifier for the record.");

            // This column must accept null because the user relationship below uses SetNull on
            // delete.
            entity.Property(e => e.ModifiedByUserId)
                .HasColumnName("modified_by_user_id")
                .HasComment("The user who last modified and published this workbook to server or saved the workbook during web edit. For workbooks that were last published before this column existed, the value will be same as owner_id.");

            entity.Property(e => e.Name)
                .HasColumnName("name")
                .HasMaxLength(255)
                .HasComment("The name of the workbook.");

            entity.Property(e => e.OwnerId)
                .HasColumnName("owner_id")
                .HasComment("A foreign key reference to the user that owns this workbook.");

            // Only the column is mapped. No self-referencing relationship to another workbook is
            // configured here.
            entity.Property(e => e.ParentWorkbookId)
                .HasColumnName("parent_workbook_id")
                .HasComment("null - there is no parenet workbook; if not null, it stores the id of the original workbook from which this private workbook is derived");

            entity.Property(e => e.PrimaryContentUrl)
                .HasColumnName("primary_content_url")
                .HasMaxLength(255)
                .HasComment("SUPPRESS_DOC_OUTPUT: Not used?");

            entity.Property(e => e.ProjectId)
                .HasColumnName("project_id")
                .HasComment("A foreign key reference to the project in which this workbook exists.");

            entity.Property(e => e.PublishedAllSheets)
                .HasColumnName("published_all_sheets")
                .HasComment("True if user previously published all sheets in the workbook, false if they chose to not publish a sheet");

            entity.Property(e => e.ReducedDataId)
                .HasColumnName("reduced_data_id")
                .HasMaxLength(50)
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

            // No length limit is set, but the value is part of the unique per-site index above.
            entity.Property(e => e.RepositoryUrl)
                .HasColumnName("repository_url")
                .HasComment("A unique name for the workbook, derived from the ASCII characters in the name, which can be used in URLs to refer to this workbook.");

            // The column is NOT NULL, yet a new workbook with a null Revision still saves. EF
            // omits the null CLR default, so the database stores '1.0'.
            entity.Property(e => e.Revision)
                .IsRequired()
                .HasColumnName("revision")
                .HasMaxLength(255)
                .HasDefaultValueSql("'1.0'::character varying")
                .HasComment("Starts with 1.0 and increments by 0.1 with each republication.");

            entity.Property(e => e.ShareDescription)
                .HasColumnName("share_description")
                .HasMaxLength(255)
                .HasComment("SUPPRESS_DOC_OUTPUT");

            // If ShowToolbar is a non-nullable bool, false equals the CLR default. EF then omits
            // it on insert and the database's true is stored instead.
            entity.Property(e => e.ShowToolbar)
                .IsRequired()
                .HasColumnName("show_toolbar")
                .HasDefaultValueSql("true")
                .HasComment("SUPPRESS_DOC_OUTPUT: Always seems to be true.  Is it used at all?  Maybe Public?");

            entity.Property(e => e.SiteId)
                .HasColumnName("site_id")
                .HasComment("The site to which the workbook was published.");

            // New rows get 0 bytes unless EF supplies a non-default size.
            entity.Property(e => e.Size)
                .HasColumnName("size")
                .HasDefaultValueSql("0")
                .HasComment("The number of bytes used in storing the workbook information.");

            // Limited to 32 characters. New rows start as 'active' when EF omits the value.
            entity.Property(e => e.State)
                .HasColumnName("state")
                .HasMaxLength(32)
                .HasDefaultValueSql("'active'::character varying")
                .HasComment("SUPPRESS_DOC_OUTPUT: DocMe");

            entity.Property(e => e.ThumbUser)
                .HasColumnName("thumb_user")
                .HasComment("The user to be used when generating the thumbnail image. Null unless specified.");

            entity.Property(e => e.UpdatedAt)
                .HasColumnName("updated_at")
                .HasColumnType("timestamp without time zone")
                .HasComment("The last time any changes were made to this record.");

            entity.Property(e => e.Version)
                .HasColumnName("version")
                .HasMaxLength(255)
                .HasComment("SUPPRESS_DOC_OUTPUT: Looks like this isn't getting used.");

            entity.Property(e => e.ViewCount)
                .HasColumnName("view_count")
                .HasComment("Keeps count of the number of views that are associated with this workbook.");

            // Workbooks point at the user table twice, as modifier and as owner. Each link gets
            // its own inverse collection on the user so EF does not merge the two relationships.
            // Deleting the modifying user keeps the workbook and sets ModifiedByUserId to null: EF
            // does this for tracked rows, and the database does it once the constraint is created
            // with this rule.
            entity.HasOne(d => d.ModifiedByUser)
                .WithMany(p => p.WorkbookModifiedByUsers)
                .HasForeignKey(d => d.ModifiedByUserId)
                .OnDelete(DeleteBehavior.SetNull)
                .HasConstraintName("workbooks_modified_by_user_id_fkey");

            // No OnDelete is given, so EF Core's default applies. That is Cascade if OwnerId is
            // non-nullable and ClientSetNull if it is nullable.
            entity.HasOne(d => d.Owner)
                .WithMany(p => p.WorkbookOwners)
                .HasForeignKey(d => d.OwnerId)
                .HasConstraintName("workbooks_owner_id_fkey");

            // Deleting a project deletes all of its workbooks. This happens for tracked entities
            // through EF and in the database through the constraint.
            entity.HasOne(d => d.Project)
                .WithMany(p => p.Workbooks)
                .HasForeignKey(d => d.ProjectId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("workbooks_project_id_fkey");

            // As with the owner, deleting a site falls back to EF Core's default delete behaviour,
            // decided by whether SiteId is nullable.
            entity.HasOne(d => d.Site)
                .WithMany(p => p.Workbooks)
                .HasForeignKey(d => d.SiteId)
                .HasConstraintName("workbooks_site_id_fkey");
        }
    }
}
