/*
 * Exposes the Tableau Server build version, config name, and data and install directories as
 * strings.
 */
namespace Seldavex.PowerTools.Server.Agent
{
    public interface ITableauServerEnvironmentVariables
    {
        string BuildVersion { get; }
        string ConfigName { get; }
        string DataDirectory { get; }
        string InstallDirectory { get; }
    }
}
