using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Common.Messaging.ServerMonitoring
{
    /// <summary>
    /// An entry of a backgrounder log about a job. Batches carry entries of every kind, so each is sent with its kind.
    /// </summary>
    [JsonPolymorphic]
    [JsonDerivedType(typeof(BackgroundJobStartLogMessage), nameof(BackgroundJobStartLogMessage))]
    [JsonDerivedType(typeof(ExtractRefreshJobStartLogMessage), nameof(ExtractRefreshJobStartLogMessage))]
    [JsonDerivedType(typeof(BackgroundJobStatusLogMessage), nameof(BackgroundJobStatusLogMessage))]
    [JsonDerivedType(typeof(BackgroundJobFinishLogMessage), nameof(BackgroundJobFinishLogMessage))]
    public abstract class BackgroundJobLogMessage : LogMessage
    {
        protected BackgroundJobLogMessage()
        {
        }

        protected BackgroundJobLogMessage(Guid agentKey, ILogSource source, Guid contextJobLuid) : base(agentKey, source)
        {
            ContextJobLuid = contextJobLuid;
        }

        public Guid ContextJobLuid { get; set; }

        public int? ContextJobId { get; set; }

        /// <summary>
        /// The job type as the log writes it.
        /// </summary>
        public string ContextJobTypeString { get; set; }

        /// <summary>
        /// The job type <see cref="ContextJobTypeString"/> names; <see cref="TableauBackgroundJobType.None"/> when it names none.
        /// </summary>
        public TableauBackgroundJobType ContextJobType
        {
            get => (ContextJobTypeString ?? string.Empty).ParseSeldavexValue(TableauBackgroundJobType.None);
            // Setting the type the string already names keeps the string as the log wrote it.
            set
            {
                if (value != ContextJobType)
                {
                    ContextJobTypeString = value.GetSeldavexValue();
                }
            }
        }
    }

    public class BackgroundJobStartLogMessage : BackgroundJobLogMessage
    {
        public BackgroundJobStartLogMessage()
        {
        }

        public BackgroundJobStartLogMessage(Guid agentKey, ILogSource source, Guid contextJobLuid) : base(agentKey, source, contextJobLuid)
        {
        }

        public int Priority { get; set; }

        public string Arguments { get; set; }

        /// <summary>
        /// The finish of this job, at <paramref name="timestampUtc"/>, for when the log never wrote one.
        /// </summary>
        public BackgroundJobFinishLogMessage CreateFinishMessage(DateTime timestampUtc)
        {
            return new BackgroundJobFinishLogMessage(AgentKey, Source, ContextJobLuid)
            {
                TimestampUtc = timestampUtc,
                ContextJobId = ContextJobId,
                ContextJobTypeString = ContextJobTypeString,
                Severity = Severity,
                IsSuccessful = false,
                ErrorMsg = "The job's finish was not logged.",
            };
        }
    }

    public class ExtractRefreshJobStartLogMessage : BackgroundJobStartLogMessage
    {
        public ExtractRefreshJobStartLogMessage()
        {
        }

        public ExtractRefreshJobStartLogMessage(Guid agentKey, ILogSource source, Guid contextJobLuid) : base(agentKey, source, contextJobLuid)
        {
        }

        public ExtractRefreshArguments ExtractRefreshArguments { get; set; }
    }

    /// <summary>
    /// What an extract refresh job refreshes.
    /// </summary>
    public class ExtractRefreshArguments
    {
        public ExtractRefreshEntityType EntityType { get; set; }

        public int EntityId { get; set; }

        public string EntityName { get; set; }

        public int TableauSiteEntityId { get; set; }
    }

    public class BackgroundJobStatusLogMessage : BackgroundJobLogMessage
    {
        public BackgroundJobStatusLogMessage()
        {
        }

        public BackgroundJobStatusLogMessage(Guid agentKey, ILogSource source, Guid contextJobLuid) : base(agentKey, source, contextJobLuid)
        {
        }

        public int? StatusJobId { get; set; }

        public int? SiteId { get; set; }

        public int? TaskId { get; set; }

        public TimeSpan? Latency { get; set; }

        public TimeSpan? TimeInLastState { get; set; }

        public TableauBackgroundJobLoggingStatus JobStatus { get; set; }

        public string ExceptionClass { get; set; }

        public string ExceptionErrorLogSite { get; set; }

        public string ExceptionErrorCategory { get; set; }

        public string ExceptionErrorStatusCode { get; set; }

        public bool? Succeeded { get; set; }

        /// <summary>
        /// The job type the status entry names (from 2020.1); <see cref="TableauBackgroundJobType.None"/> when it names none.
        /// </summary>
        public TableauBackgroundJobType StatusJobType { get; set; }
    }

    public class BackgroundJobFinishLogMessage : BackgroundJobLogMessage
    {
        public BackgroundJobFinishLogMessage()
        {
        }

        public BackgroundJobFinishLogMessage(Guid agentKey, ILogSource source, Guid contextJobLuid) : base(agentKey, source, contextJobLuid)
        {
        }

        public string JobName { get; set; }

        public string JobStatus { get; set; }

        public bool IsSuccessful { get; set; }

        public string ErrorMsg { get; set; }
    }

    public class BackgroundJobLogMessageBatch : LogMessageBatch<BackgroundJobLogMessage>
    {
        public BackgroundJobLogMessageBatch()
        {
        }

        public BackgroundJobLogMessageBatch(Guid agentKey, IEnumerable<BackgroundJobLogMessage> messages) : base(agentKey, messages)
        {
        }
    }
}
