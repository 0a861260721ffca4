/*
 * Holds nine on/off flags kept in the agent's setting container under keys beneath
 * agent:background:disabledTasks, each defaulting to false. One constructor loads every flag from
 * a container. The copy constructor takes its values from another instance and writes them into
 * the given container. Each flag is cached in a field, so a getter returns the value held since
 * construction or the last set, and a setter updates the field and then the container.
 */
using System;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Agent.Configuration
{
    public struct AgentDisabledTaskConfiguration
    {
        /// <summary>
        /// Keys and defaults for every flag; the five log monitoring flags sit under an extra
        /// logMonitoring segment, as in agent:background:disabledTasks:logMonitoring:httpd.
        /// </summary>
        private static class Settings
        {
            /// <summary>
            /// Each key defaults to false, which is also what the copy constructor assigns before
            /// it copies.
            /// </summary>
            public static readonly BooleanSetting AgentHeartbeat = new BooleanSetting(
                "agent:background:disabledTasks:agentHeartbeat", defaultValue: false);
            
            public static readonly BooleanSetting SystemSpecGathering = new BooleanSetting(
                "agent:background:disabledTasks:systemSpecGathering", defaultValue: false);

            public static readonly BooleanSetting ProcessMonitoring = new BooleanSetting(
                "agent:background:disabledTasks:processMonitoring", defaultValue: false);            

            public static readonly BooleanSetting PerformanceMonitoring = new BooleanSetting(
                "agent:background:disabledTasks:performanceMonitoring", defaultValue: false);

            public static readonly BooleanSetting HttpdLogMonitoring = new BooleanSetting(
                "agent:background:disabledTasks:logMonitoring:httpd", defaultValue: false);

            public static readonly BooleanSetting HyperLogMonitoring = new BooleanSetting(
                "agent:background:disabledTasks:logMonitoring:hyper", defaultValue: false);

            public static readonly BooleanSetting ApplicationServerLogMonitoring = new BooleanSetting(
                "agent:background:disabledTasks:logMonitoring:applicationServer", defaultValue: false);

            public static readonly BooleanSetting BackgrounderLogMonitoring = new BooleanSetting(
                "agent:background:disabledTasks:logMonitoring:backgrounder", defaultValue: false);

            public static readonly BooleanSetting VizQLServerLogMonitoring = new BooleanSetting(
                "agent:background:disabledTasks:logMonitoring:vizqlServer", defaultValue: false);
        }

        /// <summary>
        /// This is the container the setters write to; it is null only in a default-constructed
        /// struct, since both constructors throw on a null container.
        /// </summary>
        private readonly ISettingValueContainer _parentContainer;

        /// <summary>
        /// Cached flag values: nothing reads the container again after construction, so a value
        /// that other code writes to the container later is not seen through this instance.
        /// </summary>
        private bool _agentHeartbeat;

        private bool _systemSpecGathering;

        private bool _performanceMonitoring;

        private bool _httpdLogMonitoring;

        private bool _hyperLogMonitoring;

        private bool _applicationServerLogMonitoring;

        private bool _backgrounderLogMonitoring;

        private bool _vizQLServerLogMonitoring;

        private bool _processMonitoring;

        /// <summary>
        /// Throws ArgumentNullException for a null container before any read; each of the nine
        /// fields is then filled by one GetValue call.
        /// </summary>
        public AgentDisabledTaskConfiguration(ISettingValueContainer parentContainer)
        {
            _parentContainer = parentContainer ?? throw new ArgumentNullException(nameof(parentContainer));
            
            _agentHeartbeat = _parentContainer.GetValue(Settings.AgentHeartbeat);

            _performanceMonitoring = _parentContainer.GetValue(Settings.PerformanceMonitoring);

            _httpdLogMonitoring = _parentContainer.GetValue(Settings.HttpdLogMonitoring);

            _hyperLogMonitoring = _parentContainer.GetValue(Settings.HyperLogMonitoring);

            _applicationServerLogMonitoring = _parentContainer.GetValue(Settings.ApplicationServerLogMonitoring);

            _backgrounderLogMonitoring = _parentContainer.GetValue(Settings.BackgrounderLogMonitoring);

            _vizQLServerLogMonitoring = _parentContainer.GetValue(Settings.VizQLServerLogMonitoring);

            _systemSpecGathering = _parentContainer.GetValue(Settings.SystemSpecGathering);

            _processMonitoring = _parentContainer.GetValue(Settings.ProcessMonitoring);
        }

        /// <summary>
        /// Builds a copy bound to parentContainer; unlike the other constructor it reads nothing
        /// from the container and instead pushes copy's nine values into it through the setters.
        /// </summary>
        public AgentDisabledTaskConfiguration(ISettingValueContainer parentContainer, AgentDisabledTaskConfiguration copy)
        {
            _parentContainer = parentContainer ?? throw new ArgumentNullException(nameof(parentContainer));
            // Every field gets a value before the setters run, as the definite-assignment rule for
            // struct constructors requires before instance members are used; each of these values
            // is overwritten just below.
            _agentHeartbeat = Settings.AgentHeartbeat.DefaultValue;

            _performanceMonitoring = Settings.PerformanceMonitoring.DefaultValue;

            _httpdLogMonitoring = Settings.HttpdLogMonitoring.DefaultValue;

            _hyperLogMonitoring = Settings.HyperLogMonitoring.DefaultValue;

            _applicationServerLogMonitoring = Settings.ApplicationServerLogMonitoring.DefaultValue;

            _backgrounderLogMonitoring = Settings.BackgrounderLogMonitoring.DefaultValue;

            _vizQLServerLogMonitoring = Settings.VizQLServerLogMonitoring.DefaultValue;

            _systemSpecGathering = Settings.SystemSpecGathering.DefaultValue;

            _processMonitoring = Settings.ProcessMonitoring.DefaultValue;

            // Going through the setters rather than the fields writes each copied value to
            // parentContainer; with copy.AgentHeartbeat true, for example, true is stored under
            // agent:background:disabledTasks:agentHeartbeat in the new container.
            AgentHeartbeat = copy.AgentHeartbeat;
            PerformanceMonitoring = copy.PerformanceMonitoring;
            HttpdLogMonitoring = copy.HttpdLogMonitoring;
            HyperLogMonitoring = copy.HyperLogMonitoring;
            ApplicationServerLogMonitoring = copy.ApplicationServerLogMonitoring;
            BackgrounderLogMonitoring = copy.BackgrounderLogMonitoring;
            VizQLServerLogMonitoring = copy.VizQLServerLogMonitoring;
            SystemSpecGathering = copy.SystemSpecGathering;
            ProcessMonitoring = copy.ProcessMonitoring;
        }

        public bool AgentHeartbeat
        {
            get => _agentHeartbeat;
            set
            {
                _agentHeartbeat = value;
                // The null-conditional call means a default-constructed instance only updates its
                // field. With a container, the field is set first, so it already holds the new
                // value even if SetValue throws.
                _parentContainer?.SetValue(Settings.AgentHeartbeat, value);
            }
        }

        public bool SystemSpecGathering
        {
            get => _systemSpecGathering;
            set
            {
                _systemSpecGathering = value;
                _parentContainer?.SetValue(Settings.SystemSpecGathering, value);
            }
        }

        public bool PerformanceMonitoring
        {
            get => _performanceMonitoring;
            set
            {
                _performanceMonitoring = value;
                _parentContainer?.SetValue(Settings.PerformanceMonitoring, value);
            }
        }

        public bool HttpdLogMonitoring
        {
            get => _httpdLogMonitoring;
            set
            {
                _httpdLogMonitoring = value;
                _parentContainer?.SetValue(Settings.HttpdLogMonitoring, value);
            }
        }

        public bool HyperLogMonitoring
        {
            get => _hyperLogMonitoring;
            set
            {
                _hyperLogMonitoring = value;
                _parentContainer?.SetValue(Settings.HyperLogMonitoring, value);
            }
        }

        public bool ApplicationServerLogMonitoring
        {
            get => _applicationServerLogMonitoring;
            set
            {
                _applicationServerLogMonitoring = value;
                _parentContainer?.SetValue(Settings.ApplicationServerLogMonitoring, value);
            }
        }

        public bool BackgrounderLogMonitoring
        {
            get => _backgrounderLogMonitoring;
            set
            {
                _backgrounderLogMonitoring = value;
                _parentContainer?.SetValue(Settings.BackgrounderLogMonitoring, value);
            }
        }

        public bool VizQLServerLogMonitoring
        {
            get => _vizQLServerLogMonitoring;
            set
            {
                _vizQLServerLogMonitoring = value;
                _parentContainer?.SetValue(Settings.VizQLServerLogMonitoring, value);
            }
        }

        public bool ProcessMonitoring
        {
            get => _processMonitoring;
            set
            {
                // Same cache-then-store order as the other eight flags.
                _processMonitoring = value;
                _parentContainer?.SetValue(Settings.ProcessMonitoring, value);
            }
        }
    }
}
