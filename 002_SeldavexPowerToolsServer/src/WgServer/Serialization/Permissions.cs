/*
 * Defines the XML shapes for data source and workbook permission responses, using XmlSerializer
 * attributes to map elements onto nested classes. Each class also implements an interface, so
 * callers read grantees, capabilities, lexicon users and groups through those interfaces while the
 * serializer works with the concrete arrays. The internal constructors go the other way: they
 * build a response from interface grantees, keep only capabilities whose IsAllowed is set, and
 * wrap all grantees in one data source or one view whose name and URL are empty. The two
 * capability classes read and write their own XML, so an empty or unparsable is_allowed becomes
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Seldavex.PowerTools.Server.Extensions;
using Seldavex.PowerTools.Server.Interfaces;
namespace Seldavex.PowerTools.Server.WgServer.Serialization;

using Seldavex.PowerTools.Server.WgServer.Interfaces;

public class Permissions
{
    public interface IDataSourcePermissionsResponse
    {
        int Id { get; }
        string Name { get; }
        IDataSourcePermissionPermissions Permissions { get; }
    }

    [XmlType("datasource-permissions")]
    public class DataSourcePermissions : IDataSourcePermissionsResponse
    {
        public DataSourcePermissions() { }
        /// <summary>
        /// Builds an outgoing response from grantees. Id stays 0, name and URL are empty strings,
        /// and all permission content comes from the grantees.
        /// </summary>
        internal DataSourcePermissions(IGrantee[] grantees)
        {
            Name = "";
            RepositoryUrl = "";
            Permissions = new DataSourcePermissionPermissions(grantees);
        }
        [XmlElement("id")]
        public int Id { get; set; }
        [XmlElement("name")]
        public string Name { get; set; }
        [XmlElement("repository-url")]
        public string RepositoryUrl { get; set; }
        [XmlElement("permissions")]
        public DataSourcePermissionPermissions Permissions { get; set; }
        [XmlIgnore]
        IDataSourcePermissionPermissions IDataSourcePermissionsResponse.Permissions { get { return Permissions; } }

        [XmlType("permissions")]
        public class DataSourcePermissionPermissions : IDataSourcePermissionPermissions
        {
            public DataSourcePermissionPermissions() { }
            internal DataSourcePermissionPermissions(IGrantee[] grantees)
            {
                // Only id, name, group flag and the capabilities with a set IsAllowed are carried
                // over. A grantee with three capabilities, one of them unset, yields two
                // CapabilityType entries.
                var granteesInWgFormat = grantees.Select(g => 
                    new DataSourcePermissionType.DataSourcePermissionsType.GranteeType
                    {
                        CapabilitiesType = g.Capabilities.Where(c => c.IsAllowed.HasValue)
                        .Select(x => new DataSourcePermissionType.DataSourcePermissionsType.CapabilityType {Id =x.Id, IsAllowed=x.IsAllowed, Name=x.Name }).ToArray(),
                        IsGroup = g.IsGroup,
                        Name = g.Name,
                        UserOrGroupId = g.UserOrGroupId
                    }).ToArray();
                // All converted grantees go into a single datasource entry with empty name and
                // repository URL.
                DataSourcePermissionType dst = new DataSourcePermissionType 
                {
                    DataSource = new DataSourcePermissionType.DataSourcePermissionsType
                    {
                        Name = "",
                        RepositoryUrl = "",
                        Grantees = granteesInWgFormat
                    }
                };
                DataSources = dst;
            }
            /// <summary>
            /// The grantee constructor never sets this, so it stays false unless it is
            /// deserialized.
            /// </summary>
            [XmlElement("project-controller-permissions")]
            public bool ProjectControllerPermissions { get; set; }
            [XmlElement("datasources")]
            public DataSourcePermissionType DataSources { get; set; }
            [XmlIgnore]
            IDataSourcePermission IDataSourcePermissionPermissions.DataSources { get { return DataSources; } }
            public class DataSourcePermissionType : IDataSourcePermission
            {
                [XmlElement("datasource")]
                public DataSourcePermissionsType DataSource { get; set; }
                [XmlIgnore]
                IDataSourcePermissions IDataSourcePermission.DataSource { get { return DataSource; } }

                public class DataSourcePermissionsType : IDataSourcePermissions
                {
                    [XmlArray("grantees")]
                    [XmlArrayItem("grantee")]
                    public GranteeType[] Grantees { get; set; }
                    [XmlIgnore]
                    IGrantee[] IDataSourcePermissions.Grantees { get { return Grantees; } }

                    [XmlElement("name")]
                    public string Name { get; set; }
                    [XmlElement("repository-url")]
                    public string RepositoryUrl { get; set; }
                    public class GranteeType : IGrantee
                    {
                        [XmlElement("id")]
                        public int UserOrGroupId { get; set; }
                        [XmlElement("name")]
                        public string Name { get; set; }
                        [XmlElement("friendly_name")]
                        public string FriendlyName { get; set; }

                        /// <summary>
                        /// Computed from Name on each access with no default domain, and never
                        /// serialized.
                        /// </summary>
                        [XmlIgnore]
                        public TableauUsername Username => TableauUsername.Parse(Name, null);
                        [XmlElement("is_group")]
                        public bool IsGroup { get; set; }
                        /// <summary>
                        /// Returns the same array as CapabilitiesType. Array covariance lets
                        /// CapabilityType[] pass as ICapability[], and it is null when
                        /// CapabilitiesType is null.
                        /// </summary>
                        [XmlIgnore]
                        public ICapability[] Capabilities { get { return CapabilitiesType; } }
                        [XmlArray("capabilities")]
                        [XmlArrayItem("capability")]
                        public CapabilityType[] CapabilitiesType { get; set; }
                    }

                    /// <summary>
                    /// Because it implements IXmlSerializable, XmlSerializer calls ReadXml and
                    /// WriteXml for this type instead of using the XmlElement attributes on its
                    /// properties.
                    /// </summary>
                    [Serializable]
                    public class CapabilityType : ICapability, IXmlSerializable
                    {
                        [XmlElement("id")]
                        public int Id { get; set; }
                        [XmlElement("name")]
                        public string Name { get; set; }
                        [XmlElement("is_allowed")]
                        public bool? IsAllowed { get; set; }
                        [XmlIgnore]
                        public Capability Type => CapabilityExtensions.GetByWgServerName(Name);
                        public global::System.Xml.Schema.XmlSchema GetSchema()
                        {
                            return null;
                        }
                        /// <summary>
                        /// Expects the reader on the capability start element, with children in the
                        /// order name, id, is_allowed. A name or id out of that order makes
                        /// ReadElementString throw, and a non-numeric id makes Convert.ToInt32
                        /// throw.
                        /// </summary>
                        public void ReadXml(global::System.Xml.XmlReader reader)
                        {
                            reader.ReadStartElement("capability");
                            Name = reader.ReadElementString("name");
                            Id = Convert.ToInt32(reader.ReadElementString("id"));
                            // is_allowed is lenient. An empty value, a value bool.Parse rejects
                            // such as "yes", or any other failure here all leave IsAllowed null.
                            try
                            {
                                var isAllowedAsIs = reader.ReadElementString("is_allowed");
                                IsAllowed = string.IsNullOrEmpty(isAllowedAsIs) ? null as bool? : bool.Parse(isAllowedAsIs);
                            }
                            catch (Exception)
                            {
                                IsAllowed = null as bool?;
                            }
                            // Consumes the closing capability tag so the serializer resumes at the
                            // next sibling.
                            reader.ReadEndElement();
                        }
                        /// <summary>
                        /// The enclosing capability element is written by the serializer, so only
                        /// the child elements are written here.
                        /// </summary>
                        public void WriteXml(global::System.Xml.XmlWriter writer)
                        {
                            writer.WriteElementString("id", this.Id.ToString());
                            writer.WriteElementString("name", Name);
                            // true becomes "True" and then "true". null becomes an empty
                            // is_allowed element, which ReadXml turns back into null.
                            var isAllowedAsString = this.IsAllowed.HasValue ? (IsAllowed.Value.ToString().ToLower()) : "";
                            writer.WriteElementString("is_allowed", isAllowedAsString);
                        }
                    }
                }
            }
        }
    }
    [XmlType("workbook-permissions")]
    public class WorkbookPermissionsResponse : IWorkbookPermissionsResponse
    {
        [XmlElement("thumbnail_user")]
        public ThumbnailUserType ThumbnailUser { get; set; }
        public class ThumbnailUserType 
        {
            [XmlElement("user")]
            public LexiconType.UserType User { get; set; }
            [XmlElement("group")]
            public LexiconType.GroupType Group { get; set; }
        }
        [XmlElement("lexicon")]
        public LexiconType Lexicon { get; set; }
        [XmlIgnore]
        ILexicon IWorkbookPermissionsResponse.Lexicon { get { return this.Lexicon; } }
        [XmlElement("permissions")]
        public WorkbookPermissions Permissions { get; set; }
        [XmlIgnore]
        IWorkbookPermissions IWorkbookPermissionsResponse.Permissions => Permissions;

        /// <summary>
        /// A group takes precedence over a user when both are present. The result is null when
        /// thumbnail_user is absent or holds neither.
        /// </summary>
        [XmlIgnore]
        Impersonation IWorkbookPermissionsResponse.ThumbnailUser
        {
            get
            {
                if (ThumbnailUser == null)
                    return null;
                if (ThumbnailUser.Group != null)
                    return new Impersonation(ImpersonationType.Group, ThumbnailUser.Group.Username.ToDomainUser());
                if (ThumbnailUser.User != null)
                    return new Impersonation(ImpersonationType.User, ThumbnailUser.User.Username.ToDomainUser());
                return null;
            }
        }

        [XmlType("lexicon")]
        public class LexiconType : ILexicon
        {
            [XmlElement("default_domain")]
            public string DefaultDomain { get; set; }
            [XmlArray("users")]
            [XmlArrayItem("user")]
            public UserType[] Users { get; set; } = new UserType[0];
            [XmlIgnore]
            IUserWithLuid[] ILexicon.Users { get { return Users; } }
            [XmlArray("groups")]
            [XmlArrayItem("group")]
            public GroupType[] Groups { get; set; } = new GroupType[0];
            [XmlIgnore]
            IGroup[] ILexicon.Groups { get { return Groups; } }
            public class GroupType : IGroup
            {
                [XmlElement("id")]
                public int Id { get; set; }
                [XmlElement("name")]
                public string Name { get; set; }
                [XmlElement("friendly_name")]
                public string FriendlyName { get; set; }

                [XmlIgnore]
                public TableauUsername Username => TableauUsername.Parse(Name, "local");
            }
            public class UserType : IUserWithLuid
            {
                [XmlElement("id")]
                public int Id { get; set; }
                [XmlIgnore]
                public TableauUsername Username => TableauUsername.Parse(Name, "local");
                [XmlElement("name")]
                public string Name { get; set; }
                [XmlElement("friendly_name")]
                public string FriendlyName { get; set; }
                [XmlElement("luid")]
                public string Luid { get; set; }
                [XmlElement("email")]
                public string Email { get; set; }
            }
        }

        [XmlType("permissions")]
        public class WorkbookPermissions : IWorkbookPermissions
        {
            public WorkbookPermissions() { }
            /// <summary>
            /// Same filtering as the data source constructor, but FriendlyName is also copied. All
            /// grantees end up under one view with empty name and URL.
            /// </summary>
            internal WorkbookPermissions(IGrantee[] grantees)
            {
                var gnts = grantees.Select(g => new GranteeType
                {
                    FriendlyName = g.FriendlyName,
                    CapabilitiesType = g.Capabilities.Where(c => c.IsAllowed.HasValue)
                    .Select(x => new CapabilityType { Id = x.Id, IsAllowed = x.IsAllowed, Name = x.Name }).ToArray(),
                    IsGroup = g.IsGroup,
                    Name = g.Name,
                    UserOrGroupId = g.UserOrGroupId
                }).ToArray();
                Views.Add(new View { Grantees = gnts, Name = "", RepositoryUrl = "" });
            }
            [XmlArray("views")]
            [XmlArrayItem("view")]
            public List<View> Views { get; set; } = new List<View>();

            [XmlIgnore]
            IViewPermission[] IWorkbookPermissions.Views => Views.Select(x => x).ToArray();

            /// <summary>
            /// Getter-only and never assigned, so it is always false. XmlSerializer does not
            /// populate get-only properties like this one.
            /// </summary>
            [XmlElement("project-controller-permissions")]
            public bool ProjectControllerPermissions { get; }

            [XmlType("view")]
            public class View : IViewPermission
            {
                [XmlElement("name")]
                public string Name { get; set; }
                [XmlElement("repository-url")]
                public string RepositoryUrl { get; set; }

                [XmlIgnore]
                IGrantee[] IViewPermission.Grantees => Grantees.Select(x => x).ToArray();

                [XmlArray("grantees")]
                [XmlArrayItem("grantee")]
                public GranteeType[] Grantees { get; set; }
            }
            public class GranteeType : IGrantee
            {
                [XmlElement("id")]
                public int UserOrGroupId { get; set; }
                [XmlElement("name")]
                public string Name { get; set; }
                [XmlElement("friendly_name")]
                public string FriendlyName { get; set; }

                [XmlIgnore]
                public TableauUsername Username => TableauUsername.Parse(Name, null);
                [XmlElement("is_group")]
                public bool IsGroup { get; set; }
                [XmlIgnore]
                public ICapability[] Capabilities { get { return CapabilitiesType; } }
                [XmlArray("capabilities")]
                [XmlArrayItem("capability")]
                public CapabilityType[] CapabilitiesType { get; set; }
            }

            [Serializable]
            public class CapabilityType : ICapability, IXmlSerializable
            {
                [XmlElement("id")]
                public int Id { get; set; }
                [XmlElement("name")]
                public string Name { get; set; }
                [XmlElement("is_allowed")]
                public bool? IsAllowed { get; set; }
                [XmlIgnore]
                public Capability Type => CapabilityExtensions.GetByWgServerName(Name);
                /// <summary>
                /// Returning null is allowed by IXmlSerializable.
                /// </summary>
                public global::System.Xml.Schema.XmlSchema GetSchema()
                {
                    return null;
                }
                /// <summary>
                /// Reads the child elements in the fixed order name, id, is_allowed. If they appear
                /// in any other order, ReadElementString throws.
                /// </summary>
                public void ReadXml(global::System.Xml.XmlReader reader)
                {
                    reader.ReadStartElement("capability");
                    Name = reader.ReadElementString("name");
                    Id = Convert.ToInt32(reader.ReadElementString("id"));
                    // Any failure reading or parsing is_allowed, or an empty value, leaves
                    // IsAllowed null.
                    try
                    {
                        var isAllowedAsIs = reader.ReadElementString("is_allowed");
                        IsAllowed = string.IsNullOrEmpty(isAllowedAsIs) ? null as bool? : bool.Parse(isAllowedAsIs);
                    }
                    catch (Exception)
                    {
                        IsAllowed = null as bool?;
                    }
                    reader.ReadEndElement();
                }
                public void WriteXml(global::System.Xml.XmlWriter writer)
                {
                    // Only the children are written, because the serializer emits the surrounding
                    // capability element.
                    writer.WriteElementString("id", this.Id.ToString());
                    writer.WriteElementString("name", this.Name);
                    // A null IsAllowed is written as an empty element; true and false are written
                    // in lowercase.
                    var isAllowedAsString = this.IsAllowed.HasValue ? (IsAllowed.Value.ToString().ToLower()) : "";
                    writer.WriteElementString("is_allowed", isAllowedAsString);
                }
            }
        }
    }
}
