using System;

namespace Seldavex.PowerTools.Server.Interfaces
{
    public partial struct SeldavexServerVersion
    {
        /// <summary>
        /// Server releases the sorters gate on, named by release and found through the REST API
        /// version each release introduced (2018.2: 3.1, 2019.1: 3.3, 2019.3: 3.5).
        /// </summary>
        public static SeldavexServerVersion _2018_2 => FromProductVersion(RestApiVersion.V3_1.MinimumProductVersion());

        public static SeldavexServerVersion _2019_1 => FromProductVersion(RestApiVersion.V3_3.MinimumProductVersion());

        public static SeldavexServerVersion _2019_3 => FromProductVersion(RestApiVersion.V3_5.MinimumProductVersion());

        /// <summary>
        /// Orders by product version, then maintenance release (none first), then REST API version.
        /// </summary>
        public int CompareTo(SeldavexServerVersion other)
        {
            var result = ProductVersion.CompareTo(other.ProductVersion);
            if (result != 0)
            {
                return result;
            }

            result = Nullable.Compare(MaintenanceReleaseNumber, other.MaintenanceReleaseNumber);
            if (result != 0)
            {
                return result;
            }

            return RestApiVersion.CompareTo(other.RestApiVersion);
        }
    }
}
