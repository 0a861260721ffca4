/*
 * Builds full Tableau Server directory info either from application and data directories or from
 * an executable path.
 */
using Seldavex.PowerTools.Server.Common;

namespace Seldavex.PowerTools.Server.Agent
{
    public interface ITableauServerDirectoryInfoFactory
    {
        ITableauServerFullDirectoryInfo Create(string appDir, string dataDir);

        ITableauServerFullDirectoryInfo Create(string exePath);
    }
}
