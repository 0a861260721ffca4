/*
 * Settings for publishing a workbook. IsEmpty looks only at credentials, OAuth and embedding, so
 * Name, ShowTabs, ProjectId and Overwrite never affect it. An empty-string username counts as set,
 * because only null is checked.
 */
using System;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public class WorkbookPublishOptions
    {
        public string? Name { get; set; }

        public bool ShowTabs { get; set; }

        public string? ConnectionUsername { get; set; }

        public string? ConnectionPassword { get; set; }

        public bool EmbedCredentials { get; set; }

        public bool UseOAuth { get; set; }

        public Guid ProjectId { get; set; }

        public bool Overwrite { get; set; }

        public bool IsEmpty
            => ConnectionUsername == null
            && ConnectionPassword == null
            && !UseOAuth
            && !EmbedCredentials;
    }
}
