/*
 * Builds the serializable add-permissions request bodies for projects, data sources and workbooks
 * from a set of grantees. Each public method wraps the same grantee array produced by
 * CreateGrantees. The data source and workbook requests also nest the content id beside the
 * grantees, while the project request holds only the grantees.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Server.Extensions;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using static Seldavex.PowerTools.Server.Rest.Serialization.DataSources;
using static Seldavex.PowerTools.Server.Rest.Serialization.Permissions;
using static Seldavex.PowerTools.Server.Rest.Serialization.Projects;
using static Seldavex.PowerTools.Server.Rest.Serialization.Workbooks;

namespace Seldavex.PowerTools.Server.Rest
{
    internal static class IGranteeExtensions
    {
        public static Serialization.Projects.AddPermissionsRequest CreateAddProjectPermissionsRequest(this IEnumerable<IGrantee> grantees,
            Guid projectId)
        {
            return new Serialization.Projects.AddPermissionsRequest
            {
                Permissions = new Serialization.Projects.AddPermissionsRequest.PermissionsType
                {
                    Grantees = CreateGrantees(grantees)
                }
            };
        }

        public static Serialization.DataSources.AddPermissionsRequest CreateAddDataSourcePermissionsRequest(
            this IEnumerable<IGrantee> grantees,
            Guid dataSourceId)
        {
            // The data source id sits in its own nested element, a sibling of the grantees array
            // inside Permissions.
            return new Serialization.DataSources.AddPermissionsRequest()
            {
                Permissions = new Serialization.DataSources.AddPermissionsRequest.PermissionsType
                {
                    DataSource = new Serialization.DataSources.AddPermissionsRequest.PermissionsType.DataSourceType()
                    {
                        Id = dataSourceId
                    },
                    Grantees = CreateGrantees(grantees)
                }
            };
        }

        public static Serialization.Workbooks.AddPermissionsRequest CreateAddWorkbookPermissionsRequest(
            this IEnumerable<IGrantee> grantees,
            Guid workbookId)
        {
            return new Serialization.Workbooks.AddPermissionsRequest()
            {
                Permissions = new Serialization.Workbooks.AddPermissionsRequest.PermissionsType
                {
                    Workbook = new Serialization.Workbooks.AddPermissionsRequest.PermissionsType.WorkbookType()
                    {
                        Id = workbookId
                    },
                    Grantees = CreateGrantees(grantees)
                }
            };
        }

        /// <summary>
        /// Each grantee fills exactly one of Group or User, chosen by IsGroup, and leaves the other
        /// null. Each capability becomes Allow or Deny plus the REST name from GetRestName. A null
        /// grantee sequence yields an empty array rather than null. Example: a user grantee with
        /// one allowed capability gives User.Id set to UserOrGroupId, Group null, and one
        /// capability entry whose Mode is Allow.
        /// </summary>
        private static GranteeType[] CreateGrantees(IEnumerable<IGrantee> grantees)
        {
            return grantees?.Select(x => new GranteeType
            {
                Group = x.IsGroup ? new GranteeType.GroupType() {Id = x.UserOrGroupId} : null,
                User = x.IsGroup ? null : new GranteeType.UserType() {Id = x.UserOrGroupId},
                Capabilities = x.Capabilities.Select(c => new GranteeType.CapabilityType()
                {
                    Mode = c.IsAllowed ? Server.Interfaces.ModeType.Allow : Server.Interfaces.ModeType.Deny,
                    Name = c.Type.GetRestName(),
                }).ToArray()
            })
                .ToArray() ?? Array.Empty<GranteeType>();
        }
    }
}
