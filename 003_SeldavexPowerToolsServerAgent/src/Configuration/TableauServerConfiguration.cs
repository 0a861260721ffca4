/*
 * Describes a manually configured Tableau Server install for the agent: an override flag, a
 * product version, and the application and data directories, all kept in a root setting container.
 * Loading from the container gives either a complete configuration or none. A partial one is
 * rejected with a FormatException that lists the missing keys. Setters keep the fields and the
 * container in step: the version is converted to its decimal form, and the directory info is
 * stored as its two path strings. HasServerInfo tells callers whether both the version and the
 * directories are available.
 */
using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Server.Agent.Configuration
{
    public struct TableauServerConfiguration
    {
        internal static class Settings
        {
            public static readonly BooleanSetting Override = new BooleanSetting("agent:tableauServer:override", false);
            public static readonly NullableDecimalSetting ProductVersion = new NullableDecimalSetting("agent:tableauServer:productVersion");
            public static readonly StringSetting ApplicationDirectory = new StringSetting("agent:tableauServer:applicationDirectory", null);
            public static readonly StringSetting DataDirectory = new StringSetting("agent:tableauServer:dataDirectory", null);
        }

        private readonly RootSettingValueContainer _parentContainer;

        private readonly ITableauServerDirectoryInfoFactory _directoryInfoFactory;

        public TableauServerConfiguration(RootSettingValueContainer parentContainer, ITableauServerDirectoryInfoFactory directoryInfoFactory)
        {
            _parentContainer = Guard.AgainstNull(parentContainer, nameof(parentContainer));
            _directoryInfoFactory = Guard.AgainstNull(directoryInfoFactory, nameof(directoryInfoFactory));

            _override = _parentContainer.GetValue(Settings.Override);

            var appDir = _parentContainer.GetValue(Settings.ApplicationDirectory);
            var dataDir = _parentContainer.GetValue(Settings.DataDirectory);
            var productVersion = _parentContainer.GetValue(Settings.ProductVersion);

            // Any sign of intent to configure (override on, an application directory, or a
            // version) makes all three values required; a data directory on its own does not
            // trigger the check and leaves the section empty.
            if (_override || !string.IsNullOrEmpty(appDir) || productVersion != null)
            {
                // Lazy, so the list is only allocated once a key is actually missing.
                Lazy<List<string>> missing = new Lazy<List<string>>();

                if (string.IsNullOrEmpty(appDir))
                {
                    missing.Value.Add(Settings.ApplicationDirectory.Key);
                }

                if (string.IsNullOrEmpty(dataDir))
                {
                    missing.Value.Add(Settings.DataDirectory.Key);
                }

                if (productVersion == null)
                {
                    missing.Value.Add(Settings.ProductVersion.Key);
                } 

                // Example: override false, appDir set, dataDir empty and version null give two
                // keys, so the message reads "Required values ... not found:
                // agent:tableauServer:dataDirectory, agent:tableauServer:productVersion."
                if (missing.IsValueCreated && missing.Value.Count > 0)
                {
                    var valueOrValues = missing.Value.Count > 1 ? "values" : "value";
                    throw new FormatException($@"Required {valueOrValues} for Tableau Server installation configuration not found: {string.Join(", ", missing.Value)}.");
                }

                // Reached only when nothing is missing, so productVersion.Value is non-null here.
                _productVersion = SeldavexProductVersionHelper.FromDecimalVersion(productVersion.Value);
                _directories = _directoryInfoFactory.Create(appDir, dataDir);
            }
            else
            {
                _productVersion = null;
                _directories = null;
            }
        }
        public TableauServerConfiguration(RootSettingValueContainer parentContainer, TableauServerConfiguration copy, ITableauServerDirectoryInfoFactory directoryInfoFactory)
        {
            _parentContainer = Guard.AgainstNull(parentContainer, nameof(parentContainer));
            _directoryInfoFactory = Guard.AgainstNull(directoryInfoFactory, nameof(directoryInfoFactory));

            // Fields are zeroed first so the setters below can run on this struct; the setters
            // then copy each value and write it to the new container.
            _override = false;
            _productVersion = null;
            _directories = null;

            Override = copy.Override;
            ProductVersion = copy.ProductVersion;
            Directories = copy.Directories;
        }

        private bool _override = false;

        public bool Override
        {
            get => _override;
            set
            {
                _override = value;

                if (_parentContainer != null)
                {
                    _parentContainer.SetValue(Settings.Override, value);
                }
            }
        }

        private TableauProductVersion? _productVersion = null;

        public TableauProductVersion? ProductVersion
        {
            get => _productVersion;
            set
            {
                _productVersion = value;
                _parentContainer?.SetValue(Settings.ProductVersion, value == null ? null : (decimal?)SeldavexProductVersionHelper.GetProductVersionDecimal(value.Value));
            }
        }

        private ITableauServerFullDirectoryInfo _directories = null;

        public ITableauServerFullDirectoryInfo Directories
        {
            get => _directories;
            set
            {
                _directories = value;
                if (_parentContainer == null) return;
                // A null value clears both directory settings, since value?. yields null paths.
                _parentContainer.SetValue(Settings.ApplicationDirectory, value?.ApplicationDirectory);
                _parentContainer.SetValue(Settings.DataDirectory, value?.DataDirectory);
            }
        }

        /// <summary>
        /// Both parts must be present; the loading constructor sets both or neither, but the
        /// setters can leave one of them null.
        /// </summary>
        public bool HasServerInfo => _directories != null && _productVersion.HasValue;
    }
}
