namespace Seldavex.PowerTools.Server.Agent.TableauServer
{
    /// <summary>
    /// Values of the monitored server's <c>environment.bash</c> on Linux, read on first use.
    /// </summary>
    public interface ILinuxEnvironmentBashConfiguration
    {
        /// <summary>Path of the server's service executable, or null when the file is missing.</summary>
        string GetOrLoadExecutablePath();

        /// <summary>The server's data directory.</summary>
        string GetOrLoadDataDirectory();

        /// <summary>Name of the server's configuration (the data subfolder, by default <c>tabsvc</c>).</summary>
        string GetOrLoadConfigName();

        /// <summary>User the server's processes run as.</summary>
        string GetOrLoadUnprivilegedUsername();
    }
}
