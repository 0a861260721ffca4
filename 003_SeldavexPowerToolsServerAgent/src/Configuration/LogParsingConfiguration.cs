/*
 * Holds the agent's log parsing tuning values (poll wait, lines per chunk, delay between file
 * reads) in a struct that mirrors each value into a setting container. The first constructor loads
 * all three from the container, and each setting carries its own default. The second constructor
 * takes another instance's values and writes them through the setters into a new container. Each
 * setter updates the local field first and then persists it, so reads come from the fields and
 * never go back to the container.
 */
using System;
using Seldavex.PowerTools.Configuration;

namespace Seldavex.PowerTools.Server.Agent.Configuration
{
    public struct LogParsingConfiguration
    {
        private static class Settings
        {
            public static readonly MillisecondTimespanSetting PollWaitTime = new MillisecondTimespanSetting("agent:background:logParsing:pollWaitTime", TimeSpan.FromSeconds(30));
            public static readonly IntegerSetting NumberOfLinesPerChunk = new IntegerSetting("agent:background:logParsing:numberOfLinesPerChunk", 1000);
            public static readonly MillisecondTimespanSetting DelayInFileRead = new MillisecondTimespanSetting("agent:background:logParsing:delayInFileRead", TimeSpan.FromMilliseconds(2));
        }

        private readonly ISettingValueContainer _parentContainer;

        public LogParsingConfiguration(ISettingValueContainer parentContainer)
        {
            _parentContainer = parentContainer ?? throw new ArgumentNullException(nameof(parentContainer));
            _numberOfLinesPerChunk = _parentContainer.GetValue(Settings.NumberOfLinesPerChunk);
            _pollWaitTime = _parentContainer.GetValue(Settings.PollWaitTime);
            _delayInFileRead = _parentContainer.GetValue(Settings.DelayInFileRead);
        }

        public LogParsingConfiguration(ISettingValueContainer parentContainer, LogParsingConfiguration copy)
        {
            // Not null-checked, unlike the other constructor: with a null container the setters
            // below only update the fields and persist nothing.
            _parentContainer = parentContainer;
            // A struct constructor must assign every field before a property setter can run on
            // this, so defaults are filled in first and then overwritten by the copied values.
            _pollWaitTime = Settings.PollWaitTime.DefaultValue;
            _delayInFileRead = Settings.DelayInFileRead.DefaultValue;
            _numberOfLinesPerChunk = Settings.NumberOfLinesPerChunk.DefaultValue;

            PollWaitTime = copy.PollWaitTime;
            DelayInFileRead = copy.DelayInFileRead;
            NumberOfLinesPerChunk = copy.NumberOfLinesPerChunk;
        }
        private int _numberOfLinesPerChunk;


        /// <summary>The number of lines to send per chunk when sending a check tailed log chunk message. A separate message is sent for each chunk of file</summary>
        public int NumberOfLinesPerChunk
        {
            get => _numberOfLinesPerChunk;
            set
            {
                _numberOfLinesPerChunk = value;
                // The null-conditional call lets a default(LogParsingConfiguration), whose
                // container is null, still accept values without persisting them.
                _parentContainer?.SetValue(Settings.NumberOfLinesPerChunk, value);
            }
        }

        private TimeSpan _pollWaitTime;

        public TimeSpan PollWaitTime
        {
            get => _pollWaitTime;
            set
            {
                _pollWaitTime = value;
                _parentContainer?.SetValue(Settings.PollWaitTime, value);
            }
        }
        private TimeSpan _delayInFileRead;

        public TimeSpan DelayInFileRead
        {
            get => _delayInFileRead;
            set
            {
                _delayInFileRead = value;
                _parentContainer?.SetValue(Settings.DelayInFileRead, value);
            }
        }
    }
}
