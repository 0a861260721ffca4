using System;
using System.ComponentModel.DataAnnotations;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.DataAnnotations;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    public class TempRequestView
        : Identifiable<long>, ITableauRequestId
    {
        /// <summary>
        /// With no attributes, EF Core treats a long Id as the key and, by convention, as
        /// database-generated.
        /// </summary>
        public override long Id { get; set; }

        /// <summary>
        /// ServerEnvironmentId is a non-nullable int, so the relationship is required even though
        /// the navigation is nullable.
        /// </summary>
        public int ServerEnvironmentId { get; set; }

        public ServerEnvironment? ServerEnvironment { get; set; }

        /// <summary>
        /// The request id assigned by Tableau Server to this incoming request.
        /// </summary>
        [TableauRequestIdMaxLength]
        public string? TableauRequestId { get; set; }

        /// <summary>
        /// An optional <see cref="TableauView"/> that was requested.
        /// </summary>
        public long? TableauViewId { get; set; }

        /// <summary>
        /// An optional <see cref="TableauView"/> that was requested.
        /// </summary>
        public TableauView? TableauView { get; set; }

        /// <summary>
        /// The "/t/sitename/" value in the URL, or "default" if it's missing (virtual name). The name of the site 
        /// shown in the tableau server user interface is not stored here and can differ. This is the internal name
        /// and is likely an Alpha-Numeric-Hyphen string. Encoded.
        /// </summary>
        [UrlMaxLength]
        public string? SiteContentUrl { get; set; }

        /// <summary>
        /// The name of the site in Tableau Server, which is the display name of the site and is also
        /// case sensitive. Any follow up lookup to Tableau Server must use this display name and not the
        /// site content url. Not encoded.
        /// </summary>
        [MaxLength(256)]
        public string? SiteName { get; set; }

        /// <summary>
        /// The workbook content url, or null if not applicable. Encoded.
        /// </summary>
        [UrlMaxLength]
        public string? WorkbookContentUrl { get; set; }

        /// <summary>
        /// The view content url, or null if not applicable. Encoded.
        /// </summary>
        [UrlMaxLength]
        public string? ViewContentUrl { get; set; }

        [MaxLength(256)]
        public string? ViewName { get; set; }

        private DateTime _timestampUtc;
        /// <summary>
        /// EF Core fills _timestampUtc directly when loading, so EnsureUtcKind is applied on read
        /// as well as on write.
        /// </summary>
        public DateTime TimestampUtc
        {
            get => _timestampUtc.EnsureUtcKind();
            set => _timestampUtc = value.EnsureUtcKind();
        }

        /// <summary>
        /// Set from Clock.Default when the object is built, not when it is saved.
        /// </summary>
        private DateTime _createdTimestampUtc = Clock.Default.UtcNow;
        public DateTime CreatedTimestampUtc
        {
            get => _createdTimestampUtc.EnsureUtcKind();
            set => _createdTimestampUtc = value.EnsureUtcKind();
        }

        /// <summary>
        /// False for new rows until a caller sets it.
        /// </summary>
        public bool IsUsed { get; set; }
    }
}
