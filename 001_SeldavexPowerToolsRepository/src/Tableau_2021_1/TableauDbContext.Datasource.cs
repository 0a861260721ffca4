/*
 * Maps the Datasource entity onto the PostgreSQL "datasources" table for Entity Framework Core:
 * table and column names, database comments, column types, lengths, defaults, indexes and
 * relationships. All of it runs inside a single Entity<Datasource> lambda on the ModelBuilder
 * handed to ConfigureDatasource. When that lambda finishes, the method calls
 * OnModelCreatingPartial with the same builder. The default expressions are raw PostgreSQL SQL
 * with casts such as ::character varying, so they only work against PostgreSQL. Because the
 * mapping is split into a partial class, the whole model exists only after every configure step
 * has run on one builder.
 */
#nullable disable
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.Extensions.Logging;
using System.Text.Json;
using Microsoft.EntityFrameworkCore.Scaffolding;
using Seldavex.PowerTools.Repository.Tableau_2021_1;

namespace Seldavex.PowerTools.Repository.Tableau_2021_1;

internal partial class TableauDbContext : DbContext
{
    /// <summary>
    /// The entity lambda runs first and OnModelCreatingPartial runs after it, so anything
    /// registered through that hook sees these settings and can override them.
    /// </summary>
    private void ConfigureDatasource(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Datasource>(entity =>
        {
            entity.ToTable("datasources");

            // HasComment strings go into the schema as table and column comments when EF creates
            // the database or a migration. They are text only and change nothing at run time.
            entity.HasComment("Records all Published datasources on server.");

            // This unique index is on the pair, so one luid may repeat across sites but never
            // twice in the same site. Inserting a second row with the same site_id and luid fails
            // at SaveChanges with a database error.
            entity.HasIndex(e => new { e.SiteId, e.Luid }, "datasources_luid_sites_id_unique").IsUnique();

            // The single-column indexes on modified_by_user_id, owner_id, project_id and site_id
            // sit on the foreign key columns configured at the end of the method. They speed up
            // joins and the cascade or set-null work that runs when a parent row is deleted.
            entity.HasIndex(e => e.ModifiedByUserId, "index_datasources_on_modified_by_user_id");

            entity.HasIndex(e => e.OwnerId, "index_datasources_on_owner_id");

            // parent_workbook_id gets an index but has no relationship in this mapping. EF
            // therefore treats it as a plain column and creates no foreign key constraint for it.
            entity.HasIndex(e => e.ParentWorkbookId, "index_datasources_on_parent_workbook_id");

            entity.HasIndex(e => e.ProjectId, "index_datasources_on_project_id");

            // The column order is the reverse of the luid index: repository_url leads. Lookups by
            // URL alone can use it, while uniqueness still applies only within one site.
            entity.HasIndex(e => new { e.RepositoryUrl, e.SiteId }, "index_datasources_on_repository_url").IsUnique();

            entity.HasIndex(e => e.SiteId, "index_datasources_on_site_id");

            // Indexes updated_at for range or ordering queries on last-change time.
            entity.HasIndex(e => e.UpdatedAt, "index_datasources_updated_at");

            // Only the column name is set here. EF's naming convention makes a property called Id
            // the primary key.
            entity.Property(e => e.Id)
                .HasColumnName("id")
                .HasComment("Primary key for the record.");
            // IsRequired makes the column NOT NULL, HasMaxLength(255) maps it to varchar(255), and
            // HasDefaultValueSql marks the property as generated on add. When the property still
            // holds null at insert, EF leaves it out of the INSERT and reads back the stored
            // value. For example, a new Datasource with AskDataCuratorFeedback unset comes back as
            // 'ENABLED'.
            entity.Property(e => e.AskDataCuratorFeedback)
                .IsRequired()
                .HasMaxLength(255)
                .HasDefaultValueSql("'ENABLED'::character varying")
                .HasColumnName("ask_data_curator_feedback")
                .HasComment("Setting to enable/disable Ask Data feedback to curator");
            // Follows the same pattern as the curator setting. An unset value on insert becomes
            // 'MANUAL', and ask_data_setting below becomes 'SITE_DEFAULT'.
            entity.Property(e => e.AskDataIndexing)
                .IsRequired()
                .HasMaxLength(255)
                .HasDefaultValueSql("'MANUAL'::character varying")
                .HasColumnName("ask_data_indexing")
                .HasComment("Data source indexing setting for Ask Data");
            entity.Property(e => e.AskDataSetting)
                .IsRequired()
                .HasMaxLength(255)
                .HasDefaultValueSql("'SITE_DEFAULT'::character varying")
                .HasColumnName("ask_data_setting")
                .HasComment("Setting to enable/disable Ask Data feature");
            entity.Property(e => e.AssetKeyId)
                .HasColumnName("asset_key_id")
                .HasComment("SUPPRESS_DOC_OUTPUT");
            entity.Property(e => e.CertificationNote)
                .HasDefaultValueSql("''::text")
                .HasColumnName("certification_note")
                .HasComment("Explanation for the certification status of this datasource.");
            entity.Property(e => e.CertifierDetails)
                .HasColumnName("certifier_details")
                .HasComment("A snapshot of user information that we want to retain even when the user is deleted.");
            entity.Property(e => e.CertifierUserId)
                .HasColumnName("certifier_user_id")
                .HasComment("The user id of the user that certified this datasource, or null if it is not certified.");
            // A property with a SQL default is only sent in the INSERT when it differs from its
            // CLR default. With a default of false, an unset flag and an explicit false end up the
            // same in the database.
            entity.Property(e => e.Connectable)
                .HasDefaultValueSql("false")
                .HasColumnName("connectable")
                .HasComment("If this datasource was published using a release of the software where connecting to datasources through the Data Server was supported (post 7.0).");
            entity.Property(e => e.ContentVersion)
                .HasColumnName("content_version")
                .HasComment("$Version number of the datasource. updated on each publish");
            // timestamp without time zone stores no offset or DateTime kind. Rows written with
            // mixed local and UTC values cannot be told apart afterwards. The same applies to
            // every other timestamp column in this entity.
            entity.Property(e => e.CreatedAt)
                .HasColumnType("timestamp without time zone")
                .HasColumnName("created_at")
                .HasComment("When this record was created.");
            entity.Property(e => e.DataEngineExtracts)
                .HasDefaultValueSql("false")
                .HasColumnName("data_engine_extracts")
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
                .HasDefaultValueSql("''::text")
                .HasColumnName("embedded")
                .HasComment("An encrypted keychain holding any credentials stored with the datasource.");
            // The integer codes exist only in the comment text. Nothing in this mapping limits the
            // column to them.
            entity.Property(e => e.ExtractCreationPending)
                .HasColumnName("extract_creation_pending")
                .HasComment("null or 0 - there is not extract creation in progress, 1 - there is an extract creation in progress");
            // As with extract_creation_pending, the listed states (0, 1, 2, 3, 5) are
            // documentation only. Any integer the property type allows is stored as given.
            entity.Property(e => e.ExtractEncryptionState)
                .HasColumnName("extract_encryption_state")
                .HasComment("If not null, encryption state of the extracts. null or 0 - unencrypted, 1 - encrypted, 2 - pending encryption, 3 - pending decryption, 5 - pending rekey");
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
                .HasDefaultValueSql("false")
                .HasColumnName("incrementable_extracts")
                .HasComment("True or false as to whether incrementable extracts are allowed for the published datasource.");
            entity.Property(e => e.IsCertified)
                .HasColumnName("is_certified")
                .HasComment("Whether or not this datasource is certified.");
            entity.Property(e => e.IsHierarchical)
                .HasDefaultValueSql("false")
                .HasColumnName("is_hierarchical")
                .HasComment("Set to true if the source is a hierarchical (cube) database.");
            entity.Property(e => e.LastPublishedAt)
                .HasColumnType("timestamp without time zone")
                .HasColumnName("last_published_at")
                .HasComment("Time that the user last published this datasource to server. For datasources that were last published before this column existed, the value will be null.");
            // The mapping gives this column only a name and a default of 0. Nothing configured
            // here updates or checks it on save.
            entity.Property(e => e.LockVersion)
                .HasDefaultValueSql("0")
                .HasColumnName("lock_version")
                .HasComment("Used to implement \"optimistic locking\". Don't set this or mess with it, it's all handled automatically.");
            // generate_uuid_safer() is a database function called in the INSERT when no value is
            // supplied. EF reads the generated luid back into the entity after SaveChanges, so it
            // is usable right away.
            entity.Property(e => e.Luid)
                .HasDefaultValueSql("generate_uuid_safer()")
                .HasColumnName("luid")
                .HasComment("Unique identifier.");
            entity.Property(e => e.ModifiedByUserId)
                .HasColumnName("modified_by_user_id")
                .HasComment("The user who last modified and published this datasource to server or saved the datasource during web edit. For datasource that were last published before this column existed, the value will be same as owner_id.");
            entity.Property(e => e.Name)
                .HasMaxLength(255)
                .HasColumnName("name")
                .HasComment("The name of the published datasource.");
            // The two Ask Data columns get separate defaults here, 'disabled' and 'site_default'.
            // A new row inserted without either value gets those two, and this mapping does
            // nothing to keep them aligned later.
            entity.Property(e => e.NlpSetting)
                .HasDefaultValueSql("'disabled'::text")
                .HasColumnName("nlp_setting")
                .HasComment("Setting to enable/disable nlp feature on this datasource");
            entity.Property(e => e.NlpSettingNew)
                .HasDefaultValueSql("'site_default'::text")
                .HasColumnName("nlp_setting_new")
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
                .HasDefaultValueSql("false")
                .HasColumnName("refreshable_extracts")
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
            // Revision is text, so comparing revisions as strings orders them by character rather
            // than by number. For example, '10.0' sorts before '9.0'. A new row defaults to '1.0'.
            entity.Property(e => e.Revision)
                .HasMaxLength(255)
                .HasDefaultValueSql("'1.0'::character varying")
                .HasColumnName("revision")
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
            // Stored as a plain number with a default of 0, so a row inserted without a size reads
            // back 0.
            entity.Property(e => e.Size)
                .HasDefaultValueSql("0")
                .HasColumnName("size")
                .HasComment("The size in bytes of the datasource.");
            // HasMaxLength(32) maps to varchar(32), so a longer state value fails at save. An
            // unset value on insert becomes 'active'.
            entity.Property(e => e.State)
                .HasMaxLength(32)
                .HasDefaultValueSql("'active'::character varying")
                .HasColumnName("state")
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

            // With SetNull, deleting a user nulls modified_by_user_id on that user's datasources.
            // EF does this for tracked rows, and the created constraint does it in the database
            // for the rest. This only works if the column is nullable.
            entity.HasOne(d => d.ModifiedByUser).WithMany(p => p.DatasourceModifiedByUsers)
                .HasForeignKey(d => d.ModifiedByUserId)
                .OnDelete(DeleteBehavior.SetNull)
                .HasConstraintName("datasources_modified_by_user_id_fkey");

            // No OnDelete is given, so EF's convention applies. That is cascade if OwnerId is
            // required and ClientSetNull if it is optional. Under ClientSetNull, only tracked
            // datasources are nulled, and the database constraint can block deleting an owner who
            // still has rows.
            entity.HasOne(d => d.Owner).WithMany(p => p.DatasourceOwners)
                .HasForeignKey(d => d.OwnerId)
                .HasConstraintName("datasources_owner_id_fkey");

            // Cascade means deleting a project also deletes every datasource in it, both tracked
            // entities and rows in the database through the constraint.
            entity.HasOne(d => d.Project).WithMany(p => p.Datasources)
                .HasForeignKey(d => d.ProjectId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("datasources_project_id_fkey");

            // Like the owner relationship, the delete behavior here comes from EF's convention
            // based on whether SiteId is nullable.
            entity.HasOne(d => d.Site).WithMany(p => p.Datasources)
                .HasForeignKey(d => d.SiteId)
                .HasConstraintName("datasources_site_id_fkey");
        });

        // Runs after the Datasource entity is fully configured, so a hook implementation can
        // change or add to these settings with the same builder.
        OnModelCreatingPartial(modelBuilder);
    }

    /// <summary>
    /// In C#, a partial void method with no implementing declaration is removed along with its
    /// calls. The call above then does nothing.
    /// </summary>
    partial void OnModelCreatingPartial(ModelBuilder modelBuilder);
}
