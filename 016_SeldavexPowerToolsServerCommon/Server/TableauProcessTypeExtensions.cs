using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;

namespace Seldavex.PowerTools.Server
{
    public static class TableauProcessTypeExtensions
    {
        /// <summary>
        /// The processes a node runs at most one of (the agent's process collection keeps only the first of each).
        /// </summary>
        private static readonly HashSet<TableauProcessType> _singletonProcesses = new HashSet<TableauProcessType>
        {
            TableauProcessType.Gateway, TableauProcessType.FileStore, TableauProcessType.Repository, TableauProcessType.SearchAndBrowse,
            TableauProcessType.ClusterController, TableauProcessType.CoordinationService, TableauProcessType.PrepConductor,
            TableauProcessType.PrepFlowService, TableauProcessType.AskData, TableauProcessType.ElasticServer, TableauProcessType.Messaging,
            TableauProcessType.InternalDataSourcePropertiesService, TableauProcessType.TsmController, TableauProcessType.License,
            TableauProcessType.PrepMinerva, TableauProcessType.IndexAndSearchServer, TableauProcessType.ActivationService,
        };

        public static bool IsSingletonProcess(this TableauProcessType type) => _singletonProcesses.Contains(type);

        private static readonly ConcurrentDictionary<TableauProcessType, string> _serviceNames = new ConcurrentDictionary<TableauProcessType, string>();

        /// <summary>
        /// The service name the server's <c>workgroup.yml</c> uses for the process (as in <c>worker0.&lt;name&gt;.procs</c>):
        /// the <see cref="SeldavexValueAttribute"/> value of a member with that value, else the lower-case member name.
        /// </summary>
        public static string CanonicalServiceName(this TableauProcessType type)
        {
            return _serviceNames.GetOrAdd(type, t =>
            {
                // Aliases share a value, so the attribute may sit on any member with that value.
                foreach (var field in typeof(TableauProcessType).GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    var attribute = field.GetCustomAttribute<SeldavexValueAttribute>();
                    if (attribute != null && (TableauProcessType)field.GetValue(null) == t)
                    {
                        return attribute.Value;
                    }
                }
                return t.ToString().ToLowerInvariant();
            });
        }
    }
}
