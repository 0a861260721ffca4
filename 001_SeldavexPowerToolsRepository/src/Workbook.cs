#nullable disable
using System;

namespace Seldavex.PowerTools.Repository
{
    /// <summary>
    /// Each record represents a workbook that exists on the server.
    /// </summary>
    public partial class Workbook
    {
        /// <summary>
        /// The primary key for the record.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// An immutable identifier for the record.
        /// </summary>
        public Guid Luid { get; set; }

        /// <summary>
        /// Starts with 1.0 and increments by 0.1 with each republication.
        /// </summary>
        public string Revision { get; set; }

        /// <summary>
        /// The last time any changes were made to this record.
        /// </summary>
        public DateTime? UpdatedAt { get; set; }

        /// <summary>
        /// The time at which this record was created.
        /// </summary>
        public DateTime? CreatedAt { get; set; }

        /// <summary>
        /// The user to be used when generating the thumbnail image.
        /// Null unless specified.
        /// </summary>
        public int? ThumbUser { get; set; }

        /// <summary>
        /// A unique name for the workbook, derived from the ASCII characters
        /// in the name, which can be used in URLs to refer to this workbook.
        /// </summary>
        public string RepositoryUrl { get; set; }

        /// <summary>
        /// The number of bytes used in storing the workbook information.
        /// </summary>
        public long? Size { get; set; }

        /// <summary>
        /// A foreign key reference to the user that owns this workbook.
        /// </summary>
        public int OwnerId { get; set; }
        /// <summary>
        /// The user who last modified and published this workbook or saved it during web edit. For
        /// rows last published before the column existed it equals OwnerId. Nullable, so the
        /// relationship's SetNull on delete can clear it when that user is deleted.
        /// </summary>
        public int? ModifiedByUserId { get; set; }

        /// <summary>
        /// The site to which the workbook was published.
        /// </summary>
        public int SiteId { get; set; }

        /// <summary>
        /// The name of the workbook.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// An encrypted keychain holding any credentials stored with the workbook.
        /// </summary>
        public string Embedded { get; set; }

        /// <summary>
        /// A string that indicates the version of the document description that was used when saving this workbook.
        /// </summary>
        public string DocumentVersion { get; set; }

        /// <summary>
        /// Keeps count of the number of views that are associated with this workbook.
        /// </summary>
        public int? ViewCount { get; set; }

        /// <summary>
        /// Unique ID used to identify the workbook data.
        /// </summary>
        public string DataId { get; set; }

        /// <summary>
        /// Unique ID used to identify the reduced workbook data.
        /// </summary>
        public string ReducedDataId { get; set; }

        /// <summary>
        /// Whether the extracts in the workbook can be refreshed.
        /// </summary>
        public bool RefreshableExtracts { get; set; }

        /// <summary>
        /// Used to implement "optimistic locking." Don't set this or mess with
        /// it, it's all handled automatically.
        /// </summary>
        public int? LockVersion { get; set; }

        /// <summary>
        /// Indicates if this workbook has associated data engine extracts.
        /// </summary>
        public bool DataEngineExtracts { get; set; }

        /// <summary>
        /// If true, then the sheets of the workbook are displayed on tabs.
        /// </summary>
        public bool DisplayTabs { get; set; }

        /// <summary>
        /// The asset encryption key used to encrypt the keychain in the
        /// embedded column.
        /// </summary>
        public int? AssetKeyId { get; set; }

        /// <summary>
        /// Description of workbook, but possibly not used.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Version number of the workbook. updated on each publish
        /// </summary>
        public int? ContentVersion { get; set; }

        /// <summary>
        /// Indicates which view will be shown by default.
        /// </summary>
        public int? DefaultViewIndex { get; set; }

        /// <summary>
        /// The time of the last incremental extract refresh for extracts in this workbook.
        /// </summary>
        public DateTime? ExtractsIncrementedAt { get; set; }

        /// <summary>
        /// The time at which the last extract refresh occurred.
        /// </summary>
        public DateTime? ExtractsRefreshedAt { get; set; }

        /// <summary>
        /// null or 0 - there is not extract creation in progress, 1 - there is an extract creation in progress
        /// </summary>
        public short? ExtractCreationPending { get; set; }

        /// <summary>
        /// Records the timestamp for the first time this view was published.
        /// This value will not change is the workbook containing this view is later 
        /// republished.
        /// </summary>
        public DateTime? FirstPublishedAt { get; set; }

