/*
 * Maps the Workbook entity onto the existing workbooks table for EF Core. The mapping sets table
 * and column names, comments, string lengths, column types, database-side defaults, named indexes
 * and four foreign-key relationships. All of it is applied inside one entity builder callback, and
 * that callback only takes effect when run against the ModelBuilder while the context's model is
 * being built. Column, index and constraint names mirror the database schema, so the SQL EF emits,
 * and any schema it generates, line up with the real table. Nothing here reads or writes rows; it
 * only shapes the model that later queries and saves use.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2022_1
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Registers the whole Workbook mapping on the given builder. It does no work at query
        /// time: EF reads the finished model, so a change here alters the SQL produced for every
        /// later query and save of this entity.
        /// </summary>
        private void ConfigureWorkbook(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Workbook>(entity =>
            {
                // Binds Workbook to the table named workbooks. The column names set below must
                // keep matching that table, or queries fail in the database at run time.
                entity.ToTable("workbooks");

                // HasComment only feeds schema generation, such as migrations. It has no effect on
                // queries or saves.
                entity.HasComment("Each record represents a workbook that exists on the server.");

                // Index names are given explicitly so a generated schema matches the existing
                // names. EF does not consult indexes when building queries; the database does.
                entity.HasIndex(e => e.ModifiedByUserId, "index_workbooks_on_modified_by_user_id");

                entity.HasIndex(e => e.OwnerId, "index_workbooks_on_owner_id");

                entity.HasIndex(e => e.ProjectId, "index_workbooks_on_project_id");

                // Unique over the pair, with RepositoryUrl first. Two workbooks on different sites
                // may share a URL, but a second equal URL on the same site is rejected by the
                // database and SaveChanges throws. For example, 'sales' under site 1 and 'sales'
                // under site 2 both insert; two 'sales' rows under site 1 do not. Under
                // PostgreSQL's unique rules, rows where either column is null do not collide.
                entity.HasIndex(e => new { e.RepositoryUrl, e.SiteId }, "index_workbooks_on_repository_url")
                    .IsUnique();

                entity.HasIndex(e => e.SiteId, "index_workbooks_on_site_id");

                entity.HasIndex(e => e.ThumbUser, "index_workbooks_thumb_user");

                // The same pattern applies to the identifier: it is unique per site. Because
                // SiteId leads, a lookup by site alone can also use this index.
                entity.HasIndex(e => new { e.SiteId, e.Luid }, "workbooks_luid_sites_id_unique")
                    .IsUnique();

                // Id becomes the key by EF's convention for a property named Id, since no HasKey
                // appears in this mapping.
                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("The primary key for the record.");

                entity.Property(e => e.AssetKeyId)
                    .HasColumnName("asset_key_id")
                    .HasComment("The asset encryption key used to encrypt the keychain in the embedded column.");

                // HasMaxLength(255) becomes character varying(255) on PostgreSQL. EF does not
                // check the length before saving, so a longer string fails in the database during
                // SaveChanges.
                entity.Property(e => e.Checksum)
                    .HasMaxLength(255)
                    .HasColumnName("checksum")
                    .HasComment("SUPPRESS_DOC_OUTPUT: A checksum for the twbx. This checksum can be used to enforce the restriction that only the newest version of a workbook can be opened by the desktop. But devserver only has NULLs, so maybe it is Public only?");

                entity.Property(e => e.ContentVersion)
                    .HasColumnName("content_version")
                    .HasComment("Version number of the workbook. updated on each publish");

                // Timestamps are stored without a time zone, so the DateTime values read back
                // carry no offset. Writers and readers must agree on which zone the values mean.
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

                // HasDefaultValueSql marks the column as generated on insert. If the property
                // still holds its CLR default (null, 0 or false) when the row is added, EF leaves
                // the column out of the INSERT and the database expression supplies the value.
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

                // Under the default rule noted above, an unset value at insert becomes 0 in the
                // database.
                entity.Property(e => e.LockVersion)
                    .HasColumnName("lock_version")
                    .HasDefaultValueSql("0")
                    .HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.");

                // The database function in the default generates the identifier when none is given
                // at insert. EF then reads the generated value back into the entity after
                // SaveChanges.
                entity.Property(e => e.Luid)
                    .HasColumnName("luid")
                    .HasDefaultValueSql("generate_uuid_safer()")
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

                // No length limit is set here, unlike most other strings, so on PostgreSQL it maps
                // to unbounded text. Its uniqueness comes only from the index on the pair with
                // SiteId.
                entity.Property(e => e.RepositoryUrl)
                    .HasColumnName("repository_url")
                    .HasComment("A unique name for the workbook, derived from the ASCII characters in the name, which can be used in URLs to refer to this workbook.");

                // IsRequired makes the column NOT NULL, yet the default still covers inserts. A
                // new Workbook with Revision left null is sent without the column, stored as
                // '1.0', and read back into the entity.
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

                // The column is required and defaults to true in the database. When the value at
                // insert equals the CLR default, EF omits the column and the row stores true.
                entity.Property(e => e.ShowToolbar)
                    .IsRequired()
                    .HasColumnName("show_toolbar")
                    .HasDefaultValueSql("true")
                    .HasComment("SUPPRESS_DOC_OUTPUT: Always seems to be true.  Is it used at all?  Maybe Public?");

                entity.Property(e => e.SiteId)
                    .HasColumnName("site_id")
                    .HasComment("The site to which the workbook was published.");

                entity.Property(e => e.Size)
                    .HasColumnName("size")
                    .HasDefaultValueSql("0")
                    .HasComment("The number of bytes used in storing the workbook information.");

                // This column is capped at 32 characters, shorter than the other limited strings.
                // A new row without a value gets 'active' from the database.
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

                // Two relationships reach the user entity, so each names its own collection.
                // Without that pairing EF could not tell WorkbookModifiedByUsers from
                // WorkbookOwners. Deleting a user sets ModifiedByUserId to null on workbooks EF
                // tracks, and a schema generated from this model does the same through the
                // constraint, so this key must accept null.
                entity.HasOne(d => d.ModifiedByUser)
                    .WithMany(p => p.WorkbookModifiedByUsers)
                    .HasForeignKey(d => d.ModifiedByUserId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("workbooks_modified_by_user_id_fkey");

                // No OnDelete is set, so EF's convention picks the delete behaviour from whether
                // OwnerId is nullable: cascade when it is required, client-side set-null when it
                // is optional.
                entity.HasOne(d => d.Owner)
                    .WithMany(p => p.WorkbookOwners)
                    .HasForeignKey(d => d.OwnerId)
                    .HasConstraintName("workbooks_owner_id_fkey");

                // Cascade means deleting a project removes its workbooks. Tracked ones are removed
                // through EF, and in a schema generated from this model the rest go through the
                // foreign key.
                entity.HasOne(d => d.Project)
                    .WithMany(p => p.Workbooks)
                    .HasForeignKey(d => d.ProjectId)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("workbooks_project_id_fkey");

                // As with the owner link, delete behaviour for the site falls back to EF's
                // convention. SiteId also leads the unique identifier index and is part of the URL
                // index, tying each workbook to one site.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Workbooks)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("workbooks_site_id_fkey");
            });
        }
    }
}
