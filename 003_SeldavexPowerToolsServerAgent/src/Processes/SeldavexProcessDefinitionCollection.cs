using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text;
using Seldavex.PowerTools.Server.Common;

namespace Seldavex.PowerTools.Server.Agent.Processes
{
    /// <summary>
    /// A collection of Seldavex process definitions.
    /// </summary>
    public sealed class SeldavexProcessDefinitionCollection
    {
        ///<summary>
        /// Returns all running Seldavex processes (<see cref="ISeldavexProcessDefinition"/>).
        ///</summary>
        public ImmutableArray<ISeldavexProcessDefinition> All { get; }

        /// <summary>The Seldavex Gateway running on the node.</summary>
        public ISeldavexProcessDefinition Gateway { get; }
        /// <summary>The VizQL servers (VizQLServer) running on the node.</summary>
        public ImmutableArray<ISeldavexProcessDefinition> VizQLServers { get; }
        /// <summary>The Application servers (ApplicationServer) running on the node.</summary>
        public ImmutableArray<ISeldavexProcessDefinition> ApplicationServers { get; }
        /// <summary>The Backgrounders (Backgrounder) running on the node.</summary>
        public ImmutableArray<ISeldavexProcessDefinition> Backgrounders { get; }
        /// <summary>The Cache servers (CacheServer) running on the node.</summary>
        public ImmutableArray<ISeldavexProcessDefinition> CacheServers { get; }
        /// <summary>The Data servers (DataServer) running on the node.</summary>
        public ImmutableArray<ISeldavexProcessDefinition> DataServers { get; }
        /// <summary>The Data engines (DataEngine) running on the node.</summary>
        public ImmutableArray<ISeldavexProcessDefinition> DataEngines { get; }
        /// <summary>The Hyper servers running on the node.</summary>
        public ImmutableArray<ISeldavexProcessDefinition> Hypers { get; }
        /// <summary>The Interactive containers running on the node.</summary>
        public ImmutableArray<ISeldavexProcessDefinition> InteractiveMicroserviceContainers { get; }
        /// <summary>The Non-interactive containers running on the node.</summary>
        public ImmutableArray<ISeldavexProcessDefinition> NonInteractiveMicroserviceContainers { get; }
        /// <summary>The Prep Flow Authoring running on the node.</summary>
        public ImmutableArray<ISeldavexProcessDefinition> PrepFlowAuthorings { get; }
        /// <summary>The Metrics running on the node.</summary>
        public ImmutableArray<ISeldavexProcessDefinition> Metrics { get; }
        /// <summary>The Data Source Properties Services running on the node.</summary>
        public ImmutableArray<ISeldavexProcessDefinition> DataSourcePropertiesServices { get; }

