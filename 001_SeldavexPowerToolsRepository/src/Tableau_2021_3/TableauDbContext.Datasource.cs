/*
 * Builds the EF Core mapping of the Datasource entity onto the PostgreSQL "datasources" table:
 * table name, table and column comments, eight named indexes, column names, lengths, types and SQL
 * defaults, and four relationships to users, project and site. ConfigureDatasource belongs to the
 * partial TableauDbContext and only has an effect when it is called with the context's
 * ModelBuilder while the model is being built. It reads or writes no data itself. Queries, change
 * tracking and migrations then use this mapping, so the names here must match the real schema
 * exactly. The comments and default expressions only reach the database if the schema is created
 * from this model.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3 {
    internal partial class TableauDbContext : DbContext {

        /// <summary>
        /// Expects the ModelBuilder of the model being built. Calling it a second time on the same
        /// builder reconfigures the same entity rather than adding a second table.
        /// </summary>
        private void ConfigureDatasource(ModelBuilder modelBuilder) {

            // Every setting for this entity is made inside this one callback, so the table, index
            // and column setup below all applies to the same entity type.
            modelBuilder.Entity<Datasource>(entity => {
                entity.ToTable("datasources");
                entity.HasComment("Records all Published datasources on server.");

                // The index names are given explicitly so that they match the existing database
                // objects. Without them EF would make up its own names, and a generated migration
                // would try to rename them. This unique index covers site and Luid together, so
                // the same Luid may appear under two different sites but not twice in one site.
                entity.HasIndex(e => new { e.SiteId, e.Luid }, "datasources_luid_sites_id_unique").IsUnique();
                // These single-column indexes back lookups and joins by user, project, workbook,
                // site and update time. They are not unique, so many rows may share a value.
                entity.HasIndex(e => e.ModifiedByUserId, "index_datasources_on_modified_by_user_id");
                entity.HasIndex(e => e.OwnerId, "index_datasources_on_owner_id");
                entity.HasIndex(e => e.ParentWorkbookId, "index_datasources_on_parent_workbook_id");
                entity.HasIndex(e => e.ProjectId, "index_datasources_on_project_id");
                // The uniqueness is on the pair. For example, repository URL "sales" can exist
                // once on site 1 and once on site 2, but a second "sales" on site 1 is rejected by
                // the database when it is saved.
                entity.HasIndex(e => new { e.RepositoryUrl, e.SiteId }, "index_datasources_on_repository_url").IsUnique();
                entity.HasIndex(e => e.SiteId, "index_datasources_on_site_id");
                entity.HasIndex(e => e.UpdatedAt, "index_datasources_updated_at");

                // No HasKey call appears here, so Id is the key by EF's naming convention.
                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for the record.");

                // Four required strings are limited to 255 characters and have SQL defaults.
                // Because of the default, EF treats the column as generated by the store on
                // insert. If the property is still null when a new row is saved, EF leaves the
                // column out of the INSERT and PostgreSQL writes 'ENABLED', which EF then reads
                // back. A value longer than 255 is not cut short by EF, and PostgreSQL rejects it.
                entity.Property(e => e.AskDataCuratorFeedback)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("ask_data_curator_feedback")
                    .HasDefaultValueSql("'ENABLED'::character varying")
                    .HasComment("Setting to enable/disable Ask Data feedback to curator");

                // Same insert behaviour as above. A new row saved with this property left null
                // gets 'MANUAL'.
                entity.Property(e => e.AskDataIndexing)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("ask_data_indexing")
                    .HasDefaultValueSql("'MANUAL'::character varying")
                    .HasComment("Data source indexing setting for Ask Data");

                // This is a separate column from ask_data_indexing with its own default of
                // 'AUTOMATIC', so a new row can start with two different indexing values. Nothing
                // in this mapping keeps the two columns aligned.
                entity.Property(e => e.AskDataIndexingNew)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("ask_data_indexing_new")
                    .HasDefaultValueSql("'AUTOMATIC'::character varying")
                    .HasComment("Data source indexing setting for Ask Data to use with lenses");

                // A new row saved with this property left null gets 'SITE_DEFAULT' from the
                // database.
                entity.Property(e => e.AskDataSetting)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("ask_data_setting")
                    .HasDefaultValueSql("'SITE_DEFAULT'::character varying")
                    .HasComment("Setting to enable/disable Ask Data feature");

                entity.Property(e => e.AssetKeyId)
                    .HasColumnName("asset_key_id")
                    .HasComment("SUPPRESS_DOC_OUTPUT");

                // The default applies only when EF omits the column on insert. An explicit value,
                // including null, set on a tracked entity after insert is stored as given.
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

                // For bool columns with a false default, EF omits the column when the property is
                // false and the database fills in false. Either way the stored result is false,
                // and setting true is sent explicitly.
                entity.Property(e => e.Connectable)
                    .HasColumnName("connectable")
                    .HasDefaultValueSql("false")
                    .HasComment("If this datasource was published using a release of the software where connecting to datasources through the Data Server was supported (post 7.0).");

                entity.Property(e => e.ContentVersion)
                    .HasColumnName("content_version")
                    .HasComment("$Version number of the datasource. updated on each publish");

                // All timestamp columns in this mapping use "timestamp without time zone", so the
                // stored values carry no offset. Code that writes and reads them has to agree on
                // which time zone they mean.
                entity.Property(e => e.CreatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("created_at")
                    .HasComment("When this record was created.");

                // Same bool pattern as connectable: when the property is false, the database
                // default supplies the same false value.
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

                // These extract columns are mapped as plain numeric columns with no conversion.
                // The codes described in their comments reach the code as raw numbers, and null
                // stays distinct from 0.
                entity.Property(e => e.ExtractCreationPending)
                    .HasColumnName("extract_creation_pending")
                    .HasComment("null or 0 - there is not extract creation in progress, 1 - there is an extract creation in progress");

                // Per the column comment, null and 0 both mean unencrypted, so a check for
                // "unencrypted" has to accept both.
                entity.Property(e => e.ExtractEncryptionState)
                    .HasColumnName("extract_encryption_state")
                    .HasComment("If not null, encryption state of the extracts. null or 0 - unencrypted, 1 - encrypted, 2 - pending encryption, 3 - pending decryption, 5 - pending rekey");

                // Null here has two meanings, as its comment says, so null alone cannot tell you
                // whether extracts exist.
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

                // Mapped only as a column with database default 0. A new row saved with the
                // property at 0 lets the database supply the 0.
                entity.Property(e => e.LockVersion)
                    .HasColumnName("lock_version")
                    .HasDefaultValueSql("0")
                    .HasComment("Used to implement \"optimistic locking\". Don't set this or mess with it, it's all handled automatically.");

                // The default is a database function call, so when the property holds its CLR
                // default on insert, PostgreSQL computes the value and EF reads it back into the
                // entity. This value is part of the unique (site, Luid) index, so an explicitly
                // set value must not repeat within a site.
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

                // Both nlp columns are unbounded text with separate defaults. An inserted row that
                // sets neither property gets 'disabled' in one column and 'site_default' in the
                // other.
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

                // An index exists on this column, but no relationship for it is configured in this
                // mapping, so it behaves as a plain value here.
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

                // Revision is a string, not a number. A new row gets '1.0', and ordering by this
                // column sorts as text: for example, "10.0" sorts before "9.0".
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

                // With default 0, EF omits the column when Size is 0 on insert, and the database
                // stores the same 0.
                entity.Property(e => e.Size)
                    .HasColumnName("size")
                    .HasDefaultValueSql("0")
                    .HasComment("The size in bytes of the datasource.");

                // Limited to 32 characters. A new row saved with State null receives 'active', so
                // a null State on insert does not stay null.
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

                // Links each datasource to the user in modified_by_user_id, with the reverse
                // collection on the user. SetNull means that when a user who is being tracked is
                // deleted, EF clears this foreign key on the tracked datasources instead of
                // deleting them. A schema created from this model gets the matching ON DELETE SET
                // NULL.
                entity.HasOne(d => d.ModifiedByUser)
                    .WithMany(p => p.DatasourceModifiedByUsers)
                    .HasForeignKey(d => d.ModifiedByUserId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("datasources_modified_by_user_id_fkey");

                // No OnDelete is given here, so EF's default delete behaviour applies. That
                // default depends on whether OwnerId is nullable, which is why an owner delete can
                // behave differently from a modifier delete.
                entity.HasOne(d => d.Owner)
                    .WithMany(p => p.DatasourceOwners)
                    .HasForeignKey(d => d.OwnerId)
                    .HasConstraintName("datasources_owner_id_fkey");

                // Cascade means deleting a project also deletes its datasources. EF deletes the
                // tracked ones, and a schema created from this model gets ON DELETE CASCADE for
                // the rest.
                entity.HasOne(d => d.Project)
                    .WithMany(p => p.Datasources)
                    .HasForeignKey(d => d.ProjectId)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("datasources_project_id_fkey");

                // Site uses EF's default delete behaviour, like Owner. SiteId also forms part of
                // both unique indexes above, so moving a datasource to another site can break
                // uniqueness there.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Datasources)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("datasources_site_id_fkey");
            });

        }
    }
}
