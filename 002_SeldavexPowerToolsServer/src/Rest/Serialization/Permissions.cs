/*
 * Maps the permissions XML of tsResponse documents onto classes for XmlSerializer and exposes them
 * through the IPermissions, IGrantee and ICapability interfaces. PermissionsResponse holds an
 * optional parent and a permissions element. Each repeated granteeCapabilities child becomes a
 * GranteeType that names a group or a user and carries a wrapped list of capability elements.
 * Members marked XmlIgnore, such as ParentProjectId, UserOrGroupId, IsAllowed and Type, are worked
 * out from the deserialized properties on each read rather than stored.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Seldavex.PowerTools.Server.Extensions;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Serialization
{
    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    public class Permissions
    {
        #region Responses

        [XmlType("tsResponse")]
        public class PermissionsResponse : IPermissions
        {
            [XmlElement("parent")]
            public ParentType Parent { get; set; }

            [XmlIgnore]
            public Guid? ParentProjectId => Parent?.Id;

            [XmlElement("permissions")]
            public PermissionsType Permissions { get; set; } = new PermissionsType();

            /// <summary>
            /// Falls back to an empty array when either the permissions element or its grantee
            /// array is null, so interface callers can enumerate without null checks; the
            /// GranteeType array is handed out as IGrantee[] through array covariance.
            /// </summary>
            [XmlIgnore]
            IGrantee[] IPermissions.Grantees => Permissions?.Grantees ?? Array.Empty<GranteeType>();

            #region Nested Types
            public class ParentType
            {
                [XmlAttribute("type")]
                public string Type { get; set; }

                [XmlAttribute("id")]
                public Guid Id { get; set; }
            }


            #endregion
        }

        public class PermissionsType
        {
            [XmlElement("granteeCapabilities")]
            public GranteeType[] Grantees { get; set; } = Array.Empty<GranteeType>();
        }

        public class GranteeType : IGrantee
        {
            [XmlElement("group")]
            public GroupType Group { get; set; }

            [XmlElement("user")]
            public UserType User { get; set; }

            /// <summary>
            /// Group wins when both elements are present: with a group id A and a user id B the
            /// result is A. With neither element, reading throws InvalidOperationException, so
            /// callers need XML that carries one of them.
            /// </summary>
            [XmlIgnore]
            public Guid UserOrGroupId
            {
                get
                {
                    if (Group == null)
                    {
                        if (User == null)
                            throw new InvalidOperationException("Could not determine user or group ID");

                        return User.Id;
                    }

                    return Group.Id;
                }
            }

            [XmlIgnore]
            public bool IsGroup => Group != null;

            /// <summary>
            /// Unlike granteeCapabilities, capabilities are wrapped, giving XML such as
            /// &lt;capabilities&gt;&lt;capability name="..." mode="..."/&gt;&lt;/capabilities&gt;.
            /// </summary>
            [XmlArray("capabilities")]
            [XmlArrayItem("capability")]
            public CapabilityType[] Capabilities { get; set; } = new CapabilityType[0];

            [XmlIgnore]
            ICapability[] IGrantee.Capabilities => Capabilities ?? new ICapability[0];

            #region Nested Types

            public class GroupType
            {
                [XmlAttribute("id")]
                public Guid Id { get; set; }
            }

            public class UserType
            {
                [XmlAttribute("id")]
                public Guid Id { get; set; }
            }

            public class CapabilityType : ICapability
            {
                [XmlAttribute("name")]
                public string Name { get; set; }

                [XmlAttribute("mode")]
                public ModeType Mode { get; set; }

                /// <summary>
                /// True only when Mode equals ModeType.Allow; any other mode reads as not allowed.
                /// </summary>
                [XmlIgnore]
                public bool IsAllowed => Mode == ModeType.Allow;

                /// <summary>
                /// Looked up from Name on every read, so changing Name changes what this returns.
                /// </summary>
                [XmlIgnore]
                public Seldavex.PowerTools.Server.Interfaces.Capability Type => CapabilityExtensions.GetByRestName(Name);
            }


            #endregion
        }

        #endregion
    }
}
