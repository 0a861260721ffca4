/*
 * Finds Tableau Server installs on Windows. DetectAllInstalls searches the registry first, in both
 * the 64-bit and 32-bit views, and falls back to the Tableau Server environment variables only
 * when the registry yields nothing. In the registry, each subkey of HKLM Software\Tableau whose
 * name matches TableauServerKeyPattern must carry a Directories key with an Application path. The
 * executable is expected at packages\tabsvc.<build>\tabsvc.exe under that path. An install is
 * returned only when its version parses and the executable exists.
 */
using Seldavex.PowerTools.Server.Agent.SeldavexServer;
namespace Seldavex.PowerTools.Server.Agent.TableauServer
{
    using Microsoft.Extensions.Logging;
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using Seldavex.PowerTools.Versioning;
    using System.Collections.Immutable;
    using System.IO;
    using System.IO.Abstractions;
    using System.Linq;
    using System.Runtime.Versioning;
    using System.Text;
    using System.Text.RegularExpressions;
    using Seldavex.PowerTools.Win32.Registry;

    /// <summary>
    /// A <see cref="ITableauServerInstallFinder"/> for Windows.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public class WindowsTableauServerInstallFinder : BaseSeldavexServerInstallFinder
    {
        internal static readonly Regex TableauServerKeyPattern = 
            new Regex(@"^Tableau Server ((\d+|near)\.(\d+\.\d+\.)*\d+)$");

        private readonly IRegistry _registry;
        private readonly ITableauServerEnvironmentVariables _environmentVariables;

        public WindowsTableauServerInstallFinder(IFileSystem fileSystem, IRegistry registry,
            ITableauServerEnvironmentVariables environmentVariables, ILogger logger)
            : base(fileSystem, logger)
        {
            this._registry = Guard.AgainstNull(registry, nameof(registry));
            this._environmentVariables = Guard.AgainstNull(environmentVariables, nameof(environmentVariables));
        }

        protected override ImmutableArray<TableauServerInstall> DetectAllInstalls()
        {
            // Registry results win outright, and the environment variables are not read when any
            // registry install is found.
            ImmutableArray<TableauServerInstall> result = this.FindInstallsFromRegistry();

            if (result.Length > 0)
            {
                return result;
            }

            // Try to fall back to env variables
            TableauServerInstall install = this.FindInstallFromEnvironmentVariables();

            if (install is not null)
            {
                return ImmutableArray.Create(install);
            }

            // Return an empty immutable array
            return ImmutableArray<TableauServerInstall>.Empty;
        }

        private TableauServerInstall FindInstallFromEnvironmentVariables()
        {
            // Both the install directory and the build version must be non-blank; otherwise no
            // install is reported and only the debug line is written.
            string installDir = this._environmentVariables.InstallDirectory;
            string buildVersion = this._environmentVariables.BuildVersion;
            TableauServerInstall result = null;

            if (!string.IsNullOrWhiteSpace(installDir) && !string.IsNullOrWhiteSpace(buildVersion))
            {
                // Example: install directory D and build B give D\packages\tabsvc.B\tabsvc.exe.
                string tabsvcPath = Path.Combine(installDir, "packages", "tabsvc." + buildVersion, "tabsvc.exe");
                TableauProductVersion version = SeldavexProductVersionHelper.FromBuildVersion(buildVersion);

                // A build version that does not parse gives no install and no warning; only a
                // missing executable is warned about.
                if (version != TableauProductVersion.Unknown)
                {
                    if (this.FileSystem.File.Exists(tabsvcPath))
                    {
                        result = new TableauServerInstall($"Tableau Server {buildVersion}", version, tabsvcPath);
                        this.Logger.LogInformation($"Found environment variables and executable for Tableau Server {buildVersion} at \"{tabsvcPath}\".");
                    }
                    else
                    {
                        this.Logger.LogWarning($"Found environment variables for Tableau Server at \"{tabsvcPath}\" but no executable was found.");
                    }
                }
            }

            // The debug line is written in every case, naming either the install or that none was
            // found.
            string message = result is null ? "\t\t- No environment variables detected." : $"\t\t- {result}";
            this.Logger.LogDebug("Tableau install detected from environment variables:\n{0}", message);

            return result;
        }

        private ImmutableArray<TableauServerInstall> FindInstallsFromRegistry()
        {
            // Each view is searched on its own and catches its own errors, so a failure in one
            // view still leaves the other view's results.
            IEnumerable<TableauServerInstall> registry64Installs = 
                this.FindInstallsInRegistryView(RegistryView.Registry64);

            IEnumerable<TableauServerInstall> registry32Installs =
                this.FindInstallsInRegistryView(RegistryView.Registry32);

            // Union keeps the 64-bit entries first and drops repeats as judged by the default
            // equality comparer of TableauServerInstall.
            ImmutableArray<TableauServerInstall> actual =
                registry64Installs.Union(registry32Installs).ToImmutableArray();
            
            StringBuilder messageBuilder = new StringBuilder();

            foreach (TableauServerInstall install in actual)
            {
                messageBuilder.Append("\t\t- ");
                messageBuilder.AppendLine(install.ToString());
            }

            // An empty builder means no installs, which is reported as None found.
            string message = messageBuilder.Length == 0 ? "\t\t- None found." : messageBuilder.ToString();
            this.Logger.LogDebug("Tableau installs detected in registry:\n{0}", message);

            return actual;
        }

        private IEnumerable<TableauServerInstall> FindInstallsInRegistryView(RegistryView registryView)
        {
            List<TableauServerInstall> result = new List<TableauServerInstall>();

            try
            {
                // A null base key, or a missing Software\Tableau key below it, yields an empty
                // list rather than an error.
                IRegistryKey localMachine = this._registry.OpenBaseKey(RegistryHive.LocalMachine, registryView);

                if (localMachine is null)
                {
                    return result;
                }

                IRegistryKey tableauRoot = localMachine.OpenSubKey(@"Software\Tableau");

                if (tableauRoot is null)
                {
                    return result;
                }

                foreach (string keyName in tableauRoot.GetSubKeyNames())
                {
                    Match match = TableauServerKeyPattern.Match(keyName);

                    if (match.Success)
                    {
                        IRegistryKey versionKey = tableauRoot.OpenSubKey(keyName);

                        // A version key that cannot be opened, lacks a Directories subkey or lacks
                        // a string Application value is skipped without logging.
                        if (versionKey is null)
                        {
                            continue;
                        }

                        IRegistryKey directoriesKey = versionKey.OpenSubKey("Directories");

                        if (directoriesKey is null)
                        {
                            continue;
                        }

                        if (!(directoriesKey.GetValue("Application") is string appPath))
                        {
                            continue;
                        }

                        // Group 1 of the match, for example 1.2 for the key Tableau Server 1.2, is
                        // both parsed into the product version and used in the executable path.
                        string buildVersion = match.Groups[1].Value;
                        TableauProductVersion version = SeldavexProductVersionHelper.FromBuildVersion(buildVersion);

                        if (version is TableauProductVersion.Unknown)
                        {
                            this.Logger.LogWarning($"Unabled to parse version number from registry key {versionKey.Name}.");
                            continue;
                        }

                        // Example: Application C:\T and build 1.2 give
                        // C:\T\packages\tabsvc.1.2\tabsvc.exe.
                        string tabsvcPath = Path.Combine(appPath, @"packages\tabsvc." + buildVersion + @"\tabsvc.exe");

                        if (this.FileSystem.File.Exists(tabsvcPath))
                        {
                            // The install keeps the registry key name as its display name, whereas
                            // the environment-variable path builds one from the build version.
                            result.Add(new TableauServerInstall(keyName, version, tabsvcPath));
                            this.Logger.LogInformation($"Found registry entry and executable for Tableau Server {SeldavexProductVersionHelper.GetProductVersionString(version)} at \"{tabsvcPath}\".");
                        }
                        else
                        {
                            this.Logger.LogWarning($"Found registry entry for Tableau Server {version.DisplayName()} at \"{tabsvcPath}\" but no executable was found.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the scan of this view, and the installs collected before it
                // are still returned.
                this.Logger.LogError(0, ex, "Error searching registry for Tableau Server installations.");
            }

            return result;
        }
    }
}
