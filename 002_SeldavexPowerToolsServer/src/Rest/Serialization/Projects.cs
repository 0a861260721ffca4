/*
 * Defines the XML shapes exchanged for projects: a tsRequest for creating a project, tsResponse
 * wrappers holding one project or a list of them, and the request and response bodies for adding
 * permissions. ProjectType is the shared deserialized form of a project and implements IProject,
 * turning raw attribute strings into a nullable parent id and UTC timestamps. The permission
 * bodies reuse Permissions.GranteeType, so grantees read from a permissions response have the same
 * type as those placed in an AddPermissionsRequest.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Internals;
using Seldavex.PowerTools.Server.Rest.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Serialization
{
    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    public class Projects
    {
        #region Requests

        [XmlType("tsRequest")]
        public class CreateRequest
        {
            [XmlElement("project")]
            public ProjectType Project { get; set; }

            #region Nested Types

            public class ProjectType
            {
                /// <summary>
                /// XmlSerializer calls ShouldSerializeParentProjectId before writing the attribute,
                /// so leaving ParentProjectId at Guid.Empty keeps parentProjectId out of the
                /// request entirely.
                /// </summary>
                public bool ShouldSerializeParentProjectId() => ParentProjectId != Guid.Empty;

                [XmlAttribute("parentProjectId")]
                public Guid ParentProjectId { get; set; }

                [XmlAttribute("name")]
                public string Name { get; set; }

                [XmlAttribute("description")]
                public string Description { get; set; }

                /// <summary>
                /// The attribute is written only when the enum's underlying value is non-zero, so
                /// whichever member maps to 0 can't be sent explicitly; the attribute is simply
                /// absent.
                /// </summary>
                public bool ShouldSerializeContentPermissions() => (int)ContentPermissions != 0;

                [XmlAttribute("contentPermissions")]
                public ProjectContentPermissions ContentPermissions { get; set; }
            }

            #endregion
        }

        #endregion

        #region Responses

        [XmlType("tsResponse")]
        public class ProjectsResponse
        {
            [XmlElement("projects")]
            public ProjectsType Projects { get; set; } = new ProjectsType();

            #region Nested Types

            public class ProjectsType
            {
                /// <summary>
                /// Each project element becomes one array entry; the elements repeat directly under
                /// projects with no further wrapper element.
                /// </summary>
                [XmlElement("project")]
                public ProjectType[] Project { get; set; } = new ProjectType[0];
            }

            #endregion
        }

        [XmlType("tsResponse")]
        public class ProjectResponse
        {
            [XmlElement("project")]
            public ProjectType Project { get; set; }
        }

        public class ProjectType : IProject
        {
            private string _createdTimestampUtcString;
            private string _updatedTimestampUtcString;

            [XmlAttribute("id")]
            public Guid Id { get; set; }

            /// <summary>
            /// Kept as a string because the attribute may be missing or empty, which a plain Guid
            /// property can't represent.
            /// </summary>
            [XmlAttribute("parentProjectId")]
            public string ParentProjectIdValue { get; set; }

            /// <summary>
            /// Parsed again on every read: missing or empty text gives null, and text that isn't a
            /// GUID makes Guid.Parse throw FormatException.
            /// </summary>
            [XmlIgnore]
            public Guid? ParentProjectId => !string.IsNullOrEmpty(ParentProjectIdValue) ? Guid.Parse(ParentProjectIdValue) : default(Guid?);

            [XmlAttribute("name")]
            public string Name { get; set; }

            [XmlAttribute("description")]
            public string Description { get; set; }

            [XmlAttribute("contentPermissions")]
            public ProjectContentPermissions ContentPermissions { get; set; }

            [XmlAttribute("createdAt")]
            public string CreatedTimestampUtcString
            {
                get => _createdTimestampUtcString;
                // Assigning the raw string, which XmlSerializer does while reading createdAt,
                // immediately recomputes CreatedTimestampUtc; assigning CreatedTimestampUtc
                // directly does not change the string that gets serialized. The updatedAt pair
                // below works the same way.
                set
                {
                    _createdTimestampUtcString = value;
                    CreatedTimestampUtc = new SeldavexResponseDateTime(_createdTimestampUtcString).Value;
                }
            }

            [XmlIgnore]
            public DateTime CreatedTimestampUtc { get; set; }

            [XmlAttribute("updatedAt")]
            public string UpdatedTimestampUtcString
            {
                get => _updatedTimestampUtcString;
                set
                {
                    _updatedTimestampUtcString = value;
                    UpdatedTimestampUtc = new SeldavexResponseDateTime(_updatedTimestampUtcString).Value;
                }
            }

            [XmlIgnore]
            public DateTime UpdatedTimestampUtc { get; set; }

            [XmlElement("owner")]
            public UserType Owner { get; set; }

            /// <summary>
            /// Requires the owner element; if Owner is null, reading this throws
            /// NullReferenceException.
            /// </summary>
            [XmlIgnore]
            public Guid OwnerId => Owner.Id;

            #region Nested Types

            public class UserType
            {
                [XmlAttribute("id")]
                public Guid Id { get; set; }
            }

            #endregion
        }

        [XmlType("tsRequest")]
        public class AddPermissionsRequest
        {
            [XmlElement("permissions")]
            public PermissionsType Permissions { get; set; }

            #region Nested Types

            public class PermissionsType
            {
                /// <summary>
                /// No default is set, so a null array writes no granteeCapabilities elements at
                /// all.
                /// </summary>
                [XmlElement("granteeCapabilities")]
                public Permissions.GranteeType[] Grantees { get; set; }
            }
            #endregion
        }

        [XmlType("tsResponse")]
        public class AddPermissionsResponse
        {
            [XmlElement("permissions")]
            public PermissionsType Permissions { get; set; } = new PermissionsType();

            #region Nested Types
            public class PermissionsType
            {
                [XmlElement("granteeCapabilities")]
                public Permissions.GranteeType[] Grantees { get; set; } = new Permissions.GranteeType[0];
            }
            #endregion
        }

        #endregion

    }
}
