using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Common.Host.Configuration
{
    public interface IConfigurationUpgradeFinder
    {
        /// <summary>
        /// The known upgrade steps, by ascending version.
        /// </summary>
        IReadOnlyList<IConfigurationUpgrade> FindUpgrades();
    }
}
