/*
 * Maps the Datasource entity onto the "datasources" table through Entity Framework Core's fluent
 * API. It sets the table name and comment, then seven named indexes, then each column's name,
 * length, database default and comment, and finally four foreign-key relationships to users, a
 * project and a site. ConfigureDatasource only records settings on the ModelBuilder it receives;
 * nothing here runs a query. EF uses the resulting model to translate LINQ and to generate schema,
 * so a column or index name that does not match the live database fails only at runtime. The
 * default expressions use PostgreSQL cast syntax, so they assume a PostgreSQL provider.
 */
using Microsoft.EntityFrameworkCore;
using System;

namespace Seldavex.PowerTools.Repository.Tableau_2022_2
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Adds everything to the builder passed in, so it has effect only while the context's
        /// model is being built; a call after the model is finalized cannot change the mapping.
        /// </summary>
        private void ConfigureDatasource(ModelBuilder modelBuilder)
        {
            // Every setting below is scoped to the Datasource type through this single lambda, so
            // entity always refers to that type's builder.
            modelBuilder.Entity<Datasource>(entity =>
            {
                // Without ToTable, EF would derive the table name by convention, which need not
                // match the existing lowercase plural table.
                entity.ToTable("datasources");

                // Table and column comments are schema metadata only; they appear in generated DDL
                // but never change query results.
                entity.HasComment("Records all Published datasources on server.");

                // Composite unique index with SiteId first, so a luid may occur at most once per
                // site; a second row with the same (site, luid) pair is rejected by the database
                // and surfaces as an update exception on SaveChanges.
                entity.HasIndex(e => new { e.SiteId, e.Luid }, "datasources_luid_sites_id_unique")
                    .IsUnique();

                // Plain, non-unique indexes on the foreign-key columns, named explicitly so EF's
                // model matches the index names already in the database rather than generating its
                // own.
                entity.HasIndex(e => e.ModifiedByUserId, "index_datasources_on_modified_by_user_id");

                entity.HasIndex(e => e.OwnerId, "index_datasources_on_owner_id");

                entity.HasIndex(e => e.ParentWorkbookId, "index_datasources_on_parent_workbook_id");

                entity.HasIndex(e => e.ProjectId, "index_datasources_on_project_id");

                // Unique over (RepositoryUrl, SiteId): the url "sales" may exist once on site 1
                // and once on site 2, but a second "sales" row on site 1 is rejected.
                entity.HasIndex(e => new { e.RepositoryUrl, e.SiteId }, "index_datasources_on_repository_url")
                    .IsUnique();

                entity.HasIndex(e => e.SiteId, "index_datasources_on_site_id");

                // Same two columns as the unique index above, but non-unique and restricted by a
                // raw SQL filter to rows whose parent_workbook_id is null; the filter names the
                // database column, so renaming that column means editing this string too.
                entity.HasIndex(e => new { e.RepositoryUrl, e.SiteId }, "prtl_idx_datasources_on_repository_url_site_id")
                    .HasFilter("(parent_workbook_id IS NULL)");

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for the record.");

                // IsRequired makes the column NOT NULL. When the property holds its CLR default
                // (null for a string), EF leaves it out of the INSERT and the database fills in
                // the default, so a new row with no value set gets 'ENABLED'.
                entity.Property(e => e.AskDataCuratorFeedback)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("ask_data_curator_feedback")
                    .HasDefaultValueSql("'ENABLED'::character varying")
                    .HasComment("Setting to enable/disable Ask Data feedback to curator");

                // Same pattern as above: a NOT NULL varchar(255) whose omitted value becomes
                // 'MANUAL'. A string longer than 255 characters is refused by the database, not by
                // EF.
                entity.Property(e => e.AskDataIndexing)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("ask_data_indexing")
                    .HasDefaultValueSql("'MANUAL'::character varying")
                    .HasComment("Data source indexing setting for Ask Data");

                // Separate from ask_data_indexing, with a different default ('AUTOMATIC'), so the
                // two columns start out with different values on a new row.
                entity.Property(e => e.AskDataIndexingNew)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("ask_data_indexing_new")
                    .HasDefaultValueSql("'AUTOMATIC'::character varying")
                    .HasComment("Data source indexing setting for Ask Data to use with lenses");

                // Required like the three settings above; an omitted value is stored as
                // 'SITE_DEFAULT'.
                entity.Property(e => e.AskDataSetting)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("ask_data_setting")
                    .HasDefaultValueSql("'SITE_DEFAULT'::character varying")
                    .HasComment("Setting to enable/disable Ask Data feature");

                entity.Property(e => e.AssetKeyId)
                    .HasColumnName("asset_key_id")
                    .HasComment("SUPPRESS_DOC_OUTPUT");

                // The database default is supplied only when EF omits the column on insert; an
                // explicit value sent by EF replaces it.
                entity.Property(e => e.CertificationNote)
                    .HasColumnName("certification_note")
                    .HasDefaultValueSql("''::text")
                    .HasComment("Explanation for the certification status of this datasource.");

                entity.Property(e => e.CertifierDetails)
                    .HasColumnName("certifier_details")
                    .HasComment("A snapshot of user information that we want to retain even when the user is deleted.");

                // Nullable link to a user by id, but no relationship is configured for it in this
                // mapping, so EF adds no navigation or delete behavior for it.
                entity.Property(e => e.CertifierUserId)
                    .HasColumnName("certifier_user_id")
                    .HasComment("The user id of the user that certified this datasource, or null if it is not certified.");

                entity.Property(e => e.Connectable)
                    .HasColumnName("connectable")
                    .HasDefaultValueSql("false")
                    .HasComment("If this datasource was published using a release of the software where connecting to datasources through the Data Server was supported (post 7.0).");

                entity.Property(e => e.ContentVersion)
                    .HasColumnName("content_version")
                    .HasComment("$Version number of the datasource. updated on each publish");

                // Stored without an offset, so the value is saved exactly as given and readers
                // must agree on which clock it uses; the same holds for the other timestamp
                // columns.
                entity.Property(e => e.CreatedAt)
                    .HasColumnName("created_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("When this record was created.");

                entity.Property(e => e.DataEngineExtracts)
                    .HasColumnName("data_engine_extracts")
                    .HasDefaultValueSql("false")
                    .HasComment("True means the data was supplied in the form of a Tableau data extract, though the original source of the data may be known to reside elsewhere.");

                // Max length 50 here versus 255 on several other string columns; values longer
                // than that are refused by the database on save.
                entity.Property(e => e.DataId)
                    .HasColumnName("data_id")
                    .HasMaxLength(50)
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
                    .HasColumnName("document_version")
                    .HasMaxLength(255)
                    .HasComment("The internal version of the .tds file associated with this record.");

                entity.Property(e => e.Embedded)
                    .HasColumnName("embedded")
                    .HasDefaultValueSql("''::text")
                    .HasComment("An encrypted keychain holding any credentials stored with the datasource.");

                // The numeric codes listed in the comment are not enforced by this mapping; any
                // value the column type accepts is stored.
                entity.Property(e => e.ExtractCreationPending)
                    .HasColumnName("extract_creation_pending")
                    .HasComment("null or 0 - there is not extract creation in progress, 1 - there is an extract creation in progress");

                // As with extract_creation_pending, the listed states are documentation only; code
                // that branches on them must also handle null, which is described as meaning
                // unencrypted.
                entity.Property(e => e.ExtractEncryptionState)
                    .HasColumnName("extract_encryption_state")
                    .HasComment("If not null, encryption state of the extracts. null or 0 - unencrypted, 1 - encrypted, 2 - pending encryption, 3 - pending decryption, 5 - pending rekey");

                // Null and 1 are both described as old-style folders, so a check for old-style
                // storage has to test for both values.
                entity.Property(e => e.ExtractStorageFormat)
                    .HasColumnName("extract_storage_format")
                    .HasComment("How extracts for this data source are stored. NULL means no extracts or old-style extract folder. 0 means no extracts. 1 means old-style extract folder. 2 means new-style individual Hyper and TDE files in file store.");

                entity.Property(e => e.ExtractsIncrementedAt)
                    .HasColumnName("extracts_incremented_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("Records the time of the last incremental extract refresh.");

                entity.Property(e => e.ExtractsRefreshedAt)
                    .HasColumnName("extracts_refreshed_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("Records the time of the last full extract refresh.");

                entity.Property(e => e.FirstPublishedAt)
                    .HasColumnName("first_published_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("When the first publication of this datasource occurred.");

                entity.Property(e => e.HiddenName)
                    .HasColumnName("hidden_name")
                    .HasMaxLength(255)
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
                    .HasColumnName("last_published_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("Time that the user last published this datasource to server. For datasources that were last published before this column existed, the value will be null.");

                // The database supplies 0 when EF omits the value on insert.
                entity.Property(e => e.LockVersion)
                    .HasColumnName("lock_version")
                    .HasDefaultValueSql("0")
                    .HasComment("Used to implement \"optimistic locking\". Don't set this or mess with it, it's all handled automatically.");

                // When EF omits the luid on insert, the database computes it with the
                // generate_uuid_safer() function; it then takes part in the unique (SiteId, Luid)
                // index declared above.
                entity.Property(e => e.Luid)
                    .HasColumnName("luid")
                    .HasDefaultValueSql("generate_uuid_safer()")
                    .HasComment("Unique identifier.");

                // Paired with the SetNull relationship below: when the referenced user is deleted,
                // this id becomes null.
                entity.Property(e => e.ModifiedByUserId)
                    .HasColumnName("modified_by_user_id")
                    .HasComment("The user who last modified and published this datasource to server or saved the datasource during web edit. For datasource that were last published before this column existed, the value will be same as owner_id.");

                entity.Property(e => e.Name)
                    .HasMaxLength(255)
                    .HasColumnName("name")
                    .HasComment("The name of the published datasource.");

                // Two setting columns with different defaults ('disabled' here, 'site_default' on
                // nlp_setting_new); this mapping does nothing to keep them in step, so any syncing
                // has to happen outside it.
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

                // The filtered index above selects rows where this column is null, so only rows
                // without a parent workbook fall under it.
                entity.Property(e => e.ParentWorkbookId)
                    .HasColumnName("parent_workbook_id")
                    .HasComment("Is set to null for published datasources or else references the workbook id that contains this datasource.");

                entity.Property(e => e.ProjectId)
                    .HasColumnName("project_id")
                    .HasComment("The associated project ID where the datasource was published.");

                entity.Property(e => e.ReducedDataId)
                    .HasColumnName("reduced_data_id")
                    .HasMaxLength(50)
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

                // Part of two indexes above: the unique per-site index and the filtered one, which
                // names the same column order.
                entity.Property(e => e.RepositoryUrl)
                    .HasColumnName("repository_url")
                    .HasComment("Uniquely identifies a datasource. More or less consists of a slightly modified name, but not totally obviously, especially in the presence of non-ASCII characters. Used in URLs meant to access this datasource.");

                // Stored as a string with a '1.0' default, so revisions compare as text, not
                // numbers.
                entity.Property(e => e.Revision)
                    .HasColumnName("revision")
                    .HasMaxLength(255)
                    .HasDefaultValueSql("'1.0'::character varying")
                    .HasComment("Increments each time a new version of the datasource is published.");

                entity.Property(e => e.SeparatedDataId)
                    .HasColumnName("separated_data_id")
                    .HasMaxLength(50)
                    .HasComment("Unique ID used to identify the datasource data without the tds file.");

                entity.Property(e => e.SeparatedReducedDataId)
                    .HasColumnName("separated_reduced_data_id")
                    .HasMaxLength(50)
                    .HasComment("Unused column, should be removed next deployment");

                entity.Property(e => e.SiteId)
                    .HasColumnName("site_id")
                    .HasComment("A foreign key reference to the site with which this datasource is associated.");

                // An omitted size is stored as 0 by the database.
                entity.Property(e => e.Size)
                    .HasColumnName("size")
                    .HasDefaultValueSql("0")
                    .HasComment("The size in bytes of the datasource.");

                // At most 32 characters, with 'active' filled in by the database when the value is
                // omitted on insert.
                entity.Property(e => e.State)
                    .HasColumnName("state")
                    .HasMaxLength(32)
                    .HasDefaultValueSql("'active'::character varying")
                    .HasComment("One of \"active\" or NULL.");

                entity.Property(e => e.TableName)
                    .HasColumnName("table_name")
                    .HasComment("The name of the table associated with the published datasource. But, because data sources are more general than databases, this might, for example, actually refer to an Excel worksheet, or be blank.");

                entity.Property(e => e.TdsLuid)
                    .HasColumnName("tds_luid")
                    .HasComment("Unique ID to reference the tds file in the TDS Service.");

                entity.Property(e => e.UpdatedAt)
                    .HasColumnName("updated_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("When this record was last updated.");

                entity.Property(e => e.UsingRemoteQueryAgent)
                    .HasColumnName("using_remote_query_agent")
                    .HasComment("Whether the queries to this data source may be proxied via a remote agent.");

                // With SetNull, deleting a tracked user makes EF set ModifiedByUserId to null on
                // its loaded datasources instead of deleting them; the constraint name must match
                // the database's existing foreign key.
                entity.HasOne(d => d.ModifiedByUser)
                    .WithMany(p => p.DatasourceModifiedByUsers)
                    .HasForeignKey(d => d.ModifiedByUserId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("datasources_modified_by_user_id_fkey");

                // No OnDelete is given, so EF's default applies: cascade if OwnerId is required,
                // client-side null-setting if it is nullable.
                entity.HasOne(d => d.Owner)
                    .WithMany(p => p.DatasourceOwners)
                    .HasForeignKey(d => d.OwnerId)
                    .HasConstraintName("datasources_owner_id_fkey");

                // Cascade: deleting a project makes EF delete its tracked datasources, and a
                // schema generated from this model deletes the rows through the foreign key.
                entity.HasOne(d => d.Project)
                    .WithMany(p => p.Datasources)
                    .HasForeignKey(d => d.ProjectId)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("datasources_project_id_fkey");

                // No OnDelete, so the delete behavior follows EF's default for the nullability of
                // SiteId; this column also leads or joins four of the indexes declared above.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Datasources)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("datasources_site_id_fkey");
            });
        }
    }
}
