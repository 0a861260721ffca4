/*
 * Exposes the server monitor's upload interval as an integer property, reading and writing it
 * through the base container's GetValue and SetValue with a single private setting definition.
 */
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Configuration.ChangeDetection;
using Seldavex.PowerTools.Server.Common.Diagnostics.Logging;


namespace Seldavex.PowerTools.Server.Agent.Background.Configuration.ServerMonitoring
{
    public class ServerMonitorSettings : RootSettingValueContainer, IServerMonitorSettings
    {
        /// <summary>
        /// The change notifier is optional and is passed to the base as null when omitted.
        /// </summary>
        public ServerMonitorSettings(ISettingValueStore store, IBootstrappableLoggerFactory loggerFactory, IConfigChangeEventNotifier configChangeEventNotifier = null) : base(store, loggerFactory, configChangeEventNotifier) { }

        public int UploadInterval
        {
            get => GetValue(Settings.UploadInterval);
            set => SetValue(Settings.UploadInterval, value);
        }

        private static class Settings
        {
            /// <summary>
            /// The store key and the value 30 are fixed here; the property above only refers to
            /// this shared instance.
            /// </summary>
            public static readonly IntegerSetting UploadInterval = new("servermonitor.uploadInterval", 30);
        }
    }
}
