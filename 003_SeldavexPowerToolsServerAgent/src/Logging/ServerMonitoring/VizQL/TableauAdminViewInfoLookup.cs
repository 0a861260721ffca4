using System;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL
{
    /// <summary>
    /// Looks workbook names up in a fixed set of administrative view names, ignoring case, spaces and
    /// underscores, so a display name and its content URL both match.
    /// </summary>
    public class TableauAdminViewInfoLookup : ITableauAdminViewInfoLookup
    {
        /// <summary>The server's status pages.</summary>
        public static readonly TableauAdminViewInfoLookup Default = new TableauAdminViewInfoLookup(new[]
        {
            "Traffic to Views",
            "Traffic to Data Sources",
            "Actions by All Users",
            "Actions by Specific User",
            "Actions by Recent Users",
            "Background Tasks for Extracts",
            "Background Tasks for Non Extracts",
            "Background Task Delays",
            "Stats for Load Times",
            "Stats for Space Usage",
            "Server Disk Space",
            "Desktop License Usage",
            "Desktop License Expirations",
        });

        private readonly HashSet<string> _workbookKeys;

        public TableauAdminViewInfoLookup(IEnumerable<string> adminWorkbookNames)
        {
            _workbookKeys = new HashSet<string>(Guard.AgainstNull(adminWorkbookNames, nameof(adminWorkbookNames)).Select(ToKey), StringComparer.OrdinalIgnoreCase);
        }

        public bool IsAdminViewWorkbook(string workbookNameOrContentUrl)
        {
            return !string.IsNullOrWhiteSpace(workbookNameOrContentUrl) && _workbookKeys.Contains(ToKey(workbookNameOrContentUrl));
        }

        private static string ToKey(string name) => new string(name.Where(c => c != ' ' && c != '_').ToArray());
    }
}
