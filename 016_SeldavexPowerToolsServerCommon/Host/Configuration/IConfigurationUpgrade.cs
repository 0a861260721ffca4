using Newtonsoft.Json.Linq;

namespace Seldavex.PowerTools.Server.Common.Host.Configuration
{
    /// <summary>
    /// One step that brings the configuration file to <see cref="Version"/> from the version before it.
    /// Implementations need a public parameterless constructor; <see cref="ConfigurationUpgradeFinder"/> finds them.
    /// </summary>
    public interface IConfigurationUpgrade
    {
        int Version { get; }

        void Upgrade(JObject configuration);
    }
}
