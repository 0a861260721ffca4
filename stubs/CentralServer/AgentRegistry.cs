// Stands in for the project's central server, which commands agents: the agents registered with it, kept in a JSON file.
using System.Text.Json;
using Seldavex.PowerTools.Server.Common.Messaging.Director;

namespace CentralServer
{
    public class RegisteredAgent
    {
        public int Id { get; set; }

        public Guid AgentKey { get; set; }

        public string Name { get; set; }

        public int EnvironmentId { get; set; }

        public string HostName { get; set; }

        public string MessageQueueUsername { get; set; }
    }

    /// <summary>
    /// Reads and writes the agents file on each change, so that a second run of the stand-in (e.g. a <c>send</c>) sees them too.
    /// </summary>
    public class AgentRegistry
    {
        private static readonly JsonSerializerOptions JSON_OPTIONS = new JsonSerializerOptions { WriteIndented = true };
        private readonly string _path;
        private readonly object _sync = new object();

        public AgentRegistry(CentralServerSettings settings)
        {
            _path = Path.GetFullPath(settings.AgentsFile);
        }

        public List<RegisteredAgent> GetAll()
        {
            lock (_sync)
            {
                return File.Exists(_path) ? JsonSerializer.Deserialize<List<RegisteredAgent>>(File.ReadAllText(_path)) ?? new List<RegisteredAgent>() : new List<RegisteredAgent>();
            }
        }

        /// <summary>
        /// Saves the agent; an agent registering again keeps its id.
        /// </summary>
        public RegisteredAgent Save(RegisteredAgent agent)
        {
            lock (_sync)
            {
                var agents = GetAll();
                var known = agents.FirstOrDefault(x => x.AgentKey == agent.AgentKey);
                agent.Id = known?.Id ?? agents.Select(x => x.Id).DefaultIfEmpty(0).Max() + 1;
                agents.Remove(known);
                agents.Add(agent);
                Write(agents);
                return agent;
            }
        }

        /// <summary>
        /// False when no agent has the key.
        /// </summary>
        public bool Remove(Guid agentKey)
        {
            lock (_sync)
            {
                var agents = GetAll();
                if (agents.RemoveAll(x => x.AgentKey == agentKey) == 0)
                {
                    return false;
                }
                Write(agents);
                return true;
            }
        }

        public bool Update(Guid agentKey, Action<RegisteredAgent> change)
        {
            lock (_sync)
            {
                var agents = GetAll();
                var agent = agents.FirstOrDefault(x => x.AgentKey == agentKey);
                if (agent == null)
                {
                    return false;
                }
                change(agent);
                Write(agents);
                return true;
            }
        }

        /// <summary>
        /// The server's status as agents are told it: running as master, each environment of registered agents with <paramref name="environmentStatus"/>.
        /// </summary>
        public PowerToolsServerStatusInfo BuildStatus(PowerToolsServerEnvironmentStatus environmentStatus)
        {
            return new PowerToolsServerStatusInfo
            {
                Status = PowerToolsServerStatus.Running,
                RunMode = Seldavex.PowerTools.Configuration.PowerToolsServerRunMode.Master,
                Environments = GetAll()
                    .GroupBy(x => x.EnvironmentId)
                    .Select(g => new PowerToolsServerEnvironmentStatusInfo { AgentKeys = g.Select(x => x.AgentKey).ToList(), Status = environmentStatus })
                    .ToList(),
            };
        }

        private void Write(List<RegisteredAgent> agents)
        {
            var directory = Path.GetDirectoryName(_path);
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }
            File.WriteAllText(_path, JsonSerializer.Serialize(agents, JSON_OPTIONS));
        }
    }
}
