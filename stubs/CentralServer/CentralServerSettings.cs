// Stands in for the project's central server, which commands agents: its settings (message queue connection, files it keeps).
using System.Security.Cryptography;
using Mono.Options;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Security.Cryptography;
using Seldavex.PowerTools.Server.Common.Messaging.Director;

namespace CentralServer
{
    /// <summary>
    /// What the command line (or, when an option is not given, the CENTRAL_SERVER_* environment variables) sets.
    /// </summary>
    public class CentralServerSettings
    {
        public string MqServer { get; set; } = Env("MQ_SERVER") ?? "localhost";

        public int MqPort { get; set; } = int.TryParse(Env("MQ_PORT"), out var port) ? port : MessageQueueClientConfiguration.DEFAULT_PORT;

        public string MqVirtualHost { get; set; } = Env("MQ_VHOST") ?? MessageQueueClientConfiguration.DEFAULT_VIRTUAL_HOST;

        public string MqUsername { get; set; } = Env("MQ_USER") ?? "guest";

        public string MqPassword { get; set; } = Env("MQ_PASSWORD") ?? "guest";

        /// <summary>
        /// The file each message received is appended to, one JSON line per message.
        /// </summary>
        public string RecordFile { get; set; } = Env("RECORD") ?? "central-server-messages.jsonl";

        /// <summary>
        /// The file the registered agents are kept in.
        /// </summary>
        public string AgentsFile { get; set; } = Env("AGENTS") ?? "central-server-agents.json";

        /// <summary>
        /// The answer to agents asking whether the background work runs (the agent service waits for Running, simulation for Enabled).
        /// </summary>
        public MasterBackgroundStatus BackgroundStatus { get; set; } = Enum.TryParse<MasterBackgroundStatus>(Env("BACKGROUND_STATUS"), true, out var status) ? status : MasterBackgroundStatus.Running;

        /// <summary>
        /// The status of the environments of the registered agents, in answers to status requests and in published status changes.
        /// </summary>
        public PowerToolsServerEnvironmentStatus EnvironmentStatus { get; set; } = PowerToolsServerEnvironmentStatus.Okay;

        /// <summary>
        /// When set, this instance listens on temporary queues of its own (so several can run side by side); else on the shared durable ones.
        /// </summary>
        public string Instance { get; set; } = Env("INSTANCE");

        public Guid AgentKey { get; set; }

        /// <summary>
        /// Routing key of the agent process a shutdown is sent to.
        /// </summary>
        public string ProcessQueueKey { get; set; } = RmtEntryExecutable.Background.GetQueueKey();

        public bool EnableTls { get; set; }

        public string CertificateHostName { get; set; }

        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(30);

        /// <summary>
        /// Reads the options; what is left (the verb and its request) is returned.
        /// </summary>
        public static CentralServerSettings Parse(string[] args, out List<string> rest)
        {
            var settings = new CentralServerSettings();
            var options = new OptionSet
            {
                { "mq-server=", v => settings.MqServer = v },
                { "mq-port=", v => settings.MqPort = int.Parse(v) },
                { "mq-vhost=", v => settings.MqVirtualHost = v },
                { "mq-user=", v => settings.MqUsername = v },
                { "mq-password=", v => settings.MqPassword = v },
                { "record=", v => settings.RecordFile = v },
                { "agents=", v => settings.AgentsFile = v },
                { "background-status=", v => settings.BackgroundStatus = Enum.Parse<MasterBackgroundStatus>(v, true) },
                { "environment-status=", v => settings.EnvironmentStatus = Enum.Parse<PowerToolsServerEnvironmentStatus>(v, true) },
                { "instance=", v => settings.Instance = v },
                { "agent=", v => settings.AgentKey = Guid.Parse(v) },
                { "process=", v => settings.ProcessQueueKey = v },
                { "tls", v => settings.EnableTls = v != null },
                { "certificate-host-name=", v => settings.CertificateHostName = v },
                { "timeout=", v => settings.Timeout = TimeSpan.FromSeconds(int.Parse(v)) },
            };
            rest = options.Parse(args);
            return settings;
        }

        public MessageQueueClientConfiguration ToMessageQueueConfiguration()
        {
            var dataProtection = new AesDataProtection(RandomNumberGenerator.GetBytes(32));
            return new MessageQueueClientConfiguration(new MemorySettings(), null, dataProtection)
            {
                Server = MqServer,
                Port = MqPort,
                VirtualHost = MqVirtualHost,
                Username = MqUsername,
                Password = ProtectedString.Create(MqPassword, dataProtection),
            };
        }

        private static string Env(string name) => Environment.GetEnvironmentVariable("CENTRAL_SERVER_" + name);

        /// <summary>
        /// Settings held in memory.
        /// </summary>
        private sealed class MemorySettings : ISettingValueContainer
        {
            private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

            public T GetValue<T>(Setting<T> setting) => _values.TryGetValue(setting.Key, out var value) ? (T)value : setting.DefaultValue;

            public void SetValue<T>(Setting<T> setting, T value) => _values[setting.Key] = value;

            public object GetValue(ISetting setting) => _values.TryGetValue(setting.Key, out var value) ? value : setting.DefaultValue;

            public void SetValue(ISetting setting, object value) => _values[setting.Key] = value;
        }
    }
}
