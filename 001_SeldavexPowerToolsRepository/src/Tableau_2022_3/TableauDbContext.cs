/*
 * Maps the Datasource entity onto the PostgreSQL "datasources" table through Entity Framework
 * Core. OnModelCreating runs once when EF builds the model and hands the same ModelBuilder to a
 * series of per-entity configuration methods. ConfigureDatasource is one of them: it sets the
 * table name, the indexes, the column names, types and database defaults, and the four foreign-key
 * links from a datasource to its users, project and site. The constructors only decide which
 * options reach the base DbContext, and those options carry the provider and connection.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3;

internal partial class TableauDbContext : DbContext
{
    /// <summary>
    /// Passes no options to the base, so this constructor does not pick a provider or connection
    /// string.
    /// </summary>
    public TableauDbContext()
    {
    }

    /// <summary>
    /// Accepts non-generic options, so an options object that was not built for this exact context
    /// type can still be passed in.
    /// </summary>
    public TableauDbContext(DbContextOptions options)
        : base(options)
    {
    }

    /// <summary>
    /// Typed overload, the form that dependency injection registration with
    /// AddDbContext&lt;TableauDbContext&gt; resolves.
    /// </summary>
    public TableauDbContext(DbContextOptions<TableauDbContext> options)
        : base(options)
    {
    }

    /// <summary>
    /// Each call adds to the same ModelBuilder. If two calls configured the same property, the
    /// later call would win for that setting.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        ConfigureBackgroundJob(modelBuilder);
        ConfigureDomainAndExtract(modelBuilder);
        ConfigureHistScheduleAndHistTask(modelBuilder);
        ConfigureHistoricalEvent(modelBuilder);
        ConfigureProject(modelBuilder);
        ConfigureSystemUser(modelBuilder);
        ConfigureTask(modelBuilder);
        ConfigureUser(modelBuilder);
        ConfigureWorkbook(modelBuilder);
        // Site, Container and ContainerContent take a method group as the
        // Action<EntityTypeBuilder<T>>, so their methods receive a builder already scoped to that
        // entity.
        modelBuilder.Entity<Site>(ConfigureSite);
        modelBuilder.Entity<Container>(ConfigureContainer);
        modelBuilder.Entity<ContainerContent>(ConfigureContainerContent);
        ConfigureView(modelBuilder);
        ConfigureDatasource(modelBuilder);
        ConfigureSchedule(modelBuilder);
    }

    private void ConfigureDatasource(ModelBuilder modelBuilder)
    {
        // One lambda holds the whole table setup, and every setting applies only to the Datasource
        // entity.
        modelBuilder.Entity<Datasource>(entity =>
        {
            entity.ToTable("datasources");
            // Stores the table comment as model metadata. Migrations can emit it as a PostgreSQL
            // COMMENT, and it has no effect on queries.
            entity.HasComment("Records all Published datasources on server.");
            // Unique on the pair (SiteId, Luid). The same Luid may appear on two different sites,
            // but not twice on one site.
            entity.HasIndex(e => new { e.SiteId, e.Luid }, "datasources_luid_sites_id_unique")
            .IsUnique();

            // Plain non-unique indexes on each foreign-key column, here and on the next few lines.
            // They speed up joins and lookups by user, owner, parent workbook, project and site.
            entity.HasIndex(e => e.ModifiedByUserId, "index_datasources_on_modified_by_user_id");

            entity.HasIndex(e => e.OwnerId, "index_datasources_on_owner_id");

            entity.HasIndex(e => e.ParentWorkbookId, "index_datasources_on_parent_workbook_id");

            entity.HasIndex(e => e.ProjectId, "index_datasources_on_project_id");

            // Unique on (RepositoryUrl, SiteId), so within a site no two rows share a repository
            // URL, whatever their parent workbook.
            entity.HasIndex(e => new { e.RepositoryUrl, e.SiteId }, "index_datasources_on_repository_url")
            .IsUnique();

            entity.HasIndex(e => e.SiteId, "index_datasources_on_site_id");

            // Partial index over the same columns. Its filter keeps only rows whose
            // parent_workbook_id is null, so rows tied to a workbook are left out of it.
            entity.HasIndex(e => new { e.RepositoryUrl, e.SiteId }, "prtl_idx_datasources_on_repository_url_site_id")
            .HasFilter("(parent_workbook_id IS NULL)");

            // Every property gets an explicit snake_case column name, so renaming a C# property
            // leaves the column name unchanged.
            entity.Property(e => e.Id).HasComment("Primary key for the record.").HasColumnName("id");

            // IsRequired makes the column NOT NULL. HasMaxLength(255) makes it character
            // varying(255) rather than text. The SQL default fills the column when EF leaves it
            // out of an INSERT.
            entity.Property(e => e.AskDataCuratorFeedback).IsRequired().HasMaxLength(255).HasDefaultValueSql("'ENABLED'::character varying").HasComment("Setting to enable/disable Ask Data feedback to curator").HasColumnName("ask_data_curator_feedback");

            entity.Property(e => e.AskDataIndexing).IsRequired().HasMaxLength(255).HasDefaultValueSql("'MANUAL'::character varying").HasComment("Data source indexing setting for Ask Data").HasColumnName("ask_data_indexing");

            entity.Property(e => e.AskDataIndexingNew).IsRequired().HasMaxLength(255).HasDefaultValueSql("'AUTOMATIC'::character varying").HasComment("Data source indexing setting for Ask Data to use with lenses").HasColumnName("ask_data_indexing_new");

            entity.Property(e => e.AssetKeyId).HasComment("SUPPRESS_DOC_OUTPUT").HasColumnName("asset_key_id");

            entity.Property(e => e.AskDataSetting).IsRequired().HasMaxLength(255).HasDefaultValueSql("'SITE_DEFAULT'::character varying").HasComment("Setting to enable/disable Ask Data feature").HasColumnName("ask_data_setting");

            // EF omits a property from an INSERT when it still holds its CLR default and a default
            // SQL is set. A CertificationNote left null is therefore filled by the database rather
            // than sent as null.
            entity.Property(e => e.CertificationNote).HasDefaultValueSql("''::text").HasComment("Explanation for the certification status of this datasource.").HasColumnName("certification_note");

            entity.Property(e => e.CertifierDetails).HasComment("A snapshot of user information that we want to retain even when the user is deleted.").HasColumnName("certifier_details");

            entity.Property(e => e.CertifierUserId).HasComment("The user id of the user that certified this datasource, or null if it is not certified.").HasColumnName("certifier_user_id");

            // For nullable bools with a "false" default, a null value is left out of the INSERT,
            // so a new row stores false rather than null.
            entity.Property(e => e.Connectable).HasDefaultValueSql("false").HasComment("If this datasource was published using a release of the software where connecting to datasources through the Data Server was supported (post 7.0).").HasColumnName("connectable");

            entity.Property(e => e.ContentVersion).HasComment("$Version number of the datasource. updated on each publish").HasColumnName("content_version");

            // "timestamp without time zone" stores no offset or zone, so the DateTimeKind of a
            // value written here is not kept when the row is read back.
            entity.Property(e => e.CreatedAt).HasColumnType("timestamp without time zone").HasComment("When this record was created.").HasColumnName("created_at");

            entity.Property(e => e.DataEngineExtracts).HasDefaultValueSql("false").HasComment("True means the data was supplied in the form of a Tableau data extract, though the original source of the data may be known to reside elsewhere.").HasColumnName("data_engine_extracts");

            // Length 50 limits the stored identifier, and a longer string is rejected by the
            // database on save.
            entity.Property(e => e.DataId).HasMaxLength(50).HasComment("Unique ID used to identify the datasource data.").HasColumnName("data_id");

            entity.Property(e => e.DbClass).HasComment("The origin of the data. It's often a database, but the concept is a bit more general than that. For example, \"oracle\" and \"db2\" are possibilities, but so are \"excel\" and \"dataengine\" (and many more).").HasColumnName("db_class");

            entity.Property(e => e.DbName).HasComment("The name of the database associated with the published datasource. But because data sources are more general than databases, in some instances, this might actually be a file path, or blank.").HasColumnName("db_name");

            entity.Property(e => e.Description).HasComment("A textual description of the datasource.").HasColumnName("description");

            entity.Property(e => e.DocumentVersion).HasMaxLength(255).HasComment("The internal version of the .tds file associated with this record.").HasColumnName("document_version");

            entity.Property(e => e.Embedded).HasDefaultValueSql("''::text").HasComment("An encrypted keychain holding any credentials stored with the datasource.").HasColumnName("embedded");

            entity.Property(e => e.ExtractCreationPending).HasComment("null or 0 - there is not extract creation in progress, 1 - there is an extract creation in progress").HasColumnName("extract_creation_pending");

            // The numbers listed in the comment are the stored short values; code that reads them
            // must treat null and 0 alike.
            entity.Property(e => e.ExtractEncryptionState).HasComment("If not null, encryption state of the extracts. null or 0 - unencrypted, 1 - encrypted, 2 - pending encryption, 3 - pending decryption, 5 - pending rekey").HasColumnName("extract_encryption_state");

            entity.Property(e => e.ExtractStorageFormat).HasComment("How extracts for this data source are stored. NULL means no extracts or old-style extract folder. 0 means no extracts. 1 means old-style extract folder. 2 means new-style individual Hyper and TDE files in file store.").HasColumnName("extract_storage_format");

            entity.Property(e => e.ExtractsIncrementedAt).HasColumnType("timestamp without time zone").HasComment("Records the time of the last incremental extract refresh.").HasColumnName("extracts_incremented_at");

            entity.Property(e => e.ExtractsRefreshedAt).HasColumnType("timestamp without time zone").HasComment("Records the time of the last full extract refresh.").HasColumnName("extracts_refreshed_at");

            entity.Property(e => e.FirstPublishedAt).HasColumnType("timestamp without time zone").HasComment("When the first publication of this datasource occurred.").HasColumnName("first_published_at");

            entity.Property(e => e.HiddenName).HasMaxLength(255).HasComment("Auto-generated name for the datasource extracted from the twb/tds file.").HasColumnName("hidden_name");

            entity.Property(e => e.IncrementableExtracts).HasDefaultValueSql("false").HasComment("True or false as to whether incrementable extracts are allowed for the published datasource.").HasColumnName("incrementable_extracts");

            entity.Property(e => e.IsCertified).HasComment("Whether or not this datasource is certified.").HasColumnName("is_certified");

            entity.Property(e => e.IsHierarchical).HasDefaultValueSql("false").HasComment("Set to true if the source is a hierarchical (cube) database.").HasColumnName("is_hierarchical");

            entity.Property(e => e.LastPublishedAt).HasColumnType("timestamp without time zone").HasComment("Time that the user last published this datasource to server. For datasources that were last published before this column existed, the value will be null.").HasColumnName("last_published_at");

            // The database fills lock_version with 0 on insert. The model does not mark it as a
            // concurrency token, so EF itself does not check it on update.
            entity.Property(e => e.LockVersion).HasDefaultValueSql("0").HasComment("Used to implement \"optimistic locking\". Don't set this or mess with it, it's all handled automatically.").HasColumnName("lock_version");

            // Luid is a non-nullable Guid. When it is left as Guid.Empty, EF omits it and the
            // database function named here produces the value.
            entity.Property(e => e.Luid).HasDefaultValueSql("generate_uuid_safer()").HasComment("Unique identifier.").HasColumnName("luid");

            entity.Property(e => e.ModifiedByUserId).HasComment("The user who last modified and published this datasource to server or saved the datasource during web edit. For datasource that were last published before this column existed, the value will be same as owner_id.").HasColumnName("modified_by_user_id");

            entity.Property(e => e.Name).HasMaxLength(255).HasComment("The name of the published datasource.").HasColumnName("name");

            // NlpSetting and NlpSettingNew get different defaults, so a fresh row starts with the
            // old column at 'disabled' and the new one at 'site_default'.
            entity.Property(e => e.NlpSetting).HasDefaultValueSql("'disabled'::text").HasComment("Setting to enable/disable nlp feature on this datasource").HasColumnName("nlp_setting");

            entity.Property(e => e.NlpSettingNew).HasDefaultValueSql("'site_default'::text").HasComment("Setting to specify whether a datasource should have Ask Data enabled, disabled, or set to the site default. The site default value was added in 2019.4. This column is kept in sync with the old nlp_setting column until we can deprecate nlp_setting in 2020.3").HasColumnName("nlp_setting_new");

            entity.Property(e => e.OwnerId).HasComment("The user ID of the owner/uploader of the datasource.").HasColumnName("owner_id");

            entity.Property(e => e.ParentType).HasComment("Indicates the parent_type of the datasource (datarole, workbook, null)").HasColumnName("parent_type");

            entity.Property(e => e.ParentWorkbookId).HasComment("Is set to null for published datasources or else references the workbook id that contains this datasource.").HasColumnName("parent_workbook_id");

            entity.Property(e => e.ProjectId).HasComment("The associated project ID where the datasource was published.").HasColumnName("project_id");

            entity.Property(e => e.ReducedDataId).HasMaxLength(50).HasComment("Unique ID used to identify the reduced datasource data.").HasColumnName("reduced_data_id");

            entity.Property(e => e.RefreshableExtracts).HasDefaultValueSql("false").HasComment("True or false as to whether refreshable extracts are avaliable for the published datasource.").HasColumnName("refreshable_extracts");

            entity.Property(e => e.RemoteQueryAgentId).HasComment("If present, the agent to remote queries to.").HasColumnName("remote_query_agent_id");

            entity.Property(e => e.RepositoryDataId).HasComment("SUPPRESS_DOC_OUTPUT: A reference to an entry in the repository_data table, which, in turn references the PostgreSQL large object that contains the datasource tdsx contents. deprecated and replced by column data_id").HasColumnName("repository_data_id");

            entity.Property(e => e.RepositoryExtractDataId).HasComment("SUPPRESS_DOC_OUTPUT: A reference to an entry in the repository_data table, which, in turn references the PostgreSQL large object that contains the datasource tdsx contents minus any extract data. deprecated and replced by column reduced_data_id").HasColumnName("repository_extract_data_id");

            entity.Property(e => e.RepositoryUrl).HasComment("Uniquely identifies a datasource. More or less consists of a slightly modified name, but not totally obviously, especially in the presence of non-ASCII characters. Used in URLs meant to access this datasource.").HasColumnName("repository_url");

            // A Revision left null is omitted on insert and becomes '1.0'. The column is a string,
            // so any increment happens outside this mapping.
            entity.Property(e => e.Revision).HasMaxLength(255).HasDefaultValueSql("'1.0'::character varying").HasComment("Increments each time a new version of the datasource is published.").HasColumnName("revision");

            entity.Property(e => e.SeparatedDataId).HasMaxLength(50).HasComment("Unique ID used to identify the datasource data without the tds file.").HasColumnName("separated_data_id");

            entity.Property(e => e.SeparatedReducedDataId).HasMaxLength(50).HasComment("Unused column, should be removed next deployment").HasColumnName("separated_reduced_data_id");

            entity.Property(e => e.SiteId).HasComment("A foreign key reference to the site with which this datasource is associated.").HasColumnName("site_id");

            // Size is long?, and a null is omitted on insert, so a new row stores 0 rather than
            // null.
            entity.Property(e => e.Size).HasDefaultValueSql("0").HasComment("The size in bytes of the datasource.").HasColumnName("size");

            // A State left null on insert becomes 'active', so a stored null only comes from a
            // later explicit update.
            entity.Property(e => e.State).HasMaxLength(32).HasDefaultValueSql("'active'::character varying").HasComment("One of \"active\" or NULL.").HasColumnName("state");

            entity.Property(e => e.TableName).HasComment("The name of the table associated with the published datasource. But, because data sources are more general than databases, this might, for example, actually refer to an Excel worksheet, or be blank.").HasColumnName("table_name");

            entity.Property(e => e.TdsLuid).HasComment("Unique ID to reference the tds file in the TDS Service.").HasColumnName("tds_luid");

            entity.Property(e => e.UpdatedAt).HasColumnType("timestamp without time zone").HasComment("When this record was last updated.").HasColumnName("updated_at");

            entity.Property(e => e.UsingRemoteQueryAgent).HasComment("Whether the queries to this data source may be proxied via a remote agent.").HasColumnName("using_remote_query_agent");

            // Datasource has two links to User, and each is bound to its own foreign key and
            // inverse collection so EF keeps them apart. Delete behavior SetNull asks EF to null
            // ModifiedByUserId on tracked datasources when that user is deleted.
            entity.HasOne(d => d.ModifiedByUser).WithMany(p => p.DatasourceModifiedByUsers)
            .HasForeignKey(d => d.ModifiedByUserId)
            .OnDelete(DeleteBehavior.SetNull)
            .HasConstraintName("datasources_modified_by_user_id_fkey");

            // No delete behavior is set here, so EF Core's convention for this relationship
            // applies. The constraint name matches the existing database foreign key.
            entity.HasOne(d => d.Owner).WithMany(p => p.DatasourceOwners)
            .HasForeignKey(d => d.OwnerId)
            .HasConstraintName("datasources_owner_id_fkey");

            // Cascade means deleting a Project also deletes the datasources EF has loaded for it.
            // The database constraint decides what happens to rows EF has not loaded.
            entity.HasOne(d => d.Project).WithMany(p => p.Datasources)
            .HasForeignKey(d => d.ProjectId)
            .OnDelete(DeleteBehavior.Cascade)
            .HasConstraintName("datasources_project_id_fkey");

            // Site is declared non-null in the class and SiteId is a non-nullable int, so every
            // datasource must point at an existing site before it is saved.
            entity.HasOne(d => d.Site).WithMany(p => p.Datasources)
            .HasForeignKey(d => d.SiteId)
            .HasConstraintName("datasources_site_id_fkey");
        });
    }

}
