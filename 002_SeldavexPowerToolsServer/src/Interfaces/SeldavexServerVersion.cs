/*
 * Describes one server release as a product version plus the document and REST API versions tied
 * to it, an optional maintenance release number and the original version text. Instances come from
 * three factories: one for version info with an external and a document version, one for REST
 * server info, and one that builds straight from a product enum value. Each factory fills in the
 * missing parts through helper lookups and throws ArgumentException when a part cannot be
 * resolved. The static lists are built once from every product enum value, and Minimum, Latest and
 * SupportedVersions are drawn from that list. Equality ignores the raw text, and the ordering
 * operators go through CompareTo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using Seldavex.PowerTools.Collections.Generic;
using Seldavex.PowerTools.Globalization;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Server.Interfaces
{
    public partial struct SeldavexServerVersion : IComparable<SeldavexServerVersion>, IEquatable<SeldavexServerVersion>
    {
        /// <summary>
        /// Default struct value, which is not created through any factory and so skips their
        /// checks.
        /// </summary>
        public static readonly SeldavexServerVersion Empty = new SeldavexServerVersion();

        /// <summary>
        /// Built from every enum member except Empty. FromProductVersion throws for a member with
        /// no document version or version string, which would fail type initialization. Static
        /// initializers run in text order, so this must stay above Minimum and Latest, which read
        /// it.
        /// </summary>
        public static IReadOnlyList<SeldavexServerVersion> AllVersions { get; } =
            ((TableauProductVersion[])Enum.GetValues(typeof(TableauProductVersion)))
            .Where(x => x != TableauProductVersion.Empty)
            .Select(x => FromProductVersion(x))
            .AsReadOnlyList();

        /// <summary>
        /// Single throws unless exactly one entry matches, so the helper's Minimum must be one of
        /// the listed product versions.
        /// </summary>
        public static SeldavexServerVersion Minimum { get; } =
            AllVersions.Single(x => x.ProductVersion == SeldavexProductVersionHelper.Minimum);

        /// <summary>
        /// Same rule as Minimum, applied to the helper's Latest.
        /// </summary>
        public static SeldavexServerVersion Latest { get; } =
            AllVersions.Single(x => x.ProductVersion == SeldavexProductVersionHelper.Latest);

        /// <summary>
        /// Full list of all supported (non-deprecated) server versions.
        /// </summary>
        public static IReadOnlyList<SeldavexServerVersion> SupportedVersions { get; } =
            AllVersions
                .Where(x => x.ProductVersion >= Minimum.ProductVersion && x.ProductVersion <= Latest.ProductVersion)
                .AsReadOnlyList();

        public readonly TableauProductVersion ProductVersion;

        public readonly TableauDocumentVersion DocumentVersion;

        public readonly RestApiVersion RestApiVersion;

        /// <summary>
        /// All versions supported by the server, not just the main one, since version can vary by resource, e.g., flows with the new Datarole feature
        /// </summary>
        public readonly IReadOnlyList<RestApiVersion> SupportedRestVersions;

        /// <summary>
        /// Null when no maintenance release was given or found. FromProductVersion rejects negative
        /// values.
        /// </summary>
        public readonly int? MaintenanceReleaseNumber;

        /// <summary>
        /// The text the instance was built from, or the string generated by FromProductVersion.
        /// ToString returns it, and equality ignores it.
        /// </summary>
        public readonly string RawProductVersion;

        private SeldavexServerVersion(
            TableauProductVersion productVersion,
            TableauDocumentVersion documentVersion,
            RestApiVersion restApiVersion,
            int? maintenanceReleaseNumber,
            string rawProductVersion)
        {
            this.ProductVersion = productVersion;
            this.DocumentVersion = documentVersion;
            this.RestApiVersion = restApiVersion;
            // Holds every entry of RestApiVersion.AllVersions that is less than or equal to the
            // given REST version, in that list's order.
            this.SupportedRestVersions =
                RestApiVersion.AllVersions
                .Where(x => x <= restApiVersion)
                .AsReadOnlyList();
            this.MaintenanceReleaseNumber = maintenanceReleaseNumber;
            this.RawProductVersion = rawProductVersion;
        }

        public static SeldavexServerVersion FromWgServerVersion(IVersion version)
        {
            // Declared before the null guard but only called after it, so the message always reads
            // a non-null version.
            Exception ParseFailure(string reason) =>
                new ArgumentException($"Failed to parse version info. {reason}\n" +
                    $"External version: \"{version.ExternalVersion}\"\n" +
                    $"Document version: \"{version.DocumentVersion}\"",
                    nameof(version));

            Guard.AgainstNull(version, nameof(version));

            var docVersion = TableauDocumentVersionHelper.FromTableauDocumentVersion(version.DocumentVersion);
            var productVersion = SeldavexProductVersionHelper.FromProductVersionWithMaintenanceRelease(
                version.ExternalVersion,
                out int? maintenanceRelease);

            // An unrecognized external version is taken as the latest product only when the
            // document version is the latest one. Otherwise the product stays Empty and the method
            // throws below.
            if (productVersion == TableauProductVersion.Empty && docVersion == TableauDocumentVersionHelper.Latest)
            {
                productVersion = SeldavexProductVersionHelper.Latest;
            }

            // Computed before the Empty checks. When the product is still Empty the method throws,
            // so this value goes unused in that case.
            var restApiVersion = RestApiVersion.FromProductVersion(productVersion);

            if (productVersion == TableauProductVersion.Empty)
            {
                throw ParseFailure("Unknown product version.");
            }

            if (docVersion == TableauDocumentVersion.Empty)
            {
                throw ParseFailure("Unknown document version.");
            }

            // The external version text is kept as RawProductVersion.
            return new SeldavexServerVersion(productVersion, docVersion, restApiVersion, maintenanceRelease, version.ExternalVersion);
        }

        public static SeldavexServerVersion FromRestApiServerVersion(IServerInfoVersion version, RestApiVersion? restApiVersionOverride = null)
        {
            Exception ParseFailure(string reason) =>
                new ArgumentException($"Failed to parse version info. {reason}\n" +
                    $"Product version: \"{version.ProductVersion}\"\n" +
                    $"REST API version: \"{version.RestApiVersion}\"",
                    nameof(version));

            Guard.AgainstNull(version, nameof(version));

            // An explicit override replaces the REST version reported by the server.
            var restApiVersion = restApiVersionOverride ?? RestApiVersion.FromVersionNumber(version.RestApiVersion);
            if (restApiVersion > RestApiVersion.Latest)
            {
                // Odd case we've seen where the server says it's REST API version 3.13, but it's clearly not, e.g, version 9.0
                // which would actually be REST 3.12 supported.
                // This normalization allows us to at least work
                restApiVersion = RestApiVersion.Latest;
            }

            var productVersion = SeldavexProductVersionHelper.FromProductVersionWithMaintenanceRelease(
                version.ProductVersion,
                out int? maintenanceRelease);

            // Falls back to the newest product tied to the REST version, which after the clamp
            // above is at most RestApiVersion.Latest.
            if (productVersion == TableauProductVersion.Empty)
            {
                // This is an odd/corner case, but sometimes it happens when a server hasn't yet been introduced to our versions, e.g., 9.0, so REST API 3.12
                productVersion = restApiVersion.LatestProductVersion();
            }

            // The document version is derived from the product version, since REST server info
            // carries none of its own.
            var docVersion = TableauDocumentVersionHelper.FromTableauProductVersion(productVersion);

            if (productVersion == TableauProductVersion.Empty)
            {
                throw ParseFailure("Unknown product version.");
            }

            if (restApiVersion == Interfaces.RestApiVersion.Empty)
            {
                throw ParseFailure("Unknown REST API version.");
            }

            if (docVersion == TableauDocumentVersion.Empty)
            {
                throw ParseFailure("Unknown document version.");
            }

            // The two sources must agree: the REST version expected for the detected product must
            // equal the one in use after any override, clamp or product fallback. Otherwise an
            // ArgumentException naming both values is thrown.
            var expectedRestApiVersion = RestApiVersion.FromProductVersion(productVersion);
            if (expectedRestApiVersion != restApiVersion)
            {
                throw ParseFailure($"REST API version doesn't match \"{expectedRestApiVersion.Value}\" which is the expected version for the detected product version \"{productVersion}\".");
            }

            return new SeldavexServerVersion(productVersion, docVersion, restApiVersion, maintenanceRelease, version.ProductVersion);
        }

        /// <summary>
        /// Used by a number of tests to easily set up a version number directly
        /// </summary>
        public static SeldavexServerVersion FromProductVersion(TableauProductVersion productVersion, int? maintenanceRelease = null)
        {
            // Empty is rejected up front, since it has no document version or version string to
            // look up.
            if (productVersion == TableauProductVersion.Empty)
            {
                throw new ArgumentException($"Product version \"{productVersion}\" is not allowed.", nameof(productVersion));
            }

            if (maintenanceRelease != null)
            {
                Guard.AgainstNumbersLessThanZero(maintenanceRelease.Value, nameof(maintenanceRelease));
            }

            var docVersion = TableauDocumentVersionHelper.FromTableauProductVersion(productVersion);
            if (docVersion == TableauDocumentVersion.Empty)
            {
                throw new ArgumentException($"Unable to determine document version for product version \"{productVersion}\".", nameof(productVersion));
            }

            var restApiVersion = RestApiVersion.FromProductVersion(productVersion);

            // This text becomes RawProductVersion, so it is what ToString returns.
            var productVersionString = SeldavexProductVersionHelper.GetProductVersionString(productVersion);
            if (string.IsNullOrEmpty(productVersionString))
            {
                throw new ArgumentException($"Unable to determine version number string for product version \"{productVersion}\".", nameof(productVersion));
            }

            if (maintenanceRelease != null)
            {
                // Example: a product string "X.Y" with maintenance release 3 becomes "X.Y.3".
                productVersionString = productVersionString + "." + maintenanceRelease.Value.ToString(PTCulture.Default);
            }

            return new SeldavexServerVersion(productVersion, docVersion, restApiVersion, maintenanceRelease, productVersionString);
        }

        #region IEquatable, and overloads

        /// <summary>
        /// Neither the raw text nor SupportedRestVersions is compared; the latter is derived from
        /// RestApiVersion. So two instances built from different text can still be equal.
        /// </summary>
        public bool Equals(SeldavexServerVersion other) =>
            ProductVersion == other.ProductVersion &&
            DocumentVersion == other.DocumentVersion &&
            RestApiVersion.Equals(other.RestApiVersion) &&
            MaintenanceReleaseNumber == other.MaintenanceReleaseNumber;

        public override bool Equals(object obj)
        {
            if (obj is SeldavexServerVersion)
            {
                return Equals((SeldavexServerVersion)obj);
            }

            return false;
        }

        /// <summary>
        /// Hashes the same four members Equals compares, combined by multiplying by 397 and XOR. A
        /// null maintenance number hashes as 0.
        /// </summary>
        public override int GetHashCode() => (((((((int)ProductVersion * 397) ^ (int)DocumentVersion) * 397) ^ RestApiVersion.GetHashCode()) * 397) ^ MaintenanceReleaseNumber.GetHashCode());

        /// <summary>
        /// Returns the stored raw text rather than a formatted version. Empty has no raw text.
        /// </summary>
        public override string ToString() => RawProductVersion;

        public static bool operator ==(SeldavexServerVersion x, SeldavexServerVersion y) => x.Equals(y);

        public static bool operator !=(SeldavexServerVersion x, SeldavexServerVersion y) => !(x.Equals(y));

        /// <summary>
        /// All four ordering operators defer to CompareTo, so they stay consistent with it.
        /// </summary>
        public static bool operator <(SeldavexServerVersion x, SeldavexServerVersion y) => (x.CompareTo(y) < 0);

        public static bool operator <=(SeldavexServerVersion x, SeldavexServerVersion y) => (x.CompareTo(y) <= 0);

        public static bool operator >(SeldavexServerVersion x, SeldavexServerVersion y) => (x.CompareTo(y) > 0);

        public static bool operator >=(SeldavexServerVersion x, SeldavexServerVersion y) => (x.CompareTo(y) >= 0);

        #endregion IEquatable
    }
}
