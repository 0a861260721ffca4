/*
 * Defines the XML shapes exchanged with the server for workbooks: publish, get, list and update
 * requests and responses, extract refresh jobs, connections, views and permission grants. Each
 * top-level request or response is tagged tsRequest or tsResponse and nests small classes for its
 * child elements, mostly mapped as attributes. Read-only XmlIgnore members derive interface values
 * from those children, such as container, owner and project ids, tags and views, so callers use
 * the interfaces instead of walking the XML tree. Nested class names repeat across scopes, so a
 * bare WorkbookType means the innermost one in reach.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;

#pragma warning disable CS8618 // warnings related to XML serialization
#pragma warning disable CA1819 // allow arrays on properties

namespace Seldavex.PowerTools.Server.Rest.Serialization;

/// <summary>
/// Serves only as an enclosing scope for the serialization classes; it holds no state.
/// </summary>
public class Workbooks
{
    public Workbooks() { }

    #region Workbooks

    #region Publish Workbooks

    /// <summary>
    /// Request body that grants capabilities on a workbook: a permissions element holding the
    /// workbook id and one granteeCapabilities element per entry in Grantees.
    /// </summary>
    [XmlType("tsRequest")]
    public class AddPermissionsRequest
    {
        [XmlElement("permissions")]
        public PermissionsType Permissions { get; set; }

        public class PermissionsType
        {
            [XmlElement("workbook")]
            public WorkbookType Workbook { get; set; }

            [XmlElement("granteeCapabilities")]
            public Permissions.GranteeType[] Grantees { get; set; }

            public class WorkbookType
            {
                [XmlAttribute("Id")]
                public Guid Id { get; set; }
            }
        }
    }

    /// <summary>
    /// Members start as new objects and an empty array, so a fresh instance can be walked down to
    /// Workbook.Id and Grantees without null checks.
    /// </summary>
    [XmlType("tsResponse")]
    public class AddPermissionsResponse
    {
        [XmlElement("permissions")]
        public PermissionsType Permissions { get; set; } = new PermissionsType();

        public class PermissionsType
        {
            [XmlElement("workbook")]
            public WorkbookType Workbook { get; set; } = new WorkbookType();

            [XmlElement("granteeCapabilities")]
            public Permissions.GranteeType[] Grantees { get; set; } = [];

            public class WorkbookType
            {
                [XmlAttribute("id")]
                public Guid Id { get; set; }
            }
        }
    }

    /// <summary>
    /// Publish request body: a workbook element with name and showTabs attributes, optional
    /// connectionCredentials, and the target project id.
    /// </summary>
    [XmlType("tsRequest")]
    public class PublishRequest
    {
        [XmlElement("workbook")]
        public WorkbookType Workbook { get; set; }

        public class WorkbookType
        {
            [XmlAttribute("name")]
            public string Name { get; set; }

            [XmlAttribute("showTabs")]
            public bool ShowSheetsAsTabs { get; set; }

            [XmlElement("connectionCredentials")]
            public ConnectionCredentialsType ConnectionCredentials { get; set; }

            [XmlIgnore]
            public bool ShouldSerializeConnectionCredentials => ConnectionCredentials != null;

            [XmlElement("project")]
            public ProjectType Project { get; set; }

            /// <summary>
            /// Credentials for the workbook's connection; name and password are written only when
            /// non-null, since XmlSerializer leaves out null string attributes.
            /// </summary>
            public class ConnectionCredentialsType
            {
                [XmlAttribute("name")]
                public string? Name { get; set; }

                [XmlAttribute("password")]
                public string? Password { get; set; }

                /// <summary>
                /// Written on serialize and parsed back on input. Null leaves the attribute out;
                /// true writes "True" via bool.ToString, and false or null writes nothing.
                /// </summary>
                [XmlAttribute("embed")]
                public string? EmbedValue // only include attribute if true.
                {
                    get => Embed == true ? Embed.ToString() : null;
                    // Reading uses bool.Parse, which accepts "true" or "false" in any letter case
                    // and throws FormatException for anything else, such as "1". A read "false"
                    // sets Embed to false, which a later write leaves out again.
                    set => Embed = value == null ? null : bool.Parse(value);
                }

                [XmlIgnore]
                public bool? Embed { get; set; }

                [XmlAttribute("oAuth")]
                public string? OAuthValue // only include attribute if true.
                {
                    // Same scheme as EmbedValue: OAuth true writes "True", false or null writes
                    // nothing, and reading goes through bool.Parse with the same accepted values.
                    get => OAuth == true ? OAuth.ToString() : null;
                    set => OAuth = value == null ? null : bool.Parse(value);
                }

                [XmlIgnore]
                public bool? OAuth { get; set; }
            }

            public class ProjectType
            {
                [XmlAttribute("id")]
                public Guid Id { get; set; }
            }
        }
    }

    #endregion

    #region Get & Update workbook(s)

    /// <summary>
    /// Single-workbook response; Workbook stays null when the element is absent, and its type is
    /// the shared WorkbookType declared below.
    /// </summary>
    [XmlType("tsResponse")]
    public class WorkbookResponse
    {
        [XmlElement("workbook")]
        public WorkbookType? Workbook { get; set; }
    }

    [XmlType("tsResponse")]
    public class WorkbooksResponse
    {
        [XmlElement("workbooks")]
        public WorkbooksType Workbooks { get; set; } = new WorkbooksType();

        /// <summary>
        /// Workbook elements sit directly inside the workbooks element, one per array entry; an
        /// element-mapped array adds no wrapper of its own.
        /// </summary>
        public class WorkbooksType
        {
            [XmlElement("workbook")]
            public WorkbookType[] Workbook { get; set; } = [];
        }
    }

    /// <summary>
    /// Full workbook as returned by the server, shared by the single and list responses and exposed
    /// through IWorkbook, IContainerContent and IOwnerId.
    /// </summary>
    public class WorkbookType
        : IWorkbook, IContainerContent, IOwnerId
    {
        private string? _createdTimestampUtcString;
        private string? _updatedTimestampUtcString;

        [XmlAttribute("id")]
        public Guid Id { get; set; }

        [XmlAttribute("name")]
        public string? Name { get; set; }

        [XmlAttribute("description")]
        public string Description { get; set; } = string.Empty;

        [XmlAttribute("contentUrl")]
        public string? ContentUrl { get; set; }

        [XmlAttribute("showTabs")]
        public bool ShowTabs { get; set; }

        [XmlAttribute("size")]
        public long SizeInMegabytes { get; set; }

        /// <summary>
        /// Unique workbook identifier as presented within its encompassing host system
        /// (e.g. when all systems are part of a single IT ecosystem).
        /// </summary>
        [XmlAttribute("webpageUrl")]
        public string? WebpageUrl { get; set; }

        [XmlAttribute("createdAt")]
        public string? CreatedTimestampUtcString
        {
            get => _createdTimestampUtcString;
            set
            {
                _createdTimestampUtcString = value;
                // Each assignment of the string also parses it into CreatedTimestampUtc, so
                // deserializing createdAt fills both. Assigning CreatedTimestampUtc directly
                // leaves the string unchanged.
                CreatedTimestampUtc = new Internals.SeldavexResponseDateTime(_createdTimestampUtcString!).Value;
            }
        }

        [XmlIgnore]
        public DateTime CreatedTimestampUtc { get; set; }

        [XmlAttribute("updatedAt")]
        public string? UpdatedTimestampUtcString
        {
            get => _updatedTimestampUtcString;
            set
            {
                _updatedTimestampUtcString = value;
                // Same pairing for updatedAt and UpdatedTimestampUtc.
                UpdatedTimestampUtc = new Internals.SeldavexResponseDateTime(_updatedTimestampUtcString!).Value;
            }
        }

        [XmlIgnore]
        public DateTime UpdatedTimestampUtc { get; set; }

        #region IContainerContent

        // REST API v3.1 updated to show either project or personal space workbook
        // as {{ "location": { "id": "xyz", "name": "Personal Space", "type": "PersonalSpace" }}}

        [XmlIgnore]
        public Seldavex.PowerTools.Server.Interfaces.LocationType ContainerType => Location?.Type ?? Seldavex.PowerTools.Server.Interfaces.LocationType.Project;

        /// <summary>
        /// When a location element is present, it supplies the container type, id and name. With
        /// only a project element, the type falls back to Project and the id and name come from
        /// that element. With neither element, the id and name getters throw a
        /// NullReferenceException.
        /// </summary>
        [XmlIgnore]
        public Guid ContainerId => Location?.Id ?? Project!.Id;

        [XmlIgnore]
        public string? ContainerName => Location?.Name ?? Project!.Name;

        /// <summary>
        /// Project element, consulted only when the response carries no location element.
        /// </summary>
        [XmlElement("project")]
        public ProjectType? Project { get; set; }

        [XmlIgnore]
        IProjectContainer? IContainerContent.Project => Project;

        [XmlElement("location")]
        public LocationType Location { get; set; }

        [XmlIgnore]
        ILocationContainer IContainerContent.Location => Location!;

        #endregion

        /// <summary>
        /// Throws NullReferenceException when the response had no owner element.
        /// </summary>
        [XmlIgnore]
        public Guid OwnerId => Owner!.Id;

        [XmlElement("owner")]
        public UserType? Owner { get; set; }

        /// <summary>
        /// Maps each tag to its label, e.g. tags "sales" and "q3" give ["sales","q3"]; a null Tags
        /// array gives an empty array.
        /// </summary>
        [XmlIgnore]
        string[] IWorkbook.Tags => Tags?.Select(x => x.Label!)
                                         .ToArray()
                                   ?? Array.Empty<string>();

        /// <summary>
        /// Returns the view array inside the views element, or null if Views itself was set to
        /// null.
        /// </summary>
        [XmlIgnore]
        IView[] IWorkbook.Views => Views?.Views!;

        /// <summary>
        /// Tags are wrapped: a tags element holding one tag element per label.
        /// </summary>
        [XmlArray("tags")]
        [XmlArrayItem("tag")]
        public TagType[] Tags { get; set; } = [];

        [XmlElement("views")]
        public ViewsType Views { get; set; } = new ViewsType();

        public class ProjectType
            : IProjectContainer

        {
            [XmlAttribute("id")]
            public Guid Id { get; set; }

            [XmlAttribute("name")]
            public string? Name { get; set; }
        }

        [XmlType("location")]
        public class LocationType
            : ILocationContainer
        {
            [XmlAttribute("id")]
            public Guid Id { get; set; }

            [XmlAttribute("type")]
            public Seldavex.PowerTools.Server.Interfaces.LocationType Type { get; set; }

            [XmlAttribute("name")]
            public string? Name { get; set; }
        }

        public class UserType
        {
            [XmlAttribute("id")]
            public Guid Id { get; set; }
        }

        public class TagType
        {
            [XmlAttribute("label")]
            public string? Label { get; set; }
        }
    }

    /// <summary>
    /// Update request body. Null references, including the string ShowTabs, are left out of the
    /// XML, so any child can be omitted.
    /// </summary>
    [XmlType("tsRequest")]
    public class UpdateRequest
    {
        [XmlElement("workbook")]
        public WorkbookType Workbook { get; set; }

        public class WorkbookType
        {
            /// <summary>
            /// Held as a string rather than a bool so that null writes no showTabs attribute at
            /// all, whereas a bool attribute is always written.
            /// </summary>
            [XmlAttribute("showTabs")]
            public string ShowTabs { get; set; }

            [XmlElement("project")]
            public ProjectType Project { get; set; }

            [XmlElement("owner")]
            public UserType Owner { get; set; }

            public class ProjectType
            {
                [XmlAttribute("id")]
                public Guid Id { get; set; }
            }

            public class UserType
            {
                [XmlAttribute("id")]
                public Guid Id { get; set; }
            }
        }
    }

    /// <summary>
    /// Update response read through IWorkbookUpdate; ProjectId and OwnerId dereference the nested
    /// elements and throw when either element is missing.
    /// </summary>
    [XmlType("tsResponse")]
    public class UpdateResponse
    {
        [XmlElement("workbook")]
        public WorkbookType Workbook { get; set; }

        public class WorkbookType
            : IWorkbookUpdate
        {
            [XmlAttribute("id")]
            public Guid Id { get; set; }

            [XmlAttribute("name")]
            public string? Name { get; set; }

            [XmlAttribute("contentUrl")]
            public string? ContentUrl { get; set; }

            [XmlAttribute("showTabs")]
            public bool ShowTabs { get; set; }

            [XmlElement("project")]
            public ProjectType Project { get; set; }

            [XmlIgnore]
            public Guid ProjectId => Project!.Id;

            [XmlElement("owner")]
            public UserType Owner { get; set; }

            [XmlIgnore]
            public Guid OwnerId => Owner!.Id;

            public class ProjectType
            {
                [XmlAttribute("id")]
                public Guid Id { get; set; }
            }

            public class UserType
            {
                [XmlAttribute("id")]
                public Guid Id { get; set; }
            }
        }
    }

    #endregion

    #region Workbook Jobs

    #region Extract Refresh

    [XmlType("tsResponse")]
    public class ExtractRefreshJobResponse
    {
        [XmlElement("job")]
        public ExtractRefreshJobType Job { get; set; }

        /// <summary>
        /// Extends the shared job type with the extractRefreshJob element, which names the
        /// refreshed workbook by id and name.
        /// </summary>
        public class ExtractRefreshJobType
            : Jobs.JobType, IJob
        {

            [XmlElement("extractRefreshJob")]
            public ExtractRefreshJobDetailsType ExtractRefreshJob { get; set; }

            public class ExtractRefreshJobDetailsType
            {
                [XmlElement("workbook")]
                public WorkbookType Workbook { get; set; }

                public class WorkbookType
                {

                    [XmlAttribute("id")]
                    public Guid Id { get; set; }

                    [XmlAttribute("name")]
                    public string Name { get; set; }
                }
            }
        }
    }

    #endregion

    #endregion

    #region Connections

    /// <summary>
    /// Connection list response; connection elements sit directly inside the connections element.
    /// </summary>
    [XmlType("tsResponse")]
    public class ConnectionsResponse
    {
        [XmlElement("connections")]
        public ConnectionsType Connections { get; set; } = new ConnectionsType();

        public class ConnectionsType
        {
            [XmlElement("connection")]
            public ConnectionType[] Connection { get; set; } = [];
        }
    }

    [XmlType("tsResponse")]
    public class ConnectionResponse
    {
        [XmlElement("connection")]
        public ConnectionType Connection { get; set; }
    }

    /// <summary>
    /// One data connection; DataSourceId and DataSourceName return null rather than throwing when
    /// there is no datasource element.
    /// </summary>
    public class ConnectionType
        : IWorkbookConnection, IConnection
    {
        [XmlAttribute("id")]
        public Guid Id { get; set; }

        [XmlAttribute("type")]
        public string? Type { get; set; }

        [XmlAttribute("serverAddress")]
        public string? ServerAddress { get; set; }

        [XmlAttribute("serverPort")]
        public string? ServerPort { get; set; }

        [XmlAttribute("userName")]
        public string? Username { get; set; }

        [XmlElement("datasource")]
        public DataSourceType? DataSource { get; set; }

        #region Convenience functionality for IWorkbookConnection

        [XmlIgnore]
        public Guid? DataSourceId => DataSource?.Id;

        [XmlIgnore]
        public string? DataSourceName => DataSource?.Name;

        #endregion

        public class DataSourceType
        {
            [XmlAttribute("id")]
            public Guid Id { get; set; }

            [XmlAttribute("name")]
            public string? Name { get; set; }
        }
    }

    #endregion

    #region Workbook Views

    [XmlType("tsResponse")]
    public class ViewsResponse
    {
        /// <summary>
        /// IsNullable makes a null Views write as an element marked xsi:nil, and such an element
        /// reads back as null.
        /// </summary>
        [XmlElement("views", IsNullable = true)]
        public ViewsType Views { get; set; } = new ViewsType();
    }

    /// <summary>
    /// Views wrapper shared by ViewsResponse and WorkbookType.Views; view elements sit directly
    /// inside the views element.
    /// </summary>
    public class ViewsType
    {
        [XmlElement("view")]
        public ViewType[] Views { get; set; } = [];

        public class ViewType
            : IView
        {
            /// <summary>
            /// Unique view identifier as presented within its encompassing host system
            /// (e.g. when all systems are part of a single IT ecosystem).
            /// </summary>
            [XmlAttribute("contentUrl")]
            public string? ContentUrl { get; set; }

            [XmlAttribute("id")]
            public Guid Id { get; set; }

            /// <summary>
            /// WorkbookId and OwnerId read the nested workbook and owner elements and throw
            /// NullReferenceException when either is absent.
            /// </summary>
            [XmlIgnore]
            public Guid WorkbookId => Workbook!.Id;

            [XmlIgnore]
            public Guid OwnerId => Owner!.Id;

            [XmlAttribute("name")]
            public string? Name { get; set; }

            [XmlElement("workbook")]
            public WorkbookIdType Workbook { get; set; }

            [XmlElement("owner")]
            public OwnerIdType Owner { get; set; }

            public class WorkbookIdType
            {
                [XmlAttribute("id")]
                public Guid Id { get; set; }
            }

            public class OwnerIdType
            {
                [XmlAttribute("id")]
                public Guid Id { get; set; }
            }
        }
    }

    #endregion
}

#endregion
