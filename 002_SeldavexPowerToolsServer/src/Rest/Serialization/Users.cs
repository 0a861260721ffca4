/*
 * Holds the XML request and response shapes for user calls (create, update, list and single
 * lookup), each wrapped in a tsRequest or tsResponse root for XmlSerializer. Users read from the
 * list and single responses build a username from their name and domain. A caller can set a domain
 * afterwards through UpdateDomain, which the list type stores and the single type only checks.
 */
using System;
using System.Xml.Serialization;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Serialization
{
    public class Users
    {
        #region request/response types

        [XmlType("tsRequest")]
        public class CreateRequest
        {
            [XmlElement("user")]
            public UserType User { get; set; } = new UserType();

            public class UserType
            {
                [XmlAttribute("name")]
                public string Name { get; set; }

                /// <summary>
                /// As an enum, the site role is written as the member name and must match a member
                /// when read; it is always emitted because an enum value cannot be null.
                /// </summary>
                [XmlAttribute("siteRole")]
                public SiteRole SiteRole { get; set; }
            }
        }

        [XmlType("tsResponse")]
        public class CreateResponse
        {
            [XmlElement("user")]
            public UserType User { get; set; } = new UserType();

            public class UserType : IUserCreate
            {
                [XmlAttribute("id")]
                public Guid Id { get; set; }

                [XmlAttribute("name")]
                public string Name { get; set; }

                [XmlAttribute("siteRole")]
                public SiteRole SiteRole { get; set; }
            }
        }

        [XmlType("tsRequest")]
        public class UpdateRequest
        {
            [XmlElement("user")]
            public UserType User { get; set; }

            public class UserType
            {
                [XmlAttribute("fullName")]
                public string FullName { get; set; }

                [XmlAttribute("email")]
                public string Email { get; set; }

                [XmlAttribute("password")]
                public string Password { get; set; }

                /// <summary>
                /// Every field here is a string, and XmlSerializer omits null string attributes, so
                /// an update sends only the values that were set.
                /// </summary>
                [XmlAttribute("siteRole")]
                public string SiteRole { get; set; }
            }
        }

        [XmlType("tsResponse")]
        public class UpdateResponse
        {
            [XmlElement("user")]
            public UserType User { get; set; }

            public class UserType : IUserUpdate
            {
                [XmlAttribute("name")]
                public string Name { get; set; }

                [XmlAttribute("fullName")]
                public string FullName { get; set; }

                [XmlAttribute("email")]
                public string Email { get; set; }

                [XmlAttribute("password")]
                public string Password { get; set; }

                [XmlAttribute("siteRole")]
                public SiteRole SiteRole { get; set; }
            }
        }

        [XmlType("tsResponse")]
        public class UsersResponse
        {
            /// <summary>
            /// A newly built response starts with an empty user array rather than null.
            /// </summary>
            [XmlElement("users")]
            public UsersType Users { get; set; } = new UsersType();

            public class UsersType
            {
                [XmlElement("user")]
                public UserType[] User { get; set; } = new UserType[0];

                public class UserType : IUserListItem
                {
                    [XmlAttribute("id")]
                    public Guid Id { get; set; }

                    [XmlAttribute("name")]
                    public string Name { get; set; }

                    [XmlAttribute("siteRole")]
                    public SiteRole SiteRole { get; set; }

                    [XmlElement("domain")]
                    public DomainType Domain { get; set; }

                    [XmlIgnore]
                    public string DomainName => Domain?.Name;

                    /// <summary>
                    /// This field is private, so XmlSerializer never fills it. It is set only by
                    /// UpdateDomain and, when not null, takes precedence over the domain element.
                    /// </summary>
                    private string _domain;

                    [XmlIgnore]
                    public TableauUsername TableauUsername => new TableauUsername(Name, _domain ?? DomainName);

                    [XmlIgnore]
                    public bool? HasAmbiguousName { get; set; }

                    public void UpdateDomain(string domain) => _domain = domain;
                }
            }
        }

        [XmlType("tsResponse")]
        public class UserResponse
        {
            [XmlElement("user")]
            public UserType User { get; set; }

            public class UserType : IUserInfo, IUserListItem
            {
                [XmlAttribute("id")]
                public Guid Id { get; set; }

                [XmlAttribute("name")]
                public string Name { get; set; }

                [XmlAttribute("siteRole")]
                public SiteRole SiteRole { get; set; }

                /// <summary>
                /// This always uses the domain element, since UpdateDomain here never changes
                /// stored state.
                /// </summary>
                [XmlIgnore]
                public TableauUsername TableauUsername => new TableauUsername(Name, DomainName);

                [XmlIgnore]
                public bool? HasAmbiguousName { get; set; }

                [XmlElement("domain")]
                public DomainType Domain { get; set; }

                [XmlIgnore]
                public string DomainName => Domain?.Name;

                public void UpdateDomain(string domain)
                {
                    // Only a domain equal to the current one, ignoring case, is accepted: "LOCAL"
                    // against "local" passes, and both being null also passes. Anything else
                    // throws.
                    if (!string.Equals(domain, Domain?.Name, StringComparison.OrdinalIgnoreCase))
                        throw new InvalidOperationException("Unable to update domain name on fully qualified Username");
                }
            }
        }

        public class DomainType
        {
            [XmlAttribute("name")]
            public string Name { get; set; }
        }

        #endregion
    }
}
