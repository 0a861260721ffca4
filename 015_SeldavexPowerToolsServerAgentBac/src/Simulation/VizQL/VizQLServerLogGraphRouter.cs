using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.LogMonitoring.VizQL;
using Seldavex.PowerTools.Server.Common.Messaging.Agent.Simulation;

namespace Seldavex.PowerTools.Server.Agent.Background.Simulation.VizQL
{
    internal class VizQLServerLogGraphRouter : BaseLogGraphRouter<BaseVizQLEntry>
    {
        /// <summary>
        /// Holds the most recent lock-session entry per request id. Entries are overwritten but
        /// never removed, so the map grows with the number of distinct requests.
        /// </summary>
        private readonly Dictionary<string, LockSessionEntry> _latestLockSessionEntriesByRequestId;

        public VizQLServerLogGraphRouter(ILogger log, TableauGraphInfo graph)
            : base(graph, log)
        {
            _latestLockSessionEntriesByRequestId = new Dictionary<string, LockSessionEntry>();
        }

        /// <summary>
        /// Builds sites, workbooks and views from VizQL entries. Later entries of a request rely on
        /// the lock-session entry recorded earlier under the same request id, so entries must
        /// arrive in order.
        /// </summary>
        protected override void AppendToGraph(TableauGraphInfo graph, BaseVizQLEntry msg)
        {
            SeldavexSiteInfo site = null;
            SeldavexWorkbookInfo workbookInfo = null;

            if (msg is LockSessionEntry lockSessionEntry)
            {
                // This means this first entry in a series of entries that may otherwise reference the workbook by a view, so record the workbook info now
                if (lockSessionEntry.SiteContentUrl != null)
                {
                    site = graph.EnsureSite(lockSessionEntry.SiteContentUrl);
                    if (lockSessionEntry.WorkbookContentUrl != null)
                    {
                        workbookInfo = site.EnsureWorkbook(lockSessionEntry.WorkbookContentUrl);
                    }
                }

                // Save off this lockSessionEntry so we can later reference some of its values from within this request
                _latestLockSessionEntriesByRequestId[lockSessionEntry.SeldavexRequestId] = lockSessionEntry;
            }

            // If site was specified and doesn't already exist in the graph, create it
            if (!msg.SiteName.IsNullOrTableauEmpty())
            {
                // The site found from the content URL is passed along, so the name is presumably
                // linked to that same site rather than a new one.
                site = graph.EnsureSiteWithName(msg.SiteName, site);
            }

            // If this is the first lineage step of a ViewLoad request, then there is a ViewLoadCommandEntry,
            // that entry tells the name of the view being loaded in it's ViewName property, and it appears prior all other lineage in the request
            if (msg is IViewLoadCommandEntry viewLoadMessage)
            {
                (var requestLockSessionEntry,  site) = GetLockSessionEntryAndEnsureSite(site, viewLoadMessage.SeldavexRequestId, graph);

                if (requestLockSessionEntry != null)
                {
                    // A workbook that this same entry already resolved takes precedence over the
                    // one from the lock session.
                    workbookInfo ??= site.EnsureWorkbook(requestLockSessionEntry.WorkbookContentUrl);
                }
                else
                {
                    // Without a lock session for the request, the workbook is found from the view
                    // name, falling back to an unknown workbook.
                    site = graph.EnsureSiteOrUnknown(site);
                    workbookInfo ??= site.SearchWorkbookByViewNameOrUnknown(viewLoadMessage.ViewName);
                }
                workbookInfo.EnsureViewWithName(viewLoadMessage.ViewName);
            }

            // We sometimes frequently see DataSourceConnectionEntry (among others) follow a BindSession or other single-event threads of activity after the thread
            // lost reference to the site and populated a fake site entry.
            if (msg is DataSourceConnectionEntry dataSourceConnectionEntry)
            {
                (var requestLockSessionEntry, site) = GetLockSessionEntryAndEnsureSite(site, dataSourceConnectionEntry.SeldavexRequestId, graph);
                if (requestLockSessionEntry == null)
                {
                    // Without a lock session for the request, the site falls back to an unknown
                    // site when none was found.
                    site = graph.EnsureSiteOrUnknown(site);
                }
            }
        }

        /// <summary>
        /// Returns null and the given site unchanged when the request id is null or unseen. A site
        /// already passed in is never replaced; the content URL is preferred over the site name.
        /// </summary>
        private (LockSessionEntry, SeldavexSiteInfo) GetLockSessionEntryAndEnsureSite(SeldavexSiteInfo site, string seldavexRequestId, TableauGraphInfo graph)
        {
            if (seldavexRequestId == null || !_latestLockSessionEntriesByRequestId.ContainsKey(seldavexRequestId))
            {
                return (null, site);
            }

            var lockSessionEntry = _latestLockSessionEntriesByRequestId[seldavexRequestId];

            if (site == null)
            {
                if(lockSessionEntry.SiteContentUrl != null)
                {
                    site = graph.EnsureSite(lockSessionEntry.SiteContentUrl);
                }
                else if (!lockSessionEntry.SiteName.IsNullOrTableauEmpty())
                {
                    site = graph.EnsureSiteWithName(lockSessionEntry.SiteName, site);
                }
            }

            return (lockSessionEntry, site);
        }
    }
}
