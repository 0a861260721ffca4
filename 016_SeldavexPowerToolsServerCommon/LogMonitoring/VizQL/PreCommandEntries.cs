using System;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Common.LogMonitoring.VizQL
{
    /// <summary>
    /// A command is about to run in a session.
    /// </summary>
    public abstract class BasePreCommandEntry : BaseVizQLEntry
    {
        protected BasePreCommandEntry()
        {
        }

        protected BasePreCommandEntry(Guid agentKey, ILogSource source) : base(agentKey, source)
        {
        }

        public VizQLRequestType CommandType { get; set; }
    }

    /// <summary>
    /// A command that acts on a view is about to run.
    /// </summary>
    public class ViewPreCommandEntry : BasePreCommandEntry, IViewLoadCommandEntry
    {
        public ViewPreCommandEntry()
        {
        }

        public ViewPreCommandEntry(Guid agentKey, ILogSource source) : base(agentKey, source)
        {
        }

        public string ViewName { get; set; }

        public string SiteContentUrl { get; set; }

        public string WorkbookContentUrl { get; set; }

        public bool HasMinimumInformation() => !string.IsNullOrEmpty(ViewName);
    }
}
