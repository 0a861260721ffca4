using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Server
{
    /// <summary>
    /// Event ids of the product's notable log events, so they can be found and filtered in the logs. Keep the numbers stable.
    /// </summary>
    public static class PTEventId
    {
        public static readonly EventId AgentParsedUnknownBackgrounderJobType = new EventId(1001, nameof(AgentParsedUnknownBackgrounderJobType));
        public static readonly EventId AgentRegistrationFailed = new EventId(1002, nameof(AgentRegistrationFailed));
        public static readonly EventId AgentSeldavexConfigChangeRestarting = new EventId(1003, nameof(AgentSeldavexConfigChangeRestarting));
        public static readonly EventId AgentSeldavexConfigIrrelevantChange = new EventId(1004, nameof(AgentSeldavexConfigIrrelevantChange));
        public static readonly EventId DeleteEnvironmentStarted = new EventId(1005, nameof(DeleteEnvironmentStarted));
        public static readonly EventId DeleteEnvironmentEnded = new EventId(1006, nameof(DeleteEnvironmentEnded));
        public static readonly EventId DeleteEnvironmentDataStarted = new EventId(1007, nameof(DeleteEnvironmentDataStarted));
        public static readonly EventId DeleteEnvironmentDataEnded = new EventId(1008, nameof(DeleteEnvironmentDataEnded));
        public static readonly EventId DeleteServerStarted = new EventId(1009, nameof(DeleteServerStarted));
        public static readonly EventId DeleteServerEnded = new EventId(1010, nameof(DeleteServerEnded));
        public static readonly EventId DeleteServerDataStarted = new EventId(1011, nameof(DeleteServerDataStarted));
        public static readonly EventId DeleteServerDataEnded = new EventId(1012, nameof(DeleteServerDataEnded));
        public static readonly EventId DeregisteredAgent = new EventId(1013, nameof(DeregisteredAgent));
        public static readonly EventId EntityFrameworkExecutionStrategyRetry = new EventId(1014, nameof(EntityFrameworkExecutionStrategyRetry));
        public static readonly EventId EntityFrameworkExecutionStrategyFailedAfterRetry = new EventId(1015, nameof(EntityFrameworkExecutionStrategyFailedAfterRetry));
        public static readonly EventId EntityFrameworkExecutionStrategySucceededAfterRetry = new EventId(1016, nameof(EntityFrameworkExecutionStrategySucceededAfterRetry));
        public static readonly EventId ErrorParsingLogEntry = new EventId(1017, nameof(ErrorParsingLogEntry));
        public static readonly EventId ErrorRotatingRabbitMQCertificates = new EventId(1018, nameof(ErrorRotatingRabbitMQCertificates));
        public static readonly EventId ErrorRoutingLogMessages = new EventId(1019, nameof(ErrorRoutingLogMessages));
        public static readonly EventId ErrorWatchingTableauServerLogs = new EventId(1020, nameof(ErrorWatchingTableauServerLogs));
        public static readonly EventId ExtractDirectoryNotFoundOnAgent = new EventId(1021, nameof(ExtractDirectoryNotFoundOnAgent));
        public static readonly EventId ExtractFileNotFoundOnAgent = new EventId(1022, nameof(ExtractFileNotFoundOnAgent));
        public static readonly EventId FailedToDetermineIndexOfTsmChildProcess = new EventId(1023, nameof(FailedToDetermineIndexOfTsmChildProcess));
        public static readonly EventId FailedToMatchNetworkAdapterToInterface = new EventId(1024, nameof(FailedToMatchNetworkAdapterToInterface));
        public static readonly EventId FailedToProcessEnvironmentBash = new EventId(1025, nameof(FailedToProcessEnvironmentBash));
        public static readonly EventId LinuxEnvironmentBashNotFound = new EventId(1026, nameof(LinuxEnvironmentBashNotFound));
        public static readonly EventId NoTableauServiceFoundRunning = new EventId(1027, nameof(NoTableauServiceFoundRunning));
        public static readonly EventId NotConfiguredSeldavexServiceFoundRunning = new EventId(1028, nameof(NotConfiguredSeldavexServiceFoundRunning));
        public static readonly EventId PowerToolsServerSystemStatusResponse = new EventId(1029, nameof(PowerToolsServerSystemStatusResponse));
        public static readonly EventId SeldavexServerDataDirectoryNotFound = new EventId(1030, nameof(SeldavexServerDataDirectoryNotFound));
        public static readonly EventId SystemCpuRetrieverEntryParseError = new EventId(1031, nameof(SystemCpuRetrieverEntryParseError));
        public static readonly EventId SystemReaderGetFriendlyNameError = new EventId(1032, nameof(SystemReaderGetFriendlyNameError));
        public static readonly EventId UnknownSeldavexProcessTypeFound = new EventId(1033, nameof(UnknownSeldavexProcessTypeFound));
        public static readonly EventId WaitForRouting = new EventId(1034, nameof(WaitForRouting));
        public static readonly EventId WebHostError = new EventId(1035, nameof(WebHostError));
    }
}
