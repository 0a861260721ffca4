/*
 * Describes one server endpoint: its path, an SSL setting kept as raw text, and whether the site
 * prefix goes into the path, which is never read from XML.
 */
namespace Seldavex.PowerTools.Server.WgServer.Serialization
{
    using global::System;
    using global::System.IO;
    using global::System.Xml.Serialization;
    using Interfaces = Seldavex.PowerTools.Server.WgServer.Interfaces;

    public partial class Api : Interfaces.IApi
    {
        /// <summary>
        /// XmlSerializer builds instances through this constructor, so every deserialized endpoint
        /// includes the site prefix by default.
        /// </summary>
        public Api()
        {
            this.IncludeSitePrefix = true;
        }

        public Api(string url, bool includeSitePrefix = true)
        {
            this.Url = url;
            this.IncludeSitePrefix = includeSitePrefix;
        }

        /// <summary>
        /// Gets or sets <see cref="Url"/>.
        /// </summary>
        [XmlElement("url")]
        public virtual string Url { get; set; }

        /// <summary>
        /// Gets or sets <see cref="Ssl"/>.
        /// </summary>
        [XmlElement("ssl")]
        public string Ssl { get; set; }

        [XmlIgnore]
        public bool IncludeSitePrefix { get; set; }
    }
}
