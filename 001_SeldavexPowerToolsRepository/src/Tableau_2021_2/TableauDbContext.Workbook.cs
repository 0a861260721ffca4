/*
 * Maps the Workbook entity onto the PostgreSQL "workbooks" table for this context's EF Core model.
 * A single Entity<Workbook> block sets the table name and comment, the named indexes (two of them
 * unique and composite), each property's column name, type, length and database default, and four
 * relationships to users, project and site. ConfigureWorkbook only takes effect if it is called on
 * the context's ModelBuilder while the model is being built, before the model is finalized.
 */
#pragma warning disable 1591

using System;
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2021_2
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Private, so it can only run from within TableauDbContext. Everything it configures is
        /// applied to the ModelBuilder it receives.
        /// </summary>
        private void ConfigureWorkbook(ModelBuilder modelBuilder)
        {
            // Every Workbook setting lives in this one lambda. Splitting it across several
            // Entity<Workbook> calls would still configure the same entity type.
            modelBuilder.Entity<Workbook>(entity =>
            {
                // Columns are given explicitly with HasColumnName below. Without those calls, EF's
                // default naming would look for Pascal-case columns that this table does not have.
                entity.ToTable("workbooks");

                // Stored as the table's comment in the model and migrations. It has no effect on
                // queries.
                entity.HasComment("Each record represents a workbook that exists on the server.");

                // Index names are given explicitly so the model matches the names already in the
                // database. Renaming one here would make a generated migration drop and recreate
                // that index.
                entity.HasIndex(e => e.ModifiedByUserId, "index_workbooks_on_modified_by_user_id");

                entity.HasIndex(e => e.OwnerId, "index_workbooks_on_owner_id");

                entity.HasIndex(e => e.ProjectId, "index_workbooks_on_project_id");

                // The uniqueness covers the pair, not the URL alone. For example, RepositoryUrl
                // "Sales" may exist once on site 1 and once on site 2, but a second "Sales" on
                // site 1 violates this index.
                entity.HasIndex(e => new { e.RepositoryUrl, e.SiteId }, "index_workbooks_on_repository_url")
                    .IsUnique();

                // A plain single-column index on SiteId, separate from the two composite indexes.
                entity.HasIndex(e => e.SiteId, "index_workbooks_on_site_id");

                entity.HasIndex(e => e.UpdatedAt, "index_workbooks_updated_at");

                // Luid is unique only within a site, through this pair, not across the whole
                // table.
                entity.HasIndex(e => new { e.SiteId, e.Luid }, "workbooks_luid_sites_id_unique")
                    .IsUnique();

                // A non-nullable int named Id, so EF's naming convention picks it up as the
                // primary key.
                entity.Property<int>(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("The primary key for the record.");

                entity.Property<int?>(e => e.AssetKeyId)
                   .HasColumnName("asset_key_id")
                   .HasComment("The asset encryption key used to encrypt the keychain in the embedded column.");

                // Declaring a max length maps the column to character varying(255). Longer values
                // are rejected by the database, not truncated by EF.
                entity.Property<string>(e => e.Checksum)
                    .HasColumnName("checksum")
                    .HasMaxLength(255)
                    .HasComment("SUPPRESS_DOC_OUTPUT: A checksum for the twbx. This checksum can be used to enforce the restriction that only the newest version of a workbook can be opened by the desktop. But devserver only has NULLs, so maybe it is Public only?");

                entity.Property<int?>(e => e.ContentVersion)
                    .HasColumnName("content_version")
                    .HasComment("Version number of the workbook. updated on each publish");

                // Stored without an offset, so a value read back carries no time-zone information.
                // Writers and readers must agree on the zone they use.
                entity.Property<DateTime?>(e => e.CreatedAt)
                    .HasColumnName("created_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("The time at which this record was created.");

                // Non-nullable with no database default, so every insert writes the CLR value,
                // which is false unless set.
                entity.Property<bool>(e => e.DataEngineExtracts)
                    .HasColumnName("data_engine_extracts")
                    .HasComment("Indicates if this workbook has associated data engine extracts.");

                // Limited to 50 characters, like ReducedDataId. Both are kept as strings rather
                // than numbers.
                entity.Property<string>(e => e.DataId)
                    .HasColumnName("data_id")
                    .HasMaxLength(50)
                    .HasComment("Unique ID used to identify the workbook data.");

                entity.Property<int?>(e => e.DefaultViewIndex)
                    .HasColumnName("default_view_index")
                    .HasComment("Indicates which view will be shown by default.");

                entity.Property<string>(e => e.Description)
                    .HasColumnName("description")
                    .HasComment("SUPPRESS_DOC_OUTPUT: Description of workbook, but possibly not used.");

                entity.Property<bool>(e => e.DisplayTabs)
                    .HasColumnName("display_tabs")
                    .HasComment("If true, then the sheets of the workbook are displayed on tabs.");

                entity.Property<string>(e => e.DocumentVersion)
                    .HasColumnName("document_version")
                    .HasMaxLength(255)
                    .HasComment("A string that indicates the version of the document description that was used when saving this workbook.");

                // This default is used only when EF leaves the column out of an insert, which
                // happens when the property holds its CLR default (null). For example, a new
                // Workbook with Embedded unset is inserted with an empty string.
                entity.Property<string>(e => e.Embedded)
                    .HasColumnName("embedded")
                    .HasDefaultValueSql("''::text")
                    .HasComment("An encrypted keychain holding any credentials stored with the workbook.");

                // A raw short with no enum conversion, so callers compare numbers directly. A
                // check for "nothing in progress" has to accept both null and 0.
                entity.Property<short?>(e => e.ExtractCreationPending)
                    .HasColumnName("extract_creation_pending")
                    .HasComment("null or 0 - there is not extract creation in progress, 1 - there is an extract creation in progress");

                // The codes are stored as plain numbers. Null and 0 mean the same state, so tests
                // for "unencrypted" must treat both alike.
                entity.Property<short?>(e => e.ExtractEncryptionState)
                    .HasColumnName("extract_encryption_state")
                    .HasComment("If not null, encryption state of the extracts. null or 0 - unencrypted, 1 - encrypted, 2 - pending encryption, 3 - pending decryption, 5 - pending rekey");

                // Null is ambiguous here: it covers both "no extracts" and the old-style folder.
                // Only 0 and 1 separate those two cases.
                entity.Property<short?>(e => e.ExtractStorageFormat)
                    .HasColumnName("extract_storage_format")
                    .HasComment("How extracts for this data source are stored. NULL means no extracts or old-style extract folder. 0 means no extracts. 1 means old-style extract folder. 2 means new-style individual Hyper and TDE files in file store.");

                // Like the other DateTime? columns, this one is nullable and uses timestamp
                // without time zone.
                entity.Property<DateTime?>(e => e.ExtractsIncrementedAt)
                    .HasColumnName("extracts_incremented_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("The time of the last incremental extract refresh for extracts in this workbook.");

                entity.Property<DateTime?>(e => e.ExtractsRefreshedAt)
                    .HasColumnName("extracts_refreshed_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("The time at which the last extract refresh occurred.");

                entity.Property<DateTime?>(e => e.FirstPublishedAt)
                    .HasColumnName("first_published_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("Records the timestamp for the first time this view was published. This value will not change is the workbook containing this view is later republished.");

                entity.Property<bool>(e => e.IncrementableExtracts)
                    .HasColumnName("incrementable_extracts")
                    .HasComment("Indicates if it is possible to perform an incrementable extract refresh for this workbook.");

                // Non-nullable, so a row is either deleted or not. This mapping adds no query
                // filter on it, so reads through this entity include rows where it is true unless
                // the caller filters them out.
                entity.Property<bool>(e => e.IsDeleted)
                    .HasColumnName("is_deleted")
                    .HasComment("When is_deleted is true then workbook is deleted, no active job or user request can see it. It is considered to reside in Recycle Bin until either restored or permanently deleted.");

                // Null and false both mean "not private". A filter such as IsPrivate != true
                // therefore selects both.
                entity.Property<bool?>(e => e.IsPrivate)
                    .HasColumnName("is_private")
                    .HasComment("null or false - this is not a private workbook, true - this is a private workbook");

                entity.Property<DateTime?>(e => e.LastPublishedAt)
                    .HasColumnName("last_published_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("Time that the user last published this workbook to server or saved the workbook during web edit. For workbooks that were last published before this column existed, the value will be null.");

                // Only the database default of 0 is set here. This mapping does not mark the
                // column as a concurrency token, so EF writes whatever value the entity holds,
                // like any other column.
                entity.Property<int?>(e => e.LockVersion)
                    .HasColumnName("lock_version")
                    .HasDefaultValueSql("0")
                    .HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.");

                // When Luid holds its CLR default, EF leaves it out of the insert and the database
                // function supplies the value. A value set explicitly is sent unchanged.
                entity.Property<Guid>(e => e.Luid)
                    .HasColumnName("luid")
                    .HasDefaultValueSql("generate_uuid_safer()")
                    .HasComment("An immutable identifier for the record.");

                // Nullable, so the SetNull delete rule below can clear it.
                entity.Property<int?>(e => e.ModifiedByUserId)
                    .HasColumnName("modified_by_user_id")
                    .HasComment("The user who last modified and published this workbook to server or saved the workbook during web edit. For workbooks that were last published before this column existed, the value will be same as owner_id.");

                entity.Property<string>(e => e.Name)
                    .HasColumnName("name")
                    .HasMaxLength(255)
                    .HasComment("The name of the workbook.");

                // Non-nullable, which makes the Owner relationship below required.
                entity.Property<int>(e => e.OwnerId)
                    .HasColumnName("owner_id")
                    .HasComment("A foreign key reference to the user that owns this workbook.");

                // Configured here as a plain column only. No relationship is mapped to another
                // workbook, so EF neither navigates nor enforces it.
                entity.Property<int?>(e => e.ParentWorkbookId)
                    .HasColumnName("parent_workbook_id")
                    .HasComment("null - there is no parenet workbook; if not null, it stores the id of the original workbook from which this private workbook is derived");

                entity.Property<string>(e => e.PrimaryContentUrl)
                    .HasColumnName("primary_content_url")
                    .HasMaxLength(255)
                    .HasComment("SUPPRESS_DOC_OUTPUT: Not used?");

                // Nullable, yet the Project relationship below deletes on cascade rather than
                // setting this to null.
                entity.Property<int?>(e => e.ProjectId)
                    .HasColumnName("project_id")
                    .HasComment("A foreign key reference to the project in which this workbook exists.");

                entity.Property<bool>(e => e.PublishedAllSheets)
                    .HasColumnName("published_all_sheets")
                    .HasComment("True if user previously published all sheets in the workbook, false if they chose to not publish a sheet");

                entity.Property<string>(e => e.ReducedDataId)
                    .HasColumnName("reduced_data_id")
                    .HasMaxLength(50)
                    .HasComment("Unique ID used to identify the reduced workbook data.");

                entity.Property<bool>(e => e.RefreshableExtracts)
                    .HasColumnName("refreshable_extracts")
                    .HasComment("Whether the extracts in the workbook can be refreshed.");

                // Only the raw id is mapped, with no relationship to another entity. The same
                // holds for RepositoryExtractDataId.
                entity.Property<long?>(e => e.RepositoryDataId)
                    .HasColumnName("repository_data_id")
                    .HasComment("SUPPRESS_DOC_OUTPUT: A reference to an entry in the repository_data table, which, in turn references the PostgreSQL large object that contains the workbook tbwx contents. deprecated and replced by column data_id");

                entity.Property<long?>(e => e.RepositoryExtractDataId)
                    .HasColumnName("repository_extract_data_id")
                    .HasComment("SUPPRESS_DOC_OUTPUT: A reference to an entry in the repository_data table, which, in turn references the PostgreSQL large object that contains the workbook tbwx contents minus any extract data. deprecated and replced by column reduced_data_id");

                // With no max length it maps to an unbounded text column. It is also the first key
                // column of the unique (RepositoryUrl, SiteId) index.
                entity.Property<string>(e => e.RepositoryUrl)
                    .HasColumnName("repository_url")
                    .HasComment("A unique name for the workbook, derived from the ASCII characters in the name, which can be used in URLs to refer to this workbook.");

                // Required, but an insert with Revision left null omits the column, and the
                // database stores '1.0'. It is a string, so nothing in this mapping performs the
                // 0.1 increments.
                entity.Property<string>(e => e.Revision)
                    .IsRequired()
                    .HasColumnName("revision")
                    .HasDefaultValueSql("'1.0'::character varying")
                    .HasMaxLength(255)
                    .HasComment("Starts with 1.0 and increments by 0.1 with each republication.");

                entity.Property<string>(e => e.ShareDescription)
                    .HasColumnName("share_description")
                    .HasMaxLength(255)
                    .HasComment("SUPPRESS_DOC_OUTPUT");

                // The CLR type is nullable while the column is NOT NULL. Null on insert lets the
                // default true apply, but an update that writes null is rejected by the database.
                entity.Property<bool?>(e => e.ShowToolbar)
                    .IsRequired()
                    .HasColumnName("show_toolbar")
                    .HasDefaultValueSql("true")
                    .HasComment("SUPPRESS_DOC_OUTPUT: Always seems to be true.  Is it used at all?  Maybe Public?");

                // Non-nullable, which makes the Site relationship required.
                entity.Property<int>(e => e.SiteId)
                    .HasColumnName("site_id")
                    .HasComment("The site to which the workbook was published.");

                // Leaving Size null on insert stores 0 through the default.
                entity.Property<long?>(e => e.Size)
                    .HasColumnName("size")
                    .HasDefaultValueSql("0")
                    .HasComment("The number of bytes used in storing the workbook information.");

                // Defaults to 'active' when left null on insert. Values longer than 32 characters
                // are rejected.
                entity.Property<string>(e => e.State)
                    .HasColumnName("state")
                    .HasDefaultValueSql("'active'::character varying")
                    .HasMaxLength(32)
                    .HasComment("SUPPRESS_DOC_OUTPUT: DocMe");

                // A plain nullable int. No relationship to a user is configured for it here.
                entity.Property<int?>(e => e.ThumbUser)
                    .HasColumnName("thumb_user")
                    .HasComment("The user to be used when generating the thumbnail image. Null unless specified.");

                entity.Property<DateTime?>(e => e.UpdatedAt)
                    .HasColumnName("updated_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("The last time any changes were made to this record.");

                entity.Property<string>(e => e.Version)
                    .HasColumnName("version")
                    .HasMaxLength(255)
                    .HasComment("SUPPRESS_DOC_OUTPUT: Looks like this isn't getting used.");

                // A stored value. Nothing in this mapping recomputes it from the views.
                entity.Property<int?>(e => e.ViewCount)
                    .HasColumnName("view_count")
                    .HasComment("Keeps count of the number of views that are associated with this workbook.");

                // Deleting a user sets ModifiedByUserId to null on tracked workbooks instead of
                // deleting them.
                entity.HasOne(d => d.ModifiedByUser)
                    .WithMany(p => p.WorkbookModifiedByUsers)
                    .HasForeignKey(d => d.ModifiedByUserId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("workbooks_modified_by_user_id_fkey");

                // OwnerId is non-nullable and no OnDelete is given, so EF uses its default for
                // required relationships, cascade. Deleting a tracked owner also deletes that
                // owner's tracked workbooks.
                entity.HasOne(d => d.Owner)
                    .WithMany(p => p.WorkbookOwners)
                    .HasForeignKey(d => d.OwnerId)
                    .HasConstraintName("workbooks_owner_id_fkey");

                // Cascade is explicit here. Deleting a tracked project deletes its workbooks
                // instead of clearing ProjectId, even though ProjectId is nullable.
                entity.HasOne(d => d.Project)
                    .WithMany(p => p.Workbooks)
                    .HasForeignKey(d => d.ProjectId)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("workbooks_project_id_fkey");

                // Required through the non-nullable SiteId, with EF's default cascade for required
                // relationships.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Workbooks)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("workbooks_site_id_fkey");
            });
        }
    }
}
