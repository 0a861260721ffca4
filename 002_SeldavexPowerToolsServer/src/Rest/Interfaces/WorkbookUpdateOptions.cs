/*
 * Optional workbook changes; IsEmpty needs both ids empty under IsNullOrEmpty and ShowTabs unset,
 * so ShowTabs = false still counts as a change.
 */
using System;
using Seldavex.PowerTools.Server.Extensions;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public class WorkbookUpdateOptions
    {
        public Guid? NewProjectId { get; set; }

        public Guid? NewOwnerId { get; set; }

        public bool? ShowTabs { get; set; }

        public bool IsEmpty
            => NewProjectId.IsNullOrEmpty()
            && NewOwnerId.IsNullOrEmpty()
            && !ShowTabs.HasValue;
    }
}
