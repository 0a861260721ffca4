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
        /// Returns all running Seldavex processes (<see cref="ITableauProcessDefinition"/>).
        ///</summary>
        public ImmutableArray<ITableauProcessDefinition> All { get; }

        /// <summary>The Seldavex Gateway running on the node.</summary>
        public ITableauProcessDefinition Gateway { get; }
        /// <summary>The VizQL servers (VizQLServer) running on the node.</summary>
        public ImmutableArray<ITableauProcessDefinition> VizQLServers { get; }
        /// <summary>The Application servers (ApplicationServer) running on the node.</summary>
        public ImmutableArray<ITableauProcessDefinition> ApplicationServers { get; }
        /// <summary>The Backgrounders (Backgrounder) running on the node.</summary>
        public ImmutableArray<ITableauProcessDefinition> Backgrounders { get; }
        /// <summary>The Cache servers (CacheServer) running on the node.</summary>
        public ImmutableArray<ITableauProcessDefinition> CacheServers { get; }
        /// <summary>The Data servers (DataServer) running on the node.</summary>
        public ImmutableArray<ITableauProcessDefinition> DataServers { get; }
        /// <summary>The Data engines (DataEngine) running on the node.</summary>
        public ImmutableArray<ITableauProcessDefinition> DataEngines { get; }
        /// <summary>The Hyper servers running on the node.</summary>
        public ImmutableArray<ITableauProcessDefinition> Hypers { get; }
        /// <summary>The Interactive containers running on the node.</summary>
        public ImmutableArray<ITableauProcessDefinition> InteractiveMicroserviceContainers { get; }
        /// <summary>The Non-interactive containers running on the node.</summary>
        public ImmutableArray<ITableauProcessDefinition> NonInteractiveMicroserviceContainers { get; }
        /// <summary>The Prep Flow Authoring running on the node.</summary>
        public ImmutableArray<ITableauProcessDefinition> PrepFlowAuthorings { get; }
        /// <summary>The Metrics running on the node.</summary>
        public ImmutableArray<ITableauProcessDefinition> Metrics { get; }
        /// <summary>The Data Source Properties Services running on the node.</summary>
        public ImmutableArray<ITableauProcessDefinition> DataSourcePropertiesServices { get; }

        /// <summary>The File Store running on the node.</summary>
        public ITableauProcessDefinition FileStore { get; }
        /// <summary>The Repository running on the node.</summary>
        public ITableauProcessDefinition Repository { get; }
        /// <summary>The Search and Browse running on the node.</summary>
        public ITableauProcessDefinition SearchAndBrowse { get; }
        /// <summary>The Cluster Controller running on the node.</summary>
        public ITableauProcessDefinition ClusterController { get; }
        /// <summary>The ZooKeeper service running on the node.</summary>
        public ITableauProcessDefinition CoordinationService { get; }
        /// <summary>The Prep Conductor running on the node.</summary>
        public ITableauProcessDefinition PrepConductor { get; }
        /// <summary>The Prep Flow Service running on the node.</summary>
        public ITableauProcessDefinition PrepFlowService { get; }
        /// <summary>The Ask Data Service running on the node.</summary>
        public ITableauProcessDefinition AskData { get; }
        /// <summary>The Elastic Server running on the node.</summary>
        public ITableauProcessDefinition ElasticServer { get; }
        /// <summary>The Messaging service running on the node.</summary>
        public ITableauProcessDefinition Messaging { get; }
        /// <summary>The Internal Data Source Properties Service running on the node.</summary>
        public ITableauProcessDefinition InternalDataSourcePropertiesService { get; }
        /// <summary>The TSM Controller running on the node.</summary>
        public ITableauProcessDefinition TsmController { get; }
        /// <summary>The License process running on the node.</summary>
        public ITableauProcessDefinition License { get; }
        /// <summary>The Collection process running on the node.</summary>
        public ImmutableArray<ITableauProcessDefinition> Collection { get; }
        /// <summary>The Prep Minerva process running on the node.</summary>
        public ITableauProcessDefinition PrepMinerva { get; }
        /// <summary>The Minerva process running on the node.</summary>
        public ImmutableArray<ITableauProcessDefinition> Minerva { get; }
        /// <summary>The Published Connections process running on the node.</summary>
        public ImmutableArray<ITableauProcessDefinition> PublishedConnections { get; }
        /// <summary>The VizQL Data Profiling process running on the node.</summary>
        public ImmutableArray<ITableauProcessDefinition> DataProfiling { get; }
        /// <summary>The Extract Service process running on the node.</summary>
        public ImmutableArray<ITableauProcessDefinition> ExtractService { get; }
        /// <summary>The Query Gateway process running on the node.</summary>
        public ImmutableArray<ITableauProcessDefinition> QueryGateway { get; }
        /// <summary>The Query Policy process running on the node.</summary>
        public ImmutableArray<ITableauProcessDefinition> QueryPolicy { get; }
        /// <summary>The Webhooks process running on the node.</summary>
        public ImmutableArray<ITableauProcessDefinition> Webhooks { get; }
        /// <summary>The Analytics Extensions process running on the node.</summary>
        public ImmutableArray<ITableauProcessDefinition> AnalyticsExtensions { get; }
        /// <summary>The Gateway process running on the node.</summary>
        public ImmutableArray<ITableauProcessDefinition> ApiGateway { get; }
        /// <summary>The Authn process running on the node.</summary>
        public ImmutableArray<ITableauProcessDefinition> AuthnService { get; }
        /// <summary>The Content Exploration process running on the node.</summary>
        public ImmutableArray<ITableauProcessDefinition> ContentExploration { get; }
        /// <summary>The Allegro process running on the node.</summary>
        public ImmutableArray<ITableauProcessDefinition> Allegro { get; }
        /// <summary>The Index and Search process running on the node.</summary>
        public ITableauProcessDefinition IndexAndSearchServer { get; }
        /// <summary>The Stats Services process running on the node.</summary>
        public ImmutableArray<ITableauProcessDefinition> StatsServices { get; }
        /// <summary>The Activation process running on the node.</summary>
        public ITableauProcessDefinition ActivationService { get; }
        /// <summary>The Standalone Gateways process running on the node.</summary>
        public ImmutableArray<ITableauProcessDefinition> StandaloneGateways { get; }
        /// <summary>The Postgres Stores running on the node.</summary>
        public ImmutableArray<ITableauProcessDefinition> NonRelationalStorage { get; }

        ///<param name="procs">The defintion of each running process.</param>
        public SeldavexProcessDefinitionCollection(params ITableauProcessDefinition[] procs)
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
            VizQLServers = GetProcesses(procGroups, TableauProcessType.VizQLServer);
            ApplicationServers = GetProcesses(procGroups, TableauProcessType.ApplicationServer);
            Backgrounders = GetProcesses(procGroups, TableauProcessType.Backgrounder);
            CacheServers = GetProcesses(procGroups, TableauProcessType.CacheServer);
            DataEngines = GetProcesses(procGroups, TableauProcessType.DataEngine);
            Hypers = GetProcesses(procGroups, TableauProcessType.Hyper);
            DataServers = GetProcesses(procGroups, TableauProcessType.DataServer);
            InteractiveMicroserviceContainers = GetProcesses(procGroups, TableauProcessType.InteractiveMicroserviceContainer);
            NonInteractiveMicroserviceContainers = GetProcesses(procGroups, TableauProcessType.NonInteractiveMicroserviceContainer);
            PrepFlowAuthorings = GetProcesses(procGroups, TableauProcessType.PrepFlowAuthoring);
            Metrics = GetProcesses(procGroups, TableauProcessType.Metrics);
            DataSourcePropertiesServices = GetProcesses(procGroups, TableauProcessType.DataSourcePropertiesService);

            // Single-instance types keep only the first process, which after sorting is the one
            // with the lowest Index. Further processes of that type stay in All but appear in no
            // property. An absent type leaves the property null.
            Gateway = GetProcesses(procGroups, TableauProcessType.Gateway).FirstOrDefault();
            FileStore = GetProcesses(procGroups, TableauProcessType.FileStore).FirstOrDefault();
            Repository = GetProcesses(procGroups, TableauProcessType.Repository).FirstOrDefault();
            SearchAndBrowse = GetProcesses(procGroups, TableauProcessType.SearchAndBrowse).FirstOrDefault();
            ClusterController = GetProcesses(procGroups, TableauProcessType.ClusterController).FirstOrDefault();
            CoordinationService = GetProcesses(procGroups, TableauProcessType.CoordinationService).FirstOrDefault();
            PrepConductor = GetProcesses(procGroups, TableauProcessType.PrepConductor).FirstOrDefault();
            PrepFlowService = GetProcesses(procGroups, TableauProcessType.PrepFlowService).FirstOrDefault();
            AskData = GetProcesses(procGroups, TableauProcessType.AskData).FirstOrDefault();
            ElasticServer = GetProcesses(procGroups, TableauProcessType.ElasticServer).FirstOrDefault();
            Messaging = GetProcesses(procGroups, TableauProcessType.Messaging).FirstOrDefault();
            InternalDataSourcePropertiesService = GetProcesses(procGroups, TableauProcessType.InternalDataSourcePropertiesService).FirstOrDefault();
            TsmController = GetProcesses(procGroups, TableauProcessType.TsmController).FirstOrDefault();
            License = GetProcesses(procGroups, TableauProcessType.License).FirstOrDefault();
            // Collection, Minerva and the array properties below are multi-instance even though
            // they sit among single-instance ones. Whether a type is assigned as a whole array or
            // through FirstOrDefault decides whether extra processes of it are dropped.
            Collection = GetProcesses(procGroups, TableauProcessType.Collection);
            PrepMinerva = GetProcesses(procGroups, TableauProcessType.PrepMinerva).FirstOrDefault();
            Minerva = GetProcesses(procGroups, TableauProcessType.Minerva);
            PublishedConnections = GetProcesses(procGroups, TableauProcessType.PublishedConnections);
            DataProfiling = GetProcesses(procGroups, TableauProcessType.DataProfiling);
            ExtractService = GetProcesses(procGroups, TableauProcessType.ExtractService);
            QueryGateway = GetProcesses(procGroups, TableauProcessType.QueryGateway);
            QueryPolicy = GetProcesses(procGroups, TableauProcessType.QueryPolicy);
            Webhooks = GetProcesses(procGroups, TableauProcessType.Webhooks);
            AnalyticsExtensions = GetProcesses(procGroups, TableauProcessType.AnalyticsExtensions);
            ApiGateway = GetProcesses(procGroups, TableauProcessType.ApiGateway);
            AuthnService = GetProcesses(procGroups, TableauProcessType.AuthnService);
            ContentExploration = GetProcesses(procGroups, TableauProcessType.ContentExploration);
            Allegro = GetProcesses(procGroups, TableauProcessType.Allegro);
            // IndexAndSearchServer and ActivationService are single-instance, as above, while the
            // neighbouring types keep all their processes.
            IndexAndSearchServer = GetProcesses(procGroups, TableauProcessType.IndexAndSearchServer).FirstOrDefault();
            StatsServices = GetProcesses(procGroups, TableauProcessType.StatsServices);
            ActivationService = GetProcesses(procGroups, TableauProcessType.ActivationService).FirstOrDefault();
            StandaloneGateways = GetProcesses(procGroups, TableauProcessType.StandaloneGateways);
            NonRelationalStorage = GetProcesses(procGroups, TableauProcessType.NonRelationalStorage);
        }

        private ImmutableArray<ITableauProcessDefinition> GetProcesses(Dictionary<TableauProcessType, ImmutableArray<ITableauProcessDefinition>> groups, TableauProcessType t)
        {
            // A type absent from the input has no key. Returning Empty rather than a default
            // ImmutableArray keeps every array property usable, because a default ImmutableArray
            // throws on enumeration or Length.
            return groups.ContainsKey(t) ? groups[t] : ImmutableArray<ITableauProcessDefinition>.Empty;
        }

        /// <summary>
        /// Wraps a single-instance property so GetProcessesForType can return an array for every
        /// type. The result has one element when the property is set, and is empty when it is null,
        /// never an array holding null.
        /// </summary>
        private ImmutableArray<ITableauProcessDefinition> GetSingleOrNone(ITableauProcessDefinition proc)
        {
            return proc != null
                   ? ImmutableArray.Create(proc)
                   : ImmutableArray<ITableauProcessDefinition>.Empty;
        }

        ///<summary>
        /// Retrieves the processes of the specified type.
        ///</summary>
        ///<param name="type">The expected process type.</param>
        ///<returns>The running processes of the expected type.</returns>
        ///<exception cref="ArgumentException">Thrown when the process type is not supported.</exception>
        public ImmutableArray<ITableauProcessDefinition> GetProcessesForType(TableauProcessType type)
        {
            // Each supported type maps to its property. A type added to TableauProcessType needs a
            // property, an assignment in the constructor and a case here, or this method throws
            // for it.
            switch(type)
            {
                case TableauProcessType.ApplicationServer:
                    return ApplicationServers;
                case TableauProcessType.AskData:
                    // Single-instance types return at most one element, even when several
                    // processes of the type were passed to the constructor.
                    return GetSingleOrNone(AskData);
                case TableauProcessType.Backgrounder:
                    return Backgrounders;
                case TableauProcessType.CacheServer:
                    return CacheServers;
                case TableauProcessType.ClusterController:
                    return GetSingleOrNone(ClusterController);
                case TableauProcessType.CoordinationService:
                    return GetSingleOrNone(CoordinationService);
                case TableauProcessType.DataEngine:
                    return DataEngines;
                case TableauProcessType.DataSourcePropertiesService:
                    return DataSourcePropertiesServices;
                case TableauProcessType.ElasticServer:
                    return GetSingleOrNone(ElasticServer);
                case TableauProcessType.DataServer:
                    return DataServers;
                case TableauProcessType.FileStore:
                    return GetSingleOrNone(FileStore);
                case TableauProcessType.Gateway:
                    return GetSingleOrNone(Gateway);
                case TableauProcessType.Hyper:
                    return Hypers;
                case TableauProcessType.InteractiveMicroserviceContainer:
                    return InteractiveMicroserviceContainers;
                case TableauProcessType.InternalDataSourcePropertiesService:
                    return GetSingleOrNone(InternalDataSourcePropertiesService);
                case TableauProcessType.License:
                    return GetSingleOrNone(License);
                case TableauProcessType.Messaging:
                    return GetSingleOrNone(Messaging);
                case TableauProcessType.Metrics:
                    return Metrics;
                case TableauProcessType.NonInteractiveMicroserviceContainer:
                    return NonInteractiveMicroserviceContainers;
                case TableauProcessType.PrepConductor:
                    return GetSingleOrNone(PrepConductor);
                case TableauProcessType.PrepFlowAuthoring:
                    return PrepFlowAuthorings;
                case TableauProcessType.PrepFlowService:
                    return GetSingleOrNone(PrepFlowService);
                case TableauProcessType.Repository:
                    return GetSingleOrNone(Repository);
                case TableauProcessType.SearchAndBrowse:
                    return GetSingleOrNone(SearchAndBrowse);
                case TableauProcessType.TsmController:
                    return GetSingleOrNone(TsmController);
                case TableauProcessType.VizQLServer:
                    return VizQLServers;
                case TableauProcessType.Collection:
                    return Collection;
                case TableauProcessType.PrepMinerva:
                    return GetSingleOrNone(PrepMinerva);
                case TableauProcessType.Minerva:
                    return Minerva;
                case TableauProcessType.PublishedConnections:
                    return PublishedConnections;
                case TableauProcessType.DataProfiling:
                    return DataProfiling;
                case TableauProcessType.ExtractService:
                    return ExtractService;
                case TableauProcessType.QueryGateway:
                    return QueryGateway;
                case TableauProcessType.QueryPolicy:
                    return QueryPolicy;
                case TableauProcessType.Webhooks:
                    return Webhooks;
                case TableauProcessType.AnalyticsExtensions:
                    return AnalyticsExtensions;
                case TableauProcessType.ApiGateway:
                    return ApiGateway;
                case TableauProcessType.AuthnService:
                    return AuthnService;
                case TableauProcessType.ContentExploration:
                    return ContentExploration;
                case TableauProcessType.Allegro:
                    return Allegro;
                case TableauProcessType.IndexAndSearchServer:
                    return GetSingleOrNone(IndexAndSearchServer);
                case TableauProcessType.StatsServices:
                    return StatsServices;
                case TableauProcessType.ActivationService:
                    return GetSingleOrNone(ActivationService);
                case TableauProcessType.StandaloneGateways:
                    return StandaloneGateways;
                case TableauProcessType.NonRelationalStorage:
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
