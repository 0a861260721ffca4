using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Common.LogMonitoring.VizQL
{
    public interface ITableauAdminViewInfoLookup
    {
        /// <summary>
        /// Whether the workbook is one of the server's own administrative view workbooks.
        /// </summary>
        bool IsAdminViewWorkbook(string workbookNameOrContentUrl);
    }

    public sealed class TableauAdminViewInfoLookup : ITableauAdminViewInfoLookup
    {
        /// <summary>
        /// The administrative view workbooks, by content URL (as the data layer recognizes them).
        /// </summary>
        public static readonly TableauAdminViewInfoLookup Default = new TableauAdminViewInfoLookup(new[] { "tabbed_admin_views", "tabbed_site_views", "views" });

        private readonly HashSet<string> _workbooks;

        public TableauAdminViewInfoLookup(IEnumerable<string> workbookNamesOrContentUrls)
        {
            _workbooks = new HashSet<string>(workbookNamesOrContentUrls, StringComparer.OrdinalIgnoreCase);
        }

        public bool IsAdminViewWorkbook(string workbookNameOrContentUrl)
            => !string.IsNullOrWhiteSpace(workbookNameOrContentUrl) && _workbooks.Contains(workbookNameOrContentUrl.Trim());
    }
}
