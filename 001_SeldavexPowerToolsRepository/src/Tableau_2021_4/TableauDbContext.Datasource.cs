/*
 * Maps the Datasource entity onto the "datasources" table through the EF Core fluent API, using
 * PostgreSQL-style default expressions such as "'ENABLED'::character varying". ConfigureDatasource
 * takes the shared ModelBuilder and, inside one Entity<Datasource> callback, sets the table name
 * and comment, then the indexes, then each column's name, type, length, default and comment, and
 * last the four relationships to users, project and site. The method returns nothing; every
 * setting builds up on the ModelBuilder it is given. It only has an effect while the context's
 * model is being built, because EF Core finalizes and caches the model after that step.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

namespace Seldavex.PowerTools.Repository.Tableau_2021_4
{

    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Private member of the partial context, so it can only be called from inside
        /// TableauDbContext. It needs the same ModelBuilder instance that builds the context's
        /// model, because the settings made here exist only on that builder.
        /// </summary>
        private void ConfigureDatasource(ModelBuilder modelBuilder)
        {
            // Everything inside this callback configures the one Datasource entity type. A later
            // Entity<Datasource> call on the same builder would add to these settings rather than
            // replace them.
            modelBuilder.Entity<Datasource>(entity =>
            {
                // Sets the table name explicitly. Without this, EF Core would name the table after
                // the DbSet property or the class by convention, and queries would not reach the
                // existing "datasources" table.
                entity.ToTable("datasources");

                // Table and column comments only affect schema creation or migrations, where they
                // become database comments. They do not change how rows are queried or saved.
                entity.HasComment("Records all Published datasources on server.");

                // The unique constraint covers the pair, so a luid only has to be unique within
                // one site. For example, (site 1, L) and (site 2, L) can both exist, but inserting
                // a second (site 1, L) fails in the database when changes are saved.
                entity.HasIndex(e => new { e.SiteId, e.Luid }, "datasources_luid_sites_id_unique")
                    .IsUnique();

                // Index names are given explicitly so the model matches the existing database
                // names instead of EF Core's generated ones. This index and the next two are
                // non-unique and sit on foreign key columns used by the relationships below.
                entity.HasIndex(e => e.ModifiedByUserId, "index_datasources_on_modified_by_user_id");

                entity.HasIndex(e => e.OwnerId, "index_datasources_on_owner_id");

                entity.HasIndex(e => e.ParentWorkbookId, "index_datasources_on_parent_workbook_id");

                entity.HasIndex(e => e.ProjectId, "index_datasources_on_project_id");

                // The name mentions only repository_url, but the unique rule covers both columns:
                // one repository URL per site. The same URL can appear once on each site, and
                // column order puts repository_url first in the index.
                entity.HasIndex(e => new { e.RepositoryUrl, e.SiteId }, "index_datasources_on_repository_url")
                    .IsUnique();

                entity.HasIndex(e => e.SiteId, "index_datasources_on_site_id");

                entity.HasIndex(e => e.UpdatedAt, "index_datasources_updated_at");

                // No HasKey call appears here, so Id becomes the primary key through EF Core's
                // convention for a property named Id.
                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for the record.");

                // IsRequired together with HasMaxLength(255) gives a non-null varchar(255) column.
                // HasDefaultValueSql lets the database fill in 'ENABLED' when EF leaves the column
                // out of the INSERT, which happens when the property still holds the CLR default,
                // here null.
                entity.Property(e => e.AskDataCuratorFeedback)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("ask_data_curator_feedback")
                    .HasDefaultValueSql("'ENABLED'::character varying")
                    .HasComment("Setting to enable/disable Ask Data feedback to curator");

                // The two indexing columns have different database defaults, 'MANUAL' here and
                // 'AUTOMATIC' for ask_data_indexing_new. A new row that sets neither gets these
                // two different values.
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

                // The default is the literal 'SITE_DEFAULT'. Nothing in this mapping limits the
                // column to particular values, so any string of up to 255 characters is stored as
                // given.
                entity.Property(e => e.AskDataSetting)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("ask_data_setting")
                    .HasDefaultValueSql("'SITE_DEFAULT'::character varying")
                    .HasComment("Setting to enable/disable Ask Data feature");

                // The comment marker is passed through unchanged into the schema as the column
                // comment.
                entity.Property(e => e.AssetKeyId)
                    .HasColumnName("asset_key_id")
                    .HasComment("SUPPRESS_DOC_OUTPUT");

                // The default is an empty text value, not NULL. Rows inserted without a note
                // therefore read back as an empty string.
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

                // This default, like the other boolean defaults here, only applies when EF leaves
                // the column out of the INSERT. EF does that when the property holds its CLR
                // default.
                entity.Property(e => e.Connectable)
                    .HasColumnName("connectable")
                    .HasDefaultValueSql("false")
                    .HasComment("If this datasource was published using a release of the software where connecting to datasources through the Data Server was supported (post 7.0).");

                entity.Property(e => e.ContentVersion)
                    .HasColumnName("content_version")
                    .HasComment("$Version number of the datasource. updated on each publish");

                // "timestamp without time zone" stores no offset. Every writer has to use the same
                // clock convention, or comparisons between rows will be shifted.
                entity.Property(e => e.CreatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("created_at")
                    .HasComment("When this record was created.");

                entity.Property(e => e.DataEngineExtracts)
                    .HasColumnName("data_engine_extracts")
                    .HasDefaultValueSql("false")
                    .HasComment("True means the data was supplied in the form of a Tableau data extract, though the original source of the data may be known to reside elsewhere.");

                // The 50-character limit applies to this id and to the reduced and separated data
                // ids below. A longer value is rejected by the database when changes are saved.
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

                // The numeric codes listed in these comments are not enforced by the mapping. Any
                // value the column type accepts is stored as given.
                entity.Property(e => e.ExtractCreationPending)
                    .HasColumnName("extract_creation_pending")
                    .HasComment("null or 0 - there is not extract creation in progress, 1 - there is an extract creation in progress");

                entity.Property(e => e.ExtractEncryptionState)
                    .HasColumnName("extract_encryption_state")
                    .HasComment("If not null, encryption state of the extracts. null or 0 - unencrypted, 1 - encrypted, 2 - pending encryption, 3 - pending decryption, 5 - pending rekey");

                entity.Property(e => e.ExtractStorageFormat)
                    .HasColumnName("extract_storage_format")
                    .HasComment("How extracts for this data source are stored. NULL means no extracts or old-style extract folder. 0 means no extracts. 1 means old-style extract folder. 2 means new-style individual Hyper and TDE files in file store.");

                // The incremental and full refresh times are kept in separate columns, so one kind
                // of refresh does not change the other column.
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

                // The column defaults to 0 on insert. The mapping here only sets its name, default
                // and comment.
                entity.Property(e => e.LockVersion)
                    .HasColumnName("lock_version")
                    .HasDefaultValueSql("0")
                    .HasComment("Used to implement \"optimistic locking\". Don't set this or mess with it, it's all handled automatically.");

                // generate_uuid_safer() is a database function called by the default expression,
                // not by EF. If the target database lacks that function, inserts that leave luid
                // out fail.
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

                // nlp_setting and nlp_setting_new get separate defaults, 'disabled' and
                // 'site_default'. Nothing in this mapping writes one column from the other.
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

                // Revision is mapped as a string with default '1.0'. Any ordering or incrementing
                // of revisions happens outside this mapping.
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

                // site_id is part of both composite unique indexes above, so it decides the scope
                // of uniqueness for luid and repository_url.
                entity.Property(e => e.SiteId)
                    .HasColumnName("site_id")
                    .HasComment("A foreign key reference to the site with which this datasource is associated.");

                entity.Property(e => e.Size)
                    .HasColumnName("size")
                    .HasDefaultValueSql("0")
                    .HasComment("The size in bytes of the datasource.");

                // The 32-character limit and the 'active' default are the only constraints set
                // here. The values named in the comment are not enforced by the mapping.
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

                // This is the column indexed as index_datasources_updated_at, and it is stored
                // without a time zone like the other timestamps.
                entity.Property(e => e.UpdatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("updated_at")
                    .HasComment("When this record was last updated.");

                entity.Property(e => e.UsingRemoteQueryAgent)
                    .HasColumnName("using_remote_query_agent")
                    .HasComment("Whether the queries to this data source may be proxied via a remote agent.");

                // With SetNull, deleting a user clears modified_by_user_id on that user's
                // datasources instead of deleting them. The database applies this through the
                // constraint, and EF applies it to tracked entities.
                entity.HasOne(d => d.ModifiedByUser)
                    .WithMany(p => p.DatasourceModifiedByUsers)
                    .HasForeignKey(d => d.ModifiedByUserId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("datasources_modified_by_user_id_fkey");

                // No OnDelete is set here, so EF Core's default applies. That default is Cascade
                // if OwnerId is required and ClientSetNull if it is optional, and it depends on
                // the property's nullability in the entity class.
                entity.HasOne(d => d.Owner)
                    .WithMany(p => p.DatasourceOwners)
                    .HasForeignKey(d => d.OwnerId)
                    .HasConstraintName("datasources_owner_id_fkey");

                // Cascade means deleting a project also deletes all of its datasources, both in
                // the database constraint and for tracked entities in the context.
                entity.HasOne(d => d.Project)
                    .WithMany(p => p.Datasources)
                    .HasForeignKey(d => d.ProjectId)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("datasources_project_id_fkey");

                // Like the owner relationship, this uses EF Core's default delete behavior,
                // decided by whether SiteId is nullable. The constraint name matches the existing
                // database constraint.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Datasources)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("datasources_site_id_fkey");
            });
        }
    }
}
