/*
 * Maps the Datasource entity onto the PostgreSQL table "datasources" through EF Core's fluent
 * model API. The mapping covers the table name, its unique, plain and filtered indexes, each
 * column's name, type, length, database default and comment, and the foreign keys to the
 * modified-by user, owner, project and site. ConfigureDatasource is one private piece of the
 * partial TableauDbContext and only has an effect when it is called with the ModelBuilder while
 * the model is being built. Default values are SQL expressions that the database evaluates, not C#
 * values, so they only apply to rows the database inserts itself.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Registers the configuration on the builder and returns nothing; all rules below are
        /// applied through one Entity&lt;Datasource&gt; lambda, so reordering the calls inside it
        /// changes nothing in the resulting model.
        /// </summary>
        private void ConfigureDatasource(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Datasource>(entity =>
            {
                // Pins the table name so it does not fall back to EF Core's naming conventions,
                // which would derive it from a DbSet or class name.
                entity.ToTable("datasources");

                // HasComment text is model metadata; EF Core's PostgreSQL provider turns it into
                // COMMENT ON statements when migrations create the schema, and it has no effect on
                // queries.
                entity.HasComment("Records all Published datasources on server.");

                // Site and luid together must be unique, so two rows with the same luid are
                // allowed only if their site ids differ; an insert or update that collides is
                // rejected by the database at SaveChanges. The index name is given explicitly so
                // the model matches the existing index instead of a generated name.
                entity.HasIndex(e => new { e.SiteId, e.Luid }, "datasources_luid_sites_id_unique")
                    .IsUnique();

                entity.HasIndex(e => e.ModifiedByUserId, "index_datasources_on_modified_by_user_id");

                entity.HasIndex(e => e.OwnerId, "index_datasources_on_owner_id");

                entity.HasIndex(e => e.ParentWorkbookId, "index_datasources_on_parent_workbook_id");

                entity.HasIndex(e => e.ProjectId, "index_datasources_on_project_id");

                // Makes repository_url unique within a site across every row, including rows whose
                // parent_workbook_id is set. PostgreSQL treats NULLs as distinct in a unique
                // index, so several rows with a null repository_url in one site do not conflict.
                entity.HasIndex(e => new { e.RepositoryUrl, e.SiteId }, "index_datasources_on_repository_url")
                    .IsUnique();

                // A second, non-unique index on the same columns that covers only rows matching
                // the filter. The filter is raw SQL and names the column parent_workbook_id
                // directly, so renaming that column below also requires editing this string.
                entity.HasIndex(e => new { e.RepositoryUrl, e.SiteId }, "prtl_idx_datasources_on_repository_url_site_id")
                    .HasFilter("(parent_workbook_id IS NULL)");

                // No key is declared in this method; EF Core's convention treats a property named
                // Id as the primary key.
                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for the record.");

                // IsRequired makes the column NOT NULL. Because a default SQL value is also set,
                // EF Core leaves the column out of the INSERT when the property still holds its
                // CLR default. For a string that default is null, so the database then stores
                // ENABLED instead of rejecting the row.
                entity.Property(e => e.AskDataCuratorFeedback)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("ask_data_curator_feedback")
                    .HasDefaultValueSql("'ENABLED'::character varying")
                    .HasComment("Setting to enable/disable Ask Data feedback to curator");

                // Same pattern as the curator feedback column: required, at most 255 characters,
                // default supplied by the database.
                entity.Property(e => e.AskDataIndexing)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("ask_data_indexing")
                    .HasDefaultValueSql("'MANUAL'::character varying")
                    .HasComment("Data source indexing setting for Ask Data");

                // The default differs from ask_data_indexing (AUTOMATIC here, MANUAL there), so a
                // new row that sets neither property ends up with different values in the two
                // columns.
                entity.Property(e => e.AskDataIndexingNew)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("ask_data_indexing_new")
                    .HasDefaultValueSql("'AUTOMATIC'::character varying")
                    .HasComment("Data source indexing setting for Ask Data to use with lenses");

                entity.Property(e => e.AskDataSetting)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("ask_data_setting")
                    .HasDefaultValueSql("'SITE_DEFAULT'::character varying")
                    .HasComment("Setting to enable/disable Ask Data feature");

                entity.Property(e => e.AssetKeyId)
                    .HasColumnName("asset_key_id")
                    .HasComment("SUPPRESS_DOC_OUTPUT");

                // The database supplies an empty text value when the insert omits this column, so
                // freshly inserted rows hold an empty string here rather than null.
                entity.Property(e => e.CertificationNote)
                    .HasColumnName("certification_note")
                    .HasDefaultValueSql("''::text")
                    .HasComment("Explanation for the certification status of this datasource.");

                entity.Property(e => e.CertifierDetails)
                    .HasColumnName("certifier_details")
                    .HasComment("A snapshot of user information that we want to retain even when the user is deleted.");

                entity.Property(e => e.CertifierUserId)
                    .HasColumnName("certifier_user_id")
                    .HasComment("The user id of the user that certified this datasource, or null if it is not certified.");

                // The false default applies only when EF Core omits the column on insert, which
                // happens when the property holds its CLR default value.
                entity.Property(e => e.Connectable)
                    .HasColumnName("connectable")
                    .HasDefaultValueSql("false")
                    .HasComment("If this datasource was published using a release of the software where connecting to datasources through the Data Server was supported (post 7.0).");

                entity.Property(e => e.ContentVersion)
                    .HasColumnName("content_version")
                    .HasComment("$Version number of the datasource. updated on each publish");

                // The column stores no zone or offset, so every writer and reader has to agree on
                // which zone the DateTime values represent.
                entity.Property(e => e.CreatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("created_at")
                    .HasComment("When this record was created.");

                entity.Property(e => e.DataEngineExtracts)
                    .HasColumnName("data_engine_extracts")
                    .HasDefaultValueSql("false")
                    .HasComment("True means the data was supplied in the form of a Seldavex data extract, though the original source of the data may be known to reside elsewhere.");

                // HasMaxLength(50) becomes character varying(50); EF Core does not check the
                // length itself, so a longer value fails in PostgreSQL when changes are saved.
                entity.Property(e => e.DataId)
                    .HasMaxLength(50)
                    .HasColumnName("data_id")
                    .HasComment("Unique ID used to identify the datasource data.");

                entity.Property(e => e.DbClass)
                    .HasColumnName("db_class")
                    .HasComment("The origin of the data. It's often a database, but the concept is a bit more general than that. For example, \"oracle\" and \"db2\" are possibilities, but so are \"excel\" and \"dataengine\" (and many more).");

                entity.Property(e => e.DbName)
                    .HasColumnName("db_name")
                    .HasComment("The name of the database associated with the published datasource. But because data sources are more general than databases, in some instances, this might actually be a file path, or blank.");

                entity.Property(e => e.Description)
                    .HasColumnName("description")
                    .HasComment("A textual description of the datasource.");

                entity.Property(e => e.DocumentVersion)
                    .HasMaxLength(255)
                    .HasColumnName("document_version")
                    .HasComment("The internal version of the .tds file associated with this record.");

                // Defaults to empty text when omitted on insert; this mapping sets only the column
                // name and default and adds no conversion.
                entity.Property(e => e.Embedded)
                    .HasColumnName("embedded")
                    .HasDefaultValueSql("''::text")
                    .HasComment("An encrypted keychain holding any credentials stored with the datasource.");

                entity.Property(e => e.ExtractCreationPending)
                    .HasColumnName("extract_creation_pending")
                    .HasComment("null or 0 - there is not extract creation in progress, 1 - there is an extract creation in progress");

                entity.Property(e => e.ExtractEncryptionState)
                    .HasColumnName("extract_encryption_state")
                    .HasComment("If not null, encryption state of the extracts. null or 0 - unencrypted, 1 - encrypted, 2 - pending encryption, 3 - pending decryption, 5 - pending rekey");

                entity.Property(e => e.ExtractStorageFormat)
                    .HasColumnName("extract_storage_format")
                    .HasComment("How extracts for this data source are stored. NULL means no extracts or old-style extract folder. 0 means no extracts. 1 means old-style extract folder. 2 means new-style individual Hyper and TDE files in file store.");

                // Incremental and full refresh times are kept in separate columns, both without a
                // time zone like the other timestamps here.
                entity.Property(e => e.ExtractsIncrementedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("extracts_incremented_at")
                    .HasComment("Records the time of the last incremental extract refresh.");

                entity.Property(e => e.ExtractsRefreshedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("extracts_refreshed_at")
                    .HasComment("Records the time of the last full extract refresh.");

                entity.Property(e => e.FirstPublishedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("first_published_at")
                    .HasComment("When the first publication of this datasource occurred.");

                entity.Property(e => e.HiddenName)
                    .HasMaxLength(255)
                    .HasColumnName("hidden_name")
                    .HasComment("Auto-generated name for the datasource extracted from the twb/tds file.");

                entity.Property(e => e.IncrementableExtracts)
                    .HasColumnName("incrementable_extracts")
                    .HasDefaultValueSql("false")
                    .HasComment("True or false as to whether incrementable extracts are allowed for the published datasource.");

                entity.Property(e => e.IsCertified)
                    .HasColumnName("is_certified")
                    .HasComment("Whether or not this datasource is certified.");

                entity.Property(e => e.IsHierarchical)
                    .HasColumnName("is_hierarchical")
                    .HasDefaultValueSql("false")
                    .HasComment("Set to true if the source is a hierarchical (cube) database.");

                entity.Property(e => e.LastPublishedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("last_published_at")
                    .HasComment("Time that the user last published this datasource to server. For datasources that were last published before this column existed, the value will be null.");

                // Only the name, default and comment are configured here. The property is not
                // marked as a concurrency token in this method, so this mapping alone does not add
                // lock_version to the WHERE clause of EF Core updates.
                entity.Property(e => e.LockVersion)
                    .HasColumnName("lock_version")
                    .HasDefaultValueSql("0")
                    .HasComment("Used to implement \"optimistic locking\". Don't set this or mess with it, it's all handled automatically.");

                // The default comes from a database function call. When the property is left at
                // its CLR default on insert, EF Core omits the column and the database generates
                // the value. Together with the site/luid unique index, generated values must not
                // repeat within a site.
                entity.Property(e => e.Luid)
                    .HasColumnName("luid")
                    .HasDefaultValueSql("generate_uuid_safer()")
                    .HasComment("Unique identifier.");

                // This column is the foreign key for ModifiedByUser below, whose SetNull delete
                // rule requires it to accept null.
                entity.Property(e => e.ModifiedByUserId)
                    .HasColumnName("modified_by_user_id")
                    .HasComment("The user who last modified and published this datasource to server or saved the datasource during web edit. For datasource that were last published before this column existed, the value will be same as owner_id.");

                entity.Property(e => e.Name)
                    .HasMaxLength(255)
                    .HasColumnName("name")
                    .HasComment("The name of the published datasource.");

                entity.Property(e => e.NlpSetting)
                    .HasColumnName("nlp_setting")
                    .HasDefaultValueSql("'disabled'::text")
                    .HasComment("Setting to enable/disable nlp feature on this datasource");

                entity.Property(e => e.NlpSettingNew)
                    .HasColumnName("nlp_setting_new")
                    .HasDefaultValueSql("'site_default'::text")
                    .HasComment("Setting to specify whether a datasource should have Ask Data enabled, disabled, or set to the site default. The site default value was added in 2019.4. This column is kept in sync with the old nlp_setting column until we can deprecate nlp_setting in 2020.3");

                entity.Property(e => e.OwnerId)
                    .HasColumnName("owner_id")
                    .HasComment("The user ID of the owner/uploader of the datasource.");

                entity.Property(e => e.ParentType)
                    .HasColumnName("parent_type")
                    .HasComment("Indicates the parent_type of the datasource (datarole, workbook, null)");

                // The filtered repository_url index depends on this column: only rows where it is
                // NULL are included in that index.
                entity.Property(e => e.ParentWorkbookId)
                    .HasColumnName("parent_workbook_id")
                    .HasComment("Is set to null for published datasources or else references the workbook id that contains this datasource.");

                entity.Property(e => e.ProjectId)
                    .HasColumnName("project_id")
                    .HasComment("The associated project ID where the datasource was published.");

                entity.Property(e => e.ReducedDataId)
                    .HasMaxLength(50)
                    .HasColumnName("reduced_data_id")
                    .HasComment("Unique ID used to identify the reduced datasource data.");

                entity.Property(e => e.RefreshableExtracts)
                    .HasColumnName("refreshable_extracts")
                    .HasDefaultValueSql("false")
                    .HasComment("True or false as to whether refreshable extracts are avaliable for the published datasource.");

                entity.Property(e => e.RemoteQueryAgentId)
                    .HasColumnName("remote_query_agent_id")
                    .HasComment("If present, the agent to remote queries to.");

                entity.Property(e => e.RepositoryDataId)
                    .HasColumnName("repository_data_id")
                    .HasComment("SUPPRESS_DOC_OUTPUT: A reference to an entry in the repository_data table, which, in turn references the PostgreSQL large object that contains the datasource tdsx contents. deprecated and replced by column data_id");

                entity.Property(e => e.RepositoryExtractDataId)
                    .HasColumnName("repository_extract_data_id")
                    .HasComment("SUPPRESS_DOC_OUTPUT: A reference to an entry in the repository_data table, which, in turn references the PostgreSQL large object that contains the datasource tdsx contents minus any extract data. deprecated and replced by column reduced_data_id");

                // Part of both repository_url indexes. It must be unique per site for every row,
                // and it is also indexed separately for rows without a parent workbook.
                entity.Property(e => e.RepositoryUrl)
                    .HasColumnName("repository_url")
                    .HasComment("Uniquely identifies a datasource. More or less consists of a slightly modified name, but not totally obviously, especially in the presence of non-ASCII characters. Used in URLs meant to access this datasource.");

                // Stored as text with a database default of '1.0', so ordering by this column is
                // textual; for example '10.0' sorts before '9.0'.
                entity.Property(e => e.Revision)
                    .HasMaxLength(255)
                    .HasColumnName("revision")
                    .HasDefaultValueSql("'1.0'::character varying")
                    .HasComment("Increments each time a new version of the datasource is published.");

                entity.Property(e => e.SeparatedDataId)
                    .HasMaxLength(50)
                    .HasColumnName("separated_data_id")
                    .HasComment("Unique ID used to identify the datasource data without the tds file.");

                // Mapped like the other data id columns, at most 50 characters with no default, so
                // it stays null unless it is set explicitly.
                entity.Property(e => e.SeparatedReducedDataId)
                    .HasMaxLength(50)
                    .HasColumnName("separated_reduced_data_id")
                    .HasComment("Unused column, should be removed next deployment");

                // Site id is the leading or trailing column of three indexes and the foreign key
                // for the Site relationship below.
                entity.Property(e => e.SiteId)
                    .HasColumnName("site_id")
                    .HasComment("A foreign key reference to the site with which this datasource is associated.");

                entity.Property(e => e.Size)
                    .HasColumnName("size")
                    .HasDefaultValueSql("0")
                    .HasComment("The size in bytes of the datasource.");

                // HasMaxLength(32) limits the value to 32 characters, and the database fills in
                // 'active' when the insert omits the column.
                entity.Property(e => e.State)
                    .HasMaxLength(32)
                    .HasColumnName("state")
                    .HasDefaultValueSql("'active'::character varying")
                    .HasComment("One of \"active\" or NULL.");

                entity.Property(e => e.TableName)
                    .HasColumnName("table_name")
                    .HasComment("The name of the table associated with the published datasource. But, because data sources are more general than databases, this might, for example, actually refer to an Excel worksheet, or be blank.");

                entity.Property(e => e.TdsLuid)
                    .HasColumnName("tds_luid")
                    .HasComment("Unique ID to reference the tds file in the TDS Service.");

                entity.Property(e => e.UpdatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("updated_at")
                    .HasComment("When this record was last updated.");

                entity.Property(e => e.UsingRemoteQueryAgent)
                    .HasColumnName("using_remote_query_agent")
                    .HasComment("Whether the queries to this data source may be proxied via a remote agent.");

                // Deleting a user sets modified_by_user_id to NULL in the database constraint. EF
                // Core also nulls the key on tracked datasources that reference a deleted user, so
                // those rows survive the deletion.
                entity.HasOne(d => d.ModifiedByUser)
                    .WithMany(p => p.DatasourceModifiedByUsers)
                    .HasForeignKey(d => d.ModifiedByUserId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("datasources_modified_by_user_id_fkey");

                // No delete rule is given, so EF Core's convention decides it from OwnerId's
                // nullability: cascade if the key is required, client-side set-null if it is
                // optional.
                entity.HasOne(d => d.Owner)
                    .WithMany(p => p.DatasourceOwners)
                    .HasForeignKey(d => d.OwnerId)
                    .HasConstraintName("datasources_owner_id_fkey");

                // Deleting a project deletes its datasources. The constraint is created with ON
                // DELETE CASCADE, and EF Core also marks tracked dependents as deleted.
                entity.HasOne(d => d.Project)
                    .WithMany(p => p.Datasources)
                    .HasForeignKey(d => d.ProjectId)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("datasources_project_id_fkey");

                // Like Owner, the delete behaviour comes from convention based on whether SiteId
                // is nullable; the constraint name is fixed so it matches the existing foreign
                // key.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Datasources)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("datasources_site_id_fkey");
            });
        }
    }
}
