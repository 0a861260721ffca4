/*
 * Groups the agent's background settings into three sections (log tracking, log parsing and
 * disabled tasks), all tied to one parent setting container. Both constructors and all three
 * setters build the sections with that container, so a section taken from another object is
 * rebound here instead of being kept as it is.
 */
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Agent.Configuration
{
    public struct AgentBackgroundConfiguration
    {
        private readonly ISettingValueContainer _parentContainer;
        private LogTrackingConfiguration _logTracking;
        private LogParsingConfiguration _logParsing;
        private AgentDisabledTaskConfiguration _disabledTasks;

        public AgentBackgroundConfiguration(ISettingValueContainer parentContainer)
        {
            _parentContainer = parentContainer;
            _logTracking = new LogTrackingConfiguration(parentContainer);
            _logParsing = new LogParsingConfiguration(parentContainer);
            _disabledTasks = new AgentDisabledTaskConfiguration(parentContainer);
        }

        /// <summary>
        /// Rebinds each section of copy to parentContainer; for DisabledTasks this writes all of
        /// copy's flags into the new container.
        /// </summary>
        public AgentBackgroundConfiguration(ISettingValueContainer parentContainer, AgentBackgroundConfiguration copy)
        {
            _parentContainer = parentContainer;
            _logTracking = new LogTrackingConfiguration(parentContainer, copy.LogTracking);
            _logParsing = new LogParsingConfiguration(parentContainer, copy.LogParsing);
            _disabledTasks = new AgentDisabledTaskConfiguration(parentContainer, copy.DisabledTasks);
        }

        public LogTrackingConfiguration LogTracking
        {
            get => _logTracking;
            // Each setter wraps value in a new section tied to _parentContainer, so assigning
            // DisabledTasks writes every flag of value into that container.
            set => _logTracking = new LogTrackingConfiguration(_parentContainer, value);
        }

        public LogParsingConfiguration LogParsing
        {
            get => _logParsing;
            set => _logParsing = new LogParsingConfiguration(_parentContainer, value);
        }

        public AgentDisabledTaskConfiguration DisabledTasks
        {
            get => _disabledTasks;
            set => _disabledTasks = new AgentDisabledTaskConfiguration(_parentContainer, value);
        }
    }
}
