using System;

namespace Seldavex.PowerTools.Server.Agent
{
    /// <summary>
    /// Reads the server install's environment variables of this process (the same keys the server's
    /// <c>environment.bash</c> holds on Linux); a variable that is not set reads as null.
    /// </summary>
    public class TableauServerEnvironmentVariables : ITableauServerEnvironmentVariables
    {
        private const string INSTALL_DIR_KEY = "TABLEAU_SERVER_INSTALL_DIR";
        private const string DATA_DIR_KEY = "TABLEAU_SERVER_DATA_DIR";
        private const string CONFIG_NAME_KEY = "TABLEAU_SERVER_CONFIG_NAME";
        private const string DATA_DIR_VERSION_KEY = "TABLEAU_SERVER_DATA_DIR_VERSION";

        /// <summary>The build version the data directory belongs to, e.g. <c>20231.23.0101.1200</c>.</summary>
        public string BuildVersion => Environment.GetEnvironmentVariable(DATA_DIR_VERSION_KEY);

        public string ConfigName => Environment.GetEnvironmentVariable(CONFIG_NAME_KEY);

        public string DataDirectory => Environment.GetEnvironmentVariable(DATA_DIR_KEY);

        public string InstallDirectory => Environment.GetEnvironmentVariable(INSTALL_DIR_KEY);
    }
}
