using System;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3;

/// <summary>
/// Records all Published datasources on server.
/// </summary>
internal partial class Datasource
{
    /// <summary>
    /// Primary key for the record.
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Unique identifier.
    /// </summary>
    public Guid Luid { get; set; }

    /// <summary>
    /// The user ID of the owner/uploader of the datasource.
    /// </summary>
    public int OwnerId { get; set; }

    /// <summary>
    /// Is set to null for published datasources or else references the workbook id that contains this datasource.
    /// </summary>
    public int? ParentWorkbookId { get; set; }

    /// <summary>
    /// Whether or not this datasource is certified.
    /// </summary>
    public bool IsCertified { get; set; }

    /// <summary>
    /// Uniquely identifies a datasource. More or less consists of a slightly modified name, but not totally obviously, especially in the presence of non-ASCII characters. Used in URLs meant to access this datasource.
    /// </summary>
    public string RepositoryUrl { get; set; } = null!;

    /// <summary>
    /// Increments each time a new version of the datasource is published.
    /// </summary>
    public string Revision { get; set; } = null!;

    /// <summary>
    /// The size in bytes of the datasource.
    /// </summary>
    public long? Size { get; set; }

    /// <summary>
    /// A foreign key reference to the site with which this datasource is associated.
    /// </summary>
    public int SiteId { get; set; }

    /// <summary>
    /// The name of the published datasource.
    /// </summary>
    public string? Name { get; set; }

    /// <summary>
    /// When this record was created.
    /// </summary>
    public DateTime? CreatedAt { get; set; }

    /// <summary>
    /// When this record was last updated.
    /// </summary>
    public DateTime? UpdatedAt { get; set; }

    /// <summary>
    /// The origin of the data. It's often a database, but the concept is a bit more general than that. For example, "oracle" and "db2" are possibilities, but so are "excel" and "dataengine" (and many more).
    /// </summary>
    public string? DbClass { get; set; }

    /// <summary>
    /// The name of the database associated with the published datasource. But because data sources are more general than databases, in some instances, this might actually be a file path, or blank.
    /// </summary>
    public string? DbName { get; set; }

    /// <summary>
    /// The name of the table associated with the published datasource. But, because data sources are more general than databases, this might, for example, actually refer to an Excel worksheet, or be blank.
    /// </summary>
    public string? TableName { get; set; }

    /// <summary>
    /// An encrypted keychain holding any credentials stored with the datasource.
    /// </summary>
    public string Embedded { get; set; } = null!;

    /// <summary>
    /// SUPPRESS_DOC_OUTPUT: A reference to an entry in the repository_data table, which, in turn references the PostgreSQL large object that contains the datasource tdsx contents. deprecated and replced by column data_id
    /// </summary>
    public long? RepositoryDataId { get; set; }

    /// <summary>
    /// A textual description of the datasource.
    /// </summary>
    public string? Description { get; set; }

    /// <summary>
    /// The user who last modified and published this datasource to server or saved the datasource during web edit. For datasource that were last published before this column existed, the value will be same as owner_id.
    /// </summary>
    public int ModifiedByUserId { get; set; }

    /// <summary>
    /// The internal version of the .tds file associated with this record.
    /// </summary>
    public string DocumentVersion { get; set; } = null!;

    /// <summary>
    /// SUPPRESS_DOC_OUTPUT: A reference to an entry in the repository_data table, which, in turn references the PostgreSQL large object that contains the datasource tdsx contents minus any extract data. deprecated and replced by column reduced_data_id
    /// </summary>
    public long? RepositoryExtractDataId { get; set; }

    /// <summary>
    /// Records the time of the last full extract refresh.
    /// </summary>
    public DateTime? ExtractsRefreshedAt { get; set; }

    /// <summary>
    /// True or false as to whether incrementable extracts are allowed for the published datasource.
    /// </summary>
    public bool? IncrementableExtracts { get; set; }

    /// <summary>
    /// True or false as to whether refreshable extracts are avaliable for the published datasource.
    /// </summary>
    public bool? RefreshableExtracts { get; set; }

    /// <summary>
    /// If this datasource was published using a release of the software where connecting to datasources through the Data Server was supported (post 7.0).
    /// </summary>
    public bool? Connectable { get; set; }

    /// <summary>
    /// $Version number of the datasource. updated on each publish
    /// </summary>
    public int? ContentVersion { get; set; }

    /// <summary>
    /// Time that the user last published this datasource to server. For datasources that were last published before this column existed, the value will be null.
    /// </summary>
    public DateTime? LastPublishedAt { get; set; }

    /// <summary>
    /// True means the data was supplied in the form of a Tableau data extract, though the original source of the data may be known to reside elsewhere.
    /// </summary>
    public bool? DataEngineExtracts { get; set; }

    /// <summary>
    /// Unique ID used to identify the datasource data.
    /// </summary>
    public string DataId { get; set; } = null!;

    /// <summary>
    /// Auto-generated name for the datasource extracted from the twb/tds file.
    /// </summary>
    public string? HiddenName { get; set; }

    /// <summary>
    /// Records the time of the last incremental extract refresh.
    /// </summary>
    public DateTime? ExtractsIncrementedAt { get; set; }

