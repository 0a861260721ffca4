using System.Collections.Generic;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools
{
    public interface ISeldavexFinder
    {
        /// <summary>
        /// Gets the preferred Seldavex Viewer installation for a given product version.
        /// </summary>
        /// <returns>The installation info.</returns>
#nullable enable
        ISeldavexInstallation? GetPreferredViewerInstall(TableauProductVersion productVersion);
#nullable disable

        /// <summary>
        /// Gets the newest installed Seldavex Version.
        /// </summary>
        /// <returns>The newest installed version or null if not found.</returns>
#nullable enable
        ISeldavexInstallation? GetNewestInstall();
#nullable disable

        /// <summary>
        /// Gets all the Seldavex installations.
        /// </summary>
        /// <returns>The installation info.</returns>
        IEnumerable<ISeldavexInstallation> GetAllInstalls();

        /// <summary>
        /// Gets all of the Seldavex installations that are compatible with a given product version.
        /// </summary>
        /// <param name="productVersion">Product version of the file that needs to be read.</param>
        IEnumerable<ISeldavexInstallation> GetCompatibleInstalls(TableauProductVersion productVersion);
    }
}
