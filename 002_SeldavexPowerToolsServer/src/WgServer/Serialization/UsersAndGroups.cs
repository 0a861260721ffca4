/*
 * Maps the identities search reply into groups and users, each with a flag saying whether more
 * results exist. XmlSerializer fills the <groups> and <users> wrappers from their repeated
 * children. The explicit interface members convert these to IGroup and IUser arrays and fall back
 * to empty arrays or false when a wrapper or array is null.
 */
using Seldavex.PowerTools.Server.WgServer.Interfaces;
using System.Xml.Serialization;
using TableauUsername = Seldavex.PowerTools.Server.Interfaces.TableauUsername;

namespace Seldavex.PowerTools.Server.WgServer.Serialization;

public class UsersAndGroups
{
    [XmlType("identities")]
    public class SearchIdentitiesResponse : IUsersAndGroupsSearchResult
    {
        [XmlElement("groups")]
        public GroupsType Groups { get; set; } = new();

        [XmlElement("users")]
        public UsersType Users { get; set; } = new();

        /// <summary>
        /// Comes from the wrapper's "more" attribute; a missing attribute or missing wrapper gives
        /// false.
        /// </summary>
        bool IUsersAndGroupsSearchResult.HasMoreGroups => 
            this.Groups?.HasMoreResults ?? false;

        bool IUsersAndGroupsSearchResult.HasMoreUsers =>
            this.Users?.HasMoreResults ?? false;

        /// <summary>
        /// Builds a fresh IUser array on every read; a null wrapper or array gives an empty array.
        /// </summary>
        IUser[] IUsersAndGroupsSearchResult.Users => 
            this.Users?.Users?.Cast<IUser>()!.ToArray() ?? new IUser[]{};

        IGroup[] IUsersAndGroupsSearchResult.Groups =>
            this.Groups?.Groups?.Cast<IGroup>().ToArray() ?? new IGroup[]{};

        public class GroupsType
        {
            [XmlAttribute("more")]
            public bool HasMoreResults { get; set; }

            [XmlElement("group")]
            public GroupType[] Groups { get; set; } = Array.Empty<GroupType>();

            public class GroupType : IGroup
            {
                [XmlElement("id")]
                public int Id { get; set; }

                [XmlElement("name")]
                public string? Name { get; set; }

                /// <summary>
                /// Excluded from serialization and re-parsed from Name on every read, so it always
                /// follows the current Name.
                /// </summary>
                [XmlIgnore]
                public TableauUsername Username => 
                    TableauUsername.Parse(this.Name!);
            }
        }

        public class UsersType
        {
            [XmlAttribute("more")]
            public bool HasMoreResults { get; set; }

            [XmlElement("user")]
            public UserType[] Users { get; set; } = Array.Empty<UserType>();

            public class UserType : IUser
            {
                [XmlElement("id")]
                public int Id { get; set; }

                [XmlElement("name")]
                public string? Name { get; set; }

                [XmlIgnore]
                public TableauUsername Username => 
                    TableauUsername.Parse(this.Name!);
            }
        }
    }
}
