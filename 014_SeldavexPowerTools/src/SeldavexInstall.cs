/*
 * Holds one detected installation's version name, executable path, parsed version and product as
 * read-only values, and gives it value equality in which names and paths compare
 * case-insensitively while version and product use their own equality.
 */
using System;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools
{
    internal sealed class SeldavexInstall : ISeldavexInstallation
    {
        public string VersionName { get; }
        public string ExePath { get; }
        public TableauProductVersion Version { get; }
        public SeldavexProduct Product { get; }

        public SeldavexInstall(string versionName, TableauProductVersion version, string exePath, SeldavexProduct product)
        {
            this.VersionName = versionName;
            this.Version = version;
            this.ExePath = exePath;
            this.Product = product;
        }

        public override string ToString()
        {
            return string.Format("{0} ({1})", this.VersionName, this.ExePath);
        }

        /// <summary>
        /// Scoring against the preferred versions is left to ScoredSeldavexInstall; calling with no
        /// arguments passes an empty array.
        /// </summary>
        public ScoredSeldavexInstall Score(params TableauProductVersion[] preferredProductVersions)
        {
            return new ScoredSeldavexInstall(this, preferredProductVersions);
        }

        public bool Equals(SeldavexInstall other)
        {
            return (this == other);
        }

        public override bool Equals(object obj)
        {
            return (obj is SeldavexInstall) && this == (SeldavexInstall) obj;
        }

        public override int GetHashCode()
        {
            // Hashing ignores case, as operator == does, so installs that differ only in casing,
            // such as C:\A.exe and c:\a.exe, get equal hashes; a null string hashes to 0.
            int h1 = VersionName != null ? this.VersionName.GetHashCode(StringComparison.OrdinalIgnoreCase) : 0;
            int h2 = ExePath != null ? this.ExePath.GetHashCode(StringComparison.OrdinalIgnoreCase) : 0;
            return h1 ^ h2 ^ this.Version.GetHashCode() ^ this.Product.GetHashCode();
        }

        public static bool operator ==(SeldavexInstall x, SeldavexInstall y)
        {
            if (ReferenceEquals(x, y))
                return true;
            // The casts to object force reference null checks, because writing x == null would
            // call this operator again and recurse forever.
            if ((object) x == null || (object) y == null)
                return false;
            return string.Equals(x.VersionName, y.VersionName, StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(x.ExePath, y.ExePath, StringComparison.OrdinalIgnoreCase) &&
                   x.Version == y.Version && x.Product == y.Product;
        }

        public static bool operator !=(SeldavexInstall x, SeldavexInstall y)
        {
            return !(x == y);
        }
    }
}
