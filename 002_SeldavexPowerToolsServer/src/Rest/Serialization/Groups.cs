/*
 * Maps group list replies and single group replies onto GroupType, which implements
 * IGroupListItem. The name setter rewrites each incoming name through
 * StringExtensions.LocalizeGroupName, and the domain child supplies the qualifier used to build a
 * parsed group name.
 */
using System;
using System.Xml.Serialization;

namespace Seldavex.PowerTools.Server.Rest.Serialization
{
    public class Groups
    {
        [XmlType("tsResponse")]
        public class GroupsResponse
        {
            public class GroupsType
            {
                [XmlElement("group")]
                public GroupType[] Group { get; set; } = new GroupType[] { };
            }

            [XmlElement("groups")]
            public GroupsType Groups { get; set; } = new GroupsType();
        }

        [XmlType("tsResponse")]
        public class GroupResponse
        {
            [XmlElement("group")]
            public GroupType Group { get; set; }
        }

        public class GroupType : Rest.Interfaces.IGroupListItem
        {
            [XmlAttribute("id")]
            public Guid Id { get; set; }

            private string _name;
            [XmlAttribute("name")]
            public string Name
            {
                get => _name;
                // The stored value is the localized form, so the getter and any re-serialization
                // return it rather than the raw attribute text.
                set => _name = StringExtensions.LocalizeGroupName(value);
            }

            public class DomainType
            {
                [XmlAttribute("name")]
                public string Name { get; set; }
            }

            [XmlElement("domain")]
            public DomainType Domain { get; set; }
            /// <summary>
            /// Null when no domain element was read.
            /// </summary>
            [XmlIgnore]
            public string DomainName => Domain?.Name;

            /// <summary>
            /// Groups return their name qualified with the domain
            /// </summary>
            [XmlIgnore]
            public PowerTools.Server.Interfaces.TableauUsername TableauGroupName => PowerTools.Server.Interfaces.TableauUsername.Parse(Name, DomainName);
        }
    }
}
