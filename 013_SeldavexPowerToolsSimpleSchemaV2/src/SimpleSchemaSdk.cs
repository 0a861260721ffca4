using System;
using System.Reflection;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    /// <summary>
    /// Provides general information about the Simple Schema SDK.
    /// </summary>
    public static class SimpleSchemaSdk
    {              
        /// <summary>
        /// Name of the SDK.
        /// </summary>
        public const string Product = "Simple Schema V2";

        /// <summary>
        /// Build version of the SDK in the format YYYY.MONTH.DAY.
        /// </summary>
        public const string BuildVersion = "2023.2.2";

        /// <summary>
        /// Build version of the SDK in a human readable format.
        /// </summary>
        public const string InfoVersion = "2023.2.2+019101ab8";

        /// <summary>
        /// Build date and time (in UTC) for this release of the SDK.        
        /// </summary>
        public const UInt64 BuildTime = 1689622962059;

        /// <summary>
        /// Git commit date and time (in UTC) for the build release of the SDK.
        /// </summary>
        public const UInt64 GitCommitTime = 1687891076000;

        /// <summary>
        /// Git commit SHA1 for the build release of the SDK.
        /// </summary>
        public const string GitCommitHash = "019101ab8";

        /// <summary>
        /// Cached on first read; the version comes from the assembly that holds SimpleSchema, not
        /// from BuildVersion.
        /// </summary>
        static Version _fullVersion;
        /// <summary>
        /// Full build version of the SDK including assembly qualifier, e.g. 1.0.0.0.
        /// </summary>
        public static Version FullVersion
        {
            get
            {
                // Concurrent first reads may each load the version; the result is the same value.
                if (_fullVersion == null)
                    _fullVersion = typeof(SimpleSchema).Assembly.GetName().Version;
                return _fullVersion;
            }
        }        
    }
}
