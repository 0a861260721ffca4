using System;
using System.Linq;
using Seldavex.PowerTools.Versioning;

#nullable enable

namespace Seldavex.PowerTools.Server.Agent
{
    public static class ITableauAgentServerInfoExtensions
    {
        /// <summary>
        /// Returns:
        /// - The current version of the product, if running in Tableau Server context
        /// - The latest version of the product, otherwise
        /// </summary>
        public static TableauProductVersion GetCurrentVersionOrLatest(this ITableauAgentServerInfo? info)
            => info is null
               ? SeldavexProductVersionHelper.Latest
               : info.Version
            ;

        /// <summary>
        /// The highest value defined in TableauProductVersion, computed on first access.
        /// </summary>
        internal static Lazy<TableauProductVersion> LATEST_VERSION = new Lazy<TableauProductVersion>(
            () => Enum
                    .GetValues(typeof(TableauProductVersion))
                    .Cast<TableauProductVersion>()
                    .Max()
        );
    }
}