        /// <summary>The File Store running on the node.</summary>
        public ISeldavexProcessDefinition FileStore { get; }
        /// <summary>The Repository running on the node.</summary>
        public ISeldavexProcessDefinition Repository { get; }
        /// <summary>The Search and Browse running on the node.</summary>
        public ISeldavexProcessDefinition SearchAndBrowse { get; }
        /// <summary>The Cluster Controller running on the node.</summary>
        public ISeldavexProcessDefinition ClusterController { get; }
        /// <summary>The ZooKeeper service running on the node.</summary>
        public ISeldavexProcessDefinition CoordinationService { get; }
        /// <summary>The Prep Conductor running on the node.</summary>
        public ISeldavexProcessDefinition PrepConductor { get; }
        /// <summary>The Prep Flow Service running on the node.</summary>
        public ISeldavexProcessDefinition PrepFlowService { get; }
        /// <summary>The Ask Data Service running on the node.</summary>
        public ISeldavexProcessDefinition AskData { get; }
        /// <summary>The Elastic Server running on the node.</summary>
        public ISeldavexProcessDefinition ElasticServer { get; }
        /// <summary>The Messaging service running on the node.</summary>
        public ISeldavexProcessDefinition Messaging { get; }
        /// <summary>The Internal Data Source Properties Service running on the node.</summary>
        public ISeldavexProcessDefinition InternalDataSourcePropertiesService { get; }
        /// <summary>The TSM Controller running on the node.</summary>
        public ISeldavexProcessDefinition TsmController { get; }
        /// <summary>The License process running on the node.</summary>
        public ISeldavexProcessDefinition License { get; }
        /// <summary>The Collection process running on the node.</summary>
        public ImmutableArray<ISeldavexProcessDefinition> Collection { get; }
        /// <summary>The Prep Minerva process running on the node.</summary>
        public ISeldavexProcessDefinition PrepMinerva { get; }
        /// <summary>The Minerva process running on the node.</summary>
        public ImmutableArray<ISeldavexProcessDefinition> Minerva { get; }
        /// <summary>The Published Connections process running on the node.</summary>
        public ImmutableArray<ISeldavexProcessDefinition> PublishedConnections { get; }
        /// <summary>The VizQL Data Profiling process running on the node.</summary>
        public ImmutableArray<ISeldavexProcessDefinition> DataProfiling { get; }
        /// <summary>The Extract Service process running on the node.</summary>
        public ImmutableArray<ISeldavexProcessDefinition> ExtractService { get; }
        /// <summary>The Query Gateway process running on the node.</summary>
        public ImmutableArray<ISeldavexProcessDefinition> QueryGateway { get; }
        /// <summary>The Query Policy process running on the node.</summary>
        public ImmutableArray<ISeldavexProcessDefinition> QueryPolicy { get; }
        /// <summary>The Webhooks process running on the node.</summary>
        public ImmutableArray<ISeldavexProcessDefinition> Webhooks { get; }
        /// <summary>The Analytics Extensions process running on the node.</summary>
        public ImmutableArray<ISeldavexProcessDefinition> AnalyticsExtensions { get; }
        /// <summary>The Gateway process running on the node.</summary>
        public ImmutableArray<ISeldavexProcessDefinition> ApiGateway { get; }
        /// <summary>The Authn process running on the node.</summary>
        public ImmutableArray<ISeldavexProcessDefinition> AuthnService { get; }
        /// <summary>The Content Exploration process running on the node.</summary>
        public ImmutableArray<ISeldavexProcessDefinition> ContentExploration { get; }
        /// <summary>The Allegro process running on the node.</summary>
        public ImmutableArray<ISeldavexProcessDefinition> Allegro { get; }
        /// <summary>The Index and Search process running on the node.</summary>
        public ISeldavexProcessDefinition IndexAndSearchServer { get; }
        /// <summary>The Stats Services process running on the node.</summary>
        public ImmutableArray<ISeldavexProcessDefinition> StatsServices { get; }
        /// <summary>The Activation process running on the node.</summary>
        public ISeldavexProcessDefinition ActivationService { get; }
        /// <summary>The Standalone Gateways process running on the node.</summary>
        public ImmutableArray<ISeldavexProcessDefinition> StandaloneGateways { get; }
        /// <summary>The Postgres Stores running on the node.</summary>
        public ImmutableArray<ISeldavexProcessDefinition> NonRelationalStorage { get; }