        /// <summary>
        /// If not null, encryption state of the extracts. null or 0 - unencrypted, 1 -
        /// encrypted, 2 - pending encryption, 3 - pending decryption, 5 - pending rekey
        /// </summary>
        public short? ExtractEncryptionState { get; set; }

        /// <summary>
        /// Indicates if it is possible to perform an incrementable extract refresh for
        /// this workbook.
        /// </summary>
        public bool IncrementableExtracts { get; set; }

        /// <summary>
        /// When is_deleted is true then workbook is deleted, no active job or user request can see it. 
        /// It is considered to reside in Recycle Bin until either restored or permanently deleted.
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// null - there is no parenet workbook; if not null, it stores the id of the
        /// original workbook from which this private workbook is derived
        /// </summary>
        public int? ParentWorkbookId { get; set; }

        /// <summary>
        /// null or false - this is not a private workbook, true - this is a private workbook
        /// </summary>
        public bool? IsPrivate { get; set; }

        /// <summary>
        /// Time that the user last published this workbook to server or 
        /// saved the workbook during web edit.
        /// For workbooks that were last published before this column existed,
        /// the value will be null.
        /// </summary>
        public DateTime? LastPublishedAt { get; set; }

        /// <summary>
        /// How extracts for this data source are stored.
        /// NULL means no extracts or old-style extract folder.
        /// 0 means no extracts.
        /// 1 means old-style extract folder.
        /// 2 means new-style individual Hyper and TDE files in file store.
        /// </summary>
        public short? ExtractStorageFormat { get; set; }

        /// <summary>
        /// A checksum for the twbx. This checksum can be used to enforce the
        /// restriction that only the newest version of a workbook can be
        /// opened by the desktop.
        /// But devserver only has NULLs, so maybe it is Public only?
        /// </summary>
        public string Checksum { get; set; }

        /// <summary>
        /// SUPPRESS_DOC_OUTPUT: A reference to an entry in the repository_data table,
        /// which, in turn references the PostgreSQL large object that contains the workbook
        /// tbwx contents.
        /// deprecated and replced by column data_id
        /// </summary>
        public long? RepositoryDataId { get; set; }

        /// <summary>
        /// SUPPRESS_DOC_OUTPUT: A reference to an entry in the repository_data table,
        /// which, in turn references the PostgreSQL large object that contains the
        /// workbook tbwx contents minus any extract data.
        /// deprecated and replced by column reduced_data_id
        /// </summary>
        public long? RepositoryExtractDataId { get; set; }

        /// <summary>
        /// SUPPRESS_DOC_OUTPUT: DocMe
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// A foreign key reference to the project in which this workbook exists.
        /// </summary>
        public int? ProjectId { get; set; }

        /// <summary>
        /// SUPPRESS_DOC_OUTPUT: Looks like this isn't getting used.
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// SUPPRESS_DOC_OUTPUT: Not used?
        /// </summary>
        public string PrimaryContentUrl { get; set; }

        /// <summary>
        /// SUPPRESS_DOC_OUTPUT
        /// </summary>
        public string ShareDescription { get; set; }

        /// <summary>
        /// SUPPRESS_DOC_OUTPUT: Always seems to be true.  Is it used at all?
        /// Maybe Public?
        /// </summary>
        public bool? ShowToolbar { get; set; }

        /// <summary>
        /// True if user previously published all sheets in the workbook,
        /// false if they chose to not publish a sheet
        /// </summary>
        public bool PublishedAllSheets { get; set; }

        /// <summary>
        /// Navigation for ModifiedByUserId, mapped to workbooks_modified_by_user_id_fkey. The
        /// inverse collection on User is WorkbookModifiedByUsers, kept separate from WorkbookOwners
        /// so the two user links to the same table do not merge into one relationship.
        /// </summary>
        public virtual User ModifiedByUser { get; set; }
        /// <summary>
        /// Navigation for OwnerId through workbooks_owner_id_fkey. No delete behaviour is set for
        /// it, so the provider's default applies to a required key.
        /// </summary>
        public virtual User Owner { get; set; }
        /// <summary>
        /// Navigation for the nullable ProjectId. A workbook with no project loads this as null.
        /// Deleting a project cascades to its workbooks in the model.
        /// </summary>
        public virtual Project Project { get; set; }
        /// <summary>
        /// Navigation for SiteId. RepositoryUrl and Luid are each unique only within one site, so a
        /// lookup by either one needs the site as well.
        /// </summary>
        public virtual Site Site { get; set; }
    }
}
