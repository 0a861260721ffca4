/*
 * Maps the Datasource entity onto the PostgreSQL datasources table in this context's EF Core
 * model. It sets the table name, column names and types, database-side defaults, indexes, and the
 * foreign-key links from a datasource to its modifying user, its owner and its site. A single
 * private method configures one entity builder, so these mappings take effect only when it is
 * called with the context's ModelBuilder while the model is being built. Index, constraint and
 * column names are given as fixed strings rather than left to EF Core conventions. Several
 * defaults use PostgreSQL casts and a database function, which ties the mapping to a PostgreSQL
 * provider.
 */
using System;
using System.Data.Common;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.EntityFrameworkCore.Internal;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;

#nullable disable
namespace Seldavex.PowerTools.Repository.Tableau_2023_3
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Adds configuration to the builder it is given and returns nothing. Calling it after the
        /// model is finalized has no effect on queries. Every name string below must match the real
        /// schema, because EF Core passes them straight into SQL and does not check them against
        /// the database.
        /// </summary>
        private void ConfigureDatasource(ModelBuilder modelBuilder)
        {
            // All the configuration for the entity sits inside this one lambda. A second
            // Entity<Datasource> call elsewhere would add to it rather than replace it, and the
            // last setting for a given property would win.
            modelBuilder.Entity<Datasource>(entity =>
            {
                // Overrides the convention-based table name. Queries and migrations for Datasource
                // target this exact lowercase table.
                entity.ToTable("datasources");

                // HasComment calls only set metadata, which migrations can write as database
                // comments. They do not change how EF Core reads or writes values.
                entity.HasComment("Records all Published datasources on server.");

                // A unique composite index, so a luid may repeat across sites but not within one.
                // For example, the same luid under site 1 and site 2 is accepted, but inserting it
                // twice under site 1 is rejected by the database when SaveChanges runs.
                entity.HasIndex(e => new { e.SiteId, e.Luid }, "datasources_luid_sites_id_unique")
                    .IsUnique();

                // These single-column indexes cover the foreign-key and parent columns that are
                // used in joins. They are not unique, so many datasources can share an owner, a
                // modifier, a parent workbook or a project.
                entity.HasIndex(e => e.ModifiedByUserId, "index_datasources_on_modified_by_user_id");

                entity.HasIndex(e => e.OwnerId, "index_datasources_on_owner_id");

                entity.HasIndex(e => e.ParentWorkbookId, "index_datasources_on_parent_workbook_id");

                entity.HasIndex(e => e.ProjectId, "index_datasources_on_project_id");

                // RepositoryUrl is unique per site across all rows, including datasources that
                // belong to a workbook. A duplicate URL within one site fails on insert, whatever
                // parent_workbook_id holds.
                entity.HasIndex(e => new { e.RepositoryUrl, e.SiteId }, "index_datasources_on_repository_url")
                    .IsUnique();

                // This is a second index on the same columns, but partial and not unique: it
                // covers only rows whose parent_workbook_id is null. The filter is raw SQL that
                // uses the column name, so renaming parent_workbook_id requires editing this
                // string as well.
                entity.HasIndex(e => new { e.RepositoryUrl, e.SiteId }, "prtl_idx_datasources_on_repository_url_site_id")
                    .HasFilter("(parent_workbook_id IS NULL)");

                // Id has no explicit key call here, so it becomes the primary key by EF Core's
                // naming convention.
                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for the record.");

                // IsRequired makes the column NOT NULL, and HasMaxLength gives it a length-limited
                // character type. When EF Core omits the value on insert because the property
                // holds its CLR default (null for a string), PostgreSQL fills in the default
                // expression instead. For example, a new datasource with AskDataCuratorFeedback
                // left null is stored with the text ENABLED.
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

                // This column and ask_data_indexing are separate columns with different defaults.
                // Nothing in this mapping keeps them in step, so any code that writes one must
                // decide about the other itself.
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

                // Only the column name is mapped. Type, length and nullability come from the
                // property's CLR type.
                entity.Property(e => e.AssetKeyId)
                    .HasColumnName("asset_key_id")
                    .HasComment("SUPPRESS_DOC_OUTPUT");

                // The default is an empty text literal, so an unset note is stored as an empty
                // string rather than NULL. Readers may therefore see either form, depending on how
                // a row was written.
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

                entity.Property(e => e.Connectable)
                    .HasColumnName("connectable")
                    .HasDefaultValueSql("false")
                    .HasComment("If this datasource was published using a release of the software where connecting to datasources through the Data Server was supported (post 7.0).");

                entity.Property(e => e.ContentVersion)
                    .HasColumnName("content_version")
                    .HasComment("$Version number of the datasource. updated on each publish");

                // timestamp without time zone stores no offset. A DateTime written here loses its
                // zone, so every writer must use the same time convention for created_at and the
                // other timestamp columns mapped this way.
                entity.Property(e => e.CreatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("created_at")
                    .HasComment("When this record was created.");

                entity.Property(e => e.DataEngineExtracts)
                    .HasColumnName("data_engine_extracts")
                    .HasDefaultValueSql("false")
                    .HasComment("True means the data was supplied in the form of a Tableau data extract, though the original source of the data may be known to reside elsewhere.");

                // The maximum length of 50 is enforced by the database column type. A longer value
                // is rejected by PostgreSQL during SaveChanges rather than being truncated.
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

                // The default is an empty text literal. An insert that leaves this property unset
                // therefore stores an empty string rather than NULL.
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

                // The database supplies 0 when EF Core omits the value on insert. Because the
                // column is mapped as an ordinary property, EF Core does not increment it on
                // update unless code sets it.
                entity.Property(e => e.LockVersion)
                    .HasColumnName("lock_version")
                    .HasDefaultValueSql("0")
                    .HasComment("Used to implement \"optimistic locking\". Don't set this or mess with it, it's all handled automatically.");

                // The default calls a database function, so that function must exist in the target
                // database. Otherwise any insert that leaves Luid at its CLR default fails. The
                // generated value is not known to the entity until it is read back.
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

                // Its null or non-null state decides which rows the filtered repository_url index
                // covers. Setting it to a workbook id moves the row out of that partial index.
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

                // The default is the text 1.0. A new row with Revision left null starts at that
                // string. Any later increments are done by whatever writes the row, not by this
                // mapping.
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

                // The database default is 0. If the property is a non-nullable number left at 0,
                // EF Core omits it on insert, and the stored value is 0 either way.
                entity.Property(e => e.Size)
                    .HasColumnName("size")
                    .HasDefaultValueSql("0")
                    .HasComment("The size in bytes of the datasource.");

                // The column allows at most 32 characters and defaults to the text active. A row
                // inserted without a State value therefore reads back as active.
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

                // ModifiedByUser is a reference navigation paired with the user's
                // DatasourceModifiedByUsers collection. SetNull means that when a tracked user is
                // deleted, EF Core clears ModifiedByUserId on the tracked datasources that point
                // to it instead of deleting them. That requires the property to be nullable.
                entity.HasOne(d => d.ModifiedByUser)
                    .WithMany(p => p.DatasourceModifiedByUsers)
                    .HasForeignKey(d => d.ModifiedByUserId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("datasources_modified_by_user_id_fkey");

                // No OnDelete is given here, so EF Core picks the delete behaviour by convention.
                // It cascades when OwnerId is non-nullable and sets the key to null on the client
                // when OwnerId is nullable.
                entity.HasOne(d => d.Owner)
                    .WithMany(p => p.DatasourceOwners)
                    .HasForeignKey(d => d.OwnerId)
                    .HasConstraintName("datasources_owner_id_fkey");

                // Links each datasource to its site through SiteId, which is also the leading
                // column of neither unique index but part of both. Delete behaviour follows EF
                // Core's convention for SiteId's nullability, as for the owner link above.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Datasources)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("datasources_site_id_fkey");
            });
        }
    }
}
