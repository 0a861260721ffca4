/*
 * Maps the Workbook entity onto the PostgreSQL "workbooks" table for EF Core. It sets column
 * names, column types, length limits, database-side defaults, named indexes and uniqueness rules,
 * and the four foreign-key links to users, projects and sites. ConfigureWorkbook is private to the
 * partial TableauDbContext, so it has effect only when code in that class calls it while the model
 * is being built. The HasComment texts become table and column comments in the model and in any
 * schema generated from it; they do not change query or save behaviour.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2021_1
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Calling this more than once on the same ModelBuilder reconfigures the same entity type
        /// rather than adding a second one, because Entity&lt;Workbook&gt; returns the existing
        /// type builder. Later settings for the same property override earlier ones.
        /// </summary>
        private void ConfigureWorkbook(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Workbook>(entity =>
            {
                // No schema is given, so the table is looked up in the connection's default
                // schema.
                entity.ToTable("workbooks");

                entity.HasComment("Each record represents a workbook that exists on the server.");

                // Index names are set explicitly so the model matches the existing database names;
                // without a name EF Core would generate its own IX_ style names, and migrations
                // would then try to rename the indexes.
                entity.HasIndex(e => e.ModifiedByUserId, "index_workbooks_on_modified_by_user_id");

                entity.HasIndex(e => e.OwnerId, "index_workbooks_on_owner_id");

                entity.HasIndex(e => e.ProjectId, "index_workbooks_on_project_id");

                // Uniqueness is per site, not global: two workbooks with repository_url "Sales"
                // may exist on site 1 and site 2, but not twice on site 1. PostgreSQL treats NULLs
                // as distinct in a unique index, so rows where either column is null never
                // conflict here.
                entity.HasIndex(e => new { e.RepositoryUrl, e.SiteId }, "index_workbooks_on_repository_url")
                    .IsUnique();

                entity.HasIndex(e => e.SiteId, "index_workbooks_on_site_id");

                // Lets the database filter or sort on the last-change time without scanning the
                // whole table.
                entity.HasIndex(e => e.UpdatedAt, "index_workbooks_updated_at");

                // Luid is unique only together with SiteId, and the column order here (site first)
                // is the reverse of the repository_url index above; changing the order changes
                // which lookups the index can serve.
                entity.HasIndex(e => new { e.SiteId, e.Luid }, "workbooks_luid_sites_id_unique")
                    .IsUnique();

                // Id is not declared as the key here; EF Core's naming convention makes a property
                // called Id the primary key.
                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("The primary key for the record.");

                entity.Property(e => e.AssetKeyId)
                    .HasColumnName("asset_key_id")
                    .HasComment("The asset encryption key used to encrypt the keychain in the embedded column.");

                // On PostgreSQL, HasMaxLength(255) becomes character varying(255). EF Core does
                // not check the length before saving, so a longer value is rejected by the
                // database when SaveChanges runs.
                entity.Property(e => e.Checksum)
                    .HasColumnName("checksum")
                    .HasMaxLength(255)
                    .HasComment("SUPPRESS_DOC_OUTPUT: A checksum for the twbx. This checksum can be used to enforce the restriction that only the newest version of a workbook can be opened by the desktop. But devserver only has NULLs, so maybe it is Public only?");

                entity.Property(e => e.ContentVersion)
                    .HasColumnName("content_version")
                    .HasComment("Version number of the workbook. updated on each publish");

                // Stored without an offset, so a DateTime's Kind is lost on the round trip; all
                // readers and writers must use the same time zone for these columns.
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

                // The SQL default applies only when EF leaves the column out of the INSERT. EF
                // does that when the property still holds its CLR default: a new workbook with
                // Embedded null is stored with an empty string, and EF reads that value back after
                // the save.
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

                // Defaults to 0 in the database. For an int property, EF treats 0 as "not set" on
                // insert and lets the database supply the value, so the stored result is 0 either
                // way.
                entity.Property(e => e.LockVersion)
                    .HasColumnName("lock_version")
                    .HasDefaultValueSql("0")
                    .HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.");

                // When Luid is left at its CLR default on insert, the database function
                // generate_uuid_safer() supplies the value and EF reads it back into the entity
                // after SaveChanges. The value must still be unique within its site because of the
                // (SiteId, Luid) index.
                entity.Property(e => e.Luid)
                    .HasColumnName("luid")
                    .HasDefaultValueSql("generate_uuid_safer()")
                    .HasComment("An immutable identifier for the record.");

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

                entity.Property(e => e.RepositoryUrl)
                    .HasColumnName("repository_url")
                    .HasComment("A unique name for the workbook, derived from the ASCII characters in the name, which can be used in URLs to refer to this workbook.");

                // IsRequired makes the column NOT NULL. If Revision is null when a new row is
                // saved, EF omits the column and the database stores '1.0'. An explicitly set
                // string is sent as given and is not checked or incremented by this mapping.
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

                // IsRequired makes show_toolbar NOT NULL. On insert, EF omits the column when the
                // property holds its CLR default (null for bool?, false for bool), and the
                // database then stores true.
                entity.Property(e => e.ShowToolbar)
                    .IsRequired()
                    .HasColumnName("show_toolbar")
                    .HasDefaultValueSql("true")
                    .HasComment("SUPPRESS_DOC_OUTPUT: Always seems to be true.  Is it used at all?  Maybe Public?");

                entity.Property(e => e.SiteId)
                    .HasColumnName("site_id")
                    .HasComment("The site to which the workbook was published.");

                // New rows get 0 from the database when Size is left at its CLR default.
                entity.Property(e => e.Size)
                    .HasColumnName("size")
                    .HasDefaultValueSql("0")
                    .HasComment("The number of bytes used in storing the workbook information.");

                // A new row saved without a State value starts as 'active'. Values longer than 32
                // characters are rejected by the database.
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

                // Deleting a user does not delete the workbooks that user last modified;
                // modified_by_user_id is set to null instead. EF does this for tracked workbooks,
                // and the database constraint does it for untracked rows when the schema comes
                // from this model. The foreign key must therefore be nullable.
                entity.HasOne(d => d.ModifiedByUser)
                    .WithMany(p => p.WorkbookModifiedByUsers)
                    .HasForeignKey(d => d.ModifiedByUserId)
                    .HasConstraintName("workbooks_modified_by_user_id_fkey")
                    .OnDelete(DeleteBehavior.SetNull);

                // No delete behaviour is given, so EF Core's default applies: Cascade if OwnerId
                // is non-nullable, ClientSetNull if it is nullable. The index on owner_id above
                // serves this foreign key.
                entity.HasOne(d => d.Owner)
                    .WithMany(p => p.WorkbookOwners)
                    .HasForeignKey(d => d.OwnerId)
                    .HasConstraintName("workbooks_owner_id_fkey");

                // Deleting a project deletes all of its workbooks. EF removes the tracked
                // workbooks itself, and the database cascade removes the rest when the constraint
                // is created from this model.
                entity.HasOne(d => d.Project)
                    .WithMany(p => p.Workbooks)
                    .HasForeignKey(d => d.ProjectId)
                    .HasConstraintName("workbooks_project_id_fkey")
                    .OnDelete(DeleteBehavior.Cascade);

                // As with Owner, the delete behaviour follows EF Core's default for the
                // nullability of SiteId. SiteId also takes part in both composite unique indexes,
                // so moving a workbook to another site can conflict on repository_url or luid.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Workbooks)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("workbooks_site_id_fkey");
            });
        }
    }
}
