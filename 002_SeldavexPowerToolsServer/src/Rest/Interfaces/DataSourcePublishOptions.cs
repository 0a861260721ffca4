using System;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public class DataSourcePublishOptions
    {
        /// <summary>
        /// The name of the data source when the data source is published to the site.
        /// </summary>
        public string? Name { get; set; }

        public string? ConnectionUsername { get; set; }

        public string? ConnectionPassword { get; set; }

        /// <summary>
        /// Only has an effect together with ConnectionUsername and ConnectionPassword.
        /// </summary>
        public bool EmbedCredentials { get; set; }

        /// <summary>
        /// True to use oAuth authentication, otherwise false.
        /// </summary>
        public bool UseOath { get; set; }

        public Guid ProjectId { get; set; }

        public bool Overwrite { get; set; }

        public bool Append { get; set; }
    }
}