        ///<param name="procs">The defintion of each running process.</param>
        public SeldavexProcessDefinitionCollection(params ISeldavexProcessDefinition[] procs)
        {
            // Sorts the caller's array in place by Type, then Index, through the elements'
            // IComparable. Every element must implement IComparable or Array.Sort throws
            // InvalidOperationException, and a null array throws ArgumentNullException.
            Array.Sort(procs);
            // All keeps this sorted order, which Count, ToString and TopologyEquals rely on.
            All = procs.ToImmutableArray();
            // GroupBy keeps the sorted order within each group, so every per-type array is ordered
            // by Index. A type with no processes gets no key at all.
            var procGroups = procs.GroupBy(p => p.Type).ToDictionary(g => g.Key, g => g.ToImmutableArray());

            // Multi-instance types keep every process of their type that was passed in, in Index
            // order.
            VizQLServers = GetProcesses(procGroups, SeldavexProcessType.VizQLServer);
            ApplicationServers = GetProcesses(procGroups, SeldavexProcessType.ApplicationServer);
            Backgrounders = GetProcesses(procGroups, SeldavexProcessType.Backgrounder);
            CacheServers = GetProcesses(procGroups, SeldavexProcessType.CacheServer);
            DataEngines = GetProcesses(procGroups, SeldavexProcessType.DataEngine);
            Hypers = GetProcesses(procGroups, SeldavexProcessType.Hyper);
            DataServers = GetProcesses(procGroups, SeldavexProcessType.DataServer);
            InteractiveMicroserviceContainers = GetProcesses(procGroups, SeldavexProcessType.InteractiveMicroserviceContainer);
            NonInteractiveMicroserviceContainers = GetProcesses(procGroups, SeldavexProcessType.NonInteractiveMicroserviceContainer);
            PrepFlowAuthorings = GetProcesses(procGroups, SeldavexProcessType.PrepFlowAuthoring);
            Metrics = GetProcesses(procGroups, SeldavexProcessType.Metrics);
            DataSourcePropertiesServices = GetProcesses(procGroups, SeldavexProcessType.DataSourcePropertiesService);

            // Single-instance types keep only the first process, which after sorting is the one
            // with the lowest Index. Further processes of that type stay in All but appear in no
            // property. An absent type leaves the property null.
            Gateway = GetProcesses(procGroups, SeldavexProcessType.Gateway).FirstOrDefault();
            FileStore = GetProcesses(procGroups, SeldavexProcessType.FileStore).FirstOrDefault();
            Repository = GetProcesses(procGroups, SeldavexProcessType.Repository).FirstOrDefault();
            SearchAndBrowse = GetProcesses(procGroups, SeldavexProcessType.SearchAndBrowse).FirstOrDefault();
            ClusterController = GetProcesses(procGroups, SeldavexProcessType.ClusterController).FirstOrDefault();
            CoordinationService = GetProcesses(procGroups, SeldavexProcessType.CoordinationService).FirstOrDefault();
            PrepConductor = GetProcesses(procGroups, SeldavexProcessType.PrepConductor).FirstOrDefault();
            PrepFlowService = GetProcesses(procGroups, SeldavexProcessType.PrepFlowService).FirstOrDefault();
            AskData = GetProcesses(procGroups, SeldavexProcessType.AskData).FirstOrDefault();
            ElasticServer = GetProcesses(procGroups, SeldavexProcessType.ElasticServer).FirstOrDefault();
            Messaging = GetProcesses(procGroups, SeldavexProcessType.Messaging).FirstOrDefault();
            InternalDataSourcePropertiesService = GetProcesses(procGroups, SeldavexProcessType.InternalDataSourcePropertiesService).FirstOrDefault();
            TsmController = GetProcesses(procGroups, SeldavexProcessType.TsmController).FirstOrDefault();
            License = GetProcesses(procGroups, SeldavexProcessType.License).FirstOrDefault();
            // Collection, Minerva and the array properties below are multi-instance even though
            // they sit among single-instance ones. Whether a type is assigned as a whole array or
            // through FirstOrDefault decides whether extra processes of it are dropped.
            Collection = GetProcesses(procGroups, SeldavexProcessType.Collection);
            PrepMinerva = GetProcesses(procGroups, SeldavexProcessType.PrepMinerva).FirstOrDefault();
            Minerva = GetProcesses(procGroups, SeldavexProcessType.Minerva);
            PublishedConnections = GetProcesses(procGroups, SeldavexProcessType.PublishedConnections);
            DataProfiling = GetProcesses(procGroups, SeldavexProcessType.DataProfiling);
            ExtractService = GetProcesses(procGroups, SeldavexProcessType.ExtractService);
            QueryGateway = GetProcesses(procGroups, SeldavexProcessType.QueryGateway);
            QueryPolicy = GetProcesses(procGroups, SeldavexProcessType.QueryPolicy);
            Webhooks = GetProcesses(procGroups, SeldavexProcessType.Webhooks);
            AnalyticsExtensions = GetProcesses(procGroups, SeldavexProcessType.AnalyticsExtensions);
            ApiGateway = GetProcesses(procGroups, SeldavexProcessType.ApiGateway);
            AuthnService = GetProcesses(procGroups, SeldavexProcessType.AuthnService);
            ContentExploration = GetProcesses(procGroups, SeldavexProcessType.ContentExploration);
            Allegro = GetProcesses(procGroups, SeldavexProcessType.Allegro);
            // IndexAndSearchServer and ActivationService are single-instance, as above, while the
            // neighbouring types keep all their processes.
            IndexAndSearchServer = GetProcesses(procGroups, SeldavexProcessType.IndexAndSearchServer).FirstOrDefault();
            StatsServices = GetProcesses(procGroups, SeldavexProcessType.StatsServices);
            ActivationService = GetProcesses(procGroups, SeldavexProcessType.ActivationService).FirstOrDefault();
            StandaloneGateways = GetProcesses(procGroups, SeldavexProcessType.StandaloneGateways);
            NonRelationalStorage = GetProcesses(procGroups, SeldavexProcessType.NonRelationalStorage);
        }

