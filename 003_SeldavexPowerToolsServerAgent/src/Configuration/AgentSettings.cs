/*
 * Serves as the agent's root setting container. It reads and writes the agent key and master URL
 * directly through the container, and holds the Tableau Server and background sections as objects
 * bound to this instance. Assigning a section always builds a new one tied to this container
 * rather than keeping the assigned object.
 */
using System;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Configuration.ChangeDetection;
using Seldavex.PowerTools.Server.Common.Diagnostics.Logging;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Agent.Configuration
{
    public class AgentSettings : RootSettingValueContainer, IAgentSettings
    {
        private TableauServerConfiguration _tableauServer;
        private AgentBackgroundConfiguration _background;

        public AgentSettings(
            ISettingValueStore store,
            ITableauServerDirectoryInfoFactory directoryInfoFactory,
            IBootstrappableLoggerFactory loggerFactory,
            IConfigChangeEventNotifier configChangeEventNotifier = null)
            : base(store, loggerFactory, configChangeEventNotifier)
        {
            // The factory is kept because the TableauServer setter needs it to rebuild the section
            // on every assignment.
            DirectoryInfoFactory = Guard.AgainstNull(directoryInfoFactory, nameof(directoryInfoFactory));

            _tableauServer = new TableauServerConfiguration(this, directoryInfoFactory);
            _background = new AgentBackgroundConfiguration(this);
        }

        private ITableauServerDirectoryInfoFactory DirectoryInfoFactory { get; }

        public Guid AgentKey
        {
            // Each get and set calls straight into the container; nothing is cached here, unlike
            // the two section fields.
            get => GetValue(Settings.AgentKey);
            set => SetValue(Settings.AgentKey, value);
        }

        public string MasterUrl
        {
            get => GetValue(Settings.MasterUrl);
            set => SetValue(Settings.MasterUrl, value);
        }

        public TableauServerConfiguration TableauServer
        {
            get => _tableauServer;
            set => _tableauServer = new TableauServerConfiguration(this, value, DirectoryInfoFactory);
        }

        public AgentBackgroundConfiguration Background
        {
            get => _background;
            set => _background = new AgentBackgroundConfiguration(this, value);
        }

        private static class Settings
        {
            public static readonly GuidSetting AgentKey = new GuidSetting("agent:key");
            /// <summary>
            /// MasterUrl defaults to an empty string; AgentKey is given no default here.
            /// </summary>
            public static readonly StringSetting MasterUrl = new StringSetting("agent:masterUrl", string.Empty);
        }
    }
}
