using System;

namespace Seldavex.PowerTools.Server.Common.LogMonitoring.VizQL
{
    /// <summary>
    /// A session was opened on a workbook.
    /// </summary>
    public class LockSessionEntry : BaseVizQLEntry
    {
        public LockSessionEntry()
        {
        }

        public LockSessionEntry(Guid agentKey, ILogSource source) : base(agentKey, source)
        {
        }

        /// <summary>
        /// The site's URL namespace; empty for the default site.
        /// </summary>
        public string SiteContentUrl { get; set; }

        public string WorkbookContentUrl { get; set; }

        /// <summary>
        /// Whether the entry says which session and which workbook it is about.
        /// </summary>
        public bool HasMinimumInformation => !string.IsNullOrEmpty(TableauVizQLSessionId) && !string.IsNullOrEmpty(WorkbookContentUrl);

        /// <summary>
        /// Sets the site and workbook from a workbook path: <c>[/][t/]site/workbook[/...]</c>, or just <c>workbook</c> on the
        /// default site.
        /// </summary>
        public void ParseAndSetContentUrls(string workbookPath)
        {
            SiteContentUrl = null;
            WorkbookContentUrl = null;
            if (string.IsNullOrWhiteSpace(workbookPath))
            {
                return;
            }

            var parts = workbookPath.Trim().Split('/', StringSplitOptions.RemoveEmptyEntries);
            var start = parts.Length > 2 && parts[0] == "t" ? 1 : 0;
            if (parts.Length - start >= 2)
            {
                SiteContentUrl = parts[start];
                WorkbookContentUrl = parts[start + 1];
            }
            else if (parts.Length - start == 1)
            {
                SiteContentUrl = string.Empty;
                WorkbookContentUrl = parts[start];
            }
        }
    }
}
