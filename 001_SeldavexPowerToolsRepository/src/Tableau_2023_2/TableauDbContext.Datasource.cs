/*
 * Maps the Datasource entity onto the PostgreSQL "datasources" table for EF Core. It sets table
 * and column names, indexes, database-side defaults, column comments and foreign-key
 * relationships. The one method only fills in the ModelBuilder it is given, so it has an effect
 * only while the model is being built. The default expressions use PostgreSQL casts and functions,
 * so the mapping assumes a PostgreSQL provider.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using System;

namespace Seldavex.PowerTools.Repository.Tableau_2023_2
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Everything is set inside one Entity&lt;Datasource&gt; callback. These settings shape the
        /// model EF uses for SQL, change tracking and any schema built from it; they do not alter
        /// tables at run time. Index and constraint names are given explicitly so EF uses the
        /// database's names instead of generating its own.
        /// </summary>
        private void ConfigureDatasource(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Datasource>(entity =>
            {
                // Without this, EF would take the table name from the entity or DbSet, and that
                // name differs in case from the lowercase table.
                entity.ToTable("datasources");

                // HasComment text is model metadata that becomes a COMMENT when a schema is
                // created from this model; it does not affect queries.
                entity.HasComment("Records all Published datasources on server.");

                // The same Luid may repeat across sites but only once per SiteId, so an insert
                // that repeats a (SiteId, Luid) pair fails with a unique violation.
                entity.HasIndex(e => new { e.SiteId, e.Luid }, "datasources_luid_sites_id_unique")
                    .IsUnique();

                // These plain indexes on the lookup and foreign-key columns let filters and joins
                // on them use an index.
                entity.HasIndex(e => e.ModifiedByUserId, "index_datasources_on_modified_by_user_id");

                entity.HasIndex(e => e.OwnerId, "index_datasources_on_owner_id");

                entity.HasIndex(e => e.ParentWorkbookId, "index_datasources_on_parent_workbook_id");

                entity.HasIndex(e => e.ProjectId, "index_datasources_on_project_id");

                // Uniqueness is enforced over every row, embedded or published, except where
                // RepositoryUrl is null, because PostgreSQL treats nulls as distinct in unique
                // indexes. Putting RepositoryUrl first lets this index serve lookups by URL alone.
                entity.HasIndex(e => new { e.RepositoryUrl, e.SiteId }, "index_datasources_on_repository_url")
                    .IsUnique();

                // This partial unique index covers only rows matching the raw SQL filter. The
                // filter names the column, not the property, so it must change if the column is
                // renamed. Example: two rows on site 3 with URL "sales" and null
                // parent_workbook_id both fall under this index; if one row has parent_workbook_id
                // 7, it is outside it.
                entity.HasIndex(e => new { e.RepositoryUrl, e.SiteId }, "prtl_idx_datasources_on_repository_url_site_id")
                    .IsUnique()
                    .HasFilter("(parent_workbook_id IS NULL)");

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for the record.");

                // IsRequired makes the column NOT NULL, and HasMaxLength(255) makes it
                // varchar(255), which is why the default is cast to character varying. When a
                // database default exists, EF leaves a property at its CLR default (null for a
                // string) out of the INSERT. A new row with this left null therefore gets
                // 'ENABLED' instead of breaking NOT NULL. The Ask Data properties below follow the
                // same pattern.
                entity.Property(e => e.AskDataCuratorFeedback)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("ask_data_curator_feedback")
                    .HasDefaultValueSql("'ENABLED'::character varying")
                    .HasComment("Setting to enable/disable Ask Data feedback to curator");

                entity.Property(e => e.AskDataIndexing)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("ask_data_indexing")
                    .HasDefaultValueSql("'MANUAL'::character varying")
                    .HasComment("Data source indexing setting for Ask Data");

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

                // Properties without HasMaxLength map to unbounded text, so their defaults are
                // cast to text. A note left null on insert gets the database default, not null.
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

                // If this is a non-nullable bool, false is its CLR default, so EF omits an
                // explicit false on insert and the database default fills it. The result is the
                // same while that default is false. If the default became true, setting false in
                // code would no longer reach the database.
                entity.Property(e => e.Connectable)
                    .HasColumnName("connectable")
                    .HasDefaultValueSql("false")
                    .HasComment("If this datasource was published using a release of the software where connecting to datasources through the Data Server was supported (post 7.0).");

                entity.Property(e => e.ContentVersion)
                   .HasColumnName("content_version")
                   .HasComment("$Version number of the datasource. updated on each publish");

                // timestamp without time zone stores no offset. Values come back with no zone
                // information, so writers and readers must agree on the zone they use.
                entity.Property(e => e.CreatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("created_at")
                    .HasComment("When this record was created.");

                entity.Property(e => e.DataEngineExtracts)
                    .HasColumnName("data_engine_extracts")
                    .HasDefaultValueSql("false")
                    .HasComment("True means the data was supplied in the form of a Tableau data extract, though the original source of the data may be known to reside elsewhere.");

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

                entity.Property(e => e.Embedded)
                    .HasColumnName("embedded")
                    .HasDefaultValueSql("''::text")
                    .HasComment("An encrypted keychain holding any credentials stored with the datasource.");

                // These numerically coded state columns have no default and no value conversion.
                // The model reads and writes the raw numbers listed in their column comments.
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
                    .HasComment("Records the time of the last incremental extract refresh.");

                entity.Property(e => e.ExtractsRefreshedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("extracts_refreshed_at")
                    .HasComment("Records the time of the last full extract refresh.");

                entity.Property(e => e.FirstPublishedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("first_published_at")
                    .HasComment("When the first publication of this datasource occurred."); ;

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

                // Only a database default is set here. This configuration does not make
                // LockVersion a concurrency token, so it does not, by itself, add the column to
                // UPDATE conditions.
                entity.Property(e => e.LockVersion)
                    .HasColumnName("lock_version")
                    .HasDefaultValueSql("0")
                    .HasComment("Used to implement \"optimistic locking\". Don't set this or mess with it, it's all handled automatically.");

                // The default is a database function. When Luid is still at its CLR default on
                // insert, EF omits it and the database generates the value. The (SiteId, Luid)
                // unique index relies on these values differing within a site.
                entity.Property(e => e.Luid)
                    .HasColumnName("luid")
                    .HasDefaultValueSql("generate_uuid_safer()")
                    .HasComment("Unique identifier.");

                entity.Property(e => e.ModifiedByUserId)
                    .HasColumnName("modified_by_user_id")
                    .HasComment("The user who last modified and published this datasource to server or saved the datasource during web edit. For datasource that were last published before this column existed, the value will be same as owner_id.");

                entity.Property(e => e.Name)
                    .HasMaxLength(255)
                    .HasColumnName("name")
                    .HasComment("The name of the published datasource.");

                // nlp_setting and nlp_setting_new are separate columns with different defaults.
                // This mapping does not link them, so code that needs them to agree must write
                // both.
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

                // A null here puts the row under the filtered unique index on (RepositoryUrl,
                // SiteId); setting a workbook id takes the row out of that index.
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

                entity.Property(e => e.RepositoryUrl)
                    .HasColumnName("repository_url")
                    .HasComment("Uniquely identifies a datasource. More or less consists of a slightly modified name, but not totally obviously, especially in the presence of non-ASCII characters. Used in URLs meant to access this datasource.");

                entity.Property(e => e.Revision)
                    .HasMaxLength(255)
                    .HasColumnName("revision")
                    .HasDefaultValueSql("'1.0'::character varying")
                    .HasComment("Increments each time a new version of the datasource is published.");

                entity.Property(e => e.SeparatedDataId)
                    .HasMaxLength(50)
                    .HasColumnName("separated_data_id")
                    .HasComment("Unique ID used to identify the datasource data without the tds file.");

                entity.Property(e => e.SeparatedReducedDataId)
                    .HasMaxLength(50)
                    .HasColumnName("separated_reduced_data_id")
                    .HasComment("Unused column, should be removed next deployment");

                entity.Property(e => e.SiteId)
                    .HasColumnName("site_id")
                    .HasComment("A foreign key reference to the site with which this datasource is associated.");

                entity.Property(e => e.Size)
                    .HasColumnName("size")
                    .HasDefaultValueSql("0")
                    .HasComment("The size in bytes of the datasource.");

                // A State left null on insert is omitted by EF, so the row gets 'active'. A null
                // can only be stored by a later update that sets it.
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

                // DeleteBehavior.SetNull makes EF null out ModifiedByUserId on tracked datasources
                // when their user is deleted. A schema built from this model gets ON DELETE SET
                // NULL, which requires this key to accept null.
                entity.HasOne(d => d.ModifiedByUser)
                    .WithMany(p => p.DatasourceModifiedByUsers)
                    .HasForeignKey(d => d.ModifiedByUserId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("datasources_modified_by_user_id_fkey");

                // No OnDelete is given for the owner or site link, so EF picks the behavior by
                // convention: cascade if the foreign key is required, client set-null if it is
                // optional. DatasourceOwners and DatasourceModifiedByUsers are separate
                // collections on the user, which keeps the two user foreign keys from being merged
                // into one relationship.
                entity.HasOne(d => d.Owner)
                    .WithMany(p => p.DatasourceOwners)
                    .HasForeignKey(d => d.OwnerId)
                    .HasConstraintName("datasources_owner_id_fkey");

                // SiteId leads the (SiteId, Luid) unique index and is the second column of both
                // repository URL indexes, so every per-site uniqueness rule depends on this key.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Datasources)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("datasources_site_id_fkey");
            });
        }
    }
}