        private ImmutableArray<ISeldavexProcessDefinition> GetProcesses(Dictionary<SeldavexProcessType, ImmutableArray<ISeldavexProcessDefinition>> groups, SeldavexProcessType t)
        {
            // A type absent from the input has no key. Returning Empty rather than a default
            // ImmutableArray keeps every array property usable, because a default ImmutableArray
            // throws on enumeration or Length.
            return groups.ContainsKey(t) ? groups[t] : ImmutableArray<ISeldavexProcessDefinition>.Empty;
        }

        /// <summary>
        /// Wraps a single-instance property so GetProcessesForType can return an array for every
        /// type. The result has one element when the property is set, and is empty when it is null,
        /// never an array holding null.
        /// </summary>
        private ImmutableArray<ISeldavexProcessDefinition> GetSingleOrNone(ISeldavexProcessDefinition proc)
        {
            return proc != null
                   ? ImmutableArray.Create(proc)
                   : ImmutableArray<ISeldavexProcessDefinition>.Empty;
        }

        ///<summary>
        /// Retrieves the processes of the specified type.
        ///</summary>
        ///<param name="type">The expected process type.</param>
        ///<returns>The running processes of the expected type.</returns>
        ///<exception cref="ArgumentException">Thrown when the process type is not supported.</exception>
        public ImmutableArray<ISeldavexProcessDefinition> GetProcessesForType(SeldavexProcessType type)
        {
            // Each supported type maps to its property. A type added to SeldavexProcessType needs a
            // property, an assignment in the constructor and a case here, or this method throws
            // for it.
            switch(type)
            {
                case SeldavexProcessType.ApplicationServer:
                    return ApplicationServers;
                case SeldavexProcessType.AskData:
                    // Single-instance types return at most one element, even when several
                    // processes of the type were passed to the constructor.
                    return GetSingleOrNone(AskData);
                case SeldavexProcessType.Backgrounder:
                    return Backgrounders;
                case SeldavexProcessType.CacheServer:
                    return CacheServers;
                case SeldavexProcessType.ClusterController:
                    return GetSingleOrNone(ClusterController);
                case SeldavexProcessType.CoordinationService:
                    return GetSingleOrNone(CoordinationService);
                case SeldavexProcessType.DataEngine:
                    return DataEngines;
                case SeldavexProcessType.DataSourcePropertiesService:
                    return DataSourcePropertiesServices;
                case SeldavexProcessType.ElasticServer:
                    return GetSingleOrNone(ElasticServer);
                case SeldavexProcessType.DataServer:
                    return DataServers;
                case SeldavexProcessType.FileStore:
                    return GetSingleOrNone(FileStore);
                case SeldavexProcessType.Gateway:
                    return GetSingleOrNone(Gateway);
                case SeldavexProcessType.Hyper:
                    return Hypers;
                case SeldavexProcessType.InteractiveMicroserviceContainer:
                    return InteractiveMicroserviceContainers;
                case SeldavexProcessType.InternalDataSourcePropertiesService:
                    return GetSingleOrNone(InternalDataSourcePropertiesService);
                case SeldavexProcessType.License:
                    return GetSingleOrNone(License);
                case SeldavexProcessType.Messaging:
                    return GetSingleOrNone(Messaging);
                case SeldavexProcessType.Metrics:
                    return Metrics;
                case SeldavexProcessType.NonInteractiveMicroserviceContainer:
                    return NonInteractiveMicroserviceContainers;
                case SeldavexProcessType.PrepConductor:
                    return GetSingleOrNone(PrepConductor);
                case SeldavexProcessType.PrepFlowAuthoring:
                    return PrepFlowAuthorings;
                case SeldavexProcessType.PrepFlowService:
                    return GetSingleOrNone(PrepFlowService);
                case SeldavexProcessType.Repository:
                    return GetSingleOrNone(Repository);
                case SeldavexProcessType.SearchAndBrowse:
                    return GetSingleOrNone(SearchAndBrowse);
                case SeldavexProcessType.TsmController:
                    return GetSingleOrNone(TsmController);
                case SeldavexProcessType.VizQLServer:
                    return VizQLServers;
                case SeldavexProcessType.Collection:
                    return Collection;
                case SeldavexProcessType.PrepMinerva:
                    return GetSingleOrNone(PrepMinerva);
                case SeldavexProcessType.Minerva:
                    return Minerva;
                case SeldavexProcessType.PublishedConnections:
                    return PublishedConnections;
                case SeldavexProcessType.DataProfiling:
                    return DataProfiling;
                case SeldavexProcessType.ExtractService:
                    return ExtractService;
                case SeldavexProcessType.QueryGateway:
                    return QueryGateway;
                case SeldavexProcessType.QueryPolicy:
                    return QueryPolicy;
                case SeldavexProcessType.Webhooks:
                    return Webhooks;
                case SeldavexProcessType.AnalyticsExtensions:
                    return AnalyticsExtensions;
                case SeldavexProcessType.ApiGateway:
                    return ApiGateway;
                case SeldavexProcessType.AuthnService:
                    return AuthnService;
                case SeldavexProcessType.ContentExploration:
                    return ContentExploration;
                case SeldavexProcessType.Allegro:
                    return Allegro;
                case SeldavexProcessType.IndexAndSearchServer:
                    return GetSingleOrNone(IndexAndSearchServer);
                case SeldavexProcessType.StatsServices:
                    return StatsServices;
                case SeldavexProcessType.ActivationService:
                    return GetSingleOrNone(ActivationService);
                case SeldavexProcessType.StandaloneGateways:
                    return StandaloneGateways;
                case SeldavexProcessType.NonRelationalStorage:
                    return NonRelationalStorage;
                // Reached for any type value without a case, including values cast from integers
                // outside the declared members.
                default:
                    throw new ArgumentException($"Could not retrieve processes for type {type}.");
            }
        }

        ///<summary>
        /// The total number of processes in the collection.
        ///</summary>
        public int Count => All.Length;

        ///<summary>
        /// Checks whether the two collections have the same topology (the same processes will running at the same index on the same nodes).
        ///</summary>
        ///<param name="other">The collection to compare to.</param>
        ///<returns>True if the topology is the same in both collections.</returns>
        public bool TopologyEquals(SeldavexProcessDefinitionCollection other)
        {
            // Compares element by element in sorted order with SeldavexProcessKeyEqualityComparer,
            // so both collections must have the same length and match at every position. The order
            // of the arrays originally passed does not matter, since both were sorted. Duplicates
            // count, so [A, A] differs from [A]. A null other throws NullReferenceException.
            return All.SequenceEqual(other.All, SeldavexProcessKeyEqualityComparer.Instance);
        }

        ///<inheritdoc/>
        public override string ToString()
        {
            // Writes one line per process in sorted order, each ending with a newline, for example
            // "VizQLServer[0]" then "VizQLServer[1]" for SeldavexProcessDefinition values. An empty
            // collection gives an empty string.
            var sb = new StringBuilder();
            foreach(var proc in All)
            {
                sb.AppendLine(proc.ToString());
            }
            return sb.ToString();
        }
    }
}
