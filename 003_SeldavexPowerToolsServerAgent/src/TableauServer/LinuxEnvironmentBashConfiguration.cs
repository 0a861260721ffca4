/*
 * Reads Tableau Server settings from the server's environment.bash file on Linux and caches them.
 * Every public getter goes through LoadOrGet, which loads the whole file on first use and
 * afterwards returns a cached field. A failed load throws and leaves the instance unloaded, so the
 * next getter tries again. Values are found by scanning for KEY=value lines. The executable path
 * is then built from the data directory version and an install directory, which comes from the RMT
 * agent's environment.bash when that file supplies one, or from the default install location
 * otherwise.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Abstractions;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Server.Agent.TableauServer
{
    
    public class LinuxEnvironmentBashConfiguration : ILinuxEnvironmentBashConfiguration
    {
        /// <summary>
        /// Install root used when the RMT file is absent, unreadable or yields no install
        /// directory.
        /// </summary>
        private const string _defaultTableauInstall = "/opt/tableau/tableau_server/";
        
        // PTS_ServerEnvironmentBash names another file (e.g. that of a stand-in install); the server's own file otherwise.
        private static readonly string _tableauEnvironmentPath = Seldavex.PowerTools.Configuration.EnvironmentVariableConfig.GetString("ServerEnvironmentBash") ?? "/etc/opt/tableau/tableau_server/environment.bash";
        /// <summary>
        /// Read only by LoadExecutablePath, and only for the install directory key.
        /// </summary>
        private const string _rmtEnvironmentPath = "/etc/opt/tableau/tabrmt/agent/environment.bash";

        /// <summary>
        /// Looked up in the RMT file, not in the server's environment.bash.
        /// </summary>
        private const string _installDirKey = "TABLEAU_SERVER_INSTALL_DIR";
        private const string _dataDirKey = "TABLEAU_SERVER_DATA_DIR";
        private const string _configNameKey = "TABLEAU_SERVER_CONFIG_NAME";
        private const string _dataDirVersionKey = "TABLEAU_SERVER_DATA_DIR_VERSION";
        private const string _unprivilegedUsernameKey = "TABLEAU_SERVER_UNPRIVILEGED_USERNAME";
        private const string _tsmAuthorizedGroupnameKey = "TABLEAU_SERVER_TSM_AUTHORIZED_GROUPNAME";
        private const string _usersAndGroupsCreatedKey = "TABLEAU_SERVER_USERS_AND_GROUPS_CREATED";

        private readonly Microsoft.Extensions.Logging.ILogger _logger;
        private readonly IFileSystem _fileSystem;

        /// <summary>
        /// Set only after every field below has been read, so the file is parsed once per
        /// successful load.
        /// </summary>
        private bool _isLoaded;
        
        private string _dataDirectory;
        private string _configName;
        private string _dataDirVersion;
        private string _unprivilegedUsername;
        private string _tsmAuthorizedGroupname;
        /// <summary>
        /// True only when the file's value is exactly 1.
        /// </summary>
        private bool _usersAndGroupsCreated;
        private string _executablePath;

        public string GetOrLoadDataDirectory()
        {
            return LoadOrGet(x => x._dataDirectory);
        }

        public string GetOrLoadConfigName()
        {
            return LoadOrGet(x => x._configName);
        }

        public string GetOrLoadDataDirVersion()
        {
            return LoadOrGet(x => x._dataDirVersion);
        }

        public string GetOrLoadUnprivilegedUsername()
        {
            return LoadOrGet(x => x._unprivilegedUsername);
        }

        public string GetOrLoadTsmAuthorizedGroupname()
        {
            return LoadOrGet(x => x._tsmAuthorizedGroupname);
        }

        public bool GetOrLoadUsersAndGroupsCreated()
        {
            return LoadOrGet(x => x._usersAndGroupsCreated);
        }

        public string GetOrLoadExecutablePath()
        {
            return LoadOrGet(x => x._executablePath);
        }

        /// <summary>
        /// Throws PlatformNotSupportedException on Windows before doing anything else; every path
        /// this class reads is a Linux path.
        /// </summary>
        public LinuxEnvironmentBashConfiguration(IFileSystem fileSystem, Common.Diagnostics.Logging.IBootstrappableLoggerFactory loggerFactory)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                throw new PlatformNotSupportedException();
            }

            this._fileSystem = Guard.AgainstNull(fileSystem, nameof(fileSystem));
           
            Guard.AgainstNull(loggerFactory, nameof(loggerFactory));
            this._logger = loggerFactory.CreateBootstrappableLogger<LinuxEnvironmentBashConfiguration>(); 
        }

        /// <summary>
        /// Same Windows check as the other constructor, but the logger comes from a delegate that
        /// is called once here.
        /// </summary>
        public LinuxEnvironmentBashConfiguration(IFileSystem fileSystem, Func<Microsoft.Extensions.Logging.ILogger> getLogger)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                throw new PlatformNotSupportedException();
            }
            
            this._fileSystem = Guard.AgainstNull(fileSystem, nameof(fileSystem));
            this._logger = getLogger();
        }

        /// <summary>
        /// Every getter passes a field selector, so the file is loaded before any field is read;
        /// for example, GetOrLoadConfigName on a fresh instance reads the file and then returns
        /// _configName.
        /// </summary>
        private T LoadOrGet<T>(Func<LinuxEnvironmentBashConfiguration, T> getFunction)
        {
            LoadIfNeeded();
            return getFunction(this);
        }
        
        private void LoadIfNeeded()
        {
            if (_isLoaded)
            {
                return;
            }
            
            // A missing file is logged and raised as FileNotFoundException, and _isLoaded stays
            // false.
            if (!this._fileSystem.File.Exists(_tableauEnvironmentPath))
            {
                var message = $"Missing file: '{_tableauEnvironmentPath}'. Please verify Tableau Server install and permissions and try again.";
                _logger.LogWarning(PTEventId.LinuxEnvironmentBashNotFound, message);
                throw new FileNotFoundException(message);
            }

            try
            {
                var allLines = this._fileSystem.File.ReadAllLines(_tableauEnvironmentPath);
                
                // Writes the complete file contents to the debug log.
                _logger.LogDebug("LinuxEnvironmentBashConfiguration:\n" + string.Join("\n", allLines));

                _dataDirectory = LoadRequiredStringValue(allLines, _dataDirKey);
                _configName = LoadRequiredStringValue(allLines, _configNameKey);
                _dataDirVersion = LoadRequiredStringValue(allLines, _dataDirVersionKey);
                _unprivilegedUsername = LoadRequiredStringValue(allLines, _unprivilegedUsernameKey);
                _tsmAuthorizedGroupname = LoadRequiredStringValue(allLines, _tsmAuthorizedGroupnameKey);
                _usersAndGroupsCreated = LoadRequiredBooleanValue(allLines, _usersAndGroupsCreatedKey);
                // Loaded last because LoadExecutablePath builds the path from _dataDirVersion,
                // which is set above.
                _executablePath = LoadExecutablePath();

                // Missing keys do not throw, so the fields for them stay null (or false) while the
                // instance still counts as loaded.
                _isLoaded = true;
            }
            catch (Exception ex)
            {
                // Logs and rethrows the original exception; since _isLoaded is still false, a
                // later getter starts the load again.
                _logger.LogWarning(PTEventId.FailedToProcessEnvironmentBash, ex, ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Example: with no RMT file and a data directory version V, the result is
        /// /opt/tableau/tableau_server/packages/tabsvc.V/tabsvc; an install directory from the RMT
        /// file replaces the default root.
        /// </summary>
        private string LoadExecutablePath()
        {
            string installDir = null;
            
            // Look for RMT first, since if installed it is the one that decides which version of Tableau Server is primary
            if (_fileSystem.File.Exists(_rmtEnvironmentPath))
            {
                try
                {
                    var rmtAllLines = this._fileSystem.File.ReadAllLines(_rmtEnvironmentPath);
                    installDir = LoadRequiredStringValue(rmtAllLines, _installDirKey);
                }
                catch (Exception ex)
                {
                    // A failed RMT read is only logged; installDir stays null, so the default root
                    // is used.
                    _logger.LogWarning(PTEventId.FailedToProcessEnvironmentBash, ex, ex.Message);
                }
            }

            return Path.Combine(installDir ?? _defaultTableauInstall, "packages", "tabsvc." + _dataDirVersion, "tabsvc");
        }

        private string LoadRequiredStringValue(IEnumerable<string> allLines, string key)
        {
            return GetMatchRequiredMatch(allLines, key);
        }

        private bool LoadRequiredBooleanValue(IEnumerable<string> allLines, string key)
        {
            // Example: 1 gives true, while 0, any other text or a missing key gives false.
            return GetMatchRequiredMatch(allLines, key) == "1";
        }

        private string GetMatchRequiredMatch(IEnumerable<string> allLines, string key)
        {
            try
            {
                // Takes the first line whose trimmed text starts with KEY=, splits it on '=',
                // keeps the second part and strips surrounding double quotes; for example,
                // TABLEAU_SERVER_CONFIG_NAME="tabsvc" gives tabsvc, and a missing key gives null.
                var value = allLines.FirstOrDefault(x => x.Trim().StartsWith(key + "=", StringComparison.Ordinal))?.Split("=")?[1]?.Trim('\"');
                // A missing or blank value is only logged, so the caller receives null or blank
                // text rather than an exception.
                if (string.IsNullOrWhiteSpace(value))
                {
                    _logger.LogWarning(PTEventId.FailedToProcessEnvironmentBash, $"Required key: '{key}' was not found.");
                }
                return value;
            }
            catch (Exception ex)
            {
                _logger.LogWarning(PTEventId.FailedToProcessEnvironmentBash, ex, ex.Message);
                throw;
            }
        }
    }
}
