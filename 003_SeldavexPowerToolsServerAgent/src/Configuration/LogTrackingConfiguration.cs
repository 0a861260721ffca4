/*
 * Carries the log tracking settings, which are the file history serializer type and the cleanup
 * wait time. They are read from a setting container and written back to it on every set. One
 * constructor loads the values from the container. The other copies another instance's values into
 * a new container through the setters.
 */
using System;
using System.Runtime.CompilerServices;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Agent.LogTracking;

namespace Seldavex.PowerTools.Server.Agent.Configuration
{
    public struct LogTrackingConfiguration
    {
        private static class Settings
        {
            public static readonly MillisecondTimespanSetting CleanupWaitTime = new MillisecondTimespanSetting("agent:background:logTracking:cleanupWaitTime", TimeSpan.FromMinutes(10));
            public static readonly EnumSetting<FileHistorySerializerType> Serializer = new EnumSetting<FileHistorySerializerType>("agent:background:logTracking:serializer", FileHistorySerializerType.JournaledJson);
        }

        private readonly ISettingValueContainer _parentContainer;

        public LogTrackingConfiguration(ISettingValueContainer parentContainer)
        {
            _parentContainer = parentContainer ?? throw new ArgumentNullException(nameof(parentContainer));
            _serializer = _parentContainer.GetValue(Settings.Serializer);
            _cleanupWaitTime = _parentContainer.GetValue(Settings.CleanupWaitTime);
        }

        public LogTrackingConfiguration(ISettingValueContainer parentContainer, LogTrackingConfiguration copy)
        {
            _parentContainer = parentContainer ?? throw new ArgumentNullException(nameof(parentContainer));
            // Fields get defaults first because the struct's setters can't run until every field
            // is assigned; the setters then replace them and persist the copied values.
            _serializer = Settings.Serializer.DefaultValue;
            _cleanupWaitTime = Settings.CleanupWaitTime.DefaultValue;

            Serializer = copy.Serializer;
            CleanupWaitTime = copy.CleanupWaitTime;
        }


        private FileHistorySerializerType _serializer;

        public FileHistorySerializerType Serializer
        {
            get => _serializer;
            set
            {
                _serializer = value;

                // A default instance has no container, so the value is kept only in the field.
                if (_parentContainer != null)
                {
                    _parentContainer.SetValue(Settings.Serializer, value);
                }
            }
        }

        private TimeSpan _cleanupWaitTime;

        public TimeSpan CleanupWaitTime
        {
            get => _cleanupWaitTime;
            set
            {
                _cleanupWaitTime = value;
                _parentContainer?.SetValue(Settings.CleanupWaitTime, value);
            }
        }
    }

}