    /// <summary>
    /// The associated project ID where the datasource was published.
    /// </summary>
    public int? ProjectId { get; set; }

    /// <summary>
    /// If present, the agent to remote queries to.
    /// </summary>
    public int? RemoteQueryAgentId { get; set; }

    /// <summary>
    /// Whether the queries to this data source may be proxied via a remote agent.
    /// </summary>
    public bool UsingRemoteQueryAgent { get; set; }

    /// <summary>
    /// Used to implement "optimistic locking". Don't set this or mess with it, it's all handled automatically.
    /// </summary>
    public int? LockVersion { get; set; }

    /// <summary>
    /// One of "active" or NULL.
    /// </summary>
    public string? State { get; set; }

    /// <summary>
    /// If not null, encryption state of the extracts. null or 0 - unencrypted, 1 - encrypted, 2 - pending encryption, 3 - pending decryption, 5 - pending rekey
    /// </summary>
    public short? ExtractEncryptionState { get; set; }

    /// <summary>
    /// null or 0 - there is not extract creation in progress, 1 - there is an extract creation in progress
    /// </summary>
    public short? ExtractCreationPending { get; set; }

    /// <summary>
    /// Explanation for the certification status of this datasource.
    /// </summary>
    public string CertificationNote { get; set; } = null!;

    /// <summary>
    /// The user id of the user that certified this datasource, or null if it is not certified.
    /// </summary>
    public int? CertifierUserId { get; set; }

    /// <summary>
    /// A snapshot of user information that we want to retain even when the user is deleted.
    /// </summary>
    public string? CertifierDetails { get; set; }

    /// <summary>
    /// How extracts for this data source are stored. NULL means no extracts or old-style extract folder. 0 means no extracts. 1 means old-style extract folder. 2 means new-style individual Hyper and TDE files in file store.
    /// </summary>
    public short? ExtractStorageFormat { get; set; }

    /// <summary>
    /// Setting to enable/disable Ask Data feedback to curator
    /// </summary>
    public string AskDataCuratorFeedback { get; set; } = null!;

    /// <summary>
    /// Data source indexing setting for Ask Data
    /// </summary>
    public string AskDataIndexing { get; set; } = null!;

    /// <summary>
    /// Data source indexing setting for Ask Data to use with lenses
    /// </summary>
    public string AskDataIndexingNew { get; set; } = null!;

    /// <summary>
    /// SUPPRESS_DOC_OUTPUT
    /// </summary>
    public int? AssetKeyId { get; set; }

    /// <summary>
    /// Setting to enable/disable Ask Data feature
    /// </summary>
    public string AskDataSetting { get; set; } = null!;

    /// <summary>
    /// Setting to enable/disable nlp feature on this datasource
    /// </summary>
    public string NlpSetting { get; set; } = null!;

    /// <summary>
    /// Setting to specify whether a datasource should have Ask Data enabled, disabled, or set to the site default. The site default value was added in 2019.4. This column is kept in sync with the old nlp_setting column until we can deprecate nlp_setting in 2020.3
    /// </summary>
    public string NlpSettingNew { get; set; } = null!;

    /// <summary>
    /// Unique ID used to identify the reduced datasource data.
    /// </summary>
    public string? ReducedDataId { get; set; }

    /// <summary>
    /// Unused column, should be removed next deployment
    /// </summary>
    public string? SeparatedReducedDataId { get; set; }

    /// <summary>
    /// Unique ID used to identify the datasource data without the tds file.
    /// </summary>
    public string? SeparatedDataId { get; set; }

    /// <summary>
    /// Indicates the parent_type of the datasource (datarole, workbook, null)
    /// </summary>
    public string? ParentType { get; set; }

    /// <summary>
    /// Unique ID to reference the tds file in the TDS Service.
    /// </summary>
    public string? TdsLuid { get; set; }

    /// <summary>
    /// Set to true if the source is a hierarchical (cube) database.
    /// </summary>
    public bool? IsHierarchical { get; set; }

    /// <summary>
    /// When the first publication of this datasource occurred.
    /// </summary>
    public DateTime? FirstPublishedAt { get; set; }

    /// <summary>
    /// Navigation for ModifiedByUserId. The property is nullable, but the key column is a
    /// non-nullable int, so a loaded entity always has a key value even when this navigation is not
    /// loaded or is not included in the query. Check the key rather than this reference when asking
    /// who last edited the record.
    /// </summary>
    public virtual User? ModifiedByUser { get; set; }

    /// <summary>
    /// Navigation for OwnerId, the user who owns or uploaded the datasource. It is nullable only
    /// because it may be left unloaded; the foreign key is a required int. Include it explicitly in
    /// queries that need owner details, or it stays null.
    /// </summary>
    public virtual User? Owner { get; set; }

    /// <summary>
    /// Navigation for the nullable ProjectId. It is null both when the row has no project and when
    /// the project was not loaded. Deleting a project deletes its datasources with it through the
    /// cascade configured in the context.
    /// </summary>
    public virtual Project? Project { get; set; }

    /// <summary>
    /// The required site navigation. It is initialised with null! to satisfy nullable reference
    /// checks, so it is still null at run time until the site is loaded or assigned. Code reading
    /// it must include Site in the query first.
    /// </summary>
    public virtual Site Site { get; set; } = null!;
}
