/*
 * Graph router for data server VizQL entries that only records sites: an entry with a usable site
 * name makes sure a site of that name exists in the graph, and every other field of the entry is
 * ignored.
 */
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.LogMonitoring.VizQL;
using Seldavex.PowerTools.Server.Common.Messaging.Agent.Simulation;

namespace Seldavex.PowerTools.Server.Agent.Background.Simulation.VizQL
{
    internal class DataServerLogGraphRouter : BaseLogGraphRouter<BaseVizQLEntry>
    {
        public DataServerLogGraphRouter(ILogger log, TableauGraphInfo graph)
            : base(graph, log)
        {
        }

        protected override void AppendToGraph(TableauGraphInfo graph, BaseVizQLEntry msg)
        {
            // If site was specified and doesn't already exist in the graph, create it
            if (!msg.SiteName.IsNullOrTableauEmpty())
                graph.EnsureSiteWithName(msg.SiteName, null);
        }
    }
}
