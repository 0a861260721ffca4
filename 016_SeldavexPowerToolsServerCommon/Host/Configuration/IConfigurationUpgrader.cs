using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Common.Host.Configuration
{
    public interface IConfigurationUpgrader
    {
        /// <summary>
        /// Brings the configuration file to the current version.
        /// </summary>
        Task<ConfigurationUpgradeResult> UpgradeAsync(CancellationToken cancel = default);
    }
}
