/*
 * Optional new project and owner for a data source; IsEmpty holds only when both count as empty
 * under the IsNullOrEmpty extension.
 */
using System;
using Seldavex.PowerTools.Server.Extensions;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public class DataSourceUpdateOptions
    {
        public Guid? NewProjectId { get; set; }

        public Guid? NewOwnerId { get; set; }

        public bool IsEmpty
            => NewProjectId.IsNullOrEmpty()
            && NewOwnerId.IsNullOrEmpty();
    }
}
