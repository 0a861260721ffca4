/*
 * Holds the XML contract classes that XmlSerializer uses to read and write data source messages:
 * permission grants, list and single replies, extract refresh jobs, publish and update requests,
 * and update replies. Request classes take the tsRequest root name and response classes take
 * tsResponse, so the caller picks which class a given body is deserialized into. DataSourceType is
 * the shared element for list and single replies. It parses its raw timestamp strings into
 * DateTime values as they are set, and it exposes container, owner and tag data through the server
 * interfaces it implements. The list and permission replies start their wrappers and arrays
 * non-null, so a reply missing those elements still reads as empty.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Internals;
using Seldavex.PowerTools.Server.Rest.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Serialization
{
    /// <summary>
    /// Serves only as a grouping scope for the nested message classes and has no members of its
    /// own.
    /// </summary>
    public class DataSources
    {
        /// <summary>
        /// Request body for granting capabilities on one data source: a permissions element holding
        /// the data source reference and one granteeCapabilities element per grantee, reusing
        /// Permissions.GranteeType.
        /// </summary>
        [XmlType("tsRequest")]
        public class AddPermissionsRequest
        {
            public class PermissionsType
            {
                [XmlElement("datasource")]
                public DataSourceType DataSource { get; set; }

                public class DataSourceType
                {
                    [XmlAttribute("Id")]
                    public Guid Id { get; set; }
                }

                [XmlElement("granteeCapabilities")]
                public Permissions.GranteeType[] Grantees { get; set; }
            }

            [XmlElement("permissions")]
            public PermissionsType Permissions { get; set; }
        }

        /// <summary>
        /// Reply counterpart of AddPermissionsRequest; every level is pre-initialised, so if the
        /// reply omits the data source or grantee elements, callers get non-null objects and an
        /// empty Grantees array rather than null.
        /// </summary>
        [XmlType("tsResponse")]
        public class AddPermissionsResponse
        {
            public class PermissionsType
            {
                [XmlElement("datasource")]
                public DataSourceType DataSource { get; set; } = new DataSourceType();

                public class DataSourceType
                {
                    [XmlAttribute("id")]
                    public Guid Id { get; set; }
                }

                [XmlElement("granteeCapabilities")]
                public Permissions.GranteeType[] Grantees { get; set; } = new Permissions.GranteeType[] { };
            }

            [XmlElement("permissions")]
            public PermissionsType Permissions { get; set; } = new PermissionsType();
        }

        /// <summary>
        /// List reply: each datasource element under datasources becomes one DataSourceType; when
        /// the reply has no datasources element the initialisers leave an empty array, so
        /// enumerating needs no null check.
        /// </summary>
        [XmlType("tsResponse")]
        public class DataSourcesResponse
        {
            public class DataSourcesType
            {
                [XmlElement("datasource")]
                public DataSourceType[] DataSource { get; set; } = new DataSourceType[] { };
            }

            [XmlElement("datasources")]
            public DataSourcesType DataSources { get; set; } = new DataSourcesType();
        }

        /// <summary>
        /// Single-item reply; unlike the list reply, DataSource stays null if the element is
        /// missing.
        /// </summary>
        [XmlType("tsResponse")]
        public class DataSourceResponse
        {
            [XmlElement("datasource")]
            public DataSourceType DataSource { get; set; }
        }

        /// <summary>
        /// XML attributes and child elements map to the public properties, while the XmlIgnore
        /// members are computed views that satisfy IDataSource, IContainerContent and IOwnerId
        /// without being written back to XML.
        /// </summary>
        public class DataSourceType : IDataSource, IContainerContent, IOwnerId
        {
            [XmlAttribute("id")]
            public Guid Id { get; set; }

            [XmlAttribute("name")]
            public string Name { get; set; }

            [XmlAttribute("contentUrl")]
            public string ContentUrl { get; set; }

            [XmlAttribute("type")]
            public string ConnectionType { get; set; }

            [XmlAttribute("webpageUrl")]
            public string WebpageUrl { get; set; }

            /// <summary>
            /// Keeps the createdAt text exactly as received, so serializing the object writes back
            /// the original attribute value.
            /// </summary>
            private string _createdTimestampUtcString;
            [XmlAttribute("createdAt")]
            public string CreatedTimestampUtcString
            {
                get => _createdTimestampUtcString;
                set
                {
                    _createdTimestampUtcString = value;
                    // Parsing runs on every set, so CreatedTimestampUtc is filled in as soon as
                    // XmlSerializer assigns the attribute; assigning CreatedTimestampUtc directly
                    // does not change the string.
                    CreatedTimestampUtc = new SeldavexResponseDateTime(_createdTimestampUtcString).Value;
                }
            }
            [XmlIgnore]
            public DateTime CreatedTimestampUtc { get; set; }

            private string _updatedTimestampUtcString;
            [XmlAttribute("updatedAt")]
            public string UpdatedTimestampUtcString
            {
                get => _updatedTimestampUtcString;
                set
                {
                    _updatedTimestampUtcString = value;
                    // Same pattern as createdAt: the DateTime is recomputed from the updatedAt
                    // text whenever the text is set.
                    UpdatedTimestampUtc = new SeldavexResponseDateTime(_updatedTimestampUtcString).Value;
                }
            }
            [XmlIgnore]
            public DateTime UpdatedTimestampUtc { get; set; }

            /// <summary>
            /// When a location element is present its type wins; otherwise the data source counts
            /// as living in a project. Example: no location and project id P gives ContainerType
            /// Project and ContainerId P.
            /// </summary>
            [XmlIgnore]
            public PowerTools.Server.Interfaces.LocationType ContainerType => Location?.Type ?? PowerTools.Server.Interfaces.LocationType.Project;
            /// <summary>
            /// Reads Project.Id only when Location is null, so in that case a project element is
            /// expected to have been deserialized; ContainerName follows the same fallback.
            /// </summary>
            [XmlIgnore]
            public Guid ContainerId => Location?.Id ?? Project.Id;
            [XmlIgnore]
            public string ContainerName => Location?.Name ?? Project.Name;

            [XmlElement("project")]
            public ProjectType Project { get; set; }
            /// <summary>
            /// Explicit interface implementations hand the nested types to IContainerContent, while
            /// the public properties keep their concrete types for XmlSerializer.
            /// </summary>
            [XmlIgnore]
            IProjectContainer IContainerContent.Project => Project;

            [XmlElement("location")]
            public LocationType Location { get; set; }
            [XmlIgnore]
            ILocationContainer IContainerContent.Location => Location;

            /// <summary>
            /// Derived from the owner element, so Owner must be set before this is read.
            /// </summary>
            [XmlIgnore]
            public Guid OwnerId => Owner.Id;
            [XmlElement("owner")]
            public UserType Owner { get; set; }

            /// <summary>
            /// Get the tags
            /// </summary>
            [XmlIgnore]
            string[] IDataSource.Tags => Tags?.Select(x => x.Label)?.ToArray() ?? new string[] { };
            /// <summary>
            /// Read/write the tags
            /// </summary>
            [XmlArray("tags")]
            [XmlArrayItem("tag")]
            public TagType[] Tags { get; set; } = new TagType[] { };

            /// <summary>
            /// Defaults to an empty string, so a reply without a description attribute yields an
            /// empty string rather than null.
            /// </summary>
            [XmlAttribute("description")]
            public string Description { get; set; } = string.Empty;


            /// <summary>
            /// Minimal project reference; acts as the IProjectContainer used by the project
            /// fallback in the container properties.
            /// </summary>
            public class ProjectType : IProjectContainer
            {
                [XmlAttribute("id")]
                public Guid Id { get; set; }

                [XmlAttribute("name")]
                public string Name { get; set; }
            }

            /// <summary>
            /// This nested name hides PowerTools.Server.Interfaces.LocationType inside
            /// DataSourceType, which is why the enum is fully qualified wherever it is used here.
            /// </summary>
            [XmlType("location")]
            public class LocationType : ILocationContainer
            {
                [XmlAttribute("id")]
                public Guid Id { get; set; }

                /// <summary>
                /// The type attribute text must match an enum member name, or its XmlEnum name, for
                /// deserialization to succeed.
                /// </summary>
                [XmlAttribute("type")]
                public PowerTools.Server.Interfaces.LocationType Type { get; set; }

                [XmlAttribute("name")]
                public string Name { get; set; }
            }

            public class UserType
            {
                [XmlAttribute("id")]
                public Guid Id { get; set; }
            }

            /// <summary>
            /// Each tag element under tags maps to one TagType. Only the label attribute is read,
            /// and IDataSource.Tags flattens these labels into a string array, which is empty when
            /// Tags is null.
            /// </summary>
            public class TagType
            {
                [XmlAttribute("label")]
                public string Label { get; set; }
            }
        }

        /// <summary>
        /// Reply to an extract refresh request: a job element whose id, mode, type and createdAt
        /// come from the inherited Jobs.JobType, plus an extractRefreshJob child naming the data
        /// source being refreshed.
        /// </summary>
        [XmlType("tsResponse")]
        public class ExtractRefreshJobResponse
        {
            public class ExtractRefreshJobType : Jobs.JobType, IJob
            {
                public class ExtractRefreshJobDetailsType
                {
                    public class DataSourceType
                    {
                        [XmlAttribute("id")]
                        public Guid Id { get; set; }

                        [XmlAttribute("name")]
                        public string Name { get; set; }
                    }

                    [XmlElement("datasource")]
                    public DataSourceType DataSource { get; set; }
                }

                [XmlElement("extractRefreshJob")]
                public ExtractRefreshJobDetailsType ExtractRefreshJob { get; set; }
            }

            [XmlElement("job")]
            public ExtractRefreshJobType Job { get; set; }
        }

        /// <summary>
        /// Publish metadata sent as a tsRequest body: name, contentUrl, optional connection
        /// credentials and the target project id.
        /// </summary>
        [XmlType("tsRequest")]
        public class PublishRequest
        {
            public class DataSourceType
            {
                [XmlAttribute("name")]
                public string Name { get; set; }

                [XmlAttribute("contentUrl")]
                public string ContentUrl { get; set; }

                public class ConnectionCredentialsType
                {
                    [XmlAttribute("name")]
                    public string Name { get; set; }

                    [XmlAttribute("password")]
                    public string Password { get; set; }

                    /// <summary>
                    /// XmlSerializer writes non-nullable bool attributes as true or false, so embed
                    /// and oAuth appear even when left at false.
                    /// </summary>
                    [XmlAttribute("embed")]
                    public bool Embed { get; set; }

                    [XmlAttribute("oAuth")]
                    public bool OAuth { get; set; }
                }

                [XmlElement("connectionCredentials")]
                public ConnectionCredentialsType ConnectionCredentials { get; set; }

                public class ProjectType
                {
                    [XmlAttribute("id")]
                    public Guid Id { get; set; }
                }

                [XmlElement("project")]
                public ProjectType Project { get; set; }
            }

            [XmlElement("datasource")]
            public DataSourceType DataSource { get; set; }
        }

        /// <summary>
        /// Update body that can carry a new project, location or owner; XmlSerializer omits null
        /// child elements, so only the references that are set appear in the request.
        /// </summary>
        [XmlType("tsRequest")]
        public class UpdateRequest
        {
            public class DataSourceType
            {
                public class ProjectType
                {
                    [XmlAttribute("id")]
                    public Guid Id { get; set; }
                }

                [XmlElement("project")]
                public ProjectType Project { get; set; }


                [XmlType("location")]
                public class LocationType : ILocationContainer
                {
                    [XmlAttribute("id")]
                    public Guid Id { get; set; }

                    [XmlAttribute("type")]
                    public PowerTools.Server.Interfaces.LocationType Type { get; set; }

                    [XmlAttribute("name")]
                    public string Name { get; set; }
                }

                [XmlElement("location")]
                public LocationType Location { get; set; }


                public class UserType
                {
                    [XmlAttribute("id")]
                    public Guid Id { get; set; }
                }

                [XmlElement("owner")]
                public UserType Owner { get; set; }
            }

            [XmlElement("datasource")]
            public DataSourceType DataSource { get; set; }
        }

        /// <summary>
        /// Update reply exposing the resulting id, name, type, project and owner through
        /// IDataSourceUpdate; ProjectId and OwnerId read through Project and Owner, so both
        /// elements must be present before those properties are read.
        /// </summary>
        [XmlType("tsResponse")]
        public class UpdateResponse
        {
            public class DataSourceType : IDataSourceUpdate
            {
                [XmlAttribute("id")]
                public Guid Id { get; set; }

                [XmlAttribute("name")]
                public string Name { get; set; }

                [XmlAttribute("type")]
                public string Type { get; set; }

                public class ProjectType
                {
                    [XmlAttribute("id")]
                    public Guid Id { get; set; }
                }

                [XmlElement("project")]
                public ProjectType Project { get; set; }
                [XmlIgnore]
                public Guid ProjectId => Project.Id;

                public class UserType
                {
                    [XmlAttribute("id")]
                    public Guid Id { get; set; }
                }

                [XmlElement("owner")]
                public UserType Owner { get; set; }
                [XmlIgnore]
                public Guid OwnerId => Owner.Id;
            }

            [XmlElement("datasource")]
            public DataSourceType DataSource { get; set; }
        }
    }
}
