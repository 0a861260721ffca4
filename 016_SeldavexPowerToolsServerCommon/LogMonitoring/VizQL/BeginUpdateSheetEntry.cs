using System;

namespace Seldavex.PowerTools.Server.Common.LogMonitoring.VizQL
{
    /// <summary>
    /// A sheet (view) began to be drawn.
    /// </summary>
    public class BeginUpdateSheetEntry : BaseVizQLEntry, IViewLoadCommandEntry
    {
        public BeginUpdateSheetEntry()
        {
        }

        public BeginUpdateSheetEntry(Guid agentKey, ILogSource source) : base(agentKey, source)
        {
        }

        public string SheetName { get; set; }

        public string ViewName { get; set; }

        public string SiteContentUrl { get; set; }

        public string WorkbookContentUrl { get; set; }

        public bool HasMinimumInformation() => !string.IsNullOrEmpty(ViewName);
    }
}
