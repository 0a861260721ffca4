using System;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Globally available information about the Workbook SDK.
    /// </summary>
    public static class WorkbookSdk
    {
        /// <summary>
        /// The human-readable name of the Workbook SDK.
        /// </summary>
        public const string Product = "Workbook SDK for Tableau";

        /// <summary>
        /// The semantic version of the Workbook SDK.
        /// </summary>
        public const string BuildVersion = "2023.3.0";

        /// <summary>
        /// The full version of the Workbook SDK, including git repo and branch information.
        /// </summary>
        public const string InfoVersion = "2023.3.0+90fd492b2";

        /// <summary>
        /// The Unix time stamp, in milliseconds, at which the Workbook SDK was built.
        /// </summary>
        public const ulong BuildTime = 1689946065228;

        /// <summary>
        /// The Unix time stamp, in milliseconds, of the git commit at which the Workbook SDK was built.
        /// </summary>
        public const ulong GitCommitTime = 1689882092000;

        /// <summary>
        /// The git commit hash at which the Workbook SDK was built.
        /// </summary>
        public const string GitCommitHash = "90fd492b2";

        /// <summary>
        /// Cached on first read; a race may read it twice, but both reads give the same assembly
        /// version.
        /// </summary>
        private static Version? _fullVersion;

        /// <summary>
        /// The assembly version for the Tableau.PowerTools.Workbook assembly. This version includes the major, minor, build and revision.
        /// </summary>
        public static Version FullVersion
        {
            get
            {
                if (_fullVersion == null)
                {
                    // The assembly version may be null, in which case every call reads it again.
                    _fullVersion = typeof(WorkbookSdk).Assembly.GetName().Version;
                }

                return _fullVersion;
            }
        }
    }
}
